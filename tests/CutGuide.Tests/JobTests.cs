/*
 * Drives each user job end to end through the real forms. Tests call private event handlers by
 * name with Ui.Call and read labels and fields with Ui.Text and Ui.Get. Each dialog is answered by
 * a handler registered through Ui.OnDialog before the action that opens it. Most jobs start from
 * Ui.Env and a plan made by Ui.Plan under its own file name. Many checks run after the form is
 * closed, on values captured inside the dialog handlers.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace CutGuide.Tests
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, through the forms as the program joins them: the
    /// user's click is the form's own handler, and a dialog it opens is answered by Ui.OnDialog.
    /// </summary>
    public class JobTests : UiTest
    {
        static readonly EventArgs None = EventArgs.Empty;

        /// <summary>
        /// Runs the program's own entry point by reflection; args goes in as the only element of
        /// the object array so it binds to Main's string[] parameter, and params lets a call with
        /// no names pass an empty array.
        /// </summary>
        static void Main(params string[] args)
        {
            Ui.Call(typeof(Setting).Assembly.EntryPoint.DeclaringType, "Main", new object[] { args });
        }

        /// <summary>
        /// Registers the one-pattern handler first, then clicks the numbered drawing on the
        /// overview; the handler runs act on the open view and closes it, and the view is returned
        /// for later checks.
        /// </summary>
        static FormOnePattern ClickDrawing(FormPatterns f, int box, Action<FormOnePattern> act)
        {
            FormOnePattern one = null;
            Ui.OnDialog<FormOnePattern>(o => { one = o; act(o); o.Close(); });
            Ui.Call(f, "pictureBoxFigure_Click", Ui.Get<PictureBox>(f, "pictureBoxFigure" + box), None);
            return one;
        }

        [Fact]
        public void Job01_StartOpensTheNamedOrLastPlanElseSaysWhichFileFailed()
        {
            Ui.Env();
            // The copy overwrites any earlier job01.cut, so each run starts from the sample
            // content.
            File.Copy(Ui.DataPath("sample.cut"), Ui.DataPath("job01.cut"), true);
            string housing = null;
            Ui.OnDialog<FormPatterns>(f => { housing = Ui.Text(f, "labelHousing"); f.Close(); });
            // The housing label shows the plan file name without its extension.
            Main("job01.cut");
            Assert.Equal("job01", housing);

            // GlobalWrite kept the file: a start without a name opens it again.
            housing = null;
            Ui.OnDialog<FormPatterns>(f => { housing = Ui.Text(f, "labelHousing"); f.Close(); });
            Main();
            Assert.Equal("job01", housing);

            string msg = null;
            Ui.OnDialog<FormNgMessage>(m => { msg = Ui.Text(m, "labelMsg"); Ui.Click(m, "buttonClose"); });
            // A file that fails to read opens no overview; the message names the file.
            Main("missing.cut");
            Assert.Contains("missing.cut", msg);
        }

        [Fact]
        public void Job02_OverviewShowsNineNumberedDrawingsAPageAndMarksCutPatterns()
        {
            Setting env = Ui.Env();
            CutData cd = Ui.Plan(env, "job02.cut");
            ((Haichi)cd.Haichi[1]).Zan = 0;
            FormPatterns f = Ui.Patterns(env, cd);
            HScrollBar bar = Ui.Get<HScrollBar>(f, "hScrollBar1");
            // With nine drawings a page, a Maximum of 1 means two pages.
            Assert.Equal(1, bar.Maximum);
            Assert.False(Ui.HasRed(Ui.Get<PictureBox>(f, "pictureBoxFigure1").Image));
            Assert.True(Ui.HasRed(Ui.Get<PictureBox>(f, "pictureBoxFigure2").Image));
            Assert.Equal("全パターン", Ui.Text(f, "labelGenban"));

            bar.Value = 1;
            // Page 1 starts at pattern index 1 × 9 = 9, the tenth pattern.
            Assert.Equal(9, Ui.Get<int>(f, "now"));
            f.Close();

            foreach (Haichi h in cd.Haichi)
            {
                h.Zan = 0;
            }
            f = Ui.Patterns(env, cd);
            // With every remainder at zero the label adds the completed mark.
            Assert.Equal("全パターン （カット完了）", Ui.Text(f, "labelGenban"));
            f.Close();
        }

        [Fact]
        public void Job03_HousingLabelShowsTheJobDetails()
        {
            Setting env = Ui.Env();
            FormPatterns f = Ui.Patterns(env, Ui.Plan(env, "job03.cut"));
            string[] shown = null;
            Ui.OnDialog<FormHousing>(h =>
            {
                shown = new string[] { Ui.Text(h, "labelHousing"), Ui.Text(h, "labelNoki"), Ui.Text(h, "labelComment"), Ui.Text(h, "labelHaba") };
                Ui.Click(h, "buttonClose");
            });
            // The handler is called directly with the form as sender, as a click on the label
            // would call it.
            Ui.Call(f, "labelHousing_Click", f, None);
            f.Close();
            // EndsWith is used because each label puts a caption before its value; the width is
            // shown with its unit.
            Assert.EndsWith("job03", shown[0]);
            Assert.EndsWith("2026/12/20", shown[1]);
            Assert.EndsWith("サンプル物件", shown[2]);
            Assert.EndsWith("3 mm", shown[3]);
        }

        [Fact]
        public void Job04_SheetListFiltersKeepsOrClearsTheFilter()
        {
            Setting env = Ui.Env();
            FormPatterns f = Ui.Patterns(env, Ui.Plan(env, "job04.cut"));
            // Ui.Choose selects row 1 of the sheet list and presses select, which filters the
            // overview to that sheet.
            Ui.OnDialog<FormGenbanList>(g => Ui.Choose(g, "listViewGenban", 1, "buttonSelect"));
            Ui.Call(f, "labelGenbanList_Click", f, None);
            Assert.Equal("化粧板9", Ui.Text(f, "labelGenban"));
            ArrayList shown = Ui.Get<ArrayList>(f, "dispDataList");
            // Only the five patterns laid on sheet index 1 remain, each with WorkNo 1.
            Assert.Equal(5, shown.Count);
            Assert.All(shown.ToArray(), h => Assert.Equal(1, ((Haichi)h).WorkNo));

            int preselected = -1;
            Ui.OnDialog<FormGenbanList>(g =>
            {
                preselected = Ui.Get<ListView>(g, "listViewGenban").SelectedIndices[0];
                Ui.Click(g, "buttonClose");
            });
            Ui.Call(f, "labelGenbanList_Click", f, None);
            // Reopening preselects the row of the active filter, and closing without a choice
            // keeps the filter.
            Assert.Equal(1, preselected);
            Assert.Equal("化粧板9", Ui.Text(f, "labelGenban"));

            Ui.OnDialog<FormGenbanList>(g => Ui.Click(g, "buttonAll"));
            Ui.Call(f, "labelGenbanList_Click", f, None);
            Assert.Equal("全パターン", Ui.Text(f, "labelGenban"));
            // Clearing the filter brings back all ten patterns.
            Assert.Equal(10, Ui.Get<int>(f, "max"));
            f.Close();
        }

        [Fact]
        public void Job05_SheetLabelShowsTheFilteredSheet()
        {
            Setting env = Ui.Env();
            FormPatterns f = Ui.Patterns(env, Ui.Plan(env, "job05.cut"));
            // Row 0 is the first sheet, 合板12; the sheet label then opens its details.
            Ui.OnDialog<FormGenbanList>(g => Ui.Choose(g, "listViewGenban", 0, "buttonSelect"));
            Ui.Call(f, "labelGenbanList_Click", f, None);
            string[] shown = null;
            Ui.OnDialog<FormGenban>(g =>
            {
                shown = new string[] { Ui.Text(g, "labelName"), Ui.Text(g, "labelSize"), Ui.Text(g, "labelCount"), Ui.Text(g, "labelTrim"), Ui.Text(g, "labelEct") };
                Ui.Click(g, "buttonClose");
            });
            Ui.Call(f, "labelGenban_Click", f, None);
            f.Close();
            Assert.EndsWith("合板12", shown[0]);
            Assert.EndsWith("1820 × 910 × 12", shown[1]);
            Assert.Contains("9 枚", shown[2]);
            Assert.EndsWith("上 10 / 下 10 / 左 5 / 右 5", shown[3]);
            Assert.EndsWith("木目横", shown[4]);
        }

        [Fact]
        public void Job06_PartListFindsThePatternsHoldingAPartAndOpensTheChosenOne()
        {
            Setting env = Ui.Env();
            FormPatterns f = Ui.Patterns(env, Ui.Plan(env, "job06.cut"));
            string rows = "";
            string opened = null;
            int hidden = -1;
            // Dialogs nest here: the pattern-list handler is registered inside the part-list
            // handler, before Ui.Choose presses buttonPattern there, and the top-level one-pattern
            // handler answers the view that the final choice opens.
            Ui.OnDialog<FormBuzaiList>(b =>
            {
                Ui.OnDialog<FormPatternList>(p =>
                {
                    // Dragged wider, the hidden index column collapses again on the list's
                    // custom-draw notification, its NMHDR laid out as Win32 does for this process.
                    ListView list = Ui.Get<ListView>(p, "listViewPattern");
                    list.Columns[5].Width = 40;
                    // The block holds three pointer-sized slots, the NMHDR fields in order; the
                    // third, the notification code, sits at offset 2 × IntPtr.Size.
                    IntPtr hdr = Marshal.AllocHGlobal(3 * IntPtr.Size);
                    Marshal.WriteIntPtr(hdr, 0, IntPtr.Zero);
                    Marshal.WriteIntPtr(hdr, IntPtr.Size, IntPtr.Zero);
                    Marshal.WriteInt32(hdr, 2 * IntPtr.Size, -12);
                    // WndProc is protected, so it is called by reflection with a message whose
                    // LParam points at the block, which is freed right after.
                    Ui.Call(list, "WndProc", Message.Create(list.Handle, 0x4E, IntPtr.Zero, hdr));
                    Marshal.FreeHGlobal(hdr);
                    hidden = list.Columns[5].Width;
                    // 棚板: pattern No, pieces of it in the pattern.
                    foreach (ListViewItem li in Ui.Get<ListView>(p, "listViewPattern").Items)
                    {
                        // Each row gives its shown pattern number and column 4, the count of the
                        // chosen part in that pattern.
                        rows += li.SubItems[0].Text + ":" + li.SubItems[4].Text + " ";
                    }
                    // Row 5 is the sixth row, pattern 10, whose hidden column holds index 9.
                    Ui.Choose(p, "listViewPattern", 5, "buttonSelect");
                });
                Ui.Choose(b, "listViewBuzai", 1, "buttonPattern");
            });
            Ui.OnDialog<FormOnePattern>(o => { opened = Ui.Text(o, "labelNow"); o.Close(); });
            Ui.Call(f, "labelBuzaiList_Click", f, None);
            Assert.Equal(0, hidden);
            Assert.Equal("3:12 5:4 6:3 7:6 9:8 10:20 ", rows);
            Assert.Equal("パターンＮｏ：10", opened);
            // Back on the overview, the page and the scroll bar both hold pattern 10.
            Assert.Equal(9, Ui.Get<int>(f, "now"));
            Assert.Equal(1, Ui.Get<HScrollBar>(f, "hScrollBar1").Value);
            f.Close();
        }

        [Fact]
        public void Job07_OnePatternScrollsAndJumpsToANumberWithinRange()
        {
            Setting env = Ui.Env();
            FormPatterns f = Ui.Patterns(env, Ui.Plan(env, "job07.cut"));
            ArrayList seen = new ArrayList();
            double[] shift = null;
            // Drawing 1 opens the one-pattern view at pattern 1.
            ClickDrawing(f, 1, o =>
            {
                seen.Add(Ui.Text(o, "labelNow") + " " + Ui.Text(o, "labelCutCount"));
                // The scroll value is zero-based, so 2 moves the view to pattern 3.
                Ui.Get<HScrollBar>(o, "hScrollBar1").Value = 2;
                seen.Add(Ui.Text(o, "labelNow") + " " + Ui.Text(o, "labelCutCount"));
                Ui.OnDialog<FormSelectPatternNo>(s =>
                {
                    // The number box shows the current pattern one-based, here 3.
                    seen.Add(Ui.Text(s, "numericPatternNo"));
                    Ui.Get<NumericUpDown>(s, "numericPatternNo").Value = 7;
                    Ui.Click(s, "buttonOK");
                });
                Ui.Call(o, "labelNow_Click", o, None);
                seen.Add(Ui.Text(o, "labelNow"));
                Ui.OnDialog<FormSelectPatternNo>(s =>
                {
                    // Typed text beyond Maximum is clamped when OK reads the value, so 99 lands on
                    // pattern 10.
                    Ui.Get<NumericUpDown>(s, "numericPatternNo").Text = "99";
                    Ui.Click(s, "buttonOK");
                });
                Ui.Call(o, "labelNow_Click", o, None);
                seen.Add(Ui.Text(o, "labelNow"));

                // Pattern 4 holds 天板 turned, 400 x 800 from (0, 0): its number, drawn at 90
                // degrees, is centred on the part.
                Ui.Get<HScrollBar>(o, "hScrollBar1").Value = 3;
                // Ui.At gives the picture point of plan point (200, 400), the part's centre.
                MouseEventArgs c = Ui.At(o, MouseButtons.Left, 200, 400);
                Bitmap bmp = (Bitmap)Ui.Get<PictureBox>(o, "pictureBoxFigure").Image;
                int left = int.MaxValue, right = int.MinValue, top = int.MaxValue, bottom = int.MinValue;
                for (int x = c.X - 40; x <= c.X + 40; x++)
                {
                    for (int y = c.Y - 40; y <= c.Y + 40; y++)
                    {
                        // Pixels with brightness below 0.3 within 40 pixels each way are taken as
                        // the drawn number, and their bounding box is grown over them.
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.3)
                        {
                            left = Math.Min(left, x);
                            right = Math.Max(right, x);
                            top = Math.Min(top, y);
                            bottom = Math.Max(bottom, y);
                        }
                    }
                }
                // Box centre minus part centre; both offsets must stay within 2 pixels.
                shift = new double[] { (left + right) / 2.0 - c.X, (top + bottom) / 2.0 - c.Y };
            });
            f.Close();
            Assert.InRange(shift[0], -2, 2);
            Assert.InRange(shift[1], -2, 2);
            // Five readings in order: pattern 1, after scrolling, the number box, after choosing
            // 7, and after typing 99.
            Assert.Equal(new object[] { "パターンＮｏ：1 カット枚数：2 枚", "パターンＮｏ：3 カット枚数：3 枚", "3", "パターンＮｏ：7", "パターンＮｏ：10" }, seen.ToArray());
        }

        [Fact]
        public void Job08_CutLowersTheRemaindersAndSavesReprocessRestoresThem()
        {
            Setting env = Ui.Env();
            FormPatterns f = Ui.Patterns(env, Ui.Plan(env, "job08.cut"));
            string label = null;
            // Drawing 2 is pattern 2, Haichi[1]; cutting it turns the label into the reprocess
            // action.
            ClickDrawing(f, 2, o => { Ui.Call(o, "labelCutEnd_Click", o, None); label = Ui.Text(o, "labelCutEnd"); });
            Assert.Equal("再加工", label);
            Assert.True(Ui.HasRed(Ui.Get<PictureBox>(f, "pictureBoxFigure2").Image));

            CutData saved = new CutData();
            // The file is written on the cut: the pattern's remainder goes to 0, and the sheet,
            // part and plan totals drop by 2, 18 and 2.
            Assert.True(env.FileRead("job08.cut", ref saved));
            Assert.Equal(0, ((Haichi)saved.Haichi[1]).Zan);
            Assert.Equal(4, ((Genban)saved.Genban[1]).Zan);
            Assert.Equal(28 - 18, ((Buzai)saved.Buzai[2]).Zan);
            Assert.Equal(13, saved.Zan);

            ClickDrawing(f, 2, o =>
            {
                // Reprocessing asks for confirmation; OK restores the remainders, which are saved
                // again.
                Ui.OnDialog<FormConfirm>(c => Ui.Click(c, "buttonOK"));
                Ui.Call(o, "labelCutEnd_Click", o, None);
            });
            f.Close();
            Assert.True(env.FileRead("job08.cut", ref saved));
            Assert.Equal(2, ((Haichi)saved.Haichi[1]).Zan);
            Assert.Equal(6, ((Genban)saved.Genban[1]).Zan);
            Assert.Equal(28, ((Buzai)saved.Buzai[2]).Zan);
            Assert.Equal(15, saved.Zan);
        }

        [Fact]
        public void Job09_WheelZoomsAboutThePointerDragPansAndSameSizeFits()
        {
            Setting env = Ui.Env();
            FormOnePattern o = Ui.OnePattern(env, Ui.Plan(env, "job09.cut"), 0);
            Element ele = Ui.Get<Element>(o, "ele");
            PictureBox pic = Ui.Get<PictureBox>(o, "pictureBoxFigure");
            // The values of RetX and RetY at picture point (300, 200), which the zoom must keep.
            double x = ele.RetX(300), y = ele.RetY(200);
            // The wheel comes to the form: the point is in form coordinates.
            Ui.Call(o, "FormOnePattern_MouseWheel", o, new MouseEventArgs(MouseButtons.None, 0, pic.Left + 300, pic.Top + 200, 120));
            // One notch of delta 120 gives scale 1.2, and the point under the pointer keeps its
            // value.
            Assert.Equal(1.2, ele.DispScale, 5);
            Assert.Equal(x, ele.RetX(300), 0);
            Assert.Equal(y, ele.RetY(200), 0);

            float ox = ele.OrigenX, oy = ele.OrigenY;
            Ui.Call(o, "pictureBoxFigure_MouseDown", pic, new MouseEventArgs(MouseButtons.Left, 1, 300, 200, 0));
            Ui.Call(o, "pictureBoxFigure_MouseUp", pic, new MouseEventArgs(MouseButtons.Left, 1, 250, 230, 0));
            // The drag from (300, 200) to (250, 230) shifts the origin by the same −50 and +30.
            Assert.Equal(ox - 50, ele.OrigenX);
            Assert.Equal(oy + 30, ele.OrigenY);

            Ui.Call(o, "labelEqualeMagnificate_Click", o, None);
            // Same size sets the scale back to 1 and still keeps the x value at picture point 300.
            Assert.Equal(1, ele.DispScale);
            Assert.Equal(x, ele.RetX(300), 0);
            o.Close();
        }

        [Fact]
        public void Job10_ClickAPartForItsInfoMeasureToASecondForTheDistance()
        {
            Setting env = Ui.Env();
            FormOnePattern o = Ui.OnePattern(env, Ui.Plan(env, "job10.cut"), 0);
            PictureBox pic = Ui.Get<PictureBox>(o, "pictureBoxFigure");
            // Pattern 1: 側板 600x300 three across from (5, 10), 3 mm apart.
            Ui.Call(o, "pictureBoxFigure_MouseUp", pic, Ui.At(o, MouseButtons.Left, 305, 160));
            Assert.Equal("部材Ｎｏ\t：1", Ui.Text(o, "labelBuzai2"));
            Assert.Equal("部材名 \t：側板\nサイズ　 \t：600 mm × 300 mm", Ui.Text(o, "labelBuzai3"));
            // Picking a part for its info draws no red; the measure below does.
            Assert.False(Ui.HasRed(pic.Image));

            Ui.Call(o, "labelMeasure_Click", o, None);
            // After labelMeasure, the click at 1511 = 5 + 2 × 603 + 300 hits the centre of the
            // third part.
            Ui.Call(o, "pictureBoxFigure_MouseUp", pic, Ui.At(o, MouseButtons.Left, 1511, 160));
            // 1806 equals 3 × 600 + 2 × 3, the width of all three parts with their gaps.
            Assert.Equal("1806 mm", Ui.Text(o, "labelBuzai"));
            Assert.True(Ui.HasRed(pic.Image));
            o.Close();
        }

        [Fact]
        public void Job11_ColumnWidthsWindowSizeAndFileNameSurviveARestart()
        {
            Setting env = Ui.Env();
            FormPatterns f = Ui.Patterns(env, Ui.Plan(env, "job11.cut"));
            Ui.OnDialog<FormGenbanList>(g =>
            {
                // The width changed in the open dialog reaches env.GenbanList when the dialog
                // closes.
                Ui.Get<ListView>(g, "listViewGenban").Columns[1].Width = 321;
                Ui.Click(g, "buttonClose");
            });
            Ui.Call(f, "labelGenbanList_Click", f, None);
            f.Close();
            Assert.Equal(321, env.GenbanList[1]);
            // 0 differs from the default 1 that GlobalRead gives without a file, so reading it
            // back shows it was written.
            env.AppSize = 0;
            env.FileName = "job11.cut";
            Assert.True(env.GlobalWrite());

            Setting again = new Setting();
            Assert.True(again.GlobalRead());
            Assert.Equal("job11.cut", again.FileName);
            Assert.Equal(321, again.GenbanList[1]);
            Assert.Equal(env.BuzaiList, again.BuzaiList);
            Assert.Equal(env.PatternList, again.PatternList);
            Assert.Equal(0, again.AppSize);
        }

        [Fact]
        public void Job12_CircleTangentToTwoLinesOnTheAskedSides()
        {
            Calculation calc = new Calculation();
            double[] xAxis = { 0, 1, 0 };
            double[] yAxis = { 1, 0, 0 };
            TemporaryCircle c = null;
            // Read as a x + b y + c = 0, the triples are y = 0 and x = 0; with both flags false
            // the radius-2 circle sits at positive x and y and touches the axes at (2, 0) and (0,
            // 2). c starts null and comes back filled by ref.
            Assert.True(calc.Cal_lcl(xAxis, yAxis, 2, false, false, ref c));
            Assert.Equal(2, c.R);
            Assert.Equal(2, c.Cp.X, 6);
            Assert.Equal(2, c.Cp.Y, 6);
            Assert.Equal(2, c.ContactP1.X, 6);
            Assert.Equal(0, c.ContactP1.Y, 6);
            Assert.Equal(0, c.ContactP2.X, 6);
            Assert.Equal(2, c.ContactP2.Y, 6);
        }
    }
}
