using System;
using System.Windows.Forms;

namespace VFConfigEditor
{
    /// <summary>
    /// Dialog to add a new property or to modify the value of an existing one.
    /// </summary>
    public partial class EditWindow : Form
    {
        private Boolean m_IsEditWindow;

        public EditWindow()
        {
            InitializeComponent();
            IsEditWindow = true;
        }

        #region Properties

        // True modifies an existing property: its name shows, but only the value can change.
        // False adds a new property, so the name can be typed too.
        public Boolean IsEditWindow
        {
            set
            {
                m_IsEditWindow = value;
                nameTextBox.ReadOnly = value;
                Text = value ? "Modify Property" : "Add new Property";
                ActiveControl = value ? valueTextBox : nameTextBox;
            }
            get
            {
                return m_IsEditWindow;
            }
        }

        public String PropertyName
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

        public String PropertyValue
        {
            set
            {
                valueTextBox.Text = value;
            }
            get
            {
                return valueTextBox.Text;
            }
        }

        #endregion

        #region Events

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // A property without a name could not be read back from the setting file.
            okButton.Enabled = !String.IsNullOrWhiteSpace(nameTextBox.Text);
        }

        #endregion Events
    }
}
