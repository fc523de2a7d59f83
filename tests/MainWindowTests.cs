/*
 * Exercises MainWindow end to end on a private copy of the sample setting file. Each test opens
 * the window through Ui, drives its menus, tree and list as a user would, answers the dialogs they
 * raise, and then checks both the screen and what Ui.Read parses back from disk. xUnit builds a
 * new instance for every test, so the constructor's copy and window and Dispose's cleanup bracket
 * each test on its own. Some tests make a save fail by putting a directory where the file was;
 * others rewrite the file from outside and pump messages until the window reacts.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VFConfigEditor.Tests
{
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// A fresh uniquely named copy per test, so edits saved by one test never reach another.
        /// </summary>
        private readonly string m_Path = Ui.CopySample();
        private readonly MainWindow m_Window;

        /// <summary>
        /// Opening needs m_Path, which the field initializer has already set when the constructor
        /// body runs.
        /// </summary>
        public MainWindowTests()
        {
            m_Window = Ui.Open(m_Path);
        }

        public void Dispose()
        {
            // The window is closed first so its watcher is stopped before the file it watches is
            // deleted.
            Ui.Close(m_Window);
            File.Delete(m_Path);
        }

        private TreeView Tree
        {
            get { return Ui.Get<TreeView>(m_Window, "folderTreeView"); }
        }

        /// <summary>
        /// Returns the child texts in tree order, so comparing against a sorted array also checks
        /// the sorting.
        /// </summary>
        private string[] Children(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        // Writes the file as another program would, with a folder "Audit" added to text.
        private void AddFolderFromOutside(string text)
        {
            // Inserts an empty Audit folder just before Logging's opening tag, making three root
            // subfolders; if the sample lacked that exact tag, Replace would change nothing and
            // the reload tests would time out.
            File.WriteAllText(m_Path, text.Replace("<Folder name=\"Logging\">", "<Folder name=\"Audit\" /><Folder name=\"Logging\">"));
        }

        [Fact]
        public void LoadFileShowsRootAndSortedSubfoldersAndTheFileInTheStatusBar()
        {
            // The sample's root is ValiFrame with the subfolders Logging and Network, and the root
            // starts expanded.
            Assert.Equal("ValiFrame", Tree.Nodes[0].Text);
            Assert.True(Tree.Nodes[0].IsExpanded);
            Assert.Equal(new[] { "Logging", "Network" }, Children(Tree.Nodes[0]));
            Assert.Equal("File: " + m_Path, Ui.Get<ToolStripStatusLabel>(m_Window, "fileStatusLabel").Text);
        }

        [Fact]
        public void SelectingAFolderListsItsPropertiesAndSelectingAPropertyShowsItsPath()
        {
            // The same status label shows a folder's path and then a property's path below it.
            ToolStripStatusLabel status = Ui.Get<ToolStripStatusLabel>(m_Window, "PathToolStripStatusLabel");
            Ui.SelectFolder(m_Window, "/ValiFrame/Network");
            Assert.Equal(new[] { "Retries", "Timeout" }, Ui.ListedNames(m_Window));
            Assert.Equal("/ValiFrame/Network", status.Text);

            Ui.SelectProperties(m_Window, "Timeout");
            Assert.Equal("/ValiFrame/Network/Timeout", status.Text);
        }

        [Fact]
        public void AddNewPropertyAddsItSortedToTheSelectedFolderAndSaves()
        {
            Ui.SelectFolder(m_Window, "/ValiFrame/Network");
            string title = null;
            // Answer clicks the menu item and fills in the modal EditWindow while it shows; the
            // captured title tells the add mode from the edit mode.
            Ui.Answer(dialog =>
            {
                title = dialog.Text;
                ((EditWindow)dialog).PropertyName = "Bandwidth";
                ((EditWindow)dialog).PropertyValue = "100";
                Ui.Press("OK")(dialog);
            }, () => Ui.Click(m_Window, "addNewPropertyToolStripMenuItem"));

            Assert.Equal("Add new Property", title);
            // Bandwidth sorts before Retries, so the list reads Bandwidth, Retries, Timeout and
            // the file holds it first in Network.
            Assert.Equal(new[] { "Bandwidth", "Retries", "Timeout" }, Ui.ListedNames(m_Window));
            VFProperty saved = Ui.Folder(Ui.Read(m_Path), "Network").Properties[0];
            Assert.Equal("Bandwidth=100", saved.Name + "=" + saved.Value);
        }

        [Fact]
        public void AddNewPropertyWithoutASelectedFolderDropsTheEntry()
        {
            // No folder is selected yet, so confirming the dialog must leave the file byte for
            // byte as it was.
            string before = File.ReadAllText(m_Path);
            Ui.Answer(dialog =>
            {
                ((EditWindow)dialog).PropertyName = "Lost";
                Ui.Press("OK")(dialog);
            }, () => Ui.Click(m_Window, "addNewPropertyToolStripMenuItem"));

            Assert.Equal(before, File.ReadAllText(m_Path));
        }

        [Fact]
        public void AnEmptyNameCannotBeConfirmed()
        {
            // OK carries DialogResult.OK, so a result still at None after pressing it shows the
            // disabled button ignored the press.
            bool stillOpen = false;
            Ui.Answer(dialog =>
            {
                ((EditWindow)dialog).PropertyName = " ";
                Ui.Press("OK")(dialog);
                stillOpen = dialog.DialogResult == DialogResult.None;
                Ui.Press("Cancel")(dialog);
            }, () => Ui.Click(m_Window, "addNewPropertyToolStripMenuItem"));
            // The folder dialog is opened with the root selected so the add-subfolder command has
            // a target.
            Ui.SelectFolder(m_Window, "/ValiFrame");
            Ui.Answer(dialog =>
            {
                ((EditFolderWindow)dialog).FolderName = "Temp";
                ((EditFolderWindow)dialog).FolderName = "";
                // Setting Temp and then an empty name makes TextChanged run twice, so this checks
                // that OK is disabled again and not just its starting state.
                Ui.Press("OK")(dialog);
                stillOpen &= dialog.DialogResult == DialogResult.None;
                // Cancel closes each dialog so the next step is not blocked by a modal window
                // still open.
                Ui.Press("Cancel")(dialog);
            }, () => Ui.Click(m_Window, "addNewFolderToolStripMenuItem"));

            Assert.True(stillOpen);
        }

        [Fact]
        public void ModifyPropertyShowsNameAndValueAndSavesOnlyTheNewValue()
        {
            Ui.SelectFolder(m_Window, "/ValiFrame/Network");
            Ui.SelectProperties(m_Window, "Timeout");
            string shown = null;
            bool nameLocked = false;
            Ui.Answer(dialog =>
            {
                EditWindow edit = (EditWindow)dialog;
                shown = edit.Text + ": " + edit.PropertyName + "=" + edit.PropertyValue;
                // In edit mode the name box is read-only, so only the value can be changed.
                nameLocked = Ui.Get<TextBox>(edit, "nameTextBox").ReadOnly;
                edit.PropertyValue = "60";
                Ui.Press("OK")(dialog);
            }, () => Ui.Call(m_Window, "propertiesListView_DoubleClick", null, EventArgs.Empty));

            Assert.Equal("Modify Property: Timeout=30", shown);
            Assert.True(nameLocked);
            // Network in the file holds Retries then Timeout, so index 1 is the edited Timeout.
            VFProperty saved = Ui.Folder(Ui.Read(m_Path), "Network").Properties[1];
            Assert.Equal("Timeout=60", saved.Name + "=" + saved.Value);
        }

        [Fact]
        public void DeletePropertyAndDeletePropertiesRemoveThemFromTheFileAfterYes()
        {
            Ui.SelectFolder(m_Window, "/ValiFrame/Network");
            Ui.SelectProperties(m_Window, "Retries");
            // Pressing Yes on the confirmation dialog lets the deletion go ahead and be saved.
            Ui.Answer(Ui.Press("Yes"), () => Ui.Click(m_Window, "deletePropertyToolStripMenuItem"));
            Assert.Equal(new[] { "Timeout" }, Ui.Folder(Ui.Read(m_Path), "Network").Properties.Select(p => p.Name));

            Ui.SelectFolder(m_Window, "/ValiFrame/Network/Proxy");
            Ui.SelectProperties(m_Window, "Host", "Port");
            string question = null;
            Ui.Answer(dialog =>
            {
                // The confirmation dialog's text is gathered from every non-public instance string
                // field of its type, joined by spaces, so its wording can be searched.
                question = string.Join(" ", dialog.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(dialog)));
                Ui.Press("Yes")(dialog);
            }, () => Ui.Click(m_Window, "deletePropertiesToolStripMenuItem"));

            // Host and Port were both selected, so the question counts two properties.
            Assert.Contains("'2' properties", question);
            Assert.Empty(Ui.Folder(Ui.Folder(Ui.Read(m_Path), "Network"), "Proxy").Properties);
            Assert.Empty(Ui.ListedNames(m_Window));
        }

        [Fact]
        public void AddNewSubfolderSavesItUnderTheSelectedFolder()
        {
            Ui.SelectFolder(m_Window, "/ValiFrame/Network");
            string title = null;
            Ui.Answer(dialog =>
            {
                title = dialog.Text;
                ((EditFolderWindow)dialog).FolderName = "Cache";
                Ui.Press("OK")(dialog);
            }, () => Ui.Click(m_Window, "addNewFolderToolStripMenuItem"));

            Assert.Equal("Add new Subfolder", title);
            // Cache sorts before Proxy both in the saved Network folder and under the selected
            // tree node.
            Assert.Equal(new[] { "Cache", "Proxy" }, Ui.Folder(Ui.Read(m_Path), "Network").Subfolders.Select(f => f.Name));
            Assert.Equal(new[] { "Cache", "Proxy" }, Children(Tree.SelectedNode));
        }

        [Fact]
        public void RenameFolderSavesTheNewNameSortedAndKeepsItSelected()
        {
            Ui.SelectFolder(m_Window, "/ValiFrame/Logging");
            string shown = null;
            Ui.Answer(dialog =>
            {
                shown = dialog.Text + ": " + ((EditFolderWindow)dialog).FolderName;
                ((EditFolderWindow)dialog).FolderName = "Trace";
                Ui.Press("OK")(dialog);
            }, () => Ui.Click(m_Window, "renameFolderToolStripMenuItem"));

            Assert.Equal("Rename Folder: Logging", shown);
            Assert.Equal(new[] { "Network", "Trace" }, Ui.Read(m_Path).Subfolders.Select(f => f.Name));
            // The selected node's Tag is its VFFolder, so its Path confirms both the new name and
            // that the renamed folder stayed selected.
            Assert.Equal("/ValiFrame/Trace", ((VFFolder)Tree.SelectedNode.Tag).Path);
        }

        [Fact]
        public void DeleteFolderAfterYesSavesAndKeepsTheTreeExpanded()
        {
            Ui.SelectFolder(m_Window, "/ValiFrame/Network/Proxy");
            // Network is expanded by hand so the test can check that deleting a sibling leaves it
            // expanded.
            Tree.SelectedNode.Parent.Expand();
            Ui.SelectFolder(m_Window, "/ValiFrame/Logging");
            Ui.Answer(Ui.Press("Yes"), () => Ui.Click(m_Window, "deleteFolderToolStripMenuItem"));

            Assert.Equal(new[] { "Network" }, Ui.Read(m_Path).Subfolders.Select(f => f.Name));
            Assert.Equal(new[] { "Network" }, Children(Tree.Nodes[0]));
            // Nodes[0].Nodes[0] is Network, now the only child of the root.
            Assert.True(Tree.Nodes[0].Nodes[0].IsExpanded);
            // The deleted folder was selected, so no properties remain listed.
            Assert.Empty(Ui.ListedNames(m_Window));
        }

        [Fact]
        public void TheRootFolderIsNeitherDeletedNorRenamed()
        {
            string before = File.ReadAllText(m_Path);
            Ui.SelectFolder(m_Window, "/ValiFrame");
            // The Yes and OK answers are ready in case a dialog shows; the assertions only look at
            // the file and the root's text.
            Ui.Answer(Ui.Press("Yes"), () => Ui.Click(m_Window, "deleteFolderToolStripMenuItem"));
            Ui.Answer(dialog =>
            {
                ((EditFolderWindow)dialog).FolderName = "Settings";
                Ui.Press("OK")(dialog);
            }, () => Ui.Click(m_Window, "renameFolderToolStripMenuItem"));

            Assert.Equal(before, File.ReadAllText(m_Path));
            Assert.Equal("ValiFrame", Tree.Nodes[0].Text);
        }

        [Fact]
        public void AFileChangedByAnotherProgramReloads()
        {
            AddFolderFromOutside(File.ReadAllText(m_Path));
            // Waits up to five seconds for the watcher to reload; Pump returns on timeout and the
            // assertion then fails.
            Ui.Pump(5000, () => Tree.Nodes[0].Nodes.Count == 3);

            Assert.Equal(new[] { "Audit", "Logging", "Network" }, Children(Tree.Nodes[0]));
        }

        [Fact]
        public void AChangeFromAnotherProgramAfterAFailedSaveAsksFirstAndReloadsAfterYes()
        {
            Ui.SelectFolder(m_Window, "/ValiFrame/Logging");
            Ui.SelectProperties(m_Window, "Level");
            // A folder where the file was makes the save fail, so the change stays unsaved.
            string text = File.ReadAllText(m_Path);
            // Replacing the file with a directory of the same path makes writing it throw, so the
            // deletion stays unsaved.
            File.Delete(m_Path);
            Directory.CreateDirectory(m_Path);
            Assert.ThrowsAny<UnauthorizedAccessException>(() => Ui.Answer(Ui.Press("Yes"), () => Ui.Click(m_Window, "deletePropertyToolStripMenuItem")));
            Directory.Delete(m_Path);
            // Restoring the file with the extra Audit folder is the outside change the window must
            // notice.
            AddFolderFromOutside(text);

            // The watcher may report one write more than once: each question is answered.
            string question = null;
            // With every set, each question is answered with Yes while messages are pumped until a
            // question was seen and the tree shows three folders.
            Ui.Answer(dialog =>
            {
                question = dialog.Text;
                Ui.Press("Yes")(dialog);
            }, () => Ui.Pump(5000, () => question != null && Tree.Nodes[0].Nodes.Count == 3), true);

            Assert.Equal("Reload Setting File", question);
            Assert.Equal(new[] { "Audit", "Logging", "Network" }, Children(Tree.Nodes[0]));
        }

        [Fact]
        public void AFileThatFailsToLoadLeavesEditsSavedToTheLoadedFile()
        {
            // The broken copy has an unclosed root element, so loading it throws, wrapped by
            // reflection's Invoke.
            string broken = Ui.CopySample();
            File.WriteAllText(broken, "<Folder name=\"ValiFrame\">");
            Assert.ThrowsAny<Exception>(() => Ui.Call(m_Window, "LoadFile", broken));
            Ui.SelectFolder(m_Window, "/ValiFrame/Logging");
            Ui.SelectProperties(m_Window, "Level");
            Ui.Answer(Ui.Press("Yes"), () => Ui.Click(m_Window, "deletePropertyToolStripMenuItem"));

            // The broken file stays untouched, and the later deletion is saved to the file that
            // was loaded before.
            Assert.Equal("<Folder name=\"ValiFrame\">", File.ReadAllText(broken));
            Assert.Empty(Ui.Folder(Ui.Read(m_Path), "Logging").Properties);
            File.Delete(broken);
        }

        [Fact]
        public void DraggingAnExistingPathAsTextLoadsThatFile()
        {
            string other = Ui.CopySample();
            File.WriteAllText(other, "<Folder name=\"ValiFrame\"><Folder name=\"Other\" /></Folder>");
            // The missing path comes first and must be ignored; only the existing path is loaded.
            foreach (string dragged in new[] { other + ".missing", other })
            {
                // The DragEventArgs carry the path as text with no key state, at point 0,0,
                // allowing Copy.
                Ui.Call(m_Window, "MainWindow_DragEnter", null, new DragEventArgs(new DataObject(dragged), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None));
            }

            Assert.Equal("File: " + other, Ui.Get<ToolStripStatusLabel>(m_Window, "fileStatusLabel").Text);
            Assert.Equal(new[] { "Other" }, Children(Tree.Nodes[0]));
            // Ui.Close stops the window's watcher and disposes it before other is deleted; the
            // later Dispose closes it again.
            Ui.Close(m_Window);
            File.Delete(other);
        }

        [Fact]
        public void ClosingSavesThePendingChangeAndNoKeepsTheWindowWhenThatSaveFails()
        {
            // With the watcher and auto save off, the deletion stays pending and the file still
            // holds Level.
            Ui.Get<FileSystemWatcher>(m_Window, "m_FileSystemWatcher").EnableRaisingEvents = false;
            Ui.Get<ToolStripMenuItem>(m_Window, "autoSaveChangesToolStripMenuItem").Checked = false;
            Ui.SelectFolder(m_Window, "/ValiFrame/Logging");
            Ui.SelectProperties(m_Window, "Level");
            Ui.Answer(Ui.Press("Yes"), () => Ui.Click(m_Window, "deletePropertyToolStripMenuItem"));
            Assert.Single(Ui.Folder(Ui.Read(m_Path), "Logging").Properties);

            // A folder where the file was makes the save fail.
            File.Delete(m_Path);
            Directory.CreateDirectory(m_Path);
            // The save on close fails on the directory, and answering No keeps the window open.
            Ui.Answer(Ui.Press("No"), () => Ui.Click(m_Window, "closeToolStripMenuItem"));
            Assert.False(m_Window.IsDisposed);

            Directory.Delete(m_Path);
            // With the directory gone, the second close saves the pending deletion and disposes
            // the window.
            m_Window.Close();
            Assert.True(m_Window.IsDisposed);
            Assert.Empty(Ui.Folder(Ui.Read(m_Path), "Logging").Properties);
        }

        [Fact]
        public void ThePropertyMenuOffersAddForNoneDeleteAndModifyForOneDeleteAllForSeveral()
        {
            string[] items = { "addNewPropertyToolStripMenuItem", "deletePropertyToolStripMenuItem", "modifyPropertyToolStripMenuItem", "deletePropertiesToolStripMenuItem" };
            // Runs the menu's Opening handler, then lists the available items cut before
            // ToolStrip, e.g. deletePropertyToolStripMenuItem gives deleteProperty.
            Func<string> offered = () =>
            {
                Ui.Call(m_Window, "propertiesContextMenuStrip_Opening", null, new CancelEventArgs());
                return string.Join(",", items.Where(i => Ui.Get<ToolStripMenuItem>(m_Window, i).Available).Select(i => i.Substring(0, i.IndexOf("ToolStrip"))));
            };
            Ui.SelectFolder(m_Window, "/ValiFrame/Network");

            // With no property selected only adding is offered; one selection offers delete and
            // modify; two offer only deleting all.
            Assert.Equal("addNewProperty", offered());
            Ui.SelectProperties(m_Window, "Timeout");
            Assert.Equal("deleteProperty,modifyProperty", offered());
            Ui.SelectProperties(m_Window, "Timeout", "Retries");
            Assert.Equal("deleteProperties", offered());
        }
    }
}
