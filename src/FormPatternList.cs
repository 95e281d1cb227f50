/*
 * Lists a set of cutting patterns in a dialog and returns the one the user picks. The caller sets
 * Cd, PatList and SelBuzai before showing it, because the Load handler reads them to fill one row
 * per PatList entry, after building the columns from the saved widths in the Setting. A
 * double-click or the select button reads the pattern index from the hidden sixth column into
 * SelectNo and closes with OK. On closing, the visible column widths go back into the same Setting
 * array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace CutGuide
{
    public partial class FormPatternList : Form
    {
        private CutData cd = new CutData();
        /// <summary>
        /// Indexes into cd.Haichi, one row each, in this order; left empty, the list has no rows.
        /// </summary>
        private ArrayList patList = new ArrayList();
        /// <summary>
        /// Compared with HaichiDetail.No; at -1 each row counts 0 unless a detail carries that
        /// number.
        /// </summary>
        private int selBuzai = -1;
        private int selectNo = -1;
        private Setting envSet;
        public FormPatternList(Setting env)
        {
            InitializeComponent();
            envSet = env;
        }
        public CutData Cd { set { cd = value; } }
        /// <summary>
        /// 表示するパターン（cd.Haichi の番号）
        /// </summary>
        public ArrayList PatList { set { patList = value; } }
        /// <summary>
        /// 個数を表示する部材（cd.Buzai の番号）
        /// </summary>
        public int SelBuzai { set { selBuzai = value; } }
        public int SelectNo { get { return selectNo; } }

        /// <summary>
        /// フォームロード時のイベント
        /// </summary>
        private void FormPatternList_Load(object sender, EventArgs e)
        {
            // 行の高さを 48 ピクセルにする為のダミーの画像リスト
            this.listViewPattern.SmallImageList = new ImageList();
            this.listViewPattern.SmallImageList.ImageSize = new Size(1, 48);

            //リストをクリア
            listViewPattern.Items.Clear();
            listViewPattern.Columns.Clear();

            // 設定値 0～4 の順に列を追加する。６列目はパターン番号を持つ非表示の列
            listViewPattern.Columns.Add("パターンNo", envSet.PatternList[0], HorizontalAlignment.Center);
            listViewPattern.Columns.Add("原板", envSet.PatternList[1], HorizontalAlignment.Left);
            listViewPattern.Columns.Add("枚数", envSet.PatternList[2], HorizontalAlignment.Right);
            listViewPattern.Columns.Add("残", envSet.PatternList[3], HorizontalAlignment.Right);
            listViewPattern.Columns.Add("部材数", envSet.PatternList[4], HorizontalAlignment.Right);
            // Width 0 hides this column; selectPattern reads the raw Haichi index from
            // SubItems[5], so this column order must match the row arrays built in
            // dispPatternData.
            listViewPattern.Columns.Add("", 0, HorizontalAlignment.Left);
            dispPatternData();
        }
        /// <summary>
        /// フォーム閉じる時のイベント
        /// </summary>
        private void FormPatternList_FormClosing(object sender, FormClosingEventArgs e)
        {
            //一覧のカラム幅を保持（非表示の６列目は除く）
            for (int i = 0; i < envSet.PatternList.Length; i++)
            {
                // Only as many columns as PatternList has entries are saved; the Load handler
                // added columns 0 to 4 from indexes 0 to 4, so they pair up.
                envSet.PatternList[i] = listViewPattern.Columns[i].Width;
            }
        }
        /// <summary>
        /// リストビューダブルクリック時のイベント
        /// </summary>
        private void listViewPattern_DoubleClick(object sender, EventArgs e)
        {
            selectPattern();
        }
        /// <summary>
        /// パターン選択ボタンクリック時のイベント
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            selectPattern();
        }
        /// <summary>
        /// パターン一覧を表示
        /// </summary>
        private void dispPatternData()
        {
            for (int i = 0; i < patList.Count; i++)
            {
                int no = (int)patList[i];
                Haichi h = (Haichi)cd.Haichi[no];
                string stGenban = "";
                // A WorkNo outside cd.Genban leaves the sheet name blank.
                if (h.WorkNo >= 0 && h.WorkNo < cd.Genban.Count)
                {
                    stGenban = ((Genban)cd.Genban[h.WorkNo]).Name;
                }
                //パターン内の指定部材の個数
                int count = 0;
                for (int j = 0; j < h.HaichiList.Count; j++)
                {
                    HaichiDetail hd = (HaichiDetail)h.HaichiList[j];
                    if (hd.No == selBuzai)
                    {
                        // Each matching detail is a block of Count[0] by Count[1] pieces, e.g. 3 ×
                        // 4 adds 12; several details of the same part add up.
                        count += hd.Count[0] * hd.Count[1];
                    }
                }
                // The first cell is the one-based number shown, the last the zero-based index for
                // selectPattern; index 9 shows as 10.
                listViewPattern.Items.Add(new ListViewItem(new string[] { (no + 1).ToString(), stGenban, h.Count.ToString(), h.Zan.ToString(), count.ToString(), no.ToString() }));
            }
            if (patList.Count > 0)
            {
                // Preselects the first row so the select button works without clicking a row
                // first.
                listViewPattern.Items[0].Selected = true;
                listViewPattern.Items[0].Focused = true;
            }
        }
        /// <summary>
        /// 選択したパターンを返す
        /// </summary>
        private void selectPattern()
        {
            // With no row selected nothing happens and the dialog stays open.
            if (listViewPattern.SelectedItems.Count > 0)
            {
                selectNo = int.Parse(listViewPattern.SelectedItems[0].SubItems[5].Text);
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
