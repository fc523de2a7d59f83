/*
 * Helpers that the window and file tests share: temporary copies of the sample file, opening and
 * closing a MainWindow, reaching its non-public fields and methods by name, and answering modal
 * dialogs. Answer relies on a dialog's own message loop: while ShowDialog runs inside the action,
 * the Windows Forms timer still ticks and hands the newest unanswered modal form to the answer.
 * Pump plays the same part when no dialog is open, processing messages until a condition holds or
 * time runs out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Forms are single-threaded under Mono: the window tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VFConfigEditor.Tests
{
    /// <summary>
    /// Drives the real MainWindow: private members by reflection, modal dialogs answered from a
    /// Windows Forms timer while they show.
    /// </summary>
    static class Ui
    {
        public static string CopySample()
        {
            // The Guid in N format gives 32 hex digits without hyphens, so each copy gets a fresh
            // name.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".vset");
            // The sample is read from the test's base directory; File.Copy throws if the target
            // exists.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.vset"), path);
            return path;
        }

        public static MainWindow Open(string path)
        {
            MainWindow window = new MainWindow();
            window.Show();
            // LoadFile is non-public, so it is called by name through reflection.
            Call(window, "LoadFile", path);
            return window;
        }

        // Stops the file watcher and lets a reload that is already on its way finish first.
        public static void Close(MainWindow window)
        {
            // With events stopped and 500 ms pumped, a reload already queued runs before the
            // window is disposed.
            Get<FileSystemWatcher>(window, "m_FileSystemWatcher").EnableRaisingEvents = false;
            Pump(500);
            window.Dispose();
        }

        public static T Get<T>(object target, string field)
        {
            // Only non-public instance fields are searched; a misspelt name makes GetField return
            // null and the call throw NullReferenceException.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Invoke wraps any exception the method throws in TargetInvocationException, so
            // callers assert with ThrowsAny<Exception>.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public static void Click(MainWindow window, string menuItem)
        {
            Get<ToolStripMenuItem>(window, menuItem).PerformClick();
        }

        // Runs action; answer gets the first modal dialog that shows meanwhile, or every one.
        public static void Answer(Action<Form> answer, Action action, bool every = false)
        {
            // Remembers the dialogs already handled, since a dialog can still be listed in
            // OpenForms right after its answer.
            HashSet<Form> answered = new HashSet<Form>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last open modal form is the newest dialog shown.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !answered.Contains(f));
                    if (dialog != null)
                    {
                        answered.Add(dialog);
                        // Without every, the timer stops after the first dialog; with every, it
                        // keeps looking for later ones.
                        timer.Enabled = every;
                        answer(dialog);
                    }
                };
                timer.Start();
                // The using block disposes the timer when the action returns; if no dialog showed
                // meanwhile, answer never runs.
                action();
            }
        }

        public static Action<Form> Press(string button)
        {
            // Mnemonic ampersands are removed, so &Yes matches Yes; First throws if the dialog has
            // no such button.
            return dialog => dialog.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
        }

        public static void SelectFolder(MainWindow window, string path)
        {
            TreeView tree = Get<TreeView>(window, "folderTreeView");
            tree.SelectedNode = tree.Nodes[0];
            // The first path segment names the root, already selected at Nodes[0]; for
            // /ValiFrame/Network only Network is looked up below it.
            foreach (string name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Skip(1))
            {
                tree.SelectedNode = tree.SelectedNode.Nodes.Cast<TreeNode>().First(n => n.Text == name);
            }
        }

        public static void SelectProperties(MainWindow window, params string[] names)
        {
            foreach (ListViewItem item in Get<ListView>(window, "propertiesListView").Items)
            {
                // Items not named are deselected, so the selection equals exactly the given names.
                item.Selected = names.Contains(item.Text);
            }
        }

        public static string[] ListedNames(MainWindow window)
        {
            return Get<ListView>(window, "propertiesListView").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        public static void Pump(int milliseconds, Func<bool> until = null)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // Without until, messages are processed for the whole time; a false until returns
            // quietly at the deadline.
            while (DateTime.Now < end && (until == null || !until()))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static VFFolder Read(string path)
        {
            return new VFFileReaderWriter(path).ReadSettingFile();
        }

        public static VFFolder Folder(VFFolder root, string name)
        {
            return root.Subfolders.First(f => f.Name == name);
        }
    }
}
