/*
 * A single name/value setting that keeps a link to the folder holding it; Path and ToString both
 * read that folder.
 */
using System;

namespace VFConfigEditor {
    public class VFProperty : IComparable {

        public VFProperty(string name, string value, VFFolder folder)
        {
            Name = name;
            Value = value;
            Folder = folder;
        }

        public VFFolder Folder;

        public String Name = "";
        public String Value = "";

        public override string ToString()
        {
            return string.Format("Name={0}, Value={1}, Folder={2}", this.Name, this.Value, this.Folder.Name);
        }

        /// <summary>
        /// Appends the name to the folder's path, so "Key" in folder A gives "/ValiFrame/A/Key".
        /// </summary>
        public string Path
        {
            get {
                return Folder.Path + "/" + Name;
            }
        }

        /// <summary>
        /// Orders properties by Name, as VFFolder does; other objects compare by their ToString
        /// text.
        /// </summary>
        public int CompareTo(object obj)
        {
            VFProperty property = obj as VFProperty;
            if(property != null)
                return Name.CompareTo(property.Name);
            return this.ToString().CompareTo(obj.ToString());
        }
    }

}
