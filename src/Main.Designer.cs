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
      this.EraseButton = new Button();
      this.addFolderButton = new Button();
      this.addFilesButton = new Button();
      this.leftPanel = new Panel();
      this.StatusLabel = new Label();
      this.warningPanel = new Panel();
      this.BusyIcon = new PictureBox();
      this.PromptLabel = new Label();
      this.DriveLabel = new Label();
      this.FreeSpaceLabel = new Label();
      this.DiscImageButton = new Button();
      this.OccupiedSpaceLabel = new Label();
      this.capacityFill = new PictureBox();
      this.capacityBar = new PictureBox();
      this.fileListView = new ListView();
      this.NameColumnHeader = new ColumnHeader();
      this.sizeColumnHeader = new ColumnHeader();
      this.TypeColumnHeader = new ColumnHeader();
      this.DateColumnHeader = new ColumnHeader();
      this.listContextMenu = new ContextMenuStrip(this.components);
      this.addFolderMenuItem = new ToolStripMenuItem();
      this.addFilesMenuItem = new ToolStripMenuItem();
      this.removeMenuItem = new ToolStripMenuItem();
      this.clearAllMenuItem = new ToolStripMenuItem();
      this.EraseMenuItem = new ToolStripMenuItem();
      this.quickEraseMenuItem = new ToolStripMenuItem();
      this.fullEraseMenuItem = new ToolStripMenuItem();
      this.deleteMenuItem = new ToolStripMenuItem();
      this.checkAllMenuItem = new ToolStripMenuItem();
      this.fileImageList = new ImageList(this.components);
      this.recorderComboBox = new ComboBox();
      this.rightPanel = new Panel();
      this.toolPanel = new Panel();
      this.footerPanel = new Panel();
      this.BurnButton = new Button();
      this.OptionsButton = new Button();
      this.sourceFileDialog = new OpenFileDialog();
      this.folderBrowser = new FolderBrowserDialog();
      this.leftPanel.SuspendLayout();
      this.warningPanel.SuspendLayout();
      ((ISupportInitialize) this.BusyIcon).BeginInit();
      ((ISupportInitialize) this.capacityFill).BeginInit();
      ((ISupportInitialize) this.capacityBar).BeginInit();
      this.listContextMenu.SuspendLayout();
      this.footerPanel.SuspendLayout();
      this.SuspendLayout();
      resources.ApplyResources(this.EraseButton, "EraseButton");
      this.EraseButton.Name = "EraseButton";
      this.EraseButton.UseVisualStyleBackColor = true;
      this.EraseButton.Click += new EventHandler(this.EraseDisc);
      resources.ApplyResources(this.addFolderButton, "addFolderButton");
      this.addFolderButton.Name = "addFolderButton";
      this.addFolderButton.UseVisualStyleBackColor = true;
      this.addFolderButton.Click += new EventHandler(this.OnBrowseFolderClick);
      resources.ApplyResources(this.addFilesButton, "addFilesButton");
      this.addFilesButton.Name = "addFilesButton";
      this.addFilesButton.UseVisualStyleBackColor = true;
      this.addFilesButton.Click += new EventHandler(this.OnAddFilesClick);
      this.leftPanel.AllowDrop = true;
      resources.ApplyResources(this.leftPanel, "leftPanel");
      this.leftPanel.Controls.Add(this.StatusLabel);
      this.leftPanel.Controls.Add(this.warningPanel);
      this.leftPanel.Controls.Add(this.DriveLabel);
      this.leftPanel.Controls.Add(this.FreeSpaceLabel);
      this.leftPanel.Controls.Add(this.DiscImageButton);
      this.leftPanel.Controls.Add(this.OccupiedSpaceLabel);
      this.leftPanel.Controls.Add(this.capacityFill);
      this.leftPanel.Controls.Add(this.capacityBar);
      this.leftPanel.Controls.Add(this.fileListView);
      this.leftPanel.Controls.Add(this.recorderComboBox);
      this.leftPanel.Controls.Add(this.rightPanel);
      this.leftPanel.Controls.Add(this.EraseButton);
      this.leftPanel.Controls.Add(this.addFilesButton);
      this.leftPanel.Controls.Add(this.addFolderButton);
      this.leftPanel.Name = "leftPanel";
      resources.ApplyResources(this.StatusLabel, "StatusLabel");
      this.StatusLabel.BackColor = Color.Transparent;
      this.StatusLabel.MaximumSize = new Size(200, 13);
      this.StatusLabel.Name = "StatusLabel";
      resources.ApplyResources(this.warningPanel, "warningPanel");
      this.warningPanel.BackColor = Color.FromArgb(255, 255, 225);
      this.warningPanel.BorderStyle = BorderStyle.FixedSingle;
      this.warningPanel.Controls.Add(this.BusyIcon);
      this.warningPanel.Controls.Add(this.PromptLabel);
      this.warningPanel.MaximumSize = new Size(692, 80);
      this.warningPanel.MinimumSize = new Size(692, 80);
      this.warningPanel.Name = "warningPanel";
      resources.ApplyResources(this.BusyIcon, "BusyIcon");
      this.BusyIcon.BackColor = Color.White;
      this.BusyIcon.MaximumSize = new Size(40, 40);
      this.BusyIcon.MinimumSize = new Size(40, 40);
      this.BusyIcon.Name = "BusyIcon";
      this.BusyIcon.TabStop = false;
      resources.ApplyResources(this.PromptLabel, "PromptLabel");
      this.PromptLabel.BackColor = Color.Transparent;
      this.PromptLabel.ForeColor = SystemColors.ControlText;
      this.PromptLabel.Name = "PromptLabel";
      resources.ApplyResources(this.DriveLabel, "DriveLabel");
      this.DriveLabel.Name = "DriveLabel";
      resources.ApplyResources(this.FreeSpaceLabel, "FreeSpaceLabel");
      this.FreeSpaceLabel.BackColor = Color.Transparent;
      this.FreeSpaceLabel.Name = "FreeSpaceLabel";
      resources.ApplyResources(this.DiscImageButton, "DiscImageButton");
      this.DiscImageButton.Name = "DiscImageButton";
      this.DiscImageButton.UseVisualStyleBackColor = true;
      this.DiscImageButton.Click += new EventHandler(this.OnBrowseImageClick);
      resources.ApplyResources(this.OccupiedSpaceLabel, "OccupiedSpaceLabel");
      this.OccupiedSpaceLabel.BackColor = Color.Transparent;
      this.OccupiedSpaceLabel.Name = "OccupiedSpaceLabel";
      resources.ApplyResources(this.capacityFill, "capacityFill");
      this.capacityFill.BackColor = SystemColors.Control;
      this.capacityFill.Name = "capacityFill";
      this.capacityFill.TabStop = false;
      resources.ApplyResources(this.capacityBar, "capacityBar");
      this.capacityBar.BackColor = SystemColors.Window;
      this.capacityBar.BorderStyle = BorderStyle.FixedSingle;
      this.capacityBar.Name = "capacityBar";
      this.capacityBar.TabStop = false;
      this.fileListView.AllowDrop = true;
      resources.ApplyResources(this.fileListView, "fileListView");
      this.fileListView.Columns.AddRange(new ColumnHeader[4]
      {
        this.NameColumnHeader,
        this.DateColumnHeader,
        this.TypeColumnHeader,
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
      resources.ApplyResources(this.NameColumnHeader, "NameColumnHeader");
      resources.ApplyResources(this.sizeColumnHeader, "sizeColumnHeader");
      resources.ApplyResources(this.TypeColumnHeader, "TypeColumnHeader");
      resources.ApplyResources(this.DateColumnHeader, "DateColumnHeader");
      this.listContextMenu.Items.AddRange(new ToolStripItem[7]
      {
        this.addFolderMenuItem,
        this.addFilesMenuItem,
        this.removeMenuItem,
        this.clearAllMenuItem,
        this.EraseMenuItem,
        this.deleteMenuItem,
        this.checkAllMenuItem
      });
      this.listContextMenu.Name = "listContextMenu";
      resources.ApplyResources(this.listContextMenu, "listContextMenu");
      this.listContextMenu.Opening += new CancelEventHandler(this.OnContextMenuOpening);
      resources.ApplyResources(this.addFolderMenuItem, "addFolderMenuItem");
      this.addFolderMenuItem.Name = "addFolderMenuItem";
      this.addFolderMenuItem.Click += new EventHandler(this.OnBrowseFolderClick);
      resources.ApplyResources(this.addFilesMenuItem, "addFilesMenuItem");
      this.addFilesMenuItem.Name = "addFilesMenuItem";
      this.addFilesMenuItem.Click += new EventHandler(this.OnBrowseFilesClick);
      resources.ApplyResources(this.removeMenuItem, "removeMenuItem");
      this.removeMenuItem.Name = "removeMenuItem";
      this.removeMenuItem.Click += new EventHandler(this.DeleteSelectedItems);
      resources.ApplyResources(this.clearAllMenuItem, "clearAllMenuItem");
      this.clearAllMenuItem.Name = "clearAllMenuItem";
      this.clearAllMenuItem.Click += new EventHandler(this.OnClearClick);
      this.EraseMenuItem.DropDownItems.AddRange(new ToolStripItem[2]
      {
        this.quickEraseMenuItem,
        this.fullEraseMenuItem
      });
      resources.ApplyResources(this.EraseMenuItem, "EraseMenuItem");
      this.EraseMenuItem.Name = "EraseMenuItem";
      this.quickEraseMenuItem.Name = "quickEraseMenuItem";
      resources.ApplyResources(this.quickEraseMenuItem, "quickEraseMenuItem");
      this.quickEraseMenuItem.Click += new EventHandler(this.EraseDisc);
      this.fullEraseMenuItem.Name = "fullEraseMenuItem";
      resources.ApplyResources(this.fullEraseMenuItem, "fullEraseMenuItem");
      this.fullEraseMenuItem.Click += new EventHandler(this.RunErase);
      this.deleteMenuItem.Name = "deleteMenuItem";
      resources.ApplyResources(this.deleteMenuItem, "deleteMenuItem");
      this.deleteMenuItem.Click += new EventHandler(this.DeleteSelectedItems);
      this.checkAllMenuItem.Name = "checkAllMenuItem";
      resources.ApplyResources(this.checkAllMenuItem, "checkAllMenuItem");
      this.checkAllMenuItem.Click += new EventHandler(this.OnCheckAllClick);
      this.fileImageList.ColorDepth = ColorDepth.Depth32Bit;
      resources.ApplyResources(this.fileImageList, "fileImageList");
      this.fileImageList.TransparentColor = Color.Transparent;
      resources.ApplyResources(this.recorderComboBox, "recorderComboBox");
      this.recorderComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      this.recorderComboBox.FormattingEnabled = true;
      this.recorderComboBox.Name = "recorderComboBox";
      this.recorderComboBox.SelectedIndexChanged += new EventHandler(this.OnRecorderChanged);
      resources.ApplyResources(this.rightPanel, "rightPanel");
      this.rightPanel.BackColor = SystemColors.Info;
      this.rightPanel.ForeColor = SystemColors.ControlText;
      this.rightPanel.Name = "rightPanel";
      resources.ApplyResources(this.toolPanel, "toolPanel");
      this.toolPanel.BackColor = SystemColors.Info;
      this.toolPanel.Name = "toolPanel";
      resources.ApplyResources(this.footerPanel, "footerPanel");
      this.footerPanel.Controls.Add(this.BurnButton);
      this.footerPanel.Controls.Add(this.OptionsButton);
      this.footerPanel.Name = "footerPanel";
      resources.ApplyResources(this.BurnButton, "BurnButton");
      this.BurnButton.Name = "BurnButton";
      this.BurnButton.UseVisualStyleBackColor = true;
      this.BurnButton.Click += new EventHandler(this.OnBurnClick);
      resources.ApplyResources(this.OptionsButton, "OptionsButton");
      this.OptionsButton.Name = "OptionsButton";
      this.OptionsButton.UseVisualStyleBackColor = true;
      this.OptionsButton.Click += new EventHandler(this.OnOptionsClicked);
      this.sourceFileDialog.FileName = "sourceFileDialog";
      this.AllowDrop = true;
      this.AutoScaleMode = AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.footerPanel);
      this.Controls.Add(this.toolPanel);
      this.Controls.Add(this.leftPanel);
      this.Name = nameof (Main);
      this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
      this.Load += new EventHandler(this.InitializeBurner);
      this.Shown += new EventHandler(this.RestoreListColumns);
      this.Resize += new EventHandler(this.OnMainResize);
      this.leftPanel.ResumeLayout(false);
      this.leftPanel.PerformLayout();
      this.warningPanel.ResumeLayout(false);
      ((ISupportInitialize) this.BusyIcon).EndInit();
      ((ISupportInitialize) this.capacityFill).EndInit();
      ((ISupportInitialize) this.capacityBar).EndInit();
      this.listContextMenu.ResumeLayout(false);
      this.footerPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
