/*
 * Confirmation dialog: Msg sets the label text, and the OK and Cancel buttons set the
 * DialogResult.
 */
using System;
using System.Windows.Forms;

namespace CutGuide
{
    public partial class FormConfirm : Form
    {
        public FormConfirm()
        {
            InitializeComponent();
        }
        public string Msg { set { labelMsg.Text = value; } }
    }
}
