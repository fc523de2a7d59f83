namespace VFConfigEditor
{
    partial class MainWindow
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.folderTreeView = new System.Windows.Forms.TreeView();
            this.propertiesListView = new System.Windows.Forms.ListView();
            this.NameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ValueColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.propertiesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewPropertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deletePropertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyPropertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.foldersContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addNewFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.renameFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoSaveChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.fileStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.PathToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.deletePropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.propertiesContextMenuStrip.SuspendLayout();
            this.foldersContextMenuStrip.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.AllowDrop = true;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 24);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.folderTreeView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.propertiesListView);
            this.splitContainer.Size = new System.Drawing.Size(744, 534);
            this.splitContainer.SplitterDistance = 248;
            this.splitContainer.TabIndex = 0;
            // 
            // folderTreeView
            // 
            this.folderTreeView.AllowDrop = true;
            this.folderTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderTreeView.HideSelection = false;
            this.folderTreeView.Location = new System.Drawing.Point(0, 0);
            this.folderTreeView.Name = "folderTreeView";
            this.folderTreeView.Size = new System.Drawing.Size(248, 534);
            this.folderTreeView.TabIndex = 0;
            this.folderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTreeView_AfterSelect);
            // 
            // propertiesListView
            // 
            this.propertiesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameColumnHeader,
            this.ValueColumnHeader});
            this.propertiesListView.ContextMenuStrip = this.propertiesContextMenuStrip;
            this.propertiesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesListView.FullRowSelect = true;
            this.propertiesListView.Location = new System.Drawing.Point(0, 0);
            this.propertiesListView.Name = "propertiesListView";
            this.propertiesListView.Size = new System.Drawing.Size(492, 534);
            this.propertiesListView.TabIndex = 0;
            this.propertiesListView.UseCompatibleStateImageBehavior = false;
            this.propertiesListView.View = System.Windows.Forms.View.Details;
            this.propertiesListView.SelectedIndexChanged += new System.EventHandler(this.propertiesListView_SelectedIndexChanged);
            this.propertiesListView.DoubleClick += new System.EventHandler(this.propertiesListView_DoubleClick);
            // 
            // NameColumnHeader
            // 
            this.NameColumnHeader.Text = "Name";
            this.NameColumnHeader.Width = 200;
            // 
            // ValueColumnHeader
            // 
            this.ValueColumnHeader.Text = "Value";
            this.ValueColumnHeader.Width = 500;
            // 
            // propertiesContextMenuStrip
            // 
            this.propertiesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewPropertyToolStripMenuItem,
            this.deletePropertyToolStripMenuItem,
            this.deletePropertiesToolStripMenuItem,
            this.modifyPropertyToolStripMenuItem});
            this.propertiesContextMenuStrip.Name = "propertiesContextMenuStrip";
            this.propertiesContextMenuStrip.Size = new System.Drawing.Size(179, 114);
            this.propertiesContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.propertiesContextMenuStrip_Opening);
            // 
            // addNewPropertyToolStripMenuItem
            // 
            this.addNewPropertyToolStripMenuItem.Image = global::VFConfigEditor.Icons._077_AddFile_48x48_72;
            this.addNewPropertyToolStripMenuItem.Name = "addNewPropertyToolStripMenuItem";
            this.addNewPropertyToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.addNewPropertyToolStripMenuItem.Text = "Add new Property...";
            this.addNewPropertyToolStripMenuItem.Click += new System.EventHandler(this.addNewPropertyToolStripMenuItem_Click);
            // 
            // deletePropertyToolStripMenuItem
            // 
            this.deletePropertyToolStripMenuItem.Image = global::VFConfigEditor.Icons.delete1;
            this.deletePropertyToolStripMenuItem.Name = "deletePropertyToolStripMenuItem";
            this.deletePropertyToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.deletePropertyToolStripMenuItem.Text = "Delete Property";
            this.deletePropertyToolStripMenuItem.Click += new System.EventHandler(this.deletePropertyToolStripMenuItem_Click);
            // 
            // modifyPropertyToolStripMenuItem
            // 
            this.modifyPropertyToolStripMenuItem.Image = global::VFConfigEditor.Icons.Rename1;
            this.modifyPropertyToolStripMenuItem.Name = "modifyPropertyToolStripMenuItem";
            this.modifyPropertyToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.modifyPropertyToolStripMenuItem.Text = "Modify Property...";
            this.modifyPropertyToolStripMenuItem.Click += new System.EventHandler(this.modifyPropertyToolStripMenuItem_Click);
            // 
            // foldersContextMenuStrip
            // 
            this.foldersContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewFolderToolStripMenuItem,
            this.deleteFolderToolStripMenuItem,
            this.renameFolderToolStripMenuItem});
            this.foldersContextMenuStrip.Name = "foldersContextMenuStrip";
            this.foldersContextMenuStrip.Size = new System.Drawing.Size(185, 70);
            // 
            // addNewFolderToolStripMenuItem
            // 
            this.addNewFolderToolStripMenuItem.Image = global::VFConfigEditor.Icons.New_Folder_Command;
            this.addNewFolderToolStripMenuItem.Name = "addNewFolderToolStripMenuItem";
            this.addNewFolderToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.addNewFolderToolStripMenuItem.Text = "&Add new Subfolder...";
            this.addNewFolderToolStripMenuItem.Click += new System.EventHandler(this.addNewFolderToolStripMenuItem_Click);
            // 
            // deleteFolderToolStripMenuItem
            // 
            this.deleteFolderToolStripMenuItem.Image = global::VFConfigEditor.Icons.delete1;
            this.deleteFolderToolStripMenuItem.Name = "deleteFolderToolStripMenuItem";
            this.deleteFolderToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.deleteFolderToolStripMenuItem.Text = "&Delete Folder";
            this.deleteFolderToolStripMenuItem.Click += new System.EventHandler(this.deleteFolderToolStripMenuItem_Click);
            // 
            // renameFolderToolStripMenuItem
            // 
            this.renameFolderToolStripMenuItem.Image = global::VFConfigEditor.Icons.Rename1;
            this.renameFolderToolStripMenuItem.Name = "renameFolderToolStripMenuItem";
            this.renameFolderToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.renameFolderToolStripMenuItem.Text = "&Rename Folder...";
            this.renameFolderToolStripMenuItem.Click += new System.EventHandler(this.renameFolderToolStripMenuItem_Click);
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(744, 24);
            this.mainMenuStrip.TabIndex = 1;
            this.mainMenuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.autoSaveChangesToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // autoSaveChangesToolStripMenuItem
            // 
            this.autoSaveChangesToolStripMenuItem.Checked = true;
            this.autoSaveChangesToolStripMenuItem.CheckOnClick = true;
            this.autoSaveChangesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoSaveChangesToolStripMenuItem.Name = "autoSaveChangesToolStripMenuItem";
            this.autoSaveChangesToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.autoSaveChangesToolStripMenuItem.Text = "Auto save changes";
            this.autoSaveChangesToolStripMenuItem.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(170, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.closeToolStripMenuItem.Text = "&Exit";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileStatusLabel,
            this.PathToolStripStatusLabel});
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 536);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(744, 22);
            this.mainStatusStrip.TabIndex = 2;
            this.mainStatusStrip.Text = "statusStrip1";
            // 
            // fileStatusLabel
            // 
            this.fileStatusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.fileStatusLabel.Name = "fileStatusLabel";
            this.fileStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // PathToolStripStatusLabel
            // 
            this.PathToolStripStatusLabel.Name = "PathToolStripStatusLabel";
            this.PathToolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // deletePropertiesToolStripMenuItem
            // 
            this.deletePropertiesToolStripMenuItem.Image = global::VFConfigEditor.Icons.delete1;
            this.deletePropertiesToolStripMenuItem.Name = "deletePropertiesToolStripMenuItem";
            this.deletePropertiesToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.deletePropertiesToolStripMenuItem.Text = "Delete Properties";
            this.deletePropertiesToolStripMenuItem.Click += new System.EventHandler(this.deletePropertiesToolStripMenuItem_Click);
            // 
            // MainWindow
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 558);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainWindow";
            this.Text = "ValiFrame Config Editor";
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainWindow_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.propertiesContextMenuStrip.ResumeLayout(false);
            this.foldersContextMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TreeView folderTreeView;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel PathToolStripStatusLabel;
        private System.Windows.Forms.ListView propertiesListView;
        private System.Windows.Forms.ColumnHeader NameColumnHeader;
        private System.Windows.Forms.ColumnHeader ValueColumnHeader;
        private System.Windows.Forms.ContextMenuStrip propertiesContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addNewPropertyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deletePropertyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyPropertyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoSaveChangesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ContextMenuStrip foldersContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addNewFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel fileStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem deletePropertiesToolStripMenuItem;

    }
}
