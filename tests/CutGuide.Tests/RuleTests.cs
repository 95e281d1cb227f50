/*
 * Checks the rules under the jobs one at a time: file reading and writing, global settings,
 * cloning and completion of a plan, and how cutting and reprocessing move the remainders. It also
 * covers when the plan is saved, the part list under a sheet filter, and the circle and arc
 * calculations. Some tests call Setting and Calculation directly; others drive the forms through
 * Ui as the job tests do.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CutGuide.Tests
{
    /// <summary>
    /// The rules the jobs rest on: reading and writing the files, the remainders, the filters and
    /// the geometry.
    /// </summary>
    public class RuleTests : UiTest
    {
        static readonly EventArgs None = EventArgs.Empty;

        /// <summary>
        /// Reads the sample plan as Shift-JIS text so single fields can be altered with Replace and
        /// written back as broken files.
        /// </summary>
        static string Sample()
        {
            return File.ReadAllText(Ui.DataPath("sample.cut"), Encoding.GetEncoding("shift-jis"));
        }

        [Fact]
        public void FileRead_RefusesAWrongHeaderVersionLineTotalOrAPlanWithoutDetails()
        {
            Setting env = new Setting();
            CutData cd = new CutData();
            // Four cases: a misspelt header, a later version, the "1,45," field lowered to 44,
            // which the test name calls the line total, and a short plan whose pattern line is
            // followed by no details.
            string[] broken =
            {
                Sample().Replace("ITADORIDATA_VER01", "ITADORIDATA_VEX01"),
                Sample().Replace("ITADORIDATA_VER01", "ITADORIDATA_VER02"),
                Sample().Replace("1,45,", "1,44,"),
                "ITADORIDATA_VER01\n1,6,2026/12/20,1,1,,3\n2,合板12,ラワン,1820,910,12,1,1,0,0,0,0,\n3,側板,ラワン,600,300,12,1,1,false,false,\n4,0,1,1\n",
            };
            for (int i = 0; i < broken.Length; i++)
            {
                Ui.WriteData("broken.cut", broken[i]);
                // The message names the case that was read when it should not have been.
                Assert.False(env.FileRead("broken.cut", ref cd), "case " + i);
            }
        }

        [Fact]
        public void FileWrite_ThenFileRead_KeepsCountsRemaindersTrimsTurnsAndJapaneseNames()
        {
            Setting env = new Setting();
            CutData cd = Ui.Plan(env, "roundtrip.cut");
            ((Genban)cd.Genban[1]).Name = "化粧板１２（白）";
            ((Genban)cd.Genban[1]).Zan = 4;
            ((Genban)cd.Genban[1]).Trim[3] = 7.5;
            ((Buzai)cd.Buzai[0]).Zan = 11;
            ((Haichi)cd.Haichi[3]).Zan = 0;
            ((HaichiDetail)((Haichi)cd.Haichi[0]).HaichiList[1]).Turn = true;
            cd.Zan = 14;
            // Each field changed above is a different kind of value: full-width Japanese text, a
            // remainder, a fractional trim, a pattern at zero and a turned detail.
            Assert.True(env.FileWrite(cd));

            CutData back = new CutData();
            Assert.True(env.FileRead("roundtrip.cut", ref back));
            Assert.Equal("化粧板１２（白）", ((Genban)back.Genban[1]).Name);
            Assert.Equal("木目横", ((Genban)back.Genban[0]).Ect);
            Assert.Equal(4, ((Genban)back.Genban[1]).Zan);
            Assert.Equal(new double[] { 0, 0, 0, 7.5 }, ((Genban)back.Genban[1]).Trim);
            Assert.Equal(11, ((Buzai)back.Buzai[0]).Zan);
            // Count and SecondBuzai keep their sample values, which must also survive the round
            // trip.
            Assert.Equal(40, ((Buzai)back.Buzai[0]).Count);
            Assert.True(((Buzai)back.Buzai[3]).SecondBuzai);
            Assert.Equal(0, ((Haichi)back.Haichi[3]).Zan);
            Assert.True(((HaichiDetail)((Haichi)back.Haichi[0]).HaichiList[1]).Turn);
            Assert.False(((HaichiDetail)((Haichi)back.Haichi[0]).HaichiList[0]).Turn);
            Assert.Equal(14, back.Zan);
            // The housing comes from the file name.
            Assert.Equal("roundtrip", back.Housing);
        }

        [Fact]
        public void GlobalRead_GivesTheDefaultsWithoutAFileOrOnALineWithoutEquals()
        {
            string path = Path.Combine(Application.StartupPath, "gloval.par");
            // null means no settings file; the other text has valid lines but ends with APPSIZE
            // lacking '='.
            string[] files = { null, "FILENAME=a.cut\nGENBANLIST1=999\nAPPSIZE\n" };
            foreach (string text in files)
            {
                File.Delete(path);
                if (text != null)
                {
                    File.WriteAllText(path, text);
                }
                Setting env = new Setting();
                // Both cases return false and leave every list at its default, so the valid lines
                // before the bad one don't stick.
                Assert.False(env.GlobalRead());
                Assert.Equal(new int[] { 125, 200, 100, 250, 100, 100 }, env.GenbanList);
                Assert.Equal(new int[] { 100, 200, 100, 250, 100, 100, 100 }, env.BuzaiList);
                Assert.Equal(new int[] { 150, 150, 150, 125, 100 }, env.PatternList);
                Assert.Equal(1, env.AppSize);
            }
            // Deleted afterwards so this test leaves no settings file behind.
            File.Delete(path);
        }

        [Fact]
        public void CutData_NoPatternsIsNotDoneAndCloneIsDeep()
        {
            // A plan with no patterns does not count as all cut.
            Assert.False(new CutData().AllCutEnd());

            Setting env = new Setting();
            CutData cd = Ui.Plan(env, "clone.cut");
            CutData cp = cd.Clone();
            ((Genban)cp.Genban[0]).Size[0] = 1;
            ((Buzai)cp.Buzai[0]).Zan = 0;
            ((HaichiDetail)((Haichi)cp.Haichi[0]).HaichiList[0]).XY[0] = 99;
            foreach (Haichi h in cp.Haichi)
            {
                h.Zan = 0;
            }
            // None of the clone's changes reach the original's sheet sizes, remainders or detail
            // positions.
            Assert.True(cp.AllCutEnd());
            Assert.False(cd.AllCutEnd());
            Assert.Equal(1820, ((Genban)cd.Genban[0]).Size[0]);
            Assert.Equal(40, ((Buzai)cd.Buzai[0]).Zan);
            Assert.Equal(5, ((HaichiDetail)((Haichi)cd.Haichi[0]).HaichiList[0]).XY[0]);
        }

        [Fact]
        public void CutEnd_StopsRemaindersAtZeroReprocessCapsThemAtTheirCountsAndCancelKeepsThem()
        {
            Setting env = Ui.Env();
            CutData cd = Ui.Plan(env, "cutend.cut");
            // Pattern 2: two sheets of 化粧板9, nine 天板 on each.
            ((Genban)cd.Genban[1]).Zan = 1;
            ((Buzai)cd.Buzai[2]).Zan = 5;
            // Fewer sheets (1) and pieces (5) remain than the cut takes (2 and 18), so the
            // remainders must stop at 0 rather than go negative.
            FormOnePattern o = Ui.OnePattern(env, cd, 1);
            Ui.Call(o, "labelCutEnd_Click", o, None);
            CutData now = Ui.Get<CutData>(o, "cd");
            Assert.Equal(0, ((Haichi)now.Haichi[1]).Zan);
            Assert.Equal(0, ((Genban)now.Genban[1]).Zan);
            Assert.Equal(0, ((Buzai)now.Buzai[2]).Zan);
            Assert.Equal(9, ((Genban)now.Genban[0]).Zan);
            // The plan total goes down by the pattern's 2 sheets to 13, and the other sheet stays
            // at 9.
            Assert.Equal(13, now.Zan);

            // With the pattern cut, the same click asks to reprocess; Cancel leaves every
            // remainder as it was.
            Ui.OnDialog<FormConfirm>(c => Ui.Click(c, "buttonCancel"));
            Ui.Call(o, "labelCutEnd_Click", o, None);
            Assert.Equal(0, ((Haichi)now.Haichi[1]).Zan);
            Assert.Equal(13, now.Zan);

            ((Genban)now.Genban[1]).Zan = 5;
            ((Buzai)now.Buzai[2]).Zan = 20;
            Ui.OnDialog<FormConfirm>(c => Ui.Click(c, "buttonOK"));
            Ui.Call(o, "labelCutEnd_Click", o, None);
            // Reprocessing adds 2 sheets and 18 pieces back but caps them at their counts: 5 + 2
            // becomes 6 and 20 + 18 becomes 28.
            Assert.Equal(2, ((Haichi)now.Haichi[1]).Zan);
            Assert.Equal(6, ((Genban)now.Genban[1]).Zan);
            Assert.Equal(28, ((Buzai)now.Buzai[2]).Zan);
            Assert.Equal(15, now.Zan);
            o.Close();
        }

        [Fact]
        public void Patterns_WritesThePlanBackOnlyWhenARemainderChanged()
        {
            Setting env = Ui.Env();
            FormPatterns f = Ui.Patterns(env, Ui.Plan(env, "nowrite.cut"));
            DateTime old = new DateTime(2020, 1, 1);
            // The file time is set back so that any write would change it.
            File.SetLastWriteTime(Ui.DataPath("nowrite.cut"), old);
            // Scrolling inside the one-pattern view changes no remainder, so closing the overview
            // must leave the file untouched.
            Ui.OnDialog<FormOnePattern>(o => { Ui.Get<HScrollBar>(o, "hScrollBar1").Value = 4; o.Close(); });
            Ui.Call(f, "pictureBoxFigure_Click", Ui.Get<PictureBox>(f, "pictureBoxFigure1"), None);
            f.Close();
            Assert.Equal(old, File.GetLastWriteTime(Ui.DataPath("nowrite.cut")));
        }

        [Fact]
        public void PartList_UnderASheetFilterOpensThePositionOnThatSheetOrSaysThePartIsNotOnIt()
        {
            Setting env = Ui.Env();
            FormPatterns f = Ui.Patterns(env, Ui.Plan(env, "partfilter.cut"));
            Ui.OnDialog<FormGenbanList>(g => Ui.Choose(g, "listViewGenban", 1, "buttonSelect"));
            Ui.Call(f, "labelGenbanList_Click", f, None);
            // 天板 lies in patterns 2, 4 and 6, the 1st, 2nd and 3rd on 化粧板9.
            string opened = null;
            Ui.OnDialog<FormBuzaiList>(b =>
            {
                // Row 2 is the third pattern on 化粧板9, pattern 6, which the one-pattern view
                // numbers 3 within the filtered list.
                Ui.OnDialog<FormPatternList>(p => Ui.Choose(p, "listViewPattern", 2, "buttonSelect"));
                Ui.Choose(b, "listViewBuzai", 2, "buttonPattern");
            });
            Ui.OnDialog<FormOnePattern>(o => { opened = Ui.Text(o, "labelNow"); o.Close(); });
            Ui.Call(f, "labelBuzaiList_Click", f, None);
            Assert.Equal("パターンＮｏ：3", opened);

            Ui.OnDialog<FormGenbanList>(g => Ui.Choose(g, "listViewGenban", 0, "buttonSelect"));
            Ui.Call(f, "labelGenbanList_Click", f, None);
            string msg = null;
            Ui.OnDialog<FormBuzaiList>(b =>
            {
                // Under the filter to sheet row 0, 天板 has no pattern, so the pattern button shows
                // a message instead of the list.
                Ui.OnDialog<FormNgMessage>(m => { msg = Ui.Text(m, "labelMsg"); Ui.Click(m, "buttonClose"); });
                Ui.Choose(b, "listViewBuzai", 2, "buttonPattern");
                Ui.Click(b, "buttonClose");
            });
            Ui.Call(f, "labelBuzaiList_Click", f, None);
            f.Close();
            Assert.Equal("この部材は、指定の原板に配置されていません。", msg);
        }

        [Fact]
        public void Geometry_SidesOfTheTangentCircleParallelLinesAndAQuarterArc()
        {
            Calculation calc = new Calculation();
            double[] xAxis = { 0, 1, 0 };
            double[] yAxis = { 1, 0, 0 };
            TemporaryCircle c = null;
            // The flags pick the side of each line: the first flips y, the second x, and both give
            // (−2, −2).
            Assert.True(calc.Cal_lcl(xAxis, yAxis, 2, true, false, ref c));
            Assert.Equal(new double[] { 2, -2 }, new double[] { Math.Round(c.Cp.X, 6), Math.Round(c.Cp.Y, 6) });
            Assert.True(calc.Cal_lcl(xAxis, yAxis, 2, false, true, ref c));
            Assert.Equal(new double[] { -2, 2 }, new double[] { Math.Round(c.Cp.X, 6), Math.Round(c.Cp.Y, 6) });
            Assert.True(calc.Cal_lcl(xAxis, yAxis, 2, true, true, ref c));
            Assert.Equal(new double[] { -2, -2 }, new double[] { Math.Round(c.Cp.X, 6), Math.Round(c.Cp.Y, 6) });
            // A radius-2 circle cannot touch both y = 0 and the parallel y = 5, so the call
            // returns false.
            Assert.False(calc.Cal_lcl(xAxis, new double[] { 0, 1, -5 }, 2, false, false, ref c));

            float start = 0, sweep = 0;
            calc.CalArcAngle(new Zahyo(1, 0), new Zahyo(0, 1), new Zahyo(0, 0), false, ref start, ref sweep);
            // From (1, 0) to (0, 1) about the origin, the flag picks the way round: −90 one way
            // and 270 the other, both starting at 360.
            Assert.Equal(new float[] { 360, -90 }, new float[] { start, sweep });
            calc.CalArcAngle(new Zahyo(1, 0), new Zahyo(0, 1), new Zahyo(0, 0), true, ref start, ref sweep);
            Assert.Equal(new float[] { 360, 270 }, new float[] { start, sweep });
        }
    }
}
