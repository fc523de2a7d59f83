/*
 * Checks the setting file reader and writer and the folder and property model without any window.
 * A write followed by a read must give the same tree, names with quotes, slashes and backslashes
 * must survive, an empty Value element reads as empty text, paths join names from the root, and
 * ordering looks at names only.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace VFConfigEditor.Tests
{
    public class SettingFileTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own temporary copy, which Dispose deletes.
        /// </summary>
        private readonly string m_Path = Ui.CopySample();

        public void Dispose()
        {
            File.Delete(m_Path);
        }

        /// <summary>
        /// Flattens a folder tree to one string: its path, its properties as path=value joined by
        /// semicolons in brackets, then each subfolder in turn; equal strings mean equal trees in
        /// the same order.
        /// </summary>
        private static string Dump(VFFolder folder)
        {
            return folder.Path + "[" + string.Join(";", folder.Properties.Select(p => p.Path + "=" + p.Value))
                + "]" + string.Join("", folder.Subfolders.Select(Dump));
        }

        [Fact]
        public void WrittenFileReadsAgainTheSame()
        {
            VFFolder root = Ui.Read(m_Path);
            string other = m_Path + ".out";
            // Writing to a second file keeps the read source unchanged for the comparison.
            new VFFileReaderWriter(other).WriteSettingFile(root);
            VFFolder again = Ui.Read(other);
            File.Delete(other);

            Assert.Equal(Dump(root), Dump(again));
            // Port comes before Host, so a read keeps the file's order instead of sorting the
            // properties.
            Assert.Equal("/ValiFrame/Network/Proxy[/ValiFrame/Network/Proxy/Port=8080;/ValiFrame/Network/Proxy/Host=localhost]",
                Dump(Ui.Folder(Ui.Folder(again, "Network"), "Proxy")));
        }

        [Fact]
        public void FolderNamesHoldingQuotesOrSlashesReadBack()
        {
            VFFolder root = new VFFolder { Name = "ValiFrame" };
            // Each name is also stored as a property value, so quotes and slashes are checked in
            // both places.
            foreach (string name in new[] { "it's", "say \"hi\"", "it's \"both\"", "in/out", "C:\\Temp" })
            {
                VFFolder folder = new VFFolder { Name = name, ParentFolder = root };
                folder.Properties.Add(new VFProperty("Key", name, folder));
                root.Subfolders.Add(folder);
            }
            new VFFileReaderWriter(m_Path).WriteSettingFile(root);

            Assert.Equal(Dump(root), Dump(Ui.Read(m_Path)));
        }

        [Fact]
        public void AnEmptyValueElementReadsAsEmptyText()
        {
            // A self-closing Value element must give an empty string and not null.
            File.WriteAllText(m_Path, "<Folder name=\"ValiFrame\"><Property><Name>Blank</Name><Value /></Property></Folder>");

            Assert.Equal("", Ui.Read(m_Path).Properties.Single().Value);
        }

        [Fact]
        public void PathsJoinTheFolderNamesFromTheRoot()
        {
            VFFolder root = new VFFolder { Name = "ValiFrame" };
            VFFolder child = new VFFolder { Name = "A", ParentFolder = root };

            Assert.Equal("/ValiFrame", root.Path);
            Assert.Equal("/ValiFrame/A", child.Path);
            Assert.Equal("/ValiFrame/A/Timeout", new VFProperty("Timeout", "1", child).Path);
        }

        [Fact]
        public void FoldersAndPropertiesOrderByNameAlone()
        {
            VFFolder a = new VFFolder { Name = "A" };
            VFFolder b = new VFFolder { Name = "B", ParentFolder = a };

            Assert.True(a.CompareTo(b) < 0);
            Assert.True(b.CompareTo(a) > 0);
            // Equal names compare as 0 even with different values and folders.
            Assert.Equal(0, new VFProperty("X", "1", a).CompareTo(new VFProperty("X", "2", b)));
            Assert.True(new VFProperty("X", "1", a).CompareTo(new VFProperty("Y", "0", a)) < 0);
            // Any other object compares by its ToString text.
            Assert.Equal(0, a.CompareTo("Name=A"));
        }
    }
}
