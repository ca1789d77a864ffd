/*
 * Provides an options dialog for disc burning settings, built on OptionsFormBase and a settings
 * provider inherited from it. DoSetControlValues reads each stored setting into the language,
 * drive, speed, title, temp-folder and checkbox controls, and RememberControlValues writes the
 * same keys back from those controls. While DoSetControlValues selects indices in the language and
 * drive combos, their change handlers are detached, so only user picks reach
 * cmbDrive_SelectedIndexChanged and through it DriveOptionsComboSelectedIndexChanged. The language
 * index shown at load is kept in languageIndex so Cancel can put it back. The form adds no drive
 * or speed items itself; DriveCombo and SpeedCombo expose those combos to other code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DVDVideoSoft.AppFxApi.Defs;
using DVDVideoSoft.DialogForms;
using DVDVideoSoft.Utils;

using Main = FreeDiscBurner.Main;

namespace FreeDiscBurner
{
    #region OptionsForm class

    public class OptionsForm : OptionsFormBase
    {
        public OptionsForm()
        {
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Raised from cmbDrive_SelectedIndexChanged with the combo as sender, so subscribers see
        /// user selections but not the one DoSetControlValues makes.
        /// </summary>
        public event EventHandler<EventArgs> DriveOptionsComboSelectedIndexChanged;

        #endregion


        #region Events handlers

        private void OptionsForm_Load(object sender, EventArgs e)
        {
            // CenterToParentForm and parent come from the base class; the form is centred only
            // when that flag is set.
            if (CenterToParentForm)
                WindowUtils.CenterToParent(this, parent);
        }

        public override void SetCulture(String culture)
        {
            base.SetCulture(culture);
        }

        #endregion


        #region Control values

        protected override void DoSetControlValues()
        {
            // Linear search for the item whose Value equals the stored culture; cultureIndex stays
            // -1 when nothing matches, and assigning -1 clears the selection.
            string currentCulture = provider.getString(PN.CurrentCulture.ToString());
            int cultureIndex = -1;

            for (int i = 0; i < cmbLanguage.Items.Count; ++i)
            {
                if ((cmbLanguage.Items[i] as ComboBoxItem<string>).Value == currentCulture)
                {
                    cultureIndex = i;
                    break;
                }
            }

            if (cmbLanguage.SelectedIndex != cultureIndex)
            {
                // Detaching around the assignment keeps this load-time change from running
                // cmbLanguage_SelectedIndexChanged.
                cmbLanguage.SelectedIndexChanged -= cmbLanguage_SelectedIndexChanged;
                cmbLanguage.SelectedIndex = cultureIndex;
                cmbLanguage.SelectedIndexChanged += cmbLanguage_SelectedIndexChanged;
            }

            // Detached for the whole block so restoring the saved drive does not raise
            // DriveOptionsComboSelectedIndexChanged.
            cmbDrive.SelectedIndexChanged -= cmbDrive_SelectedIndexChanged;

            // With an empty list the combo keeps its current Enabled state and the saved index is
            // ignored.
            if (cmbDrive.Items.Count > 0)
            {
                int recorderIndex = provider.getInt(Main.SettingKey.RecorderIndex.ToString());
                cmbDrive.Enabled = true;
                // An out-of-range saved index falls back to the first item, e.g. a stored 3 with
                // two drives, or a stored -1, gives 0.
                cmbDrive.SelectedIndex = recorderIndex >= 0 && recorderIndex < cmbDrive.Items.Count ? recorderIndex : 0;
            }

            cmbDrive.SelectedIndexChanged += cmbDrive_SelectedIndexChanged;

            txtDiscTitle.Text = provider.getString(Main.SettingKey.DiscTitle.ToString());

            if (cmbSpeed.Items.Count > 0)
            {
                int speedIndex = provider.getInt(Main.SettingKey.SpeedIndex.ToString());
                cmbSpeed.Enabled = true;
                cmbSpeed.SelectedIndex = speedIndex >= 0 && speedIndex < cmbSpeed.Items.Count ? speedIndex : 0;
            }

            chkShutdown.Checked = provider.getBool(PN.ShutDown.ToString());
            chkEject.Checked = provider.getBool(Main.SettingKey.Eject.ToString());
            chkFinalize.Checked = provider.getBool(Main.SettingKey.FinalizeDisc.ToString());
            txtTemp.Text = provider.getString(Main.SettingKey.TempDirectory.ToString());
            chkISO9660Check.Checked = provider.getBool(Main.SettingKey.ISO9660Check.ToString());
            chkJolietCheck.Checked = provider.getBool(Main.SettingKey.JolietCheck.ToString());
            chkUDFCheck.Checked = provider.getBool(Main.SettingKey.UDFCheck.ToString());

            // Taken after every selection above, so it holds exactly what the user saw on opening.
            languageIndex = cmbLanguage.SelectedIndex;
        }

        public override void RememberControlValues()
        {
            provider.set(PN.CurrentCulture.ToString(), GetCultureFromCombo());

            provider.set(PN.ShutDown.ToString(), chkShutdown.Checked);

            provider.set(Main.SettingKey.Eject.ToString(), chkEject.Checked);
            provider.set(Main.SettingKey.FinalizeDisc.ToString(), chkFinalize.Checked);

            // SelectedIndex is stored unchanged, so -1 is saved when nothing is selected; the next
            // load turns that into 0 if the list has items.
            provider.set(Main.SettingKey.SpeedIndex.ToString(), cmbSpeed.SelectedIndex);
            provider.set(Main.SettingKey.RecorderIndex.ToString(), cmbDrive.SelectedIndex);
            provider.set(Main.SettingKey.DiscTitle.ToString(), txtDiscTitle.Text);
            provider.set(Main.SettingKey.TempDirectory.ToString(), txtTemp.Text);
            provider.set(Main.SettingKey.ISO9660Check.ToString(), chkISO9660Check.Checked);
            provider.set(Main.SettingKey.JolietCheck.ToString(), chkJolietCheck.Checked);
            provider.set(Main.SettingKey.UDFCheck.ToString(), chkUDFCheck.Checked);
        }

        protected override System.Windows.Forms.ComboBox GetLanguageCombo()
        {
            return cmbLanguage;
        }

        protected override System.Windows.Forms.ComboBox GetThemeCombo()
        {
            // This form has no theme combo, so the base receives null.
            return null;
        }

        #endregion


        #region Properties

        public ComboBox DriveCombo
        {
            get { return cmbDrive; }
            // Only replaces the field; the new combo is not added to tabOptions nor given
            // cmbDrive_SelectedIndexChanged.
            set { cmbDrive = value; }
        }

        public ComboBox SpeedCombo
        {
            get { return cmbSpeed; }
            set { cmbSpeed = value; }
        }

        #endregion

        #region Events handlers

        private void btnCheckUpdates_Click(object sender, EventArgs e)
        {
            OnCheckUpdatesClick();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Choose directory
            string path = provider.getString(Main.SettingKey.TempDirectory.ToString());
            // The dialog starts from the saved temp folder, not from txtTemp's current text; a new
            // pick lands only in txtTemp until RememberControlValues stores it.
            folderBrowserDialog.SelectedPath = path;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txtTemp.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void cmbDrive_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DriveOptionsComboSelectedIndexChanged != null)
            {
                DriveOptionsComboSelectedIndexChanged(sender, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Unlike the load path, the change handler is not detached here, so undoing the
            // language pick runs cmbLanguage_SelectedIndexChanged again.
            if (languageIndex != cmbLanguage.SelectedIndex)
                cmbLanguage.SelectedIndex = languageIndex;

            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // components is never filled by InitializeComponent, so it stays null and only the
            // base disposal runs.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Text, sizes and positions come from the form's resources through ApplyResources. The
        /// checked defaults on chkEject and chkISO9660Check are overwritten by DoSetControlValues,
        /// and btnOk has no click handler, only DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tabAppSettings = new System.Windows.Forms.TabPage();
            this.btnCheckUpdates = new System.Windows.Forms.Button();
            this.cmbRegionalSettings = new System.Windows.Forms.ComboBox();
            this.lblregionalSettings = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.chkUDFCheck = new System.Windows.Forms.CheckBox();
            this.chkJolietCheck = new System.Windows.Forms.CheckBox();
            this.chkISO9660Check = new System.Windows.Forms.CheckBox();
            this.lblDiscTitle = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtTemp = new System.Windows.Forms.TextBox();
            this.labTemp = new System.Windows.Forms.Label();
            this.chkFinalize = new System.Windows.Forms.CheckBox();
            this.chkEject = new System.Windows.Forms.CheckBox();
            this.chkShutdown = new System.Windows.Forms.CheckBox();
            this.lblRecordSpeed = new System.Windows.Forms.Label();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.txtDiscTitle = new System.Windows.Forms.TextBox();
            this.labFileSystems = new System.Windows.Forms.Label();
            this.cmbDrive = new System.Windows.Forms.ComboBox();
            this.labDrive = new System.Windows.Forms.Label();
            this.tabMenu = new System.Windows.Forms.TabControl();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tabAppSettings.SuspendLayout();
            this.tabOptions.SuspendLayout();
            this.tabMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // tabAppSettings
            // 
            this.tabAppSettings.Controls.Add(this.btnCheckUpdates);
            this.tabAppSettings.Controls.Add(this.cmbRegionalSettings);
            this.tabAppSettings.Controls.Add(this.lblregionalSettings);
            this.tabAppSettings.Controls.Add(this.cmbLanguage);
            this.tabAppSettings.Controls.Add(this.lblLanguage);
            resources.ApplyResources(this.tabAppSettings, "tabAppSettings");
            this.tabAppSettings.Name = "tabAppSettings";
            this.tabAppSettings.UseVisualStyleBackColor = true;
            // 
            // btnCheckUpdates
            // 
            resources.ApplyResources(this.btnCheckUpdates, "btnCheckUpdates");
            this.btnCheckUpdates.Name = "btnCheckUpdates";
            this.btnCheckUpdates.UseVisualStyleBackColor = true;
            this.btnCheckUpdates.Click += new System.EventHandler(this.btnCheckUpdates_Click);
            // 
            // cmbRegionalSettings
            // 
            this.cmbRegionalSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbRegionalSettings, "cmbRegionalSettings");
            this.cmbRegionalSettings.FormattingEnabled = true;
            this.cmbRegionalSettings.Name = "cmbRegionalSettings";
            // 
            // lblregionalSettings
            // 
            resources.ApplyResources(this.lblregionalSettings, "lblregionalSettings");
            this.lblregionalSettings.Name = "lblregionalSettings";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Name = "cmbLanguage";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // tabOptions
            // 
            this.tabOptions.BackColor = System.Drawing.Color.Transparent;
            this.tabOptions.Controls.Add(this.chkUDFCheck);
            this.tabOptions.Controls.Add(this.chkJolietCheck);
            this.tabOptions.Controls.Add(this.chkISO9660Check);
            this.tabOptions.Controls.Add(this.lblDiscTitle);
            this.tabOptions.Controls.Add(this.btnBrowse);
            this.tabOptions.Controls.Add(this.txtTemp);
            this.tabOptions.Controls.Add(this.labTemp);
            this.tabOptions.Controls.Add(this.chkFinalize);
            this.tabOptions.Controls.Add(this.chkEject);
            this.tabOptions.Controls.Add(this.chkShutdown);
            this.tabOptions.Controls.Add(this.lblRecordSpeed);
            this.tabOptions.Controls.Add(this.cmbSpeed);
            this.tabOptions.Controls.Add(this.txtDiscTitle);
            this.tabOptions.Controls.Add(this.labFileSystems);
            this.tabOptions.Controls.Add(this.cmbDrive);
            this.tabOptions.Controls.Add(this.labDrive);
            resources.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.UseVisualStyleBackColor = true;
            // 
            // chkUDFCheck
            // 
            resources.ApplyResources(this.chkUDFCheck, "chkUDFCheck");
            this.chkUDFCheck.Name = "chkUDFCheck";
            this.chkUDFCheck.UseVisualStyleBackColor = true;
            // 
            // chkJolietCheck
            // 
            resources.ApplyResources(this.chkJolietCheck, "chkJolietCheck");
            this.chkJolietCheck.Name = "chkJolietCheck";
            this.chkJolietCheck.UseVisualStyleBackColor = true;
            // 
            // chkISO9660Check
            // 
            resources.ApplyResources(this.chkISO9660Check, "chkISO9660Check");
            this.chkISO9660Check.Checked = true;
            this.chkISO9660Check.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkISO9660Check.Name = "chkISO9660Check";
            this.chkISO9660Check.UseVisualStyleBackColor = true;
            // 
            // lblDiscTitle
            // 
            resources.ApplyResources(this.lblDiscTitle, "lblDiscTitle");
            this.lblDiscTitle.Name = "lblDiscTitle";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtTemp
            // 
            resources.ApplyResources(this.txtTemp, "txtTemp");
            this.txtTemp.Name = "txtTemp";
            // 
            // labTemp
            // 
            resources.ApplyResources(this.labTemp, "labTemp");
            this.labTemp.Name = "labTemp";
            // 
            // chkFinalize
            // 
            resources.ApplyResources(this.chkFinalize, "chkFinalize");
            this.chkFinalize.Name = "chkFinalize";
            this.chkFinalize.UseVisualStyleBackColor = true;
            // 
            // chkEject
            // 
            resources.ApplyResources(this.chkEject, "chkEject");
            this.chkEject.Checked = true;
            this.chkEject.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEject.Name = "chkEject";
            this.chkEject.UseVisualStyleBackColor = true;
            // 
            // chkShutdown
            // 
            resources.ApplyResources(this.chkShutdown, "chkShutdown");
            this.chkShutdown.Name = "chkShutdown";
            this.chkShutdown.UseVisualStyleBackColor = true;
            // 
            // lblRecordSpeed
            // 
            resources.ApplyResources(this.lblRecordSpeed, "lblRecordSpeed");
            this.lblRecordSpeed.Name = "lblRecordSpeed";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbSpeed, "cmbSpeed");
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Name = "cmbSpeed";
            // 
            // txtDiscTitle
            // 
            resources.ApplyResources(this.txtDiscTitle, "txtDiscTitle");
            this.txtDiscTitle.Name = "txtDiscTitle";
            // 
            // labFileSystems
            // 
            resources.ApplyResources(this.labFileSystems, "labFileSystems");
            this.labFileSystems.Name = "labFileSystems";
            // 
            // cmbDrive
            // 
            this.cmbDrive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbDrive, "cmbDrive");
            this.cmbDrive.FormattingEnabled = true;
            this.cmbDrive.Name = "cmbDrive";
            // 
            // labDrive
            // 
            resources.ApplyResources(this.labDrive, "labDrive");
            this.labDrive.Name = "labDrive";
            // 
            // tabMenu
            // 
            resources.ApplyResources(this.tabMenu, "tabMenu");
            this.tabMenu.Controls.Add(this.tabOptions);
            this.tabMenu.Controls.Add(this.tabAppSettings);
            this.tabMenu.HotTrack = true;
            this.tabMenu.Name = "tabMenu";
            this.tabMenu.SelectedIndex = 0;
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabMenu);
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.tabAppSettings.ResumeLayout(false);
            this.tabAppSettings.PerformLayout();
            this.tabOptions.ResumeLayout(false);
            this.tabOptions.PerformLayout();
            this.tabMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Compared with cmbLanguage.SelectedIndex in btnCancel_Click to tell whether the user
        /// changed the language.
        /// </summary>
        private int languageIndex = 0;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.TabPage tabAppSettings;
        private System.Windows.Forms.Button btnCheckUpdates;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.TabPage tabOptions;
        private System.Windows.Forms.TabControl tabMenu;
        private System.Windows.Forms.ComboBox cmbRegionalSettings;
        private System.Windows.Forms.Label lblregionalSettings;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.CheckBox chkUDFCheck;
        private System.Windows.Forms.CheckBox chkJolietCheck;
        private System.Windows.Forms.CheckBox chkISO9660Check;
        private System.Windows.Forms.Label lblDiscTitle;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtTemp;
        private System.Windows.Forms.Label labTemp;
        private System.Windows.Forms.CheckBox chkFinalize;
        private System.Windows.Forms.CheckBox chkEject;
        private System.Windows.Forms.CheckBox chkShutdown;
        private System.Windows.Forms.Label lblRecordSpeed;
        private System.Windows.Forms.ComboBox cmbSpeed;
        private System.Windows.Forms.TextBox txtDiscTitle;
        private System.Windows.Forms.Label labFileSystems;
        private System.Windows.Forms.ComboBox cmbDrive;
        private System.Windows.Forms.Label labDrive;

        #endregion
    }

    #endregion
}
