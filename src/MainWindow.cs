/*
 * Main form of an editor for a setting file, shown as a folder tree on the left and the selected
 * folder's properties on the right. LoadFile reads the file with VFFileReaderWriter into a
 * VFFolder tree held in m_RootFolder, sorts it, rebuilds the tree view and points one
 * FileSystemWatcher at that file. Each edit handler changes the VFFolder and VFProperty objects
 * directly, then sets Modified; its setter re-sorts and, while the auto save item is checked (it
 * starts checked), writes the file through SaveFile. UpdateFolderView rebuilds the nodes from
 * m_RootFolder and keeps expansion and selection across the rebuild by folder path. The watcher
 * callback reloads or asks to reload, and closing the form saves changes still pending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Xml;

namespace VFConfigEditor
{
    public partial class MainWindow : Form
    {
        // We need to save path and selected element to
        // reselect it, when changing the config file.
        private String m_SettingFilePath = "";
        /// <summary>
        /// Maps each folder's Path to whether its node was expanded; SaveTreeViewState refills it
        /// before every rebuild and LoadTreeViewState applies it afterwards.
        /// </summary>
        private Dictionary<String, Boolean> m_TreeViewState = new Dictionary<string, bool>();
        /// <summary>
        /// Stays at its last value when no folder node is selected at save time, so a later rebuild
        /// may still reselect that folder.
        /// </summary>
        private String m_SelectedFolderPath = "";

        // The root folder of the loaded setting file.
        private VFFolder m_RootFolder;
        // Specified, if any changes were made to the config file
        // since it was openned.
        private Boolean m_Modified;

        /// <summary>
        /// One watcher for the whole window; each LoadFile points it at the newly loaded file, so
        /// only the last loaded file is watched.
        /// </summary>
        private FileSystemWatcher m_FileSystemWatcher = new FileSystemWatcher();

        public MainWindow()
        {
            InitializeComponent();
            // Appends the executing assembly's four-part version to the designer title.
            Text = Text + " - " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // Runs before the tree's image list exists, so a file named on the command line is
            // loaded and shown during construction.
            CheckCommandLineArgs();
            folderTreeView.ImageList = new ImageList();
            folderTreeView.ImageList.Images.Add(Icons.folder);
        }

        #region Properties

        public Boolean Modified
        {
            set
            {
                // The field is written first, so m_Modified is already true if the save below
                // throws; the exception then reaches the edit handler and the closing handler
                // tries the save again.
                m_Modified = value;
                if (value)
                {
                    // Since something got changed, we sort the all folders
                    // to make sure, we see the order in the config file
                    SortAll();
                }
                // SaveFile ends by setting Modified to false, which re-enters this setter; a false
                // value neither sorts nor saves, so there is no loop. With auto save on,
                // m_Modified is therefore normally false again after each edit.
                if (value && autoSaveChangesToolStripMenuItem.Checked)
                {
                    // Save changes in config file if auto save is checked!
                    SaveFile();
                }
            }
            get
            {
                return m_Modified;
            }
        }

        // Returns the folder which is selected in the folder tree view.
        public VFFolder CurrentFolder
        {
            get
            {
                // A node without a folder in its Tag, or no selection at all, gives null.
                if (folderTreeView.SelectedNode != null && folderTreeView.SelectedNode.Tag != null)
                {
                    return (VFFolder)folderTreeView.SelectedNode.Tag;
                }
                return null;
            }
        }

        // Returns the property which is selected in the property list.
        // Returns first selected property!
        public VFProperty CurrentProperty
        {
            get
            {
                // Only the first of several selected items is used; its Tag is cast directly to
                // VFProperty.
                if (this.propertiesListView.SelectedItems.Count > 0)
                {
                    ListViewItem firstListViewItem = this.propertiesListView.SelectedItems[0];
                    
                    if (firstListViewItem != null)
                    {
                        return (VFProperty)firstListViewItem.Tag;
                    }
                }
                return null;
            }
        }

        // Returns all properties which are selected in the property list.
        public VFProperty[] CurrentProperties
        {
            get
            {
                // Unlike CurrentProperty, items whose Tag is not a VFProperty are skipped. Each
                // call builds a new array from the current selection.
                List<VFProperty> properties = new List<VFProperty>();
                if (this.propertiesListView.SelectedItems.Count > 0)
                {
                    foreach (ListViewItem listViewItem in this.propertiesListView.SelectedItems)
                    {
                        if (listViewItem != null)
                        {
                            VFProperty currentProp = listViewItem.Tag as VFProperty;
                            if (currentProp != null)
                            {
                                properties.Add(currentProp);
                            }
                        }
                    }
                }

                return properties.ToArray();
            }
        }

        #endregion

        #region Events

        private void CheckCommandLineArgs()
        {
            String[] commandLineArgs = Environment.GetCommandLineArgs();
            // Index 0 holds the program itself. Every later argument naming an existing file is
            // loaded in turn, so with several files the last one stays shown and watched.
            for (int i = 1; i < commandLineArgs.Length; i++)
            {
                // It could be possible, that more than one file is openned.
                // I don't know actually why this could be needed,
                // but that's why I added this for.
                if (File.Exists(commandLineArgs[i]))
                {
                    LoadFile(commandLineArgs[i]);
                }
            }
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Open config file";
            // The first filter entry, *.vset, is the one the dialog starts with.
            openFileDialog.Filter = "ValiFrame Config Files (*.vset)|*.vset|All Files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                LoadFile(openFileDialog.FileName);
            }
            openFileDialog.Dispose();
        }

        private void folderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdatePropertyList();
        }

        private void propertiesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the path of the selected property in the bottom of the window.
            if (this.propertiesListView.SelectedItems.Count > 0)
            {
                ListViewItem listViewItem = this.propertiesListView.SelectedItems[0];
                if (listViewItem != null)
                {
                    VFProperty property = (VFProperty)listViewItem.Tag;
                    // When the selection becomes empty nothing runs, so the label keeps the last
                    // path shown.
                    this.PathToolStripStatusLabel.Text = property.Path;
                }
            }
        }

        private void propertiesListView_DoubleClick(object sender, EventArgs e)
        {
            EditProperty();
        }

        private void addNewPropertyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditWindow editProperty = new EditWindow();
            editProperty.IsEditWindow = false;
            // The dialog is shown before CurrentFolder is checked; with no folder selected an
            // entered property is not added anywhere.
            if (editProperty.ShowDialog() == DialogResult.OK && CurrentFolder != null)
            {
                // The property receives its folder as owner, which the delete handlers later use
                // to remove it from the right list.
                VFProperty newProperty = new VFProperty(editProperty.PropertyName, editProperty.PropertyValue,CurrentFolder);
                // Setting Modified sorts the folder, and may save, before the list is rebuilt, so
                // the new entry appears in sorted order.
                CurrentFolder.Properties.Add(newProperty);
                Modified = true;
                UpdatePropertyList();
            }
            editProperty.Dispose();
        }

        private void modifyPropertyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditProperty();
        }

        private void deletePropertyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentProperty != null)
            {
                // MessageBoxDefaultButton.Button1 would be the default dialog result...
                if (MessageBox.Show("Do you really want to delete the property '" + CurrentProperty.Name + "' with value '" + CurrentProperty.Value + "'",
                    "Delete Property", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                    == DialogResult.Yes)
                {
                    // CurrentProperty is read again here from the current selection; the list view
                    // item itself is removed only by UpdatePropertyList.
                    CurrentProperty.Folder.Properties.Remove(CurrentProperty);
                    Modified = true;
                    UpdatePropertyList();
                }
            }
        }

        private void deletePropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentProperties.Length > 0)
            {
                // MessageBoxDefaultButton.Button1 would be the default dialog result...
                if (MessageBox.Show("Do you really want to delete the selected '" + CurrentProperties.Length + "' properties?", "Delete Properties", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                    == DialogResult.Yes)
                {
                    // Iterates a fresh array, so removing from the folders' lists does not disturb
                    // the loop; the properties may belong to different folders, each is removed
                    // from its own.
                    foreach (VFProperty currentProperty in CurrentProperties)
                    {
                        currentProperty.Folder.Properties.Remove(currentProperty);
                    }

                    // Set once after all removals, so the tree is sorted and saved once rather
                    // than once per property.
                    Modified = true;
                    UpdatePropertyList();
                }
            }
        }

        private void renameFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = folderTreeView.SelectedNode;
            if (selectedNode != null)
            {
                VFFolder selectedFolder = selectedNode.Tag as VFFolder;
                // The root keeps its name: the file is read from a root named ValiFrame only.
                if (selectedFolder != null && selectedFolder.ParentFolder != null)
                {
                    EditFolderWindow editFolderWindow = new EditFolderWindow();
                    editFolderWindow.FolderName = selectedFolder.Name;
                    if (editFolderWindow.ShowDialog() == DialogResult.OK)
                    {
                        // Only the in-memory name changes; UpdateFolderView then rebuilds the node
                        // texts from the folders.
                        selectedFolder.Name = editFolderWindow.FolderName;
                        Modified = true;
                        UpdateFolderView();
                    }
                    editFolderWindow.Dispose();
                }
            }
        }

        private void deleteFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = folderTreeView.SelectedNode;
            if (selectedNode != null)
            {
                VFFolder selectedFolder = selectedNode.Tag as VFFolder;
                // The root has no parent to be removed from, and the file cannot do without it.
                if (selectedFolder != null && selectedFolder.ParentFolder != null)
                {
                    // This overload makes Yes the default button, unlike the property deletes,
                    // which default to No.
                    if (MessageBox.Show("Do you really want to delete the folder '" + selectedFolder.Name + "'?", "Delete Folder", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        selectedFolder.ParentFolder.Subfolders.Remove(selectedFolder);
                        Modified = true;
                        // The deleted folder's subfolders and properties go with it, since only
                        // the link from its parent is removed.
                        UpdateFolderView();
                    }
                }
            }
        }

        private void addNewFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = folderTreeView.SelectedNode;
            if (selectedNode != null)
            {
                VFFolder selectedFolder = selectedNode.Tag as VFFolder;
                // Any folder, the root included, can receive a new subfolder.
                if (selectedFolder != null)
                {
                    EditFolderWindow editFolderWindow = new EditFolderWindow();
                    editFolderWindow.IsEditWindow = false;
                    if (editFolderWindow.ShowDialog() == DialogResult.OK)
                    {
                        VFFolder newFolder = new VFFolder();
                        // The parent is set before the folder is listed, so its Path and later
                        // deletion refer to the right parent.
                        newFolder.ParentFolder = selectedFolder;
                        newFolder.Name = editFolderWindow.FolderName;
                        selectedFolder.Subfolders.Add(newFolder);
                        Modified = true;
                        UpdateFolderView();
                    }
                    editFolderWindow.Dispose();
                }
            }
        }


        private void propertiesContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Visibility follows the selection count: none shows only Add, one shows Delete
            // Property and Modify, several show only Delete Properties.
            if (this.propertiesListView.SelectedItems.Count > 0)
            {
                this.addNewPropertyToolStripMenuItem.Visible = false;
                if (this.propertiesListView.SelectedItems.Count == 1)
                {
                    this.deletePropertyToolStripMenuItem.Visible = true;
                    this.deletePropertiesToolStripMenuItem.Visible = false;
                    this.modifyPropertyToolStripMenuItem.Visible = true;
                }
                else
                {
                    this.deletePropertyToolStripMenuItem.Visible = false;
                    this.deletePropertiesToolStripMenuItem.Visible = true;
                    this.modifyPropertyToolStripMenuItem.Visible = false;
                }
            }
            else
            {
                this.addNewPropertyToolStripMenuItem.Visible = true;
                this.deletePropertyToolStripMenuItem.Visible = false;
                this.deletePropertiesToolStripMenuItem.Visible = false;
                this.modifyPropertyToolStripMenuItem.Visible = false;
            }
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With auto save on, m_Modified is true here only after a failed save; otherwise
            // nothing is written on close.
            if (m_Modified)
            {
                try
                {
                    SaveFile();
                }
                catch (Exception exc)
                {
                    if (MessageBox.Show("Setting file could not be saved. Reason: " + exc.Message + ". Close anyway?", "Error", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Asterisk) == DialogResult.No)
                    {
                        // Answering No keeps the window open with the unsaved changes; Yes closes
                        // it and drops them.
                        e.Cancel = true;
                    }
                }
            }
        }

        private void MainWindow_DragEnter(object sender, DragEventArgs e)
        {
            // The file is loaded as soon as a string naming an existing file is dragged over the
            // form; no drop is needed.
            if (e.Data.GetDataPresent(typeof(String)))
            {
                String data = (String)e.Data.GetData(typeof(String));
                if (File.Exists(data))
                {
                    LoadFile(data);
                }
            }
        }

        /// <summary>
        /// The watcher raises this on a background thread; LoadFile and the question marshal
        /// themselves onto the UI thread with Invoke.
        /// </summary>
        private void SettingFile_Changed(object sender, FileSystemEventArgs e)
        {
            // Pauses the watcher thread for 200 ms before looking at the change; the UI thread
            // keeps running meanwhile.
            Thread.Sleep(200);
            // If no changes were done in ValiFrame Config Editor and
            // the file somehow changed, we automatically reload the file.
            if (e.ChangeType == WatcherChangeTypes.Changed && !m_Modified)
            {
                try
                {
                    // An IOException here, for example while the file is still locked, or an
                    // XmlException while it is half written, is ignored and the current tree stays
                    // as it is.
                    LoadFile(m_SettingFilePath);
                }
                catch (IOException) { }
                catch (XmlException) { }
            }

            // Ask user, if he wants to reaload the file. The question is asked on the UI thread:
            // one from this thread can freeze the window.
            Func<DialogResult> askReload = () => MessageBox.Show("The setting file has been changed "
                + "by another program. Do you want to reload the setting file? "
                + "Your unsaved changes will be lost in case you reload the file!", "Reload Setting File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // A reload in the first branch sets Modified to false, so this question is asked only
            // when edits are still unsaved. With auto save on this is mostly after a failed save,
            // so outside changes are usually reloaded without asking.
            if (m_Modified && (DialogResult)Invoke(askReload) == DialogResult.Yes)
            {
                try
                {
                    // A successful reload discards the unsaved in-memory changes and resets
                    // Modified.
                    LoadFile(m_SettingFilePath);
                }
                catch (IOException) { }
                catch (XmlException) { }
            }
        }

        #endregion Events

        #region Methods

        private void SaveTreeViewState()
        {
            // Saving selected folder node
            if (this.folderTreeView.SelectedNode != null)
            {
                VFFolder folder = this.folderTreeView.SelectedNode.Tag as VFFolder;
                if (folder != null)
                {
                    m_SelectedFolderPath = folder.Path;
                }
            }

            // Saving tree view
            m_TreeViewState.Clear();
            if (folderTreeView.Nodes.Count > 0)
            {
                // Walks every node, root included, and records its expansion state by folder path.
                foreach (TreeNode childNode in GetAllChildNodes(folderTreeView.Nodes[0]))
                {
                    SaveTreeViewInner(childNode);
                }
            }

        }

        private void SaveTreeViewInner(TreeNode treeNode)
        {
            VFFolder folder = treeNode.Tag as VFFolder;
            if (folder != null)
            {
                // Add rather than the indexer, so the dictionary must be empty of that path; it is
                // cleared just before this walk.
                m_TreeViewState.Add(folder.Path,treeNode.IsExpanded);
            }
        }

        private void LoadTreeViewState()
        {
            // Nodes whose path is not recorded, such as a newly added folder, keep their default
            // state after the rebuild.
            foreach (TreeNode childNode in GetAllChildNodes(folderTreeView.Nodes[0]))
            {
                LoadTreeViewInner(childNode);
            }

            // Selecting folder node
            if (m_SelectedFolderPath != "")
            {
                foreach (TreeNode childNode in GetAllChildNodes(folderTreeView.Nodes[0]))
                {
                    VFFolder folder = childNode.Tag as VFFolder;
                    if (folder != null && m_SelectedFolderPath == folder.Path)
                    {
                        // Setting the selection raises AfterSelect, which fills the property list
                        // for the restored folder.
                        folderTreeView.SelectedNode = childNode;
                        break;
                    }
                }
            }
        }

        private void LoadTreeViewInner(TreeNode node)
        {
            VFFolder folder = node.Tag as VFFolder;
            if (folder != null)
            {
                // Paths kept from a previously loaded file also match when the new file has
                // folders with the same paths.
                if (m_TreeViewState.ContainsKey(folder.Path))
                {
                    if (m_TreeViewState[folder.Path])
                    {
                        node.Expand();
                    }
                    else
                    {
                        node.Collapse();
                    }
                }
            }
        }

        private void SortAll()
        {
            // Requires a loaded file, since m_RootFolder is null until LoadFile has succeeded.
            Sort(m_RootFolder);
        }

        private void Sort(VFFolder folder)
        {
            // Relies on the default ordering of the folder and property types; each level is
            // sorted before its subfolders are visited, so the whole tree ends up ordered.
            folder.Subfolders.Sort();
            folder.Properties.Sort();
            foreach (VFFolder subfolder in folder.Subfolders)
            {
                Sort(subfolder);
            }
        }

        /// <summary>
        /// The path is stored only once the file has been read, so a file that fails to load leaves
        /// the loaded tree saved to its own file.
        /// </summary>
        private void LoadFile(String file)
        {
            // Called from another thread, the load is handed to the UI thread.
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has finished the load, so
                // exceptions from the load reach the caller's catch blocks.
                Invoke(new MethodInvoker(delegate { LoadFile(file); }));
                return;
            }

            VFFileReaderWriter fileReader = new VFFileReaderWriter(file);
            // If reading throws, the fields below keep their old values and the watcher stays on
            // the previous file.
            m_RootFolder = fileReader.ReadSettingFile();
            m_SettingFilePath = file;
            fileStatusLabel.Text = "File: " + file;
            // Sorting right after reading makes the tree show the same order the next save writes.
            SortAll();
            UpdateFolderView();
            // Clears the flag without saving, because the tree matches the file just read.
            Modified = false;

            // Starting file system watcher
            m_FileSystemWatcher.Changed -= SettingFile_Changed;
            m_FileSystemWatcher.Path = new FileInfo(file).DirectoryName;
            m_FileSystemWatcher.Filter = new FileInfo(file).Name;
            // Only last-write changes of the one named file raise the event.
            m_FileSystemWatcher.NotifyFilter = NotifyFilters.LastWrite;
            m_FileSystemWatcher.EnableRaisingEvents = true;
            m_FileSystemWatcher.Changed += new FileSystemEventHandler(SettingFile_Changed);
        }

        private void SaveFile()
        {
            // Disabling file system watcher
            m_FileSystemWatcher.Changed -= new FileSystemEventHandler(SettingFile_Changed);

            // Writes to the path of the last successful load.
            VFFileReaderWriter fileWriter = new VFFileReaderWriter(m_SettingFilePath);
            try
            {
                fileWriter.WriteSettingFile(m_RootFolder);
            }
            finally
            {
                // Attached again when the save fails too, so that changes from other programs
                // are still noticed while the unsaved changes are kept.
                m_FileSystemWatcher.Changed += new FileSystemEventHandler(SettingFile_Changed);
            }

            // Runs only after a successful write; after a failure the exception propagates with
            // Modified unchanged.
            Modified = false;
        }

        private void UpdateFolderView()
        {
            // Must run before the nodes are cleared, because it reads expansion and selection from
            // the existing nodes.
            SaveTreeViewState();
            // Clearing the nodes alone can leave a removed node selected.
            folderTreeView.SelectedNode = null;
            folderTreeView.Nodes.Clear();
            AddFolder(m_RootFolder, null);
            LoadTreeViewState();
            // An empty state means the tree had no nodes before, as on the first load, so only the
            // root is opened.
            if (m_TreeViewState.Count == 0)
            {
                folderTreeView.Nodes[0].Expand();
            }
            // The selected folder may be gone, leaving no node selected.
            UpdatePropertyList();
        }

        private void AddFolder(VFFolder folder, TreeNode node)
        {
            TreeNode newNode;
            if (node == null)
            {
                // A null parent node adds the root; every call for a subfolder passes the node
                // just created.
                newNode = folderTreeView.Nodes.Add(folder.Name);
            }
            else
            {
                newNode = node.Nodes.Add(folder.Name);
            }
            // The Tag links the node to its folder; every folder handler, CurrentFolder and the
            // state methods read it back.
            newNode.Tag = folder;
            // Each node carries the folder menu, so the menu acts on whichever folder node was
            // right-clicked and selected.
            newNode.ContextMenuStrip = foldersContextMenuStrip;

            foreach (VFFolder subFolder in folder.Subfolders)
            {
                AddFolder(subFolder, newNode);
            }
        }

        private void UpdatePropertyList()
        {
            TreeNode selectedNode = folderTreeView.SelectedNode;
            // With no selected node, the list is left empty.
            this.propertiesListView.Items.Clear();
            if (selectedNode != null)
            {
                // The Tag is cast directly, which relies on every node having been created by
                // AddFolder.
                VFFolder selectedFolder = (VFFolder)selectedNode.Tag;
                foreach (VFProperty property in selectedFolder.Properties)
                {
                    // Subitems follow the column order, name then value; the Tag lets the handlers
                    // reach the property behind the row.
                    ListViewItem listViewItem = new ListViewItem(new String[] { property.Name, property.Value });
                    listViewItem.Tag = property;
                    this.propertiesListView.Items.Add(listViewItem);
                }
                // The status label shows the folder's path until a property row is selected.
                this.PathToolStripStatusLabel.Text = selectedFolder.Path;
            }
        }

        private void EditProperty()
        {
            if (this.CurrentProperty != null)
            {
                EditWindow editProperty = new EditWindow();
                // The name is only displayed; just the value is read back from the dialog.
                editProperty.PropertyName = CurrentProperty.Name;
                editProperty.PropertyValue = CurrentProperty.Value;
                if (editProperty.ShowDialog() == DialogResult.OK)
                {
                    CurrentProperty.Value = editProperty.PropertyValue;
                    Modified = true;
                    UpdatePropertyList();
                }
                editProperty.Dispose();
            }
        }

        /// <summary>
        /// Yields nodes depth-first with each parent before its children; for a root with children
        /// A (holding A1) and B the order is root, A, A1, B.
        /// </summary>
        IEnumerable<TreeNode> GetAllChildNodes(TreeNode parentNode)
        {
            // First return the parent node
            yield return parentNode;

            // Then each child node
            foreach (TreeNode node in parentNode.Nodes)
            {
                foreach (TreeNode childNode in GetAllChildNodes(node))
                {
                    yield return childNode;
                }
            }
        }

        #endregion Methods

    }
}
