/*
 * Folder node of the settings tree, holding child folders, properties and a link to its parent;
 * the reader sets that link and Path walks it.
 */
using System;
using System.Collections.Generic;

namespace VFConfigEditor {
    public class VFFolder : IComparable {

        public List<VFFolder> Subfolders = new List<VFFolder>();

        public List<VFProperty> Properties = new List<VFProperty>();

        public VFFolder ParentFolder;

        public String Name = "";

        public override string ToString()
        {
            return string.Format("Name={0}", this.Name);
        }

        /// <summary>
        /// Joins names from the top down, giving "/ValiFrame/A/B" for folder B under A under the
        /// root.
        /// </summary>
        public string Path
        {
            get {
                if (ParentFolder != null)
                {
                    return ParentFolder.Path + "/" + Name;
                }
                else
                {
                    return "/" + Name;
                }
            }
        }

        /// <summary>
        /// Orders folders by Name with culture-sensitive string comparison; any other object is
        /// compared by its ToString text.
        /// </summary>
        public int CompareTo(object obj)
        {
            VFFolder folder = obj as VFFolder;
            
            if(folder != null)
                return Name.CompareTo(folder.Name);
            return this.ToString().CompareTo(obj.ToString());
        }

    }

}
