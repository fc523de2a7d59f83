using System;
using System.Windows.Forms;

namespace VFConfigEditor
{
    /// <summary>
    /// Dialog to add a new subfolder or to rename a folder.
    /// </summary>
    public partial class EditFolderWindow : Form
    {
        private Boolean m_IsEditWindow;

        public EditFolderWindow()
        {
            InitializeComponent();
            IsEditWindow = true;
        }

        #region Properties

        // True renames a folder, false adds a new subfolder.
        public Boolean IsEditWindow
        {
            set
            {
                m_IsEditWindow = value;
                Text = value ? "Rename Folder" : "Add new Subfolder";
            }
            get
            {
                return m_IsEditWindow;
            }
        }

        public String FolderName
        {
            set
            {
                nameTextBox.Text = value;
            }
            get
            {
                return nameTextBox.Text;
            }
        }

        #endregion

        #region Events

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // A folder without a name could not be read back from the setting file.
            okButton.Enabled = !String.IsNullOrWhiteSpace(nameTextBox.Text);
        }

        #endregion Events
    }
}
