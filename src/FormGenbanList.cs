/*
 * Modal list of the Genban entries in a CutData, used to pick one sheet. The caller sets Cd, and
 * optionally GenNo, before showing it. Load builds six columns from the widths in
 * Setting.GenbanList, fills the rows and preselects one. Double-click or the select button stores
 * the row index in SelectNo and closes with OK. The all-patterns button closes with Yes and the
 * back button with Cancel. Closing writes the column widths back into the Setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CutGuide
{
    public partial class FormGenbanList : Form
    {
        /// <summary>
        /// Starts empty, so if Cd is never set the list has no rows and is disabled.
        /// </summary>
        private CutData cd = new CutData();
        /// <summary>
        /// Stays -1 unless a row is chosen, so read it only after an OK result.
        /// </summary>
        private int selectNo = -1;
        private int genNo = -1;
        private Setting envSet;
        public FormGenbanList(Setting env)
        {
            InitializeComponent();
            envSet = env;
        }
        public CutData Cd { set { cd = value; } }
        /// <summary>
        /// 現在絞り込み中の原板番号（-1：全パターン）
        /// </summary>
        public int GenNo { set { genNo = value; } }
        public int SelectNo { get { return selectNo; } }

        /// <summary>
        /// フォームロード時のイベント
        /// </summary>
        private void FormGenbanList_Load(object sender, EventArgs e)
        {
            // 行の高さを 48 ピクセルにする為のダミーの画像リスト
            this.listViewGenban.SmallImageList = new ImageList();
            this.listViewGenban.SmallImageList.ImageSize = new Size(1, 48);

            //リストをクリア
            listViewGenban.Items.Clear();
            listViewGenban.Columns.Clear();

            // 設定値 0～5 の順に列を追加する。閉じる時に同じ順で幅を書き戻す
            listViewGenban.Columns.Add("No", envSet.GenbanList[0], HorizontalAlignment.Center);
            listViewGenban.Columns.Add("原板", envSet.GenbanList[1], HorizontalAlignment.Left);
            listViewGenban.Columns.Add("種類", envSet.GenbanList[2], HorizontalAlignment.Left);
            listViewGenban.Columns.Add("サイズ", envSet.GenbanList[3], HorizontalAlignment.Left);
            listViewGenban.Columns.Add("枚数", envSet.GenbanList[4], HorizontalAlignment.Right);
            listViewGenban.Columns.Add("残", envSet.GenbanList[5], HorizontalAlignment.Right);
            // The columns must exist before rows with six fields are added.
            dispGenbanData();
        }
        /// <summary>
        /// フォーム閉じる時のイベント
        /// </summary>
        private void FormGenbanList_FormClosing(object sender, FormClosingEventArgs e)
        {
            //一覧のカラム幅を保持
            for (int i = 0; i < listViewGenban.Columns.Count; i++)
            {
                // Writes into envSet.GenbanList, so a later Load with the same Setting reads these
                // widths back. GenbanList needs at least as many entries as there are columns.
                envSet.GenbanList[i] = listViewGenban.Columns[i].Width;
            }
        }
        /// <summary>
        /// リストビューダブルクリック時のイベント：指定原板のパターンを表示
        /// </summary>
        private void listViewGenban_DoubleClick(object sender, EventArgs e)
        {
            selectGenban();
        }
        /// <summary>
        /// 原板選択ボタンクリック時のイベント
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            selectGenban();
        }
        /// <summary>
        /// 原板一覧を表示
        /// </summary>
        private void dispGenbanData()
        {
            for (int i = 0; i < cd.Genban.Count; i++)
            {
                Genban g = (Genban)cd.Genban[i];
                string stSize = g.Size[0].ToString() + " × " + g.Size[1].ToString() + " × " + g.Size[2].ToString();
                // The No column is 1-based: cd.Genban[0] shows as 1, while the row index stays
                // 0-based.
                listViewGenban.Items.Add(new ListViewItem(new string[] { (i + 1).ToString(), g.Name, g.Type, stSize, g.Count.ToString(), g.Zan.ToString() }));
            }
            // With no sheets the list is disabled and nothing is selected, so the select button
            // does nothing.
            if (cd.Genban.Count == 0)
            {
                listViewGenban.Enabled = false;
            }
            else
            {
                // 絞り込み中の原板の行を選択する。絞り込みが無い時は先頭行
                int row = (genNo >= 0 && genNo < cd.Genban.Count) ? genNo : 0;
                // For example, GenNo 2 with five sheets selects the third row, while GenNo -1 or 7
                // falls back to row 0.
                listViewGenban.Items[row].Selected = true;
                listViewGenban.Items[row].Focused = true;
            }
        }
        /// <summary>
        /// 選択した原板で絞り込む
        /// </summary>
        private void selectGenban()
        {
            // Without a selection nothing happens and the dialog stays open.
            if (listViewGenban.SelectedItems.Count > 0)
            {
                // 行番号がそのまま cd.Genban の番号
                selectNo = listViewGenban.SelectedItems[0].Index;
                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
