/*
 * Shows the Haichi entries of a CutData nine at a time in a 3x3 grid of picture boxes, paged by a
 * horizontal scroll bar, and lets the user filter them by Genban and open one entry in
 * FormOnePattern. The Cd setter supplies the CutData that FormPatterns_Load then pages through.
 * dispGenbanName fills dispDataList and max for the current filter, the scroll bar sets now to the
 * first index of a page, and dispBuzai draws slot pos from dispDataList[now + pos] through the
 * shared Element, whose data makeData rebuilds for each box. After a pattern dialog closes, a
 * change in any Zan value replaces cd and writes it through Setting.FileWrite, then the grid moves
 * to the page of the pattern the dialog ended on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CutGuide {
    /// <summary>
    /// A fixed-size dialog whose window size comes from Setting.AppSize; changeDisplaySize lays out
    /// the grid, header and line labels in code.
    /// </summary>
    public class FormPatterns : Form {
        private IContainer components;
        private PictureBox pictureBoxFigure7;
        private PictureBox pictureBoxFigure2;
        private PictureBox pictureBoxFigure3;
        private PictureBox pictureBoxFigure4;
        private PictureBox pictureBoxFigure8;
        private PictureBox pictureBoxFigure9;
        private PictureBox pictureBoxFigure6;
        private PictureBox pictureBoxFigure5;
        private PictureBox pictureBoxFigure1;
        private Label labelBuzaiList;
        private Label labelGenbanList;
        private Label labelGenban;
        private Label labelMenu;
        private Label labelHousing;
        private HScrollBar hScrollBar1;
        private Label labelLine1;
        private Label labelLine2;
        private Label labelLine3;
        private Label labelLine4;
        private Label labelLine5;
        private Label labelLine6;
        private Label labelLine7;
        private Label labelLine8;
        private Label labelLine9;
        private Label labelLine10;
        /// <summary>
        /// max is the number of entries in the current view (all Haichi, or only those of genNo);
        /// now is the dispDataList index shown in the top-left box, and every assignment here makes
        /// it a multiple of 9.
        /// </summary>
        private int max, now;
        private CutData cd = new CutData();
        /// <summary>
        /// -1 shows all Haichi entries; 0 or more is an index into cd.Genban that filters them by
        /// WorkNo.
        /// </summary>
        private int genNo = -1;
        /// <summary>
        /// Entries in display order; each one's PatNo points back into cd.Haichi, which is what
        /// gets drawn. It holds cd's own Haichi objects in the unfiltered view and clones in a
        /// filtered view.
        /// </summary>
        private ArrayList dispDataList = new ArrayList();
        /// <summary>
        /// Slot k is pictureBoxFigure(k+1), counted left to right and then top to bottom by
        /// changeDisplaySize; pictureBoxFigure_Click relies on the same numbering through the
        /// control names.
        /// </summary>
        private PictureBox[] pb = new PictureBox[9];
        /// <summary>
        /// Ten labels that serve as 1-pixel divider lines, placed by changeDisplaySize.
        /// </summary>
        private Label[] lb = new Label[10];
        private Setting envSet;
        /// <summary>
        /// One Element shared by all nine boxes; each redraw clears it, rebuilds its data for one
        /// pattern and draws it.
        /// </summary>
        private Element ele;

        /// <summary>
        /// Pairs the designer controls with the pb and lb arrays; the first bitmaps only give each
        /// box an Image that dispBuzai can later replace.
        /// </summary>
        public FormPatterns(Setting env) {
            this.InitializeComponent();
            this.envSet = env;
            this.ele = new Element(envSet);
            this.pb[0] = this.pictureBoxFigure1;
            this.pb[1] = this.pictureBoxFigure2;
            this.pb[2] = this.pictureBoxFigure3;
            this.pb[3] = this.pictureBoxFigure4;
            this.pb[4] = this.pictureBoxFigure5;
            this.pb[5] = this.pictureBoxFigure6;
            this.pb[6] = this.pictureBoxFigure7;
            this.pb[7] = this.pictureBoxFigure8;
            this.pb[8] = this.pictureBoxFigure9;
            for (int a = 0; a < this.pb.Length; a++) {
                this.pb[a].Image = new Bitmap(this.pb[a].Width, this.pb[a].Height);
            }
            this.lb[0] = this.labelLine1;
            this.lb[1] = this.labelLine2;
            this.lb[2] = this.labelLine3;
            this.lb[3] = this.labelLine4;
            this.lb[4] = this.labelLine5;
            this.lb[5] = this.labelLine6;
            this.lb[6] = this.labelLine7;
            this.lb[7] = this.labelLine8;
            this.lb[8] = this.labelLine9;
            this.lb[9] = this.labelLine10;
            for (int b = 0; b < this.lb.Length; b++) {
                // A single border with AutoSize off lets changeDisplaySize shrink each label to 1
                // pixel, so only its border shows, as a line.
                this.lb[b].BorderStyle = BorderStyle.FixedSingle;
                this.lb[b].AutoSize = false;
                this.lb[b].Text = "";
            }
        }

        public CutData Cd {
            get {
                return this.cd;
            }
            // Setting cd also shows its Housing and copies the Haichi list into dispDataList;
            // ArrayList.Clone is shallow, so the list is new but its Haichi objects are shared
            // with cd.
            set {
                this.cd = value;
                this.labelHousing.Text = this.cd.Housing;
                this.dispDataList = (ArrayList)this.cd.Haichi.Clone();
            }
        }

        private void FormPatterns_Load(object sender, EventArgs e) {
            // Layout runs first so the boxes have their final sizes before anything is drawn.
            this.changeDisplaySize();
            this.max = this.cd.Haichi.Count;
            this.now = 0;
            this.genNo = -1;
            this.hScrollBar1.Minimum = 0;
            this.hScrollBar1.LargeChange = 1;
            this.hScrollBar1.SmallChange = 1;
            if (this.max > 0) {
                // One scroll value per page of 9, with LargeChange 1 so the last value can be
                // reached. Example: max 20 gives Ceiling(20/9) - 1 = 2, pages 0, 1 and 2 starting
                // at entries 0, 9 and 18.
                this.hScrollBar1.Maximum = (int)Math.Ceiling((double)this.max / 9.0) - 1;
            } else {
                // With no entries the bar still allows values 0 and 1; both pages draw only empty
                // boxes.
                this.hScrollBar1.Maximum = 1;
            }
            this.dispData();
            this.dispGenbanName();
        }

        private void labelMenu_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void labelHousing_Click(object sender, EventArgs e) {
            // The housing dialog opens only when cd.Housing has text; it gets four cd fields and
            // nothing is read back from it.
            if (this.cd.Housing != "") {
                FormHousing f = new FormHousing(this.envSet);
                f.Housing = this.cd.Housing;
                f.Noki = this.cd.Noki;
                f.Comment = this.cd.Comment;
                f.Haba = this.cd.Haba;
                f.ShowDialog();
                f.Dispose();
            }
        }

        private void labelGenban_Click(object sender, EventArgs e) {
            // With genNo -1 (all entries) or an index no longer in cd.Genban, a click does
            // nothing.
            if (this.genNo >= 0 && this.genNo < this.cd.Genban.Count) {
                FormGenban f = new FormGenban(this.envSet);
                f.Gb = (Genban)this.cd.Genban[this.genNo];
                f.ShowDialog();
                f.Dispose();
            }
        }

        private void labelGenbanList_Click(object sender, EventArgs e) {
            FormGenbanList f = new FormGenbanList(this.envSet);
            f.Cd = this.cd;
            f.GenNo = this.genNo;
            DialogResult result = f.ShowDialog();
            // OK selects the Genban the list dialog returns, Yes goes back to all entries, and any
            // other result keeps the current filter and page.
            if (result == DialogResult.OK) {
                this.genNo = f.SelectNo;
                this.now = 0;
            } else if (result == DialogResult.Yes) {
                this.genNo = -1;
                this.now = 0;
            }
            // Setting Value raises ValueChanged only when it differs, which redraws with the old
            // list; dispGenbanName then rebuilds dispDataList and max for the new filter and draws
            // again.
            this.hScrollBar1.Value = this.now / 9;
            f.Dispose();
            this.dispGenbanName();
        }

        private void labelBuzaiList_Click(object sender, EventArgs e) {
            FormBuzaiList fbl = new FormBuzaiList(this.envSet);
            fbl.Cd = this.cd;
            fbl.SelectGenbanNo = this.genNo;
            // An OK with a chosen index opens that index in FormOnePattern, followed by the same
            // save-and-page steps as pictureBoxFigure_Click.
            if (fbl.ShowDialog() == DialogResult.OK && fbl.SelectNo != -1) {
                FormOnePattern f = new FormOnePattern(this.envSet);
                f.Now = fbl.SelectNo;
                f.Max = this.max;
                f.Cd = this.cd;
                f.DispDataList = this.dispDataList;
                f.ShowDialog();
                CutData newCd = f.Cd.Clone();
                bool changed = false;
                // Zan is the only field compared, entry by entry over the current cd.Haichi; when
                // no Zan differs, this.cd stays as it was and nothing is written.
                for (int i = 0; i < this.cd.Haichi.Count; i++) {
                    if (((Haichi)this.cd.Haichi[i]).Zan != ((Haichi)newCd.Haichi[i]).Zan) {
                        changed = true;
                        break;
                    }
                }
                if (changed) {
                    this.cd = newCd.Clone();
                    this.envSet.FileWrite(this.cd);
                }
                int pageCount = (int)Math.Ceiling((double)this.max / 9.0);
                for (int i = 0; i < pageCount; i++) {
                    // Jump to the page that holds the pattern the dialog was left on, which can
                    // differ from the one opened. Example: f.Now 13 gives now 9. If f.Now is
                    // outside every page, now stays unchanged.
                    if ((i * 9) <= f.Now && f.Now <= (i * 9 + 8)) {
                        this.now = i * 9;
                        this.hScrollBar1.Value = this.now / 9;
                        break;
                    }
                }
                // The explicit redraw is needed because setting Value raises no ValueChanged when
                // the page is unchanged.
                this.dispData();
                this.dispGenbanName();
                f.Dispose();
            }
            fbl.Dispose();
        }

        /// <summary>
        /// Finds which box was clicked by matching its Name against pictureBoxFigure1 to 9.
        /// Example: on the page with now 9, a click on pictureBoxFigure3 gives i 2 and entry 11,
        /// labelled 12 in the box. A box past the last entry, where now + i reaches max, opens
        /// nothing.
        /// </summary>
        private void pictureBoxFigure_Click(object sender, EventArgs e) {
            bool found = false;
            int no = -1;
            for (int i = 0; i < this.pb.Length; i++) {
                if (((PictureBox)sender).Name == "pictureBoxFigure" + (i + 1).ToString() && (this.now + i) < this.max) {
                    no = this.now + i;
                    found = true;
                    break;
                }
            }
            if (found) {
                FormOnePattern f = new FormOnePattern(this.envSet);
                f.Now = no;
                f.Max = this.max;
                f.Cd = this.cd;
                f.DispDataList = this.dispDataList;
                f.ShowDialog();
                CutData newCd = f.Cd.Clone();
                bool changed = false;
                for (int i = 0; i < this.cd.Haichi.Count; i++) {
                    if (((Haichi)this.cd.Haichi[i]).Zan != ((Haichi)newCd.Haichi[i]).Zan) {
                        changed = true;
                        break;
                    }
                }
                // The new data becomes this.cd before it is written and drawn, so the redraw below
                // shows the changed Zan values.
                if (changed) {
                    this.cd = newCd.Clone();
                    this.envSet.FileWrite(this.cd);
                }
                int pageCount = (int)Math.Ceiling((double)this.max / 9.0);
                for (int i = 0; i < pageCount; i++) {
                    // Same page search as in labelBuzaiList_Click, based on the entry the dialog
                    // ended on.
                    if ((i * 9) <= f.Now && f.Now <= (i * 9 + 8)) {
                        this.now = i * 9;
                        this.hScrollBar1.Value = this.now / 9;
                        break;
                    }
                }
                this.dispData();
                this.dispGenbanName();
                f.Dispose();
            }
        }

        private void hScrollBar1_ValueChanged(object sender, EventArgs e) {
            // Value is a page number; now becomes the first entry of that page, so Value 2 gives
            // now 18.
            this.now = this.hScrollBar1.Value * 9;
            this.dispData();
        }

        private void dispData() {
            // Redraws all nine slots for the current page.
            for (int i = 0; i < this.pb.Length; i++) {
                this.dispBuzai(i);
            }
        }

        private void dispBuzai(int pos) {
            // A pos outside 0 to 8 is ignored.
            if (pos >= 0 && pos < this.pb.Length) {
                // A fresh bitmap is made at the box's current size on every redraw. The bitmaps
                // made in the constructor still have the designer size from before
                // changeDisplaySize. The old bitmap is released after the box takes the new one.
                Image old = this.pb[pos].Image;
                this.pb[pos].Image = new Bitmap(this.pb[pos].Width, this.pb[pos].Height);
                old.Dispose();
                Graphics g = Graphics.FromImage(this.pb[pos].Image);
                // Clearing the Element keeps the previous box's data from being drawn again, and
                // its drawing area follows this box's bitmap size.
                this.ele.Clear();
                this.ele.DrawArea = this.pb[pos].Image.Size;
                // Slots past max get the box's background colour; a PatNo outside cd.Haichi leaves
                // the fresh bitmap with no drawing at all.
                if ((pos + this.now) >= 0 && (pos + this.now) < this.max) {
                    // The display entry supplies only PatNo; the shape is read from
                    // cd.Haichi[patNo], so a filtered clone in dispDataList does not provide the
                    // drawing itself.
                    int patNo = ((Haichi)this.dispDataList[this.now + pos]).PatNo;
                    if (patNo >= 0 && patNo < this.cd.Haichi.Count) {
                        g.Clear(Color.White);
                        this.ele.CutEnd = this.cutEnd(patNo);
                        this.makeData((Haichi)this.cd.Haichi[patNo]);
                        this.ele.DrawAll(g);
                        Font font = new Font("MS UI Gothic", 32f, FontStyle.Regular);
                        SolidBrush whiteBrush = new SolidBrush(Color.White);
                        SolidBrush blueBrush = new SolidBrush(Color.Blue);
                        // The one-based number (entry 11 shows 12) is first drawn in white at all
                        // 25 offsets from -2 to 2 pixels and then in blue at the origin, leaving a
                        // white outline that keeps it readable over the drawing.
                        for (int i = -2; i <= 2; i++) {
                            for (int j = -2; j <= 2; j++) {
                                g.DrawString((this.now + pos + 1).ToString(), font, whiteBrush, new PointF(i, j));
                            }
                        }
                        g.DrawString((this.now + pos + 1).ToString(), font, blueBrush, new PointF(0f, 0f));
                        font.Dispose();
                        whiteBrush.Dispose();
                        blueBrush.Dispose();
                    }
                } else {
                    g.Clear(this.pb[pos].BackColor);
                }
                g.Dispose();
                this.pb[pos].Invalidate();
            }
        }

        /// <summary>
        /// Fills the Element with one Haichi: the Genban outline, its trimmed area, every Buzai
        /// placed by each HaichiDetail, a centred mark and a scale. When WorkNo is not an index
        /// into cd.Genban the Element stays empty.
        /// </summary>
        private void makeData(Haichi ha) {
            if (ha.WorkNo >= 0 && ha.WorkNo < this.cd.Genban.Count) {
                double sx;
                double sy;
                double ex;
                double ey;
                Genban genban = (Genban)this.cd.Genban[ha.WorkNo];
                this.ele.MakeOneDataBox(0.0, 0.0, genban.Size[0], genban.Size[1], Color.DarkGray.ToArgb());
                // The inner box is inset by Trim[2] and Trim[3] in x and by Trim[1] and Trim[0] in
                // y. Example: Size 1820x910 with Trim {10, 20, 30, 40} gives a box at (30, 20),
                // size 1750x880. The last argument is true only when all four trims are 0.
                if (((genban.Trim[0] != 0.0) || (genban.Trim[1] != 0.0)) || ((genban.Trim[2] != 0.0) || (genban.Trim[3] != 0.0))) {
                    this.ele.MakeOneDataBox(genban.Trim[2], genban.Trim[1], (genban.Size[0] - genban.Trim[2]) - genban.Trim[3], (genban.Size[1] - genban.Trim[0]) - genban.Trim[1], Color.DarkCyan.ToArgb(), false);
                } else {
                    this.ele.MakeOneDataBox(genban.Trim[2], genban.Trim[1], (genban.Size[0] - genban.Trim[2]) - genban.Trim[3], (genban.Size[1] - genban.Trim[0]) - genban.Trim[1], Color.DarkCyan.ToArgb(), true);
                }
                for (int i = 0; i < ha.HaichiList.Count; i++) {
                    HaichiDetail detail = (HaichiDetail)ha.HaichiList[i];
                    // Details whose No is not an index into cd.Buzai are skipped, and a Count of 0
                    // in either direction places nothing.
                    if (detail.No >= 0 && detail.No < this.cd.Buzai.Count) {
                        for (int j = 0; j < detail.Count[0]; j++) {
                            for (int k = 0; k < detail.Count[1]; k++) {
                                // Each block is Count[0] columns by Count[1] rows of one part,
                                // spaced by the part size plus cd.Haba. Turn swaps the part's
                                // Size[0] and Size[1]. Y is flipped against the sheet height, so
                                // after the flip ey is below sy and the box starts at (sx,
                                // ey). Example, unturned 600x300 part, Haba 3, XY (0,0), j=1,
                                // k=0, sheet height 910: x 603 to 1203, y 0 to 300, which becomes
                                // 910 to 610; the box is at (603, 610), size 600x300.
                                if (detail.Turn) {
                                    sx = detail.XY[0] + (((Buzai)this.cd.Buzai[detail.No]).Size[1] + this.cd.Haba) * j;
                                    sy = detail.XY[1] + (((Buzai)this.cd.Buzai[detail.No]).Size[0] + this.cd.Haba) * k;
                                    ex = sx + ((Buzai)this.cd.Buzai[detail.No]).Size[1];
                                    ey = sy + ((Buzai)this.cd.Buzai[detail.No]).Size[0];
                                    sy = genban.Size[1] - sy;
                                    ey = genban.Size[1] - ey;
                                    this.ele.MakeOneDataBox(sx, ey, Math.Abs(ex - sx), Math.Abs(ey - sy));
                                    // The four outline edges run from (sx, sy) to (sx, ey), (ex,
                                    // ey), (ex, sy) and back to the start.
                                    this.ele.MakeOneData(new Zahyo(sx, sy), new Zahyo(sx, ey));
                                    this.ele.MakeOneData(new Zahyo(sx, ey), new Zahyo(ex, ey));
                                    this.ele.MakeOneData(new Zahyo(ex, ey), new Zahyo(ex, sy));
                                    this.ele.MakeOneData(new Zahyo(ex, sy), new Zahyo(sx, sy));
                                    // A SecondBuzai gets one diagonal: turned parts from (sx, sy)
                                    // to (ex, ey), unturned parts below the other one, from (sx,
                                    // ey) to (ex, sy).
                                    if (((Buzai)this.cd.Buzai[detail.No]).SecondBuzai) {
                                        this.ele.MakeOneData(new Zahyo(sx, sy), new Zahyo(ex, ey));
                                    }
                                } else {
                                    sx = detail.XY[0] + (((Buzai)this.cd.Buzai[detail.No]).Size[0] + this.cd.Haba) * j;
                                    sy = detail.XY[1] + (((Buzai)this.cd.Buzai[detail.No]).Size[1] + this.cd.Haba) * k;
                                    ex = sx + ((Buzai)this.cd.Buzai[detail.No]).Size[0];
                                    ey = sy + ((Buzai)this.cd.Buzai[detail.No]).Size[1];
                                    sy = genban.Size[1] - sy;
                                    ey = genban.Size[1] - ey;
                                    this.ele.MakeOneDataBox(sx, ey, Math.Abs(ex - sx), Math.Abs(ey - sy));
                                    this.ele.MakeOneData(new Zahyo(sx, sy), new Zahyo(sx, ey));
                                    this.ele.MakeOneData(new Zahyo(sx, ey), new Zahyo(ex, ey));
                                    this.ele.MakeOneData(new Zahyo(ex, ey), new Zahyo(ex, sy));
                                    this.ele.MakeOneData(new Zahyo(ex, sy), new Zahyo(sx, sy));
                                    if (((Buzai)this.cd.Buzai[detail.No]).SecondBuzai) {
                                        this.ele.MakeOneData(new Zahyo(sx, ey), new Zahyo(ex, sy));
                                    }
                                }
                            }
                        }
                    }
                }
                // The mark is centred on the whole sheet, not the trimmed area: a 1820x910 sheet
                // puts it at (910, 455).
                sx = 0.0;
                sy = 0.0;
                ex = genban.Size[0];
                ey = genban.Size[1];
                this.ele.MakeOneData("済", new Zahyo(sx + ((ex - sx) / 2.0), sy + ((ey - sy) / 2.0)), 6.0, 100.0, "MS UI Gothic", 0, 24f, Color.Red.ToArgb(), 0.0);
                this.ele.DrawScale();
            }
        }

        private void drawAll(int pos) {
            DrawData data = new DrawData(this.envSet, this.ele);
            if (pos >= 0 && pos < this.pb.Length) {
                data.DrawAll(Graphics.FromImage(this.pb[pos].Image));
                this.pb[pos].Refresh();
            }
        }

        /// <summary>
        /// Rebuilds the view for genNo: label text, dispDataList and max, then redraws and resets
        /// the scroll range. A filtered view lists clones of only the entries whose WorkNo equals
        /// genNo, in cd.Haichi order, so slot numbers restart at 1 for each Genban.
        /// </summary>
        private void dispGenbanName() {
            if (this.genNo == -1) {
                // The suffix is added only when cd.AllCutEnd() returns true.
                this.labelGenban.Text = "全パターン" + (this.cd.AllCutEnd() ? " （カット完了）" : "");
                this.max = this.cd.Haichi.Count;
                this.dispDataList.Clear();
                this.dispDataList.AddRange(this.cd.Haichi);
                this.dispData();
            } else if (this.genNo >= 0 && this.cd.Genban.Count > this.genNo) {
                this.labelGenban.Text = ((Genban)this.cd.Genban[this.genNo]).Name;
                this.dispDataList.Clear();
                for (int i = 0; i < this.cd.Haichi.Count; i++) {
                    if (((Haichi)this.cd.Haichi[i]).WorkNo == this.genNo) {
                        this.dispDataList.Add(((Haichi)this.cd.Haichi[i]).Clone());
                    }
                }
                this.max = this.dispDataList.Count;
                this.dispData();
            } else {
                this.labelGenban.Text = "全パターン" + (this.cd.AllCutEnd() ? " （カット完了）" : "");
                this.max = this.cd.Haichi.Count;
                this.dispData();
            }
            // Same page range as in FormPatterns_Load, using the updated max.
            if (this.max > 0) {
                this.hScrollBar1.Maximum = (int)Math.Ceiling((double)this.max / 9.0) - 1;
            } else {
                this.hScrollBar1.Maximum = 1;
            }
        }

        /// <summary>
        /// True only for an index inside cd.Haichi whose Zan is exactly 0; a Zan of 2 or an
        /// out-of-range index gives false.
        /// </summary>
        private bool cutEnd(int pat) {
            bool ret = false;
            if (pat >= 0 && pat < this.cd.Haichi.Count && ((Haichi)this.cd.Haichi[pat]).Zan == 0) {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Sizes the window from the AppSize table, lays out the header row, the 3x3 grid, the
        /// bottom row and the divider lines, then centres the window on the primary screen. An
        /// AppSize outside 0 to 4 returns before anything changes, keeping the designer layout.
        /// </summary>
        private void changeDisplaySize() {
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            Size s = this.ClientSize;
            int[] tops = new int[9];
            int[] lefts = new int[9];
            int[] widths = new int[9];
            int[] heights = new int[9];
            // AppSize indexes both tables together, so 1 gives a 1280x800 window.
            int[] appWidths = new int[] { 1024, 1280, 1366, 1600, 1920 };
            int[] appHeights = new int[] { 600, 800, 768, 900, 1080 };
            if ((this.envSet.AppSize < 0) || (this.envSet.AppSize > 4)) {
                return;
            }
            this.Width = appWidths[this.envSet.AppSize];
            this.Height = appHeights[this.envSet.AppSize];
            // ClientSize is read again because setting Width and Height changes it.
            s = this.ClientSize;
            // labelHousing takes half of what the two list labels leave and labelGenban takes the
            // rest, so the header fills the width exactly. Example: client width 1270 with list
            // labels of 135 gives 500 and 500; width 1271 gives 500 and 501.
            this.labelHousing.Width = ((s.Width - this.labelBuzaiList.Width) - this.labelGenbanList.Width) / 2;
            this.labelBuzaiList.Left = this.labelHousing.Width;
            this.labelGenban.Width = ((s.Width - this.labelHousing.Width) - this.labelBuzaiList.Width) - this.labelGenbanList.Width;
            this.labelGenban.Left = this.labelBuzaiList.Left + this.labelBuzaiList.Width;
            this.labelGenbanList.Left = this.labelGenban.Left + this.labelGenban.Width;
            // The grid gets the height left after the header and bottom rows.
            int restHeight = (s.Height - this.labelHousing.Height) - this.labelMenu.Height;
            int restWidth = s.Width;
            int rowHeight = restHeight / 3;
            int colWidth = restWidth / 3;
            // Each pass fixes row i and column i; when what remains after this row is smaller than
            // a row, it is added to this row, so the last row and column take the rounding.
            // Example: height 640 gives rows 213, 213 and 214.
            for (int i = 0; i < 3; i++) {
                restHeight -= rowHeight;
                if (rowHeight > restHeight) {
                    rowHeight += restHeight;
                }
                restWidth -= colWidth;
                if (colWidth > restWidth) {
                    colWidth += restWidth;
                }
                for (int j = 0; j < 3; j++) {
                    // The slot index is row*3 + column: for heights i is the row, for widths i is
                    // the column and j the row. Tops and lefts chain from the slot above or to the
                    // left, which an earlier pass has already set.
                    heights[(i * 3) + j] = rowHeight;
                    widths[(j * 3) + i] = colWidth;
                    tops[(i * 3) + j] = ((i == 0) ? this.labelHousing.Height : (tops[(i - 1) * 3 + j] + heights[(i - 1) * 3 + j]));
                    lefts[(j * 3) + i] = ((i == 0) ? 0 : (lefts[((j * 3) + i) - 1] + widths[((j * 3) + i) - 1]));
                }
            }
            // The menu label and scroll bar sit just below the last grid row.
            this.labelMenu.Top = tops[6] + heights[6];
            this.hScrollBar1.Top = tops[6] + heights[6];
            this.hScrollBar1.Width = s.Width - this.labelMenu.Width;
            for (int k = 0; k < tops.Length; k++) {
                this.pb[k].Left = lefts[k];
                this.pb[k].Top = tops[k];
                this.pb[k].Width = widths[k];
                this.pb[k].Height = heights[k];
            }
            // lb 0 to 2 are vertical lines at the left edges of the three right-hand header
            // labels.
            this.lb[0].Width = 1;
            this.lb[0].Height = this.labelBuzaiList.Height;
            this.lb[0].Top = 0;
            this.lb[0].Left = this.labelBuzaiList.Left;
            this.lb[1].Width = 1;
            this.lb[1].Height = this.labelGenban.Height;
            this.lb[1].Top = 0;
            this.lb[1].Left = this.labelGenban.Left;
            this.lb[2].Width = 1;
            this.lb[2].Height = this.labelGenbanList.Height;
            this.lb[2].Top = 0;
            this.lb[2].Left = this.labelGenbanList.Left;
            // lb 3 to 5 are horizontal lines along the top of each grid row, and lb 6 along the
            // top of the bottom row.
            for (int l = 0; l < 4; l++) {
                if (l < 3) {
                    this.lb[3 + l].Width = s.Width;
                    this.lb[3 + l].Height = 1;
                    this.lb[3 + l].Left = this.pb[l * 3].Left;
                    this.lb[3 + l].Top = this.pb[l * 3].Top;
                } else {
                    this.lb[3 + l].Width = s.Width;
                    this.lb[3 + l].Height = 1;
                    this.lb[3 + l].Left = this.labelMenu.Left;
                    this.lb[3 + l].Top = this.labelMenu.Top;
                }
            }
            // lb 7 and 8 are vertical lines at the left of the second and third columns, spanning
            // all three rows.
            for (int m = 0; m < 2; m++) {
                this.lb[7 + m].Width = 1;
                this.lb[7 + m].Height = ((this.pb[0].Height + this.pb[3].Height) + this.pb[6].Height);
                this.lb[7 + m].Left = this.pb[m + 1].Left;
                this.lb[7 + m].Top = this.pb[0].Top;
            }
            // lb 9 separates labelMenu from the scroll bar.
            this.lb[9].Width = 1;
            this.lb[9].Height = this.labelMenu.Height;
            this.lb[9].Left = this.hScrollBar1.Left;
            this.lb[9].Top = this.labelMenu.Top;
            // Centres on the primary screen, clamped to 0 when the window is larger than the
            // screen.
            int top = (bounds.Height - this.Height) / 2;
            int left = (bounds.Width - this.Width) / 2;
            if (top < 0) {
                top = 0;
            }
            if (left < 0) {
                left = 0;
            }
            this.Top = top;
            this.Left = left;
        }

        private void FormPatterns_Paint(object sender, PaintEventArgs e) {
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: most of these positions and sizes hold only when AppSize is outside 0
        /// to 4, since otherwise changeDisplaySize replaces them. All nine picture boxes share
        /// pictureBoxFigure_Click, so their Name values must keep the pictureBoxFigure1 to 9
        /// pattern.
        /// </summary>
        private void InitializeComponent() {
            this.pictureBoxFigure7 = new PictureBox();
            this.pictureBoxFigure2 = new PictureBox();
            this.pictureBoxFigure3 = new PictureBox();
            this.pictureBoxFigure4 = new PictureBox();
            this.pictureBoxFigure8 = new PictureBox();
            this.pictureBoxFigure9 = new PictureBox();
            this.pictureBoxFigure6 = new PictureBox();
            this.pictureBoxFigure5 = new PictureBox();
            this.pictureBoxFigure1 = new PictureBox();
            this.labelBuzaiList = new Label();
            this.labelGenbanList = new Label();
            this.labelGenban = new Label();
            this.labelMenu = new Label();
            this.labelHousing = new Label();
            this.hScrollBar1 = new HScrollBar();
            this.labelLine1 = new Label();
            this.labelLine2 = new Label();
            this.labelLine3 = new Label();
            this.labelLine4 = new Label();
            this.labelLine5 = new Label();
            this.labelLine6 = new Label();
            this.labelLine7 = new Label();
            this.labelLine8 = new Label();
            this.labelLine9 = new Label();
            this.labelLine10 = new Label();
            ((ISupportInitialize)this.pictureBoxFigure7).BeginInit();
            ((ISupportInitialize)this.pictureBoxFigure2).BeginInit();
            ((ISupportInitialize)this.pictureBoxFigure3).BeginInit();
            ((ISupportInitialize)this.pictureBoxFigure4).BeginInit();
            ((ISupportInitialize)this.pictureBoxFigure8).BeginInit();
            ((ISupportInitialize)this.pictureBoxFigure9).BeginInit();
            ((ISupportInitialize)this.pictureBoxFigure6).BeginInit();
            ((ISupportInitialize)this.pictureBoxFigure5).BeginInit();
            ((ISupportInitialize)this.pictureBoxFigure1).BeginInit();
            base.SuspendLayout();
            this.pictureBoxFigure7.Location = new Point(0, 0x1e8);
            this.pictureBoxFigure7.Name = "pictureBoxFigure7";
            this.pictureBoxFigure7.Size = new Size(0x1a8, 210);
            this.pictureBoxFigure7.TabIndex = 0x69;
            this.pictureBoxFigure7.TabStop = false;
            this.pictureBoxFigure7.Click += new EventHandler(this.pictureBoxFigure_Click);
            this.pictureBoxFigure2.Location = new Point(0x1a8, 70);
            this.pictureBoxFigure2.Name = "pictureBoxFigure2";
            this.pictureBoxFigure2.Size = new Size(0x1a8, 0xd1);
            this.pictureBoxFigure2.TabIndex = 0x68;
            this.pictureBoxFigure2.TabStop = false;
            this.pictureBoxFigure2.Click += new EventHandler(this.pictureBoxFigure_Click);
            this.pictureBoxFigure3.Location = new Point(0x350, 70);
            this.pictureBoxFigure3.Name = "pictureBoxFigure3";
            this.pictureBoxFigure3.Size = new Size(0x1aa, 0xd1);
            this.pictureBoxFigure3.TabIndex = 0x67;
            this.pictureBoxFigure3.TabStop = false;
            this.pictureBoxFigure3.Click += new EventHandler(this.pictureBoxFigure_Click);
            this.pictureBoxFigure4.Location = new Point(0, 0x117);
            this.pictureBoxFigure4.Name = "pictureBoxFigure4";
            this.pictureBoxFigure4.Size = new Size(0x1a8, 0xd1);
            this.pictureBoxFigure4.TabIndex = 0x66;
            this.pictureBoxFigure4.TabStop = false;
            this.pictureBoxFigure4.Click += new EventHandler(this.pictureBoxFigure_Click);
            this.pictureBoxFigure8.Location = new Point(0x1a8, 0x1e8);
            this.pictureBoxFigure8.Name = "pictureBoxFigure8";
            this.pictureBoxFigure8.Size = new Size(0x1a8, 210);
            this.pictureBoxFigure8.TabIndex = 0x65;
            this.pictureBoxFigure8.TabStop = false;
            this.pictureBoxFigure8.Click += new EventHandler(this.pictureBoxFigure_Click);
            this.pictureBoxFigure9.Location = new Point(0x350, 0x1e8);
            this.pictureBoxFigure9.Name = "pictureBoxFigure9";
            this.pictureBoxFigure9.Size = new Size(0x1aa, 210);
            this.pictureBoxFigure9.TabIndex = 100;
            this.pictureBoxFigure9.TabStop = false;
            this.pictureBoxFigure9.Click += new EventHandler(this.pictureBoxFigure_Click);
            this.pictureBoxFigure6.Location = new Point(0x350, 0x117);
            this.pictureBoxFigure6.Name = "pictureBoxFigure6";
            this.pictureBoxFigure6.Size = new Size(0x1aa, 0xd1);
            this.pictureBoxFigure6.TabIndex = 99;
            this.pictureBoxFigure6.TabStop = false;
            this.pictureBoxFigure6.Click += new EventHandler(this.pictureBoxFigure_Click);
            this.pictureBoxFigure5.Location = new Point(0x1a8, 0x117);
            this.pictureBoxFigure5.Name = "pictureBoxFigure5";
            this.pictureBoxFigure5.Size = new Size(0x1a8, 0xd1);
            this.pictureBoxFigure5.TabIndex = 98;
            this.pictureBoxFigure5.TabStop = false;
            this.pictureBoxFigure5.Click += new EventHandler(this.pictureBoxFigure_Click);
            this.pictureBoxFigure1.Location = new Point(0, 70);
            this.pictureBoxFigure1.Name = "pictureBoxFigure1";
            this.pictureBoxFigure1.Size = new Size(0x1a8, 0xd1);
            this.pictureBoxFigure1.TabIndex = 97;
            this.pictureBoxFigure1.TabStop = false;
            this.pictureBoxFigure1.Click += new EventHandler(this.pictureBoxFigure_Click);
            this.labelBuzaiList.Font = new Font("MS UI Gothic", 21.75f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.labelBuzaiList.Location = new Point(0x1f6, 0);
            this.labelBuzaiList.Name = "labelBuzaiList";
            this.labelBuzaiList.Size = new Size(0x87, 70);
            this.labelBuzaiList.TabIndex = 96;
            this.labelBuzaiList.Text = "部材一覧";
            this.labelBuzaiList.TextAlign = ContentAlignment.MiddleCenter;
            this.labelBuzaiList.Click += new EventHandler(this.labelBuzaiList_Click);
            this.labelGenbanList.Font = new Font("MS UI Gothic", 21.75f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.labelGenbanList.Location = new Point(1139, 0);
            this.labelGenbanList.Name = "labelGenbanList";
            this.labelGenbanList.Size = new Size(0x87, 70);
            this.labelGenbanList.TabIndex = 0x5f;
            this.labelGenbanList.Text = "原板一覧";
            this.labelGenbanList.TextAlign = ContentAlignment.MiddleCenter;
            this.labelGenbanList.Click += new EventHandler(this.labelGenbanList_Click);
            this.labelGenban.Location = new Point(0x27d, 0);
            this.labelGenban.Name = "labelGenban";
            this.labelGenban.Size = new Size(0x1f6, 70);
            this.labelGenban.TabIndex = 0x5b;
            this.labelGenban.Text = "全パターン";
            this.labelGenban.TextAlign = ContentAlignment.MiddleLeft;
            this.labelGenban.Click += new EventHandler(this.labelGenban_Click);
            this.labelMenu.Location = new Point(0, 0x2ba);
            this.labelMenu.Name = "labelMenu";
            this.labelMenu.Size = new Size(0xaf, 70);
            this.labelMenu.TabIndex = 90;
            this.labelMenu.Text = "メニュー";
            this.labelMenu.TextAlign = ContentAlignment.MiddleCenter;
            this.labelMenu.Click += new EventHandler(this.labelMenu_Click);
            this.labelHousing.Font = new Font("MS UI Gothic", 21.75f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.labelHousing.Location = new Point(0, 0);
            this.labelHousing.Name = "labelHousing";
            this.labelHousing.Size = new Size(0x1f6, 70);
            this.labelHousing.TabIndex = 0x56;
            this.labelHousing.TextAlign = ContentAlignment.MiddleLeft;
            this.labelHousing.Click += new EventHandler(this.labelHousing_Click);
            this.hScrollBar1.Location = new Point(0xaf, 0x2bb);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new Size(0x44b, 70);
            this.hScrollBar1.TabIndex = 0x6a;
            this.hScrollBar1.ValueChanged += new EventHandler(this.hScrollBar1_ValueChanged);
            this.labelLine1.AutoSize = true;
            this.labelLine1.Location = new Point(0x1f1, 0x89);
            this.labelLine1.Name = "labelLine1";
            this.labelLine1.Size = new Size(135, 29);
            this.labelLine1.TabIndex = 0x6b;
            this.labelLine1.Text = "labelLine1";
            this.labelLine2.AutoSize = true;
            this.labelLine2.Location = new Point(0x1f6, 0xc6);
            this.labelLine2.Name = "labelLine2";
            this.labelLine2.Size = new Size(135, 29);
            this.labelLine2.TabIndex = 0x6c;
            this.labelLine2.Text = "labelLine2";
            this.labelLine3.AutoSize = true;
            this.labelLine3.Location = new Point(0x1f6, 0x13d);
            this.labelLine3.Name = "labelLine3";
            this.labelLine3.Size = new Size(135, 29);
            this.labelLine3.TabIndex = 0x6d;
            this.labelLine3.Text = "labelLine3";
            this.labelLine4.AutoSize = true;
            this.labelLine4.Location = new Point(0x1fb, 0x178);
            this.labelLine4.Name = "labelLine4";
            this.labelLine4.Size = new Size(135, 29);
            this.labelLine4.TabIndex = 110;
            this.labelLine4.Text = "labelLine4";
            this.labelLine5.AutoSize = true;
            this.labelLine5.Location = new Point(0x1f6, 446);
            this.labelLine5.Name = "labelLine5";
            this.labelLine5.Size = new Size(135, 29);
            this.labelLine5.TabIndex = 0x6f;
            this.labelLine5.Text = "labelLine5";
            this.labelLine6.AutoSize = true;
            this.labelLine6.Location = new Point(0x2b7, 0x89);
            this.labelLine6.Name = "labelLine6";
            this.labelLine6.Size = new Size(135, 29);
            this.labelLine6.TabIndex = 0x70;
            this.labelLine6.Text = "labelLine6";
            this.labelLine7.AutoSize = true;
            this.labelLine7.Location = new Point(700, 0xd6);
            this.labelLine7.Name = "labelLine7";
            this.labelLine7.Size = new Size(135, 29);
            this.labelLine7.TabIndex = 0x71;
            this.labelLine7.Text = "labelLine7";
            this.labelLine8.AutoSize = true;
            this.labelLine8.Location = new Point(0x282, 0x14d);
            this.labelLine8.Name = "labelLine8";
            this.labelLine8.Size = new Size(135, 29);
            this.labelLine8.TabIndex = 0x72;
            this.labelLine8.Text = "labelLine8";
            this.labelLine9.AutoSize = true;
            this.labelLine9.Location = new Point(0x291, 0x188);
            this.labelLine9.Name = "labelLine9";
            this.labelLine9.Size = new Size(135, 29);
            this.labelLine9.TabIndex = 0x73;
            this.labelLine9.Text = "labelLine9";
            this.labelLine10.AutoSize = true;
            this.labelLine10.Location = new Point(0x296, 446);
            this.labelLine10.Name = "labelLine10";
            this.labelLine10.Size = new Size(150, 29);
            this.labelLine10.TabIndex = 0x74;
            this.labelLine10.Text = "labelLine10";
            base.AutoScaleDimensions = new SizeF(15f, 29f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x4fa, 0x300);
            base.Controls.Add(this.labelLine10);
            base.Controls.Add(this.labelLine9);
            base.Controls.Add(this.labelLine8);
            base.Controls.Add(this.labelLine7);
            base.Controls.Add(this.labelLine6);
            base.Controls.Add(this.labelLine5);
            base.Controls.Add(this.labelLine4);
            base.Controls.Add(this.labelLine3);
            base.Controls.Add(this.labelLine2);
            base.Controls.Add(this.labelLine1);
            base.Controls.Add(this.hScrollBar1);
            base.Controls.Add(this.pictureBoxFigure7);
            base.Controls.Add(this.pictureBoxFigure2);
            base.Controls.Add(this.pictureBoxFigure3);
            base.Controls.Add(this.pictureBoxFigure4);
            base.Controls.Add(this.pictureBoxFigure8);
            base.Controls.Add(this.pictureBoxFigure9);
            base.Controls.Add(this.pictureBoxFigure6);
            base.Controls.Add(this.pictureBoxFigure5);
            base.Controls.Add(this.pictureBoxFigure1);
            base.Controls.Add(this.labelBuzaiList);
            base.Controls.Add(this.labelGenbanList);
            base.Controls.Add(this.labelGenban);
            base.Controls.Add(this.labelMenu);
            base.Controls.Add(this.labelHousing);
            this.Font = new Font("MS UI Gothic", 21.75f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(8, 7, 8, 7);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormPatterns";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "メイン配置パターン";
            base.Load += new EventHandler(this.FormPatterns_Load);
            base.Paint += new PaintEventHandler(this.FormPatterns_Paint);
            ((ISupportInitialize)this.pictureBoxFigure7).EndInit();
            ((ISupportInitialize)this.pictureBoxFigure2).EndInit();
            ((ISupportInitialize)this.pictureBoxFigure3).EndInit();
            ((ISupportInitialize)this.pictureBoxFigure4).EndInit();
            ((ISupportInitialize)this.pictureBoxFigure8).EndInit();
            ((ISupportInitialize)this.pictureBoxFigure9).EndInit();
            ((ISupportInitialize)this.pictureBoxFigure6).EndInit();
            ((ISupportInitialize)this.pictureBoxFigure5).EndInit();
            ((ISupportInitialize)this.pictureBoxFigure1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
