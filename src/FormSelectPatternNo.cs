/*
 * Lets the user jump to a pattern by its one-based number: Now comes in zero-based and is shown
 * plus one, and on OK the chosen number minus one is written back. Cancelling leaves Now as the
 * caller set it.
 */
using System;
using System.Windows.Forms;

namespace CutGuide
{
    public partial class FormSelectPatternNo : Form
    {
        private int now;
        private int max;
        private Setting envSet;
        public FormSelectPatternNo(Setting env)
        {
            InitializeComponent();
            envSet = env;
        }
        /// <summary>
        /// 今現在のパターン番号（0から）
        /// </summary>
        public int Now { get { return now; } set { now = value; } }
        /// <summary>
        /// パターン数
        /// </summary>
        public int Max { set { max = value; } }

        /// <summary>
        /// フォームロード時のイベント
        /// </summary>
        private void FormSelectPatternNo_Load(object sender, EventArgs e)
        {
            // 1 から Max までの番号だけを選べる。範囲外の入力は Value で丸められる
            numericPatternNo.Minimum = 1;
            numericPatternNo.Maximum = max;
            // The bounds are set before Value because NumericUpDown rejects a value outside them,
            // so Now + 1 must lie between 1 and Max.
            numericPatternNo.Value = now + 1;
            labelMax.Text = "／ " + max.ToString();
        }
        /// <summary>
        /// ＯＫボタンクリック時のイベント
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            now = (int)numericPatternNo.Value - 1;
            this.DialogResult = DialogResult.OK;
        }
    }
}
