/*
 * Read-only info dialog in which each setter writes its value behind a label caption, with Haba
 * followed by mm. The Cancel-result button closes it.
 */
using System;
using System.Windows.Forms;

namespace CutGuide
{
    public partial class FormHousing : Form
    {
        private Setting envSet;
        public FormHousing(Setting env)
        {
            InitializeComponent();
            envSet = env;
        }
        public string Housing { set { labelHousing.Text = "物件名　：" + value; } }
        public string Noki { set { labelNoki.Text = "納期　　：" + value; } }
        public string Comment { set { labelComment.Text = "コメント：" + value; } }
        public double Haba { set { labelHaba.Text = "幅　　　：" + value.ToString() + " mm"; } }
    }
}
