/*
 * Drives the running main form end to end. Each test starts from MainForm.Reset, then acts as a
 * station over TCP or calls private handlers by reflection, and checks the status grid, labels,
 * log, database rows and data files. Slot 0 is station 12345 logging in as AB01 (一号站); slot 1 is
 * 12346 logging in as AB02 (二号站). All tests share the single form and database, so state one test
 * leaves behind is cleared only by the next Reset.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using brirarel;
using Xunit;

namespace tests
{
    public class MainTests
    {
        public MainTests()
        {
            // xUnit builds a new instance for each fact, so this reset runs before every test.
            MainForm.Reset();
        }

        [Fact]
        public void Start_WithShippedSettings()
        {
            // StartTitle was captured at the first start, so later title changes by other tests do
            // not affect this check.
            Assert.StartsWith("农田小气候自动气象站_2.0.1.8", MainForm.StartTitle);
            Assert.Equal("weather数据库连接成功！", MainForm.Do(() => MainForm.Get<Label>("Lbl_dbConnection").Text));
            DataGridView status = MainForm.Get<DataGridView>("dgv_status");
            // Two rows, one for each station in the shipped settings.
            Assert.Equal(2, MainForm.Do(() => status.Rows.Count));
            Assert.Equal("二号站", MainForm.Do(() => status.Rows[1].Cells[0].Value));
            Assert.Contains("系统启动正常", MainForm.ReadLog());
            // 地图：台站落在图框之内
            PointF p = myPictureBox.aGetPointFromGPS(module.Tzcs[0].longitude, module.Tzcs[0].latitude);
            Assert.InRange(p.X, 0, 458);
            Assert.InRange(p.Y, 0, 435);
            // A bare connect with no login only proves the listener accepts connections.
            using (TcpClient c = new TcpClient(module.localIP, module.XTCS.port))
            {
                Assert.True(c.Connected);
            }
        }

        [Fact]
        public void Station_RecordsStoredOnceAndWholeHourToFile()
        {
            // One hour before today's midnight, so the record's own date is yesterday while the
            // data file checked below is named with today's date.
            DateTime t = DateTime.Today.AddHours(-1);
            TextBox received = MainForm.Get<TextBox>("tb_receive");
            using (TcpClient c = MainForm.Connect("AB01", 0))
            {
                Assert.Contains("一号站 】 连接成功", MainForm.Do(() => MainForm.Get<TextBox>("tb_receive").Text));
                MainForm.Send(c, MainForm.RealTime(t));
                MainForm.WaitFor(() => db.getDatasCountAt(t, "12345") == 1);
                Assert.True(File.Exists(Path.Combine(MainForm.Dir, "data", "12345", "12345 - " + DateTime.Now.ToString("yyyyMMdd") + ".txt")));
                // Split gives one more piece than there are occurrences, so this rises by one for
                // each duplicate logged.
                Func<int> repeated = () => MainForm.ReadLog().Split(new[] { "该数据在数据库中已经存在" }, StringSplitOptions.None).Length;
                int before = repeated();
                MainForm.Send(c, MainForm.RealTime(t));
                // Sending the same minute again must log a duplicate rather than add a row; the
                // check on t below confirms it is still one row.
                MainForm.WaitFor(() => repeated() > before);
                // 一次收到两条记录：两条都存
                MainForm.Send(c, MainForm.RealTime(t.AddMinutes(1)) + MainForm.RealTime(t.AddMinutes(2)));
                MainForm.WaitFor(() => db.getDatasCountAt(t.AddMinutes(2), "12345") == 1);
                Assert.Equal(1, db.getDatasCountAt(t.AddMinutes(1), "12345"));
                Assert.Equal(1, db.getDatasCountAt(t, "12345"));

                // 台站断开：接收线程关上连接，不再往接收区写空行
                Socket s = collector.dicSockets[module.Tzcs[0].RemoteEndPoint];
                c.Close();
                MainForm.WaitFor(() => !s.Connected);
                int shown = MainForm.Do(() => received.TextLength);
                // An absence cannot be polled for, so the text length is compared again after a
                // fixed 500 ms.
                System.Threading.Thread.Sleep(500);
                Assert.Equal(shown, MainForm.Do(() => received.TextLength));
            }
        }

        [Fact]
        public void Status_GridAndMapLabels()
        {
            DateTime t = DateTime.Now.AddMinutes(-1);
            // Truncated to a whole minute, e.g. 10:37:42 gives 10:36:00, the same way the stored
            // record's time is matched.
            t = new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);
            // Moves the recorded program start time one hour back before the table is built.
            module.软件开始运行的时间 = t.AddHours(-1);
            using (TcpClient c = MainForm.Connect("AB01", 0))
            {
                MainForm.Send(c, MainForm.RealTime(t));
                MainForm.WaitFor(() => db.getDatasCountAt(t, "12345") == 1);
                DataGridView status = MainForm.Get<DataGridView>("dgv_status");
                // Called directly instead of waiting for the form's timer to refresh the table.
                MainForm.Do(() => Helpers.Call(MainForm.Form, "showcaseEachStationsStatusInTable"));
                Assert.Equal("通", MainForm.Do(() => status.Rows[0].Cells[1].Value));
                Assert.Equal(t, MainForm.Do(() => status.Rows[0].Cells[2].Value));
                Assert.Equal("低", MainForm.Do(() => status.Rows[0].Cells[3].Value));
                Assert.StartsWith("1/", MainForm.Do(() => (string)status.Rows[0].Cells[5].Value));
                Assert.Equal("---", MainForm.Do(() => status.Rows[1].Cells[1].Value));

                ComboBox shown = MainForm.Get<ComboBox>("cbo_currentData");
                // Changing the selection updates showData before Do returns, so the plain reads
                // that follow need no waiting; the expected values come from the 农田站 sample.
                MainForm.Do(() => shown.SelectedItem = "湿度");
                Assert.Equal("54", module.Tzcs[0].showData);
                MainForm.Do(() => shown.SelectedItem = "总辐射");
                Assert.Equal("5000", module.Tzcs[0].showData);
                MainForm.Do(() => shown.SelectedItem = "地表温度");
                Assert.Equal("29", module.Tzcs[0].showData);
                MainForm.Do(() => shown.SelectedItem = "网络状态");
                Assert.Equal("通", module.Tzcs[0].showData);
                // Slot 1 has no connection and no data, so it shows "---".
                Assert.Equal("---", module.Tzcs[1].showData);
            }
        }

        [Fact]
        public void SingleStation_FromSearchMapAndGrid()
        {
            DateTime t = DateTime.Today.AddMinutes(-3);
            module.Tzcs[0].标识符 = "AB01";
            // Stored directly in the database three minutes before midnight, with no station
            // connection.
            db.Save_TzData_db(Helpers.Record(0, t));
            TextBox search = MainForm.Get<TextBox>("tb_search");
            TabControl pages = MainForm.Get<TabControl>("tc_pages");
            DataGridView datas = MainForm.Get<DataGridView>("dgv_datas");
            // Reads the grid's cells, so it is only called through Do.
            Func<string> temperature = () =>
            {
                foreach (DataGridViewRow r in datas.Rows)
                {
                    if ((string)r.HeaderCell.Value == "气温") { return (string)r.Cells[0].Value; }
                }
                return null;
            };

            MainForm.Do(() =>
            {
                pages.SelectedIndex = 0;
                search.Text = "一号站";
                // Return in the search box with a station name switches to page 1 and fills that
                // station's number and latest data.
                Helpers.Call(MainForm.Form, "tb_search_KeyUp", search, new KeyEventArgs(Keys.Return));
            });
            Assert.Equal(1, MainForm.Do(() => pages.SelectedIndex));
            Assert.Equal("12345", MainForm.Do(() => MainForm.Get<ComboBox>("cbo_stationID").Text));
            Assert.Equal("28.1", MainForm.Do(temperature));
            // The header holds the record time in the current culture's default format.
            Assert.Contains(t.ToString(), MainForm.Do(() => datas.Columns[0].HeaderText));

            PointF p = myPictureBox.aGetPointFromGPS(module.Tzcs[1].longitude, module.Tzcs[1].latitude);
            // A click 3 pixels to the right of station 2's point still selects it; station 2 has
            // no rows, so the grid is empty.
            MainForm.Do(() => Helpers.Call(MainForm.Form, "pictureBox1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, (int)p.X + 3, (int)p.Y, 0)));
            Assert.Equal("12346", MainForm.Do(() => MainForm.Get<ComboBox>("cbo_stationID").Text));
            Assert.Equal(0, MainForm.Do(() => datas.Rows.Count));

            DataGridView status = MainForm.Get<DataGridView>("dgv_status");
            MainForm.Do(() =>
            {
                // The handler gets row 0, column 0, and the current cell is moved to the same cell
                // before the call.
                status.CurrentCell = status.Rows[0].Cells[0];
                Helpers.Call(MainForm.Form, "dgv_status_CellContentClick", status, new DataGridViewCellEventArgs(0, 0));
            });
            Assert.Equal("一号站", MainForm.Do(() => MainForm.Get<ComboBox>("cbo_stationName").Text));
        }

        [Fact]
        public void Remote_CommandsToChosenStation()
        {
            ComboBox command = MainForm.Get<ComboBox>("cbo_command");
            TextBox box = MainForm.Get<TextBox>("tb_command");
            TextBox received = MainForm.Get<TextBox>("tb_receive");
            MainForm.Do(() => MainForm.Get<ComboBox>("cbo_stationName").Text = "");
            // With no station chosen, sending must stop at a message box; AnswerMessageBoxes
            // returns the text it saw.
            string shown = MainForm.Do(() => Helpers.AnswerMessageBoxes(() => Helpers.Click(MainForm.Form, "btn_command_Click")));
            Assert.Contains("请首先选择要把命令发送给哪个台站", shown);

            using (TcpClient c = MainForm.Connect("AB02", 1))
            {
                MainForm.Do(() =>
                {
                    MainForm.Get<ComboBox>("cbo_stationID").Text = "12346";
                    MainForm.Get<ComboBox>("cbo_stationName").Text = "二号站";
                    command.SelectedItem = "向前查询三小时(小时数据)";
                });
                // Picking a command item writes its command text into tb_command.
                Assert.Equal(collector.按当前小时补要命令(3), MainForm.Do(() => box.Text));
                MainForm.Do(() => command.SelectedItem = "查询实时数据");
                Assert.Equal("<C00000000000000000000000000>", MainForm.Do(() => box.Text));
                // The click sends the box text unchanged to the chosen station's socket, which the
                // station side reads back.
                MainForm.Do(() => Helpers.Click(MainForm.Form, "btn_command_Click"));
                Assert.Equal("<C00000000000000000000000000>", MainForm.Receive(c));

                MainForm.Send(c, "Heart answer");
                MainForm.WaitFor(() => MainForm.Do(() => received.Text.Contains("Heart answer")));
                // With chB_keepBlank checked, the incoming line must not be shown; the 500 ms wait
                // below stands in for polling an absence.
                MainForm.Do(() => MainForm.Get<CheckBox>("chB_keepBlank").Checked = true);
                MainForm.Send(c, "Heart hidden");
                System.Threading.Thread.Sleep(500);
                Assert.DoesNotContain("Heart hidden", MainForm.Do(() => received.Text));
                MainForm.Do(() =>
                {
                    MainForm.Get<CheckBox>("chB_keepBlank").Checked = false;
                    Helpers.Click(MainForm.Form, "btn_clearTB_Click");
                });
                // After clearing, only whitespace may remain.
                Assert.Equal("", MainForm.Do(() => received.Text.Trim()));
            }
        }
    }
}
