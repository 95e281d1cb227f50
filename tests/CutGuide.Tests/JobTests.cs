using System;
using System.Windows.Forms;
using Xunit;

namespace CutGuide.Tests
{
    /// <summary>
    /// One test a job (../shared/JOBS.md), through the forms as the program joins them.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Job02_OverviewPagesByNine()
        {
            Setting env = new Setting();
            env.GlobalRead();
            FormPatterns f = Ui.Patterns(env, Ui.Plan(env, "job02.cut"));
            HScrollBar bar = Ui.Get<HScrollBar>(f, "hScrollBar1");
            Assert.Equal(1, bar.Maximum);
            Assert.Equal("全パターン", Ui.Text(f, "labelGenban"));
            bar.Value = 1;
            Assert.Equal(9, Ui.Get<int>(f, "now"));
            f.Close();
        }
    }
}
