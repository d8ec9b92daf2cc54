/*
 * Tests frmSearchData and the scheduled tasks in module.checkDatabase for station 12345. Each
 * instance resets the main form and clears supplyData; start is five hours before today's
 * midnight. query sets the two date pickers and clicks a handler on the UI thread while
 * AnswerMessageBoxes answers every box with the given result and returns their text. Backfill
 * commands are read from the station socket with MainForm.Receive and compared with collector's
 * command builders, and the station answers with history records.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using brirarel;
using Xunit;

namespace tests
{
    public class SearchTests
    {
        /// <summary>
        /// Fixed when the instance is created, so every query in a test uses the same base time.
        /// </summary>
        private readonly DateTime start = DateTime.Today.AddHours(-5);

        public SearchTests()
        {
            MainForm.Reset();
            supplyData.clear();
        }

        private static string history(DateTime t)
        {
            // Undoes RealTime's bracket change, including the trailing '>' it adds.
            return MainForm.RealTime(t).Replace('<', '[').Replace('>', ']');
        }

        private frmSearchData open()
        {
            return MainForm.Do(() =>
            {
                // Created and shown on the UI thread so the window belongs to the form's message
                // loop.
                frmSearchData f = new frmSearchData();
                f.Show();
                return f;
            });
        }

        /// <summary>
        /// A lambda cannot capture a ref parameter, so the text goes through the local s and is
        /// copied to shown after Do returns.
        /// </summary>
        private void query(frmSearchData f, DateTime from, DateTime to, string handler, DialogResult answer, ref string shown)
        {
            string s = MainForm.Do(() =>
            {
                Helpers.Field<DateTimePicker>(f, "dateTimePicker1").Value = from;
                Helpers.Field<DateTimePicker>(f, "dateTimePicker2").Value = to;
                return Helpers.AnswerMessageBoxes(() => Helpers.Click(f, handler), answer);
            });
            shown = s;
        }

        [Fact]
        public void MinuteQuery_GapsRedAndBackfilled()
        {
            // Minutes 0 to 7: eight records, leaving minutes 8 to 10 missing.
            for (int i = 0; i <= 7; i++)
            {
                db.Save_TzData_db(Helpers.Record(0, start.AddMinutes(i)));
            }
            using (TcpClient c = MainForm.Connect("AB01", 0))
            {
                frmSearchData f = open();
                string shown = "";
                query(f, start, start.AddMinutes(10), "btn_searchMinute_Click", DialogResult.No, ref shown);
                Assert.Contains("是否补要", shown);
                // Minutes 0 to 10 inclusive make 11 expected records; 8 were found, so the gap is
                // 3.
                Assert.Equal("所要查询的数据量：11 ，实际获取数据量：8 ，缺口：3", MainForm.Do(() => f.Text));
                Assert.Equal(System.Drawing.Color.Red, MainForm.Do(() => Helpers.Field<DataGridView>(f, "dgv_datas").Rows[7].DefaultCellStyle.ForeColor));
                // Answering Yes this time sends the backfill command.
                query(f, start, start.AddMinutes(10), "btn_searchMinute_Click", DialogResult.Yes, ref shown);

                string command = MainForm.Receive(c);
                // The gap is minutes 8 to 10, and the command runs from minute 7 to minute 11, one
                // minute wider at each end.
                Assert.Equal(collector.按分钟补要命令(start.AddMinutes(7), start.AddMinutes(11)), command);
                // Each record is confirmed in the database before the next is sent.
                for (int i = 7; i <= 11; i++)
                {
                    MainForm.Send(c, history(start.AddMinutes(i)));
                    MainForm.WaitFor(() => db.getDatasCountAt(start.AddMinutes(i), "12345") == 1);
                }
                // Minutes 0 to 11 give 12 rows; minute 7, sent again, is still counted once.
                Assert.Equal(12, db.getDatasCountBetween(start, start.AddMinutes(11), "12345", false));
                MainForm.WaitFor(() => MainForm.Do(() => MainForm.Form.Text).Contains("补要过程全部完成"));

                // 反向排序，保存的条件下次打开时回来
                MainForm.Do(() => Helpers.Field<CheckBox>(f, "cb_desc").Checked = true);
                query(f, start, start.AddMinutes(10), "btn_searchMinute_Click", DialogResult.No, ref shown);
                // Descending order puts minute 10 in the first row.
                Assert.Equal(start.AddMinutes(10), MainForm.Do(() => Helpers.Field<DataGridView>(f, "dgv_datas").Rows[0].Cells[2].Value));
                MainForm.Do(() => f.Close());
                frmSearchData again = open();
                // Reopening the window restores the end time from the previous query.
                Assert.Equal(start.AddMinutes(10), MainForm.Do(() => Helpers.Field<DateTimePicker>(again, "dateTimePicker2").Value));
                MainForm.Do(() => again.Close());
            }
        }

        [Fact]
        public void HourQuery_MissingHoursShownAndBackfillCommand()
        {
            // Hours 0 and 2 are stored; a query of hours 0 to 3 misses hours 1 and 3, a gap of 2.
            db.Save_TzData_db(Helpers.Record(0, start));
            db.Save_TzData_db(Helpers.Record(0, start.AddHours(2)));
            using (TcpClient c = MainForm.Connect("AB01", 0))
            {
                frmSearchData f = open();
                string shown = "";
                query(f, start, start.AddHours(3), "btn_searchHour_Click", DialogResult.No, ref shown);
                DataGridView grid = Helpers.Field<DataGridView>(f, "dgv_datas");
                Assert.Contains("缺口：2", MainForm.Do(() => f.Text));
                query(f, start, start.AddHours(3), "btn_searchHour_Click", DialogResult.Yes, ref shown);
                // A missing hour appears as a row with an empty first cell.
                Assert.Equal("", MainForm.Do(() => grid.Rows[1].Cells[0].Value.ToString()));
                Assert.Equal(collector.按小时补要命令(start, start.AddHours(3)), MainForm.Receive(c));

                // 选中的行补要：整点的行按小时，其他按分钟
                MainForm.Do(() =>
                {
                    grid.ClearSelection();
                    grid.Rows[1].Selected = true;
                    grid.Rows[3].Selected = true;
                    Helpers.Call(f, "补要该时间段ToolStripMenuItem_Click", null, EventArgs.Empty);
                });
                Assert.Equal(collector.按小时补要命令(start.AddHours(1), start.AddHours(3)), MainForm.Receive(c));

                // 命令发不出去：标题说发送失败
                module.Tzcs[0].RemoteEndPoint = "断开的连接";
                MainForm.Do(() => Helpers.Call(f, "补要该时间段ToolStripMenuItem_Click", null, EventArgs.Empty));
                Assert.Equal("补要命令发送失败，请重新发送", MainForm.Do(() => f.Text));
                MainForm.Do(() => f.Close());
            }
        }

        [Fact]
        public void Query_RefusedCases()
        {
            frmSearchData f = open();
            string shown = "";
            // End before start must be refused; OK closes the warning.
            query(f, start.AddHours(1), start, "btn_searchMinute_Click", DialogResult.OK, ref shown);
            Assert.Contains("结束时间必须大于起始时间", shown);
            // Nothing is connected in this test, so agreeing to backfill must be refused.
            query(f, start, start.AddMinutes(5), "btn_searchMinute_Click", DialogResult.Yes, ref shown);
            Assert.Contains("该台站当前没有连接上，无法补要", shown);

            // 用资源管理器打开是 Windows 的事，这里只看写出的文件
            MainForm.Do(() => Helpers.AnswerMessageBoxes(() => Helpers.Click(f, "btn_txt_Click")));
            Assert.True(File.Exists(Path.Combine(MainForm.Dir, "查询结果", "一号站 查询结果导出.xls")));
            MainForm.Do(() => f.Close());

            // 0 marks the database as disconnected, so the main menu must refuse to open the query
            // window; the next Reset sets it back to 1.
            db.Database_Connection = 0;
            shown = MainForm.Do(() => Helpers.AnswerMessageBoxes(() => Helpers.Click(MainForm.Form, "查询及补要ToolStripMenuItem_Click")));
            Assert.Contains("当前与数据库没有连接", shown);
        }

        /// <summary>
        /// 在一秒的前半段把设定的时刻定在此刻，再运行 checkDatabase
        /// </summary>
        private static void runAt(Action<DateTime> set)
        {
            // Waits up to about half a second, leaving at least 500 ms for set and checkDatabase
            // to run within the same second.
            while (DateTime.Now.Millisecond > 500)
            {
                System.Threading.Thread.Sleep(20);
            }
            set(DateTime.Now);
            module.checkDatabase();
        }

        [Fact]
        public void ScheduledTasks_BackfillClockAndCleanUp()
        {
            // Every task time is set to a fixed past value so that no task fires until the test
            // moves that one to now.
            module.XTCS.dt_supplyData01h = new DateTime(2000, 1, 1, 0, 0, 0);
            module.XTCS.dt_supplyData24h = new DateTime(2000, 1, 1, 0, 0, 0);
            module.XTCS.dt_setTime = new DateTime(2000, 1, 1, 0, 0, 1);
            module.XTCS.dt_clearDB = new DateTime(2000, 1, 1, 0, 0, 1);
            // 主窗体的时钟每秒也运行 checkDatabase，测试时先停下
            MainForm.Do(() => Helpers.Call(MainForm.Form, "turnOffTimer"));
            using (TcpClient c = MainForm.Connect("AB01", 0))
            {
                // 整个小时都缺：缺口两头各扩一分钟
                runAt(now => module.XTCS.dt_supplyData01h = now);
                DateTime h = DateTime.Now.AddHours(-2);
                h = new DateTime(h.Year, h.Month, h.Day, h.Hour, 58, 0);
                // Example: at 14:20, h is 12:58 and the command covers 12:58 to 14:00.
                Assert.Equal(collector.按分钟补要命令(h, h.AddMinutes(62)), MainForm.Receive(c));
                // Put back at once so later runAt calls do not fire this task again.
                module.XTCS.dt_supplyData01h = new DateTime(2000, 1, 1, 0, 0, 0);

                runAt(now => module.XTCS.dt_supplyData24h = now);
                // The daily backfill covers 00:02 yesterday minus four minutes... from two minutes
                // before yesterday's midnight to one minute after today's midnight.
                Assert.Equal(collector.按分钟补要命令(DateTime.Today.AddDays(-1).AddMinutes(-2), DateTime.Today.AddMinutes(1)), MainForm.Receive(c));
                module.XTCS.dt_supplyData24h = new DateTime(2000, 1, 1, 0, 0, 0);

                runAt(now => module.XTCS.dt_setTime = now);
                // The clock-set command carries a 14-digit time between a fixed prefix and a fixed
                // suffix.
                Assert.Matches(@"^<C0000\d{14}10000001>", MainForm.Receive(c));
                module.XTCS.dt_setTime = new DateTime(2000, 1, 1, 0, 0, 1);
            }

            // One record 40 days old and one from today; after the cleanup runs, only today's
            // record remains between 50 days ago and now.
            db.Save_TzData_db(Helpers.Record(0, DateTime.Today.AddDays(-40).AddMinutes(5)));
            db.Save_TzData_db(Helpers.Record(0, DateTime.Today.AddMinutes(-5)));
            module.XTCS.db_ClearTime_Minute = 30;
            runAt(now => module.XTCS.dt_clearDB = now);
            Assert.Equal(1, db.getDatasCountBetween(DateTime.Today.AddDays(-50), DateTime.Now, "12345", false));
            // Restarts the timer stopped at the top of the test.
            MainForm.Do(() => Helpers.Call(MainForm.Form, "turnOnTimer"));
        }
    }
}
