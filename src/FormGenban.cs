/*
 * Read-only dialog that shows one Genban. Setting Gb writes its name, type, size, sheet counts,
 * trim and remarks into six fixed labels. The Cancel-result button closes it.
 */
using System;
using System.Windows.Forms;

namespace CutGuide
{
    public partial class FormGenban : Form
    {
        private Setting envSet;
        public FormGenban(Setting env)
        {
            InitializeComponent();
            envSet = env;
        }
        /// <summary>
        /// 表示する原板情報
        /// </summary>
        public Genban Gb
        {
            set
            {
                // The setter needs a non-null value whose Size has at least three entries and
                // whose Trim has at least four, or the indexing throws.
                labelName.Text = "原板名：" + value.Name;
                labelType.Text = "種類　：" + value.Type;
                labelSize.Text = "サイズ：" + value.Size[0].ToString() + " × " + value.Size[1].ToString() + " × " + value.Size[2].ToString();
                // For example, Count 10 and Zan 3 show as "10 枚（残 3 枚）".
                labelCount.Text = "枚数　：" + value.Count.ToString() + " 枚　（残 " + value.Zan.ToString() + " 枚）";
                // 画面上の位置：Trim[0] 上、Trim[1] 下、Trim[2] 左、Trim[3] 右
                labelTrim.Text = "トリム：上 " + value.Trim[0].ToString() + " / 下 " + value.Trim[1].ToString() + " / 左 " + value.Trim[2].ToString() + " / 右 " + value.Trim[3].ToString();
                labelEct.Text = "備考　：" + value.Ect;
            }
        }
    }
}
