/*
 * One-button message dialog: Msg sets the text, and both Enter and Esc close it with OK.
 */
using System;
using System.Windows.Forms;

namespace CutGuide
{
    public partial class FormNgMessage : Form
    {
        public FormNgMessage()
        {
            InitializeComponent();
        }
        public string Msg { set { labelMsg.Text = value; } }
    }
}
