/*
 * Shows the parts held in a CutData as one ListView row each, and lets the user open the layout
 * patterns that contain the chosen part. Choosing works by double-click or by button; both go
 * through selectBuzai, which collects the indexes of matching layouts in cd.Haichi and hands them
 * to FormPatternList. When that dialog returns OK, the chosen layout index is kept for callers in
 * SelectNo and this form also closes with OK. Column widths come from envSet.BuzaiList at load and
 * are written back to it on closing, so they persist through the shared Setting object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

namespace CutGuide
{
    public partial class FormBuzaiList : Form
    {
        private CutData cd = new CutData();
        /// <summary>
        /// Stays -1 until a pattern is chosen through FormPatternList.
        /// </summary>
        private int selectNo = -1;
        private Setting envSet;
        /// <summary>
        /// -1 means no filter; otherwise only layouts whose WorkNo equals this value are offered.
        /// </summary>
        private int selectGenbanNo = -1;
        public FormBuzaiList(Setting env)
        {
            InitializeComponent();
            envSet = env;
        }
        /// <summary>
        /// Filling the list here works even before Load, because the constructor has already built
        /// the controls; Load then clears and fills it again under the configured columns.
        /// </summary>
        public CutData Cd { set { cd = value; dispBuzaiData(); } }
        public int SelectNo { get { return selectNo; } }
        public int SelectGenbanNo { set { selectGenbanNo = value; } }

        /// <summary>
        /// フォームロード時のイベント
        /// </summary>
        private void FormBuzaiList_Load(object sender, EventArgs e)
        {
            changeDisplaySize();
            //環境設定ファイルの値を各処理に反映
            // サムネイルの画像リストをダミーで初期化
            this.listViewBuzai.SmallImageList = new ImageList();
            // In Details view the row height follows the small image height, so this empty 1×48
            // list gives tall rows without showing any image.
            this.listViewBuzai.SmallImageList.ImageSize = new Size(1, 48);

            //リストをクリア
            listViewBuzai.Items.Clear();
            listViewBuzai.Columns.Clear();

            // BuzaiList must hold at least seven widths, read by position; the closing handler
            // writes them back in this same column order.
            listViewBuzai.Columns.Add("No", envSet.BuzaiList[0], HorizontalAlignment.Center);
            listViewBuzai.Columns.Add("部材", envSet.BuzaiList[1], HorizontalAlignment.Left);
            listViewBuzai.Columns.Add("種類", envSet.BuzaiList[2], HorizontalAlignment.Left);
            listViewBuzai.Columns.Add("サイズ", envSet.BuzaiList[3], HorizontalAlignment.Left);
            listViewBuzai.Columns.Add("枚数", envSet.BuzaiList[4], HorizontalAlignment.Right);
            listViewBuzai.Columns.Add("残", envSet.BuzaiList[5], HorizontalAlignment.Right);
            listViewBuzai.Columns.Add("２次部材", envSet.BuzaiList[6], HorizontalAlignment.Center);
            dispBuzaiData();
        }
        /// <summary>
        /// フォーム閉じる時のイベント
        /// </summary>
        private void FormBuzaiList_FormClosing(object sender, FormClosingEventArgs e)
        {
            //一覧のカラム幅を保持
            for (int i = 0; i < listViewBuzai.Columns.Count; i++)
            {
                // Columns keep the order they were added in at load, so index i writes back the
                // width of the same column it was read from.
                envSet.BuzaiList[i] = listViewBuzai.Columns[i].Width;
            }
        }
        /// <summary>
        /// リストビューダブルクリック時のイベント：指定部材が配置されているパターンを表示
        /// </summary>
        private void listViewBuzai_DoubleClick(object sender, EventArgs e)
        {
            selectBuzai();
        }
        /// <summary>
        /// パターン選択ボタンクリック時のイベント
        /// </summary>
        private void buttonPattern_Click(object sender, EventArgs e)
        {
            selectBuzai();
        }
        /// <summary>
        /// 部材一覧を表示
        /// </summary>
        private void dispBuzaiData()
        {
            listViewBuzai.Items.Clear();
            for (int i = 0; i < cd.Buzai.Count; i++)
            {
                Buzai b = (Buzai)cd.Buzai[i];
                string stNo, stName, stType, stSize, stCount, stZan, stSecondBuzai;
                ListViewItem li;

                //部材情報を取得
                int dispNo = getDispNo(i) + 1;
                stNo = dispNo.ToString();
                stName = b.Name;
                stType = b.Type;
                stSize = "";
                stCount = b.Count.ToString();
                stZan = b.Zan.ToString();
                stSecondBuzai = "　";
                stSize = b.Size[0].ToString() + " × " + b.Size[1].ToString() + " × " + b.Size[2].ToString();
                if (b.SecondBuzai)
                {
                    stSecondBuzai = "○";
                }
                li = new ListViewItem(new string[] { stNo, stName, stType, stSize, stCount, stZan, stSecondBuzai });
                // The Tag keeps the part's index in cd.Buzai, which selectBuzai compares with
                // HaichiDetail.No.
                li.Tag = i;
                listViewBuzai.Items.Add(li);
            }
            if (cd.Buzai.Count == 0)
            {
                // With no parts the list is disabled; otherwise the first row is selected and
                // focused so the button works without a click.
                listViewBuzai.Enabled = false;
            }
            else
            {
                listViewBuzai.Items[0].Selected = true;
                listViewBuzai.Items[0].Focused = true;
            }
        }
        /// <summary>
        /// 選択した部材が配置されているパターンを表示
        /// </summary>
        private void selectBuzai()
        {
            if (listViewBuzai.SelectedItems.Count > 0)
            {
                int index = listViewBuzai.SelectedItems[0].Index;//選択している行番号
                ListViewItem li = listViewBuzai.Items[index];
                // The Tag, not the row position, names the part.
                int no = (int)li.Tag;
                ArrayList patList = new ArrayList();
                for (int i = 0; i < cd.Haichi.Count; i++)
                {
                    Haichi h = (Haichi)cd.Haichi[i];
                    for (int j = 0; j < h.HaichiList.Count; j++)
                    {
                        HaichiDetail hd = (HaichiDetail)h.HaichiList[j];
                        if (hd.No == no)
                        {
                            if (selectGenbanNo == -1 || selectGenbanNo == h.WorkNo)
                            {
                                patList.Add(i);
                                // Ends the scan of this layout after its first match, so each
                                // layout index goes into patList at most once.
                                break;
                            }
                        }
                    }
                }
                if (patList.Count > 0)
                {
                    FormPatternList fpl = new FormPatternList(envSet);
                    fpl.Cd = cd;
                    fpl.PatList = patList;
                    fpl.SelBuzai = no;
                    if (fpl.ShowDialog() == DialogResult.OK)
                    {
                        selectNo = fpl.SelectNo;
                        // With a filter set, SelectNo is turned from an index in cd.Haichi into a
                        // position among layouts of the chosen WorkNo only. Example: WorkNo values
                        // [1,2,2,1], filter 2, chosen index 2 gives idx -1, 0, 1, so SelectNo
                        // becomes 1. If no matching layout has been counted by that point it
                        // becomes 0, and if the loop never reaches the chosen index it keeps the
                        // dialog's value.
                        if (selectGenbanNo != -1)
                        {
                            int idx = -1;
                            for (int i = 0; i < cd.Haichi.Count; i++)
                            {
                                Haichi h = (Haichi)cd.Haichi[i];
                                if (h.WorkNo == selectGenbanNo)
                                {
                                    idx++;
                                }
                                if (i == selectNo)
                                {
                                    if (idx != -1)
                                    {
                                        selectNo = idx;
                                    }
                                    else
                                    {
                                        selectNo = 0;
                                    }
                                    break;
                                }
                            }
                        }
                        this.DialogResult = DialogResult.OK;
                    }
                    fpl.Dispose();
                }
                else
                {
                    // An empty patList means no layout, or none with the filtered WorkNo, holds
                    // this part.
                    FormNgMessage f = new FormNgMessage();
                    f.Msg = "この部材は、指定の原板に配置されていません。";
                    f.ShowDialog();
                    f.Dispose();
                }
            }
        }
        /// <summary>
        /// リスト表示用行番号を算出
        /// </summary>
        private int getDispNo(int no)
        {
            // Parts that are not second parts keep their index. For a second part the count of all
            // non-second parts is taken off: with three non-second parts, index 4 gives 4 - 3 = 1,
            // shown as 2.
            int rtnNo = no;
            Buzai b = (Buzai)cd.Buzai[no];
            int secIdx = 0;
            if (b.SecondBuzai)
            {
                //指定の部材番号が２次部材の場合
                //２次部材ではない部材の数を数える
                for (int i = 0; i < cd.Buzai.Count; i++)
                {
                    Buzai b2 = (Buzai)cd.Buzai[i];
                    if (!b2.SecondBuzai)
                    {
                        secIdx++;
                    }
                }
                rtnNo = rtnNo - secIdx;
            }
            return rtnNo;
        }
        /// <summary>
        /// 表示サイズ変更
        /// </summary>
        private void changeDisplaySize()
        {
            // AppSize 0 picks a smaller layout and places the form itself; any other value
            // restores the sizes set by the designer.
            if (envSet.AppSize == 0)
            {
                this.Width = 1024;
                this.Height = 599;
                this.listViewBuzai.Height = 420;
                this.buttonPattern.Top = 465;
                this.buttonClose.Top = 465;
                this.buttonClose.Left = 859;
                //フォームが画面中央に表示する為の座標を取得
                Rectangle rect = Screen.PrimaryScreen.Bounds;
                int nTop = (rect.Height - Height) / 2;
                int nLeft = (rect.Width - Width) / 2;
                // When the screen is smaller than the form, the offsets are held at 0 so the
                // top-left corner stays on screen.
                if (nTop < 0)
                {
                    nTop = 0;
                }
                if (nLeft < 0)
                {
                    nLeft = 0;
                }
                this.Top = nTop;
                this.Left = nLeft;
            }
            else
            {
                this.Width = 1180;
                this.Height = 767;
                this.listViewBuzai.Height = 588;
                this.buttonPattern.Top = 633;
                this.buttonClose.Top = 633;
                this.buttonClose.Left = 1015;
            }
        }
    }
}
