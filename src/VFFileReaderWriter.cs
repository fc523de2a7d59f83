/*
 * Loads an XML settings file into a tree of VFFolder and VFProperty objects and saves such a tree
 * back to the same file. Reading recurses from the root. Each ReadFolder call turns a
 * slash-separated path of escaped folder names into XPath queries. It collects that level's
 * Property elements, then recurses into each child Folder element with the path extended by one
 * name. Writing walks the tree depth-first through one XmlWriter into a fresh XmlDocument, then
 * saves it. Both directions share m_Doc and m_RootFolder, which each public call replaces.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows;
using System.IO;

namespace VFConfigEditor
{
    public class VFFileReaderWriter
    {

        /// <summary>
        /// Document from the last read or write; ReadFolder queries it, so it must be loaded before
        /// ReadFolder runs.
        /// </summary>
        private XmlDocument m_Doc;
        private VFFolder m_RootFolder;
        private string m_SettingFilePath = "";

        public VFFileReaderWriter(string path)
        {
            m_SettingFilePath = path;
        }

        public VFFolder ReadSettingFile()
        {
            // With XmlResolver set to null, loading resolves no external DTDs or entities.
            m_Doc = new XmlDocument();
            m_Doc.XmlResolver = null;
            m_Doc.Load(m_SettingFilePath);

            m_RootFolder = new VFFolder();
            m_RootFolder.Name = "ValiFrame";

            // An empty path selects the root level. Queries only match a top Folder element whose
            // name attribute is "ValiFrame".
            ReadFolder("", m_RootFolder);

            return m_RootFolder;
        }

        /// <summary>
        /// path is relative to the root and ends in '/', as "A/B/"; empty means the root itself.
        /// Each name in it is escaped with Uri.EscapeDataString, so a '/' or '\' in a name stays.
        /// </summary>
        private void ReadFolder(string path, VFFolder parentFolder)
        {
            // Split the path by "/" and removes the empty ones
            string[] pathParts = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            VFFolder currentFolder = null;
            // No parts means the root call, which fills m_RootFolder itself instead of creating a
            // child.
            if (pathParts.Length > 0)
            {
                // Last part of splitted path is also the name of current folder
                var folderName = Uri.UnescapeDataString(pathParts[pathParts.Length - 1]);

                currentFolder = new VFFolder();
                currentFolder.Name = folderName;
                currentFolder.ParentFolder = parentFolder;
                // The child is attached to its parent before its own properties and subfolders are
                // read.
                parentFolder.Subfolders.Add(currentFolder);
            }
            else
            {
                // Root folder has name "ValiFrame"
                currentFolder = m_RootFolder;
            }

            // Read nodes in that path (including the root node)
            XmlNodeList nodes = m_Doc.SelectNodes(GetSettingsNodePath(path));

            // For each property(node)       
            foreach (XmlNode node in nodes)
            {
                var name = node.SelectSingleNode("Name").FirstChild.Value;
                var value = "";
                // An empty Value element has no child node, so the property's value stays an empty
                // string.
                if (node.SelectSingleNode("Value").FirstChild != null)
                {
                    value = node.SelectSingleNode("Value").FirstChild.Value;
                }

                // Add this property to existing folder
                currentFolder.Properties.Add(new VFProperty(name, value, currentFolder));
            }

            var subfolderNodes = m_Doc.SelectNodes(GetSettingsNodePathFolder(path));
            foreach (XmlNode node in subfolderNodes)
            {
                var subName = node.Attributes["name"].Value;
                // Escaping keeps a '/' in a name from splitting the path, so "a/b" travels as
                // "a%2Fb". Both node-path builders unescape each part again.
                this.ReadFolder(path + Uri.EscapeDataString(subName) + "/", currentFolder);
            }
        }

        public void WriteSettingFile(VFFolder rootFolder)
        {
            m_RootFolder = rootFolder;

            m_Doc = new XmlDocument();

            // The writer appends straight into m_Doc, so it must be closed before Save or the
            // written content may be incomplete.
            XmlWriter writer = m_Doc.CreateNavigator().AppendChild();

            writer.WriteStartDocument();
            // The comment holds the current local time, so each save differs even for an unchanged
            // tree.
            writer.WriteComment("ValiFrame Setting File - Created with VF Config Editor (" + System.DateTime.Now + ")");

            // The root is written under whatever Name it has. ReadSettingFile only finds content
            // under a top Folder named "ValiFrame".
            WriteFolder(m_RootFolder, writer);

            writer.WriteEndDocument();

            writer.Close();
            m_Doc.Save(m_SettingFilePath);
        }

        /// <summary>
        /// Writes a folder's properties first, then each subfolder recursively, giving the nesting
        /// that ReadFolder queries back. An empty Value is written as an empty element and reads
        /// back as "".
        /// </summary>
        private void WriteFolder(VFFolder currentFolder, XmlWriter writer)
        {
            writer.WriteStartElement("Folder");
            writer.WriteAttributeString("name", currentFolder.Name);

            // Write properties in current folder
            foreach (VFProperty prop in currentFolder.Properties)
            {
                writer.WriteStartElement("Property");
                writer.WriteElementString("Name", prop.Name);
                writer.WriteElementString("Value", prop.Value);
                writer.WriteEndElement();
            }

            // For each sub folder
            foreach (VFFolder folder in currentFolder.Subfolders)
            {
                WriteFolder(folder, writer);
            }

            writer.WriteEndElement();
        }

        private string GetSettingsNodePath(string keyName)
        {
            // Clean the string path
            string stringPath = keyName.Replace("\\", "/");

            // Leaves lastPos just after the last '/', or at 0 when there is none. In that case pos
            // below becomes -1 and only the root step is used.
            int pos = 0;
            int lastPos = 0;
            do
            {
                pos = stringPath.IndexOf('/', lastPos);
                if (pos != -1)
                {
                    lastPos = pos + 1;
                }
            }
            while (pos != -1);

            // Extract the parent key name
            pos = lastPos - 1;

            // For "A/B/", lastPos ends at 4 and pos at 3, so directoryPath is "A/B". The query
            // becomes Folder[@name='ValiFrame']/Folder[@name='A']/Folder[@name='B']/Property,
            // relative to the document node.
            StringBuilder sb = new StringBuilder();
            sb.Append("Folder[@name='ValiFrame']/");
            // Parent key name is inside a folder
            if (pos != -1)
            {
                // directoryPath is just a path to the upper folder
                string directoryPath = stringPath.Substring(0, pos);


                string[] directories = directoryPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string directory in directories)
                {
                    sb.Append("Folder[@name=" + ToXPathLiteral(Uri.UnescapeDataString(directory)) + "]/");
                }
            }

            sb.Append("Property");

            return sb.ToString();
        }

        private string GetSettingsNodePathFolder(string parentKeyName)
        {
            // Clean the string path
            string stringPath = parentKeyName.Replace("\\", "/");

            StringBuilder sb = new StringBuilder();
            sb.Append("Folder[@name='ValiFrame']/");

            string[] directories = stringPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string directory in directories)
            {
                sb.Append("Folder[@name=" + ToXPathLiteral(Uri.UnescapeDataString(directory)) + "]/");
            }

            sb.Append("Folder/");


            // remove last '/'
            return sb.ToString().TrimEnd(new char[] { '/' });
        }

        /// <summary>
        /// Quotes a value as an XPath 1.0 string literal, which has no escape character. It uses
        /// single quotes if the value has none, else double quotes, else a concat of pieces.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (value.IndexOf('\'') == -1)
                return "'" + value + "'";
            if (value.IndexOf('"') == -1)
                return "\"" + value + "\"";
            // The value it's "x" becomes concat('it',"'",'s "x"'), with each apostrophe supplied
            // as its own double-quoted piece.
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

    }

}
