using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;

namespace FreeDiscBurner
{
  public partial class Main : DvsMain
  {
    /// <summary>
    /// Resource keys match control names, so renaming a control needs its .resx entries renamed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof (Main));
      this.components = new Container();
      this.StartButton = new Button();
      this.addFilesButton2 = new Button();
      this.addFilesButton = new Button();
      this.leftPanel = new Panel();
      this.StatusLabel = new Label();
      this.warningPanel = new Panel();
      this.WarningIcon = new PictureBox();
      this.PromptLabel = new Label();
      this.DriveLabel = new Label();
      this.FreeSpaceLabel = new Label();
      this.ClearSelectionButton = new Button();
      this.OccupiedSpaceLabel = new Label();
      this.discIconBox = new PictureBox();
      this.discPictureBox = new PictureBox();
      this.fileListView = new ListView();
      this.NameColumnHeader = new ColumnHeader();
      this.sizeColumnHeader = new ColumnHeader();
      this.PathColumnHeader = new ColumnHeader();
      this.DateColumnHeader = new ColumnHeader();
      this.listContextMenu = new ContextMenuStrip(this.components);
      this.addFolderMenuItem = new ToolStripMenuItem();
      this.addFilesMenuItem = new ToolStripMenuItem();
      this.removeMenuItem = new ToolStripMenuItem();
      this.clearAllMenuItem = new ToolStripMenuItem();
      this.OptionsMenuItem = new ToolStripMenuItem();
      this.propertiesMenuItem = new ToolStripMenuItem();
      this.moveUpMenuItem = new ToolStripMenuItem();
      this.deleteMenuItem = new ToolStripMenuItem();
      this.burnMenuItem = new ToolStripMenuItem();
      this.fileImageList = new ImageList(this.components);
      this.recorderComboBox = new ComboBox();
      this.rightPanel = new Panel();
      this.toolPanel = new Panel();
      this.footerPanel = new Panel();
      this.BurnButton = new Button();
      this.EraseButton = new Button();
      this.sourceFileDialog = new OpenFileDialog();
      this.folderBrowser = new FolderBrowserDialog();
      this.leftPanel.SuspendLayout();
      this.warningPanel.SuspendLayout();
      ((ISupportInitialize) this.WarningIcon).BeginInit();
      ((ISupportInitialize) this.discIconBox).BeginInit();
      ((ISupportInitialize) this.discPictureBox).BeginInit();
      this.listContextMenu.SuspendLayout();
      this.footerPanel.SuspendLayout();
      this.SuspendLayout();
      resources.ApplyResources((object) this.StartButton, "RlAAuxAr5S");
      this.StartButton.Name = "RlAAuxAr5S";
      this.StartButton.UseVisualStyleBackColor = true;
      this.StartButton.Click += new EventHandler(this.EraseDisc);
      resources.ApplyResources((object) this.addFilesButton2, "u8uAbHF5ac");
      this.addFilesButton2.Name = "u8uAbHF5ac";
      this.addFilesButton2.UseVisualStyleBackColor = true;
      this.addFilesButton2.Click += new EventHandler(this.OnBrowseFolderClick);
      resources.ApplyResources((object) this.addFilesButton, "nWuAR3VOud");
      this.addFilesButton.Name = "nWuAR3VOud";
      this.addFilesButton.UseVisualStyleBackColor = true;
      this.addFilesButton.Click += new EventHandler(this.OnAddFilesClick);
      this.leftPanel.AllowDrop = true;
      resources.ApplyResources((object) this.leftPanel, "XoBAYeOX2j");
      this.leftPanel.Controls.Add((Control) this.StatusLabel);
      this.leftPanel.Controls.Add((Control) this.warningPanel);
      this.leftPanel.Controls.Add((Control) this.DriveLabel);
      this.leftPanel.Controls.Add((Control) this.FreeSpaceLabel);
      this.leftPanel.Controls.Add((Control) this.ClearSelectionButton);
      this.leftPanel.Controls.Add((Control) this.OccupiedSpaceLabel);
      this.leftPanel.Controls.Add((Control) this.discIconBox);
      this.leftPanel.Controls.Add((Control) this.discPictureBox);
      this.leftPanel.Controls.Add((Control) this.fileListView);
      this.leftPanel.Controls.Add((Control) this.recorderComboBox);
      this.leftPanel.Controls.Add((Control) this.rightPanel);
      this.leftPanel.Controls.Add((Control) this.StartButton);
      this.leftPanel.Controls.Add((Control) this.addFilesButton);
      this.leftPanel.Controls.Add((Control) this.addFilesButton2);
      this.leftPanel.Name = "XoBAYeOX2j";
      resources.ApplyResources((object) this.StatusLabel, "YNPAHPwBX8");
      this.StatusLabel.BackColor = Color.Transparent;
      this.StatusLabel.MaximumSize = new Size(200, 13);
      this.StatusLabel.Name = "YNPAHPwBX8";
      resources.ApplyResources((object) this.warningPanel, "Fh1AtDscag");
      this.warningPanel.BackColor = Color.FromArgb(255, 255, 225);
      this.warningPanel.BorderStyle = BorderStyle.FixedSingle;
      this.warningPanel.Controls.Add((Control) this.WarningIcon);
      this.warningPanel.Controls.Add((Control) this.PromptLabel);
      this.warningPanel.MaximumSize = new Size(692, 80);
      this.warningPanel.MinimumSize = new Size(692, 80);
      this.warningPanel.Name = "Fh1AtDscag";
      resources.ApplyResources((object) this.WarningIcon, "rDTAXJ88G0");
      this.WarningIcon.BackColor = Color.White;
      this.WarningIcon.MaximumSize = new Size(40, 40);
      this.WarningIcon.MinimumSize = new Size(40, 40);
      this.WarningIcon.Name = "rDTAXJ88G0";
      this.WarningIcon.TabStop = false;
      resources.ApplyResources((object) this.PromptLabel, "EU2AljfT42");
      this.PromptLabel.BackColor = Color.Transparent;
      this.PromptLabel.ForeColor = SystemColors.ControlText;
      this.PromptLabel.Name = "EU2AljfT42";
      resources.ApplyResources((object) this.DriveLabel, "eZLA3c4spw");
      this.DriveLabel.Name = "eZLA3c4spw";
      resources.ApplyResources((object) this.FreeSpaceLabel, "LBHAv4RaWH");
      this.FreeSpaceLabel.BackColor = Color.Transparent;
      this.FreeSpaceLabel.Name = "LBHAv4RaWH";
      resources.ApplyResources((object) this.ClearSelectionButton, "kJJAxLT6Gb");
      this.ClearSelectionButton.Name = "kJJAxLT6Gb";
      this.ClearSelectionButton.UseVisualStyleBackColor = true;
      this.ClearSelectionButton.Click += new EventHandler(this.OnBrowseClick);
      resources.ApplyResources((object) this.OccupiedSpaceLabel, "zdbAhsgkeZ");
      this.OccupiedSpaceLabel.BackColor = Color.Transparent;
      this.OccupiedSpaceLabel.Name = "zdbAhsgkeZ";
      resources.ApplyResources((object) this.discIconBox, "nIiAd2Zj6H");
      this.discIconBox.BackColor = SystemColors.Control;
      this.discIconBox.Name = "nIiAd2Zj6H";
      this.discIconBox.TabStop = false;
      resources.ApplyResources((object) this.discPictureBox, "EDhAVherUL");
      this.discPictureBox.BackColor = SystemColors.Window;
      this.discPictureBox.BorderStyle = BorderStyle.FixedSingle;
      this.discPictureBox.Name = "EDhAVherUL";
      this.discPictureBox.TabStop = false;
      this.fileListView.AllowDrop = true;
      resources.ApplyResources((object) this.fileListView, "j0WAEZwG47");
      this.fileListView.Columns.AddRange(new ColumnHeader[4]
      {
        this.NameColumnHeader,
        this.DateColumnHeader,
        this.PathColumnHeader,
        this.sizeColumnHeader
      });
      this.fileListView.ContextMenuStrip = this.listContextMenu;
      this.fileListView.FullRowSelect = true;
      this.fileListView.Name = "j0WAEZwG47";
      this.fileListView.SmallImageList = this.fileImageList;
      this.fileListView.UseCompatibleStateImageBehavior = false;
      this.fileListView.View = View.Details;
      this.fileListView.ColumnClick += new ColumnClickEventHandler(this.OnColumnClick);
      this.fileListView.DragDrop += new DragEventHandler(this.OnDragDrop);
      this.fileListView.DragEnter += new DragEventHandler(this.OnDragEnter);
      this.fileListView.SelectedIndexChanged += new EventHandler(this.OnSelectionChanged);
      this.fileListView.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
      resources.ApplyResources((object) this.NameColumnHeader, "FG3AQ32PgL");
      resources.ApplyResources((object) this.sizeColumnHeader, "H2jAjngPl9");
      resources.ApplyResources((object) this.PathColumnHeader, "ljSALxrRyE");
      resources.ApplyResources((object) this.DateColumnHeader, "zAJAOAtcXo");
      this.listContextMenu.Items.AddRange(new ToolStripItem[7]
      {
        (ToolStripItem) this.addFolderMenuItem,
        (ToolStripItem) this.addFilesMenuItem,
        (ToolStripItem) this.removeMenuItem,
        (ToolStripItem) this.clearAllMenuItem,
        (ToolStripItem) this.OptionsMenuItem,
        (ToolStripItem) this.deleteMenuItem,
        (ToolStripItem) this.burnMenuItem
      });
      this.listContextMenu.Name = "Y9ZAad3lUy";
      resources.ApplyResources((object) this.listContextMenu, "Y9ZAad3lUy");
      this.listContextMenu.Opening += new CancelEventHandler(this.OnContextMenuOpening);
      resources.ApplyResources((object) this.addFolderMenuItem, "vO3AIaBvOO");
      this.addFolderMenuItem.Name = "vO3AIaBvOO";
      this.addFolderMenuItem.Click += new EventHandler(this.OnBrowseFolderClick);
      resources.ApplyResources((object) this.addFilesMenuItem, "lPoAWHwE0c");
      this.addFilesMenuItem.Name = "lPoAWHwE0c";
      this.addFilesMenuItem.Click += new EventHandler(this.OnBrowseFilesClick);
      resources.ApplyResources((object) this.removeMenuItem, "kNoANk0vds");
      this.removeMenuItem.Name = "kNoANk0vds";
      this.removeMenuItem.Click += new EventHandler(this.DeleteSelectedItems);
      resources.ApplyResources((object) this.clearAllMenuItem, "mBXAKTZ3uE");
      this.clearAllMenuItem.Name = "mBXAKTZ3uE";
      this.clearAllMenuItem.Click += new EventHandler(this.OnClearClick);
      this.OptionsMenuItem.DropDownItems.AddRange(new ToolStripItem[2]
      {
        (ToolStripItem) this.propertiesMenuItem,
        (ToolStripItem) this.moveUpMenuItem
      });
      resources.ApplyResources((object) this.OptionsMenuItem, "aamA47hsXR");
      this.OptionsMenuItem.Name = "aamA47hsXR";
      this.propertiesMenuItem.Name = "JULAkGi39I";
      resources.ApplyResources((object) this.propertiesMenuItem, "JULAkGi39I");
      this.propertiesMenuItem.Click += new EventHandler(this.EraseDisc);
      this.moveUpMenuItem.Name = "hV2AJR4vB7";
      resources.ApplyResources((object) this.moveUpMenuItem, "hV2AJR4vB7");
      this.moveUpMenuItem.Click += new EventHandler(this.RunErase);
      this.deleteMenuItem.Name = "ILLAcqJ89d";
      resources.ApplyResources((object) this.deleteMenuItem, "ILLAcqJ89d");
      this.deleteMenuItem.Click += new EventHandler(this.DeleteSelectedItems);
      this.burnMenuItem.Name = "q7TADuiYvD";
      resources.ApplyResources((object) this.burnMenuItem, "q7TADuiYvD");
      this.burnMenuItem.Click += new EventHandler(this.OnItemSelectionChanged);
      this.fileImageList.ColorDepth = ColorDepth.Depth32Bit;
      resources.ApplyResources((object) this.fileImageList, "D1kAmyoMZb");
      this.fileImageList.TransparentColor = Color.Transparent;
      resources.ApplyResources((object) this.recorderComboBox, "FlgAyZ7XLr");
      this.recorderComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.recorderComboBox.FormattingEnabled = true;
      this.recorderComboBox.Name = "FlgAyZ7XLr";
      this.recorderComboBox.SelectedIndexChanged += new EventHandler(this.OnRecorderChanged);
      resources.ApplyResources((object) this.rightPanel, "y2XAoeYgdM");
      this.rightPanel.BackColor = SystemColors.Info;
      this.rightPanel.ForeColor = SystemColors.ControlText;
      this.rightPanel.Name = "y2XAoeYgdM";
      resources.ApplyResources((object) this.toolPanel, "C79A6rNEYC");
      this.toolPanel.BackColor = SystemColors.Info;
      this.toolPanel.Name = "C79A6rNEYC";
      resources.ApplyResources((object) this.footerPanel, "MBAAi1cOs0");
      this.footerPanel.Controls.Add((Control) this.BurnButton);
      this.footerPanel.Controls.Add((Control) this.EraseButton);
      this.footerPanel.Name = "MBAAi1cOs0";
      resources.ApplyResources((object) this.BurnButton, "NvoAgHNSD3");
      this.BurnButton.Name = "NvoAgHNSD3";
      this.BurnButton.UseVisualStyleBackColor = true;
      this.BurnButton.Click += new EventHandler(this.OnBurnClick);
      resources.ApplyResources((object) this.EraseButton, "k2GAUg6COX");
      this.EraseButton.Name = "k2GAUg6COX";
      this.EraseButton.UseVisualStyleBackColor = true;
      this.EraseButton.Click += new EventHandler(this.OnOptionsClicked);
      this.sourceFileDialog.FileName = "sourceFileDialog";
      this.AllowDrop = true;
      this.AutoScaleMode = AutoScaleMode.None;
      resources.ApplyResources((object) this, "$this");
      this.Controls.Add((Control) this.footerPanel);
      this.Controls.Add((Control) this.toolPanel);
      this.Controls.Add((Control) this.leftPanel);
      this.Name = nameof (Main);
      this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
      this.Load += new EventHandler(this.InitializeBurner);
      this.Shown += new EventHandler(this.RestoreListColumns);
      this.Resize += new EventHandler(this.LogTraceSettings);
      this.leftPanel.ResumeLayout(false);
      this.leftPanel.PerformLayout();
      this.warningPanel.ResumeLayout(false);
      ((ISupportInitialize) this.WarningIcon).EndInit();
      ((ISupportInitialize) this.discIconBox).EndInit();
      ((ISupportInitialize) this.discPictureBox).EndInit();
      this.listContextMenu.ResumeLayout(false);
      this.footerPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
