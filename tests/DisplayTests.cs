/*
 * UI tests for two display forms. frmDZB5 reads per-element monthly data files, and frmDZB5_new
 * reads a single tt.txt. The constructor makes a fresh work directory, copies the built
 * config/xtcs.DAT into it and makes it the current directory; dataFile and the tt.txt writes put
 * their files in the same folder. Form handlers are called by reflection on the UI thread through
 * Helpers.OnUi. The form is shown and messages are pumped only where a repaint has to be observed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using brirarel;
using Xunit;

namespace tests
{
    public class DisplayTests
    {
        private readonly string dir;

        public DisplayTests()
        {
            dir = Helpers.NewWorkDir();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "xtcs.DAT"), Path.Combine(dir, "config", "xtcs.DAT"));
            Directory.SetCurrentDirectory(dir);
        }

        /// <summary>
        /// getData 读的数据文件：首行为标题，每行日(2)时(2)加 60 个定宽的分钟值；时次 h 的第 m 分记在 h+1 时的行，
        /// 整点记在本时的第 60 个
        /// </summary>
        private void dataFile(char type, int width, DateTime t, string value)
        {
            // A minute past the hour is stored in the next hour's row, and a whole hour in its own
            // row. For example, 10:25 goes to row 11, slot 25, and 11:00 to row 11, slot 60.
            int hour = t.Minute == 0 ? t.Hour : t.Hour + 1;
            DateTime day = t;
            // A non-whole minute in hour 23 belongs to row 00 of the next day. For example, 23:40
            // goes to the next day, row 00, slot 40.
            if (t.Minute != 0 && t.Hour == 23) { hour = 0; day = t.AddDays(1); }
            int slot = t.Minute == 0 ? 60 : t.Minute;
            string line = day.Day.ToString("00") + hour.ToString("00");
            for (int i = 1; i <= 60; i++)
            {
                // Every other slot is filled with '/' at the element's width, so exactly one
                // minute carries a value.
                line += i == slot ? value : new string('/', width);
            }
            // The year's characters from index 1 on are used, so 2024 gives '024'.
            string name = type + "58118-" + t.Month.ToString("00") + "." + t.Year.ToString().Substring(1, 3);
            // The file is rewritten each call, so it holds only the latest minute written for that
            // element and month.
            File.WriteAllText(Path.Combine(dir, name), "标题\r\n" + line + "\r\n");
        }

        private static string rows(DataGridView grid)
        {
            string s = "";
            // Gives one 'header=first cell' line per row, so the whole grid can be compared as one
            // string.
            foreach (DataGridViewRow r in grid.Rows) { s += r.HeaderCell.Value + "=" + r.Cells[0].Value + "\n"; }
            return s;
        }

        /// <summary>
        /// 运行 timer_tick，返回表格的列标题是否随后重画了（Mono 的表格改了标题不会自己重画）
        /// </summary>
        private static bool tickRepaintsHeader(Form frm, DataGridView grid)
        {
            bool painted = false;
            // A paint counts as a header repaint when its clip rectangle starts above the header
            // height.
            PaintEventHandler paint = (s, e) => painted |= e.ClipRectangle.Top < grid.ColumnHeadersHeight;
            // Pending paints are flushed before the handler is attached, so only painting caused
            // by timer_tick is seen.
            Application.DoEvents();
            grid.Paint += paint;
            Helpers.Call(frm, "timer_tick");
            Application.DoEvents();
            grid.Paint -= paint;
            return painted;
        }

        private static string header(DateTime t)
        {
            // Month and day, two extra spaces when both are single-digit, then hour and minute
            // unpadded. For example, 3月5日, two spaces, then 8时7分 gives '3月5日   8时7分'.
            return t.Month + "月" + t.Day + "日 " + (t.Month < 10 && t.Day < 10 ? "  " : "") + t.Hour + "时" + t.Minute + "分";
        }

        [Fact]
        public void DZB5_ShowsNewestMinutePresent()
        {
            // Three minutes back, truncated to the whole minute, so the data is recent when the
            // first tick reads it.
            DateTime t = DateTime.Now.AddMinutes(-3);
            t = new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);
            // Temperature is 4 characters wide, so '0281' shows as 28.1. Wind is 6 wide: its first
            // three digits are direction and the last three speed, so '180034' gives 180 and 3.4.
            dataFile('T', 4, t, "0281");
            dataFile('W', 6, t, "180034");
            Helpers.OnUi(() =>
            {
                using (frmDZB5 frm = new frmDZB5())
                {
                    // The Load handler is invoked directly with the form as sender. The grid is
                    // filled only by the tick that follows.
                    Helpers.Call(frm, "frmDZB5_Load", frm, EventArgs.Empty);
                    Helpers.Call(frm, "timer_tick");
                    DataGridView grid = Helpers.Field<DataGridView>(frm, "dgv_datas");
                    Assert.Equal("气温=28.1\n风向=180\n风速=3.4\n厂家=示例设备公司\n", rows(grid));
                    Assert.Equal(header(t), grid.Columns[0].HeaderText);
                    Assert.Equal(System.Drawing.Color.White, grid.BackgroundColor);

                    // 后一分钟的数据来了：标题换成新的时间，并且重画
                    frm.Show();
                    dataFile('T', 4, t.AddMinutes(1), "0282");
                    dataFile('W', 6, t.AddMinutes(1), "180034");
                    Assert.True(tickRepaintsHeader(frm, grid));
                    Assert.Equal(header(t.AddMinutes(1)), grid.Columns[0].HeaderText);

                    // 最近 16 分钟都没有数据：表格变紫，内容不变
                    dataFile('T', 4, t.AddMinutes(-20), "0281");
                    dataFile('W', 6, t.AddMinutes(-20), "180034");
                    // The files now hold only a minute 20 minutes back. The grid must turn purple
                    // but keep 28.2 from the previous tick.
                    Helpers.Call(frm, "timer_tick");
                    Assert.Equal(System.Drawing.Color.Purple, grid.BackgroundColor);
                    Assert.Equal("气温=28.2\n风向=180\n风速=3.4\n厂家=示例设备公司\n", rows(grid));

                    // 风向空着：照样显示这一分钟
                    dataFile('T', 4, t.AddMinutes(2), "0283");
                    // The direction digits are blank while speed 3.4 remains. The row must show an
                    // empty direction instead of skipping the minute.
                    dataFile('W', 6, t.AddMinutes(2), "   034");
                    Helpers.Call(frm, "timer_tick");
                    Assert.Equal("气温=28.3\n风向=\n风速=3.4\n厂家=示例设备公司\n", rows(grid));
                }
            });
        }

        [Fact]
        public void DZB5New_ShowsTtFile()
        {
            // The first line is the time. The second shows as temperature, the fourth as direction
            // (180 also yields 南), and the fifth as speed ('.5' shows as 0.5 with 风级 1).
            File.WriteAllText(Path.Combine(dir, "tt.txt"), "2026-03-05 08:07:00\r\n21.5\r\n60\r\n180\r\n.5\r\n1013.2\r\n0.0\r\n10000\r\n");
            Helpers.OnUi(() =>
            {
                using (frmDZB5_new frm = new frmDZB5_new())
                {
                    Helpers.Call(frm, "frmDZB5_new_Load", frm, EventArgs.Empty);
                    Helpers.Call(frm, "timer_tick");
                    DataGridView grid = Helpers.Field<DataGridView>(frm, "dgv_datas");
                    Assert.Equal("气温=21.5\n风向=180\n=南\n风速=0.5\n风级=1\n厂家=示例设备公司\n", rows(grid));
                    Assert.Equal("3月5日   8时7分", grid.Columns[0].HeaderText);

                    frm.Show();
                    File.WriteAllText(Path.Combine(dir, "tt.txt"), "2026-03-05 08:08:00\r\n21.6\r\n60\r\n180\r\n.5\r\n1013.2\r\n0.0\r\n10000\r\n");
                    Assert.True(tickRepaintsHeader(frm, grid));
                    Assert.Equal("3月5日   8时8分", grid.Columns[0].HeaderText);

                    // 一次读坏了的文件不妨碍下一次
                    File.WriteAllText(Path.Combine(dir, "tt.txt"), "坏的时间\r\n");
                    // An unparsable time makes timer_tick throw. Reflection wraps that in
                    // TargetInvocationException.
                    Assert.Throws<System.Reflection.TargetInvocationException>(() => Helpers.Call(frm, "timer_tick"));
                    File.WriteAllText(Path.Combine(dir, "tt.txt"), "2026-03-05 08:09:00\r\n21.6\r\n60\r\n180\r\n.5\r\n1013.2\r\n0.0\r\n10000\r\n");
                    // The next tick with a good file must still update the title, so a failed read
                    // leaves the form working.
                    Helpers.Call(frm, "timer_tick");
                    Assert.Equal("3月5日   8时9分", grid.Columns[0].HeaderText);
                }
            });
        }
    }
}
