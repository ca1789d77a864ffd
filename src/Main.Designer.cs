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
      resources.ApplyResources((object) this.StartButton, "StartButton");
      this.StartButton.Name = "StartButton";
      this.StartButton.UseVisualStyleBackColor = true;
      this.StartButton.Click += new EventHandler(this.EraseDisc);
      resources.ApplyResources((object) this.addFilesButton2, "addFilesButton2");
      this.addFilesButton2.Name = "addFilesButton2";
      this.addFilesButton2.UseVisualStyleBackColor = true;
      this.addFilesButton2.Click += new EventHandler(this.OnBrowseFolderClick);
      resources.ApplyResources((object) this.addFilesButton, "addFilesButton");
      this.addFilesButton.Name = "addFilesButton";
      this.addFilesButton.UseVisualStyleBackColor = true;
      this.addFilesButton.Click += new EventHandler(this.OnAddFilesClick);
      this.leftPanel.AllowDrop = true;
      resources.ApplyResources((object) this.leftPanel, "leftPanel");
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
      this.leftPanel.Name = "leftPanel";
      resources.ApplyResources((object) this.StatusLabel, "StatusLabel");
      this.StatusLabel.BackColor = Color.Transparent;
      this.StatusLabel.MaximumSize = new Size(200, 13);
      this.StatusLabel.Name = "StatusLabel";
      resources.ApplyResources((object) this.warningPanel, "warningPanel");
      this.warningPanel.BackColor = Color.FromArgb(255, 255, 225);
      this.warningPanel.BorderStyle = BorderStyle.FixedSingle;
      this.warningPanel.Controls.Add((Control) this.WarningIcon);
      this.warningPanel.Controls.Add((Control) this.PromptLabel);
      this.warningPanel.MaximumSize = new Size(692, 80);
      this.warningPanel.MinimumSize = new Size(692, 80);
      this.warningPanel.Name = "warningPanel";
      resources.ApplyResources((object) this.WarningIcon, "WarningIcon");
      this.WarningIcon.BackColor = Color.White;
      this.WarningIcon.MaximumSize = new Size(40, 40);
      this.WarningIcon.MinimumSize = new Size(40, 40);
      this.WarningIcon.Name = "WarningIcon";
      this.WarningIcon.TabStop = false;
      resources.ApplyResources((object) this.PromptLabel, "PromptLabel");
      this.PromptLabel.BackColor = Color.Transparent;
      this.PromptLabel.ForeColor = SystemColors.ControlText;
      this.PromptLabel.Name = "PromptLabel";
      resources.ApplyResources((object) this.DriveLabel, "DriveLabel");
      this.DriveLabel.Name = "DriveLabel";
      resources.ApplyResources((object) this.FreeSpaceLabel, "FreeSpaceLabel");
      this.FreeSpaceLabel.BackColor = Color.Transparent;
      this.FreeSpaceLabel.Name = "FreeSpaceLabel";
      resources.ApplyResources((object) this.ClearSelectionButton, "ClearSelectionButton");
      this.ClearSelectionButton.Name = "ClearSelectionButton";
      this.ClearSelectionButton.UseVisualStyleBackColor = true;
      this.ClearSelectionButton.Click += new EventHandler(this.OnBrowseClick);
      resources.ApplyResources((object) this.OccupiedSpaceLabel, "OccupiedSpaceLabel");
      this.OccupiedSpaceLabel.BackColor = Color.Transparent;
      this.OccupiedSpaceLabel.Name = "OccupiedSpaceLabel";
      resources.ApplyResources((object) this.discIconBox, "discIconBox");
      this.discIconBox.BackColor = SystemColors.Control;
      this.discIconBox.Name = "discIconBox";
      this.discIconBox.TabStop = false;
      resources.ApplyResources((object) this.discPictureBox, "discPictureBox");
      this.discPictureBox.BackColor = SystemColors.Window;
      this.discPictureBox.BorderStyle = BorderStyle.FixedSingle;
      this.discPictureBox.Name = "discPictureBox";
      this.discPictureBox.TabStop = false;
      this.fileListView.AllowDrop = true;
      resources.ApplyResources((object) this.fileListView, "fileListView");
      this.fileListView.Columns.AddRange(new ColumnHeader[4]
      {
        this.NameColumnHeader,
        this.DateColumnHeader,
        this.PathColumnHeader,
        this.sizeColumnHeader
      });
      this.fileListView.ContextMenuStrip = this.listContextMenu;
      this.fileListView.FullRowSelect = true;
      this.fileListView.Name = "fileListView";
      this.fileListView.SmallImageList = this.fileImageList;
      this.fileListView.UseCompatibleStateImageBehavior = false;
      this.fileListView.View = View.Details;
      this.fileListView.ColumnClick += new ColumnClickEventHandler(this.OnColumnClick);
      this.fileListView.DragDrop += new DragEventHandler(this.OnDragDrop);
      this.fileListView.DragEnter += new DragEventHandler(this.OnDragEnter);
      this.fileListView.SelectedIndexChanged += new EventHandler(this.OnSelectionChanged);
      this.fileListView.KeyPress += new KeyPressEventHandler(this.OnKeyPress);
      resources.ApplyResources((object) this.NameColumnHeader, "NameColumnHeader");
      resources.ApplyResources((object) this.sizeColumnHeader, "sizeColumnHeader");
      resources.ApplyResources((object) this.PathColumnHeader, "PathColumnHeader");
      resources.ApplyResources((object) this.DateColumnHeader, "DateColumnHeader");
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
      this.listContextMenu.Name = "listContextMenu";
      resources.ApplyResources((object) this.listContextMenu, "listContextMenu");
      this.listContextMenu.Opening += new CancelEventHandler(this.OnContextMenuOpening);
      resources.ApplyResources((object) this.addFolderMenuItem, "addFolderMenuItem");
      this.addFolderMenuItem.Name = "addFolderMenuItem";
      this.addFolderMenuItem.Click += new EventHandler(this.OnBrowseFolderClick);
      resources.ApplyResources((object) this.addFilesMenuItem, "addFilesMenuItem");
      this.addFilesMenuItem.Name = "addFilesMenuItem";
      this.addFilesMenuItem.Click += new EventHandler(this.OnBrowseFilesClick);
      resources.ApplyResources((object) this.removeMenuItem, "removeMenuItem");
      this.removeMenuItem.Name = "removeMenuItem";
      this.removeMenuItem.Click += new EventHandler(this.DeleteSelectedItems);
      resources.ApplyResources((object) this.clearAllMenuItem, "clearAllMenuItem");
      this.clearAllMenuItem.Name = "clearAllMenuItem";
      this.clearAllMenuItem.Click += new EventHandler(this.OnClearClick);
      this.OptionsMenuItem.DropDownItems.AddRange(new ToolStripItem[2]
      {
        (ToolStripItem) this.propertiesMenuItem,
        (ToolStripItem) this.moveUpMenuItem
      });
      resources.ApplyResources((object) this.OptionsMenuItem, "OptionsMenuItem");
      this.OptionsMenuItem.Name = "OptionsMenuItem";
      this.propertiesMenuItem.Name = "propertiesMenuItem";
      resources.ApplyResources((object) this.propertiesMenuItem, "propertiesMenuItem");
      this.propertiesMenuItem.Click += new EventHandler(this.EraseDisc);
      this.moveUpMenuItem.Name = "moveUpMenuItem";
      resources.ApplyResources((object) this.moveUpMenuItem, "moveUpMenuItem");
      this.moveUpMenuItem.Click += new EventHandler(this.RunErase);
      this.deleteMenuItem.Name = "deleteMenuItem";
      resources.ApplyResources((object) this.deleteMenuItem, "deleteMenuItem");
      this.deleteMenuItem.Click += new EventHandler(this.DeleteSelectedItems);
      this.burnMenuItem.Name = "burnMenuItem";
      resources.ApplyResources((object) this.burnMenuItem, "burnMenuItem");
      this.burnMenuItem.Click += new EventHandler(this.OnItemSelectionChanged);
      this.fileImageList.ColorDepth = ColorDepth.Depth32Bit;
      resources.ApplyResources((object) this.fileImageList, "fileImageList");
      this.fileImageList.TransparentColor = Color.Transparent;
      resources.ApplyResources((object) this.recorderComboBox, "recorderComboBox");
      this.recorderComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.recorderComboBox.FormattingEnabled = true;
      this.recorderComboBox.Name = "recorderComboBox";
      this.recorderComboBox.SelectedIndexChanged += new EventHandler(this.OnRecorderChanged);
      resources.ApplyResources((object) this.rightPanel, "rightPanel");
      this.rightPanel.BackColor = SystemColors.Info;
      this.rightPanel.ForeColor = SystemColors.ControlText;
      this.rightPanel.Name = "rightPanel";
      resources.ApplyResources((object) this.toolPanel, "toolPanel");
      this.toolPanel.BackColor = SystemColors.Info;
      this.toolPanel.Name = "toolPanel";
      resources.ApplyResources((object) this.footerPanel, "footerPanel");
      this.footerPanel.Controls.Add((Control) this.BurnButton);
      this.footerPanel.Controls.Add((Control) this.EraseButton);
      this.footerPanel.Name = "footerPanel";
      resources.ApplyResources((object) this.BurnButton, "BurnButton");
      this.BurnButton.Name = "BurnButton";
      this.BurnButton.UseVisualStyleBackColor = true;
      this.BurnButton.Click += new EventHandler(this.OnBurnClick);
      resources.ApplyResources((object) this.EraseButton, "EraseButton");
      this.EraseButton.Name = "EraseButton";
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
