/*
 * Drives the protocol and parameter windows on a UI thread through Helpers.OnUi. parse opens
 * frmStringVerify, picks a data type, optionally edits the text in tb_string, clicks parse and
 * returns the grid as "header=value" lines, skipping the new row. The protocol theories check that
 * each sample fills known fields and that a truncated sample gives fewer rows, each found in the
 * full result. The parameter tests save through frmSystemParameters and FrmStationParameters and
 * then check the written files, module state and the main form's status grid.
 */
using System;
using System.IO;
using System.Windows.Forms;
using brirarel;
using Xunit;

namespace tests
{
    public class WindowTests
    {
        private static string parse(string dataType, Func<string, string> change = null)
        {
            return Helpers.OnUi(() =>
            {
                using (frmStringVerify frm = new frmStringVerify())
                {
                    Helpers.Field<ComboBox>(frm, "cbo_dataType").SelectedItem = dataType;
                    TextBox box = Helpers.Field<TextBox>(frm, "tb_string");
                    // change receives whatever text the box holds after the data type has been
                    // chosen.
                    if (change != null) { box.Text = change(box.Text); }
                    Helpers.Click(frm, "btn_parse_Click");
                    string rows = "";
                    foreach (DataGridViewRow r in Helpers.Field<DataGridView>(frm, "dgv_datas").Rows)
                    {
                        // Each row ends in "\n", so a check for "name=value\n" cannot match a
                        // longer value that starts the same way.
                        if (!r.IsNewRow) { rows += r.HeaderCell.Value + "=" + r.Cells[0].Value + "\n"; }
                    }
                    return rows;
                }
            });
        }

        [Theory]
        [InlineData("DZZ3_DMGD", "站号=D5118|瞬时风向=228|极大风速出现时间=1601|最低气温=195")]
        [InlineData("DZZ3_DMRD", "最大风速=4000|气温=2000|最低气温出现时间=1609")]
        [InlineData("DZZ3_DMOD", "数据时间=2014-03-31 16:45|气温L1=+273|光合有效L3=158|要素11=12")]
        [InlineData("DSD25_分钟", "数据类型=分钟|站号=101|数据时间=2017-05-26 10:40|校验=43 正确")]
        [InlineData("DSD25_小时", "数据类型=小时|站号=31|数据时间=2016-07-28 12:00|雨量=691.2|累计雨量=1.6")]
        [InlineData("DZZ2_分钟", "站号=00001|数据时间=20170613191500|气温=21.3|最高气温出现时间=19:00|电源电压=12.8")]
        [InlineData("农田站", "气温1=28.1|湿度1=54|电源电压=11.5")]
        [InlineData("公路交通站RWIS", "数据时间=20170609113000|ADA=143 , 0|ZIA=N|结束符=ED")]
        public void Protocols_SampleFillsGrid(string dataType, string expected)
        {
            module.Tznumber = 0;
            string rows = parse(dataType);
            foreach (string pair in expected.Split('|'))
            {
                // The trailing "\n" makes each expected pair match a whole value, e.g. "气温=2000\n"
                // does not match "气温=20001".
                Assert.Contains(pair + "\n", rows);
            }
        }

        [Theory]
        [InlineData("DZZ3_DMGD", 60)]
        [InlineData("DZZ3_DMOD", 40)]
        [InlineData("DSD25_分钟", 20)]
        [InlineData("DZZ2_分钟", 30)]
        [InlineData("农田站", 300)]
        [InlineData("公路交通站RWIS", 100)]
        public void Protocols_CutShortKeepsWhatIsThere(string dataType, int length)
        {
            module.Tznumber = 0;
            string full = parse(dataType);
            // length must be shorter than the sample text, or Substring throws.
            string cut = parse(dataType, s => s.Substring(0, length));
            // Fewer lines means the cut text produced strictly fewer rows.
            Assert.True(cut.Split('\n').Length < full.Split('\n').Length);
            foreach (string row in cut.Split('\n'))
            {
                // Each cut row, including the empty piece after the last "\n", must appear as text
                // somewhere in the full result.
                Assert.Contains(row, full);
            }
        }

        [Fact]
        public void SystemParameters_WrittenFileReadBackAndDelegateOnClose()
        {
            Helpers.OnUi(() =>
            {
                string dir = Helpers.NewWorkDir();
                Directory.SetCurrentDirectory(dir);
                // Directory.Delete without recursion only succeeds on an empty folder; saving must
                // then create config again.
                Directory.Delete(Path.Combine(dir, "config"));
                // Known values that the load step copies into the grid and the save step must
                // write back.
                module.XTCS.port = 6123;
                module.XTCS.Database = "weather";
                module.XTCS.db_ClearTime_Minute = 7;
                module.XTCS.dt_supplyData01h = new DateTime(2026, 1, 1, 0, 5, 30);
                module.XTCS.dt_setTime = DateTime.MinValue;
                module.XTCS.ledID = "12345";
                db.strDestCnn = Helpers.Connection;
                bool called = false;
                frmSystemParameters frm = new frmSystemParameters(() => called = true);
                Helpers.Call(frm, "frmSystemParameters_Load", frm, EventArgs.Empty);
                DataGridView grid = Helpers.Field<DataGridView>(frm, "dgv_parameters");
                Assert.Equal(25, grid.Rows.Count);
                // Row 8 maps to db_ClearTime_Minute, so the 9 is expected back in module state
                // after saving.
                grid.Rows[8].Cells[0].Value = "9";
                // Zeroed before saving, so 6123 afterwards can only come from reading the written
                // file back.
                module.XTCS.port = 0;
                frm.saveParameters();

                // One line per grid row: 25.
                Assert.Equal(25, File.ReadAllLines(Path.Combine(dir, "config", "xtcs.DAT")).Length);
                Assert.Equal(6123, module.XTCS.port);
                Assert.Equal(9, module.XTCS.db_ClearTime_Minute);
                Assert.Equal(new DateTime(2026, 1, 1, 0, 5, 30), module.XTCS.dt_supplyData01h);
                Assert.Equal(DateTime.MinValue, module.XTCS.dt_setTime);
                Assert.Equal("12345", module.XTCS.ledID);
                Assert.Equal(Helpers.Connection, db.strDestCnn);

                // 读回出错：提示失败，文件和参数都是原来的
                string before = File.ReadAllText(Path.Combine(dir, "config", "xtcs.DAT"));
                // An unparsable value in row 2 must make the save fail and leave both the file and
                // the module values as they were.
                grid.Rows[2].Cells[0].Value = "60x1";
                Assert.Contains("系统参数保存失败", Helpers.AnswerMessageBoxes(() => Helpers.Click(frm, "btn_save_Click")));
                Assert.Equal(before, File.ReadAllText(Path.Combine(dir, "config", "xtcs.DAT")));
                Assert.Equal(6123, module.XTCS.port);

                // Connect Timeout=2 keeps the failed test connection to about two seconds.
                grid.Rows[10].Cells[0].Value = "Data Source=127.0.0.1,14339;User ID=sa;Password=sa;Connect Timeout=2";
                string shown = Helpers.AnswerMessageBoxes(() => Helpers.Click(frm, "btn_test_Click"));
                Assert.Contains("数据库连接失败", shown);
                // Neither saving nor testing calls the delegate; only closing the shown window
                // does.
                Assert.False(called);
                frm.Show();
                frm.Close();
                Assert.True(called);
                // The parameterless constructor must also work.
                new frmSystemParameters().Dispose();
            });
        }

        [Fact]
        public void StationParameters_AddChangeDeleteSaved()
        {
            // Distance from (1,1) to (4,5): sqrt(3² + 4²) = 5.
            Assert.Equal(5, FrmStationParameters.aDistanceBetween(new System.Drawing.PointF(1, 1), new System.Drawing.PointF(4, 5)));
            MainForm.Reset();
            Helpers.OnUi(() =>
            {
                string file = Path.Combine(MainForm.Dir, "config", "TZCS.DAT");
                string original = File.ReadAllText(file);
                // The table is emptied and both current stations saved, so the database holds
                // exactly the two.
                Helpers.Sql("delete from Station_Common");
                db.save_tzcs_db(0);
                db.save_tzcs_db(1);
                try
                {
                    FrmStationParameters frm = new FrmStationParameters();
                    Helpers.Call(frm, "FrmStationParameters_Load", frm, EventArgs.Empty);
                    DataGridView grid = Helpers.Field<DataGridView>(frm, "dgv_stations");
                    Assert.Equal(2, grid.Rows.Count);

                    // The new empty row must stop the save with an empty-station-number message.
                    Helpers.Click(frm, "btn_add_Click");
                    Assert.Contains("站号不能为空", Helpers.AnswerMessageBoxes(() => Assert.False(frm.saveStations())));
                    string saved = File.ReadAllText(file);
                    grid.Rows[2].Cells[0].Value = "12346";
                    // 12346 is already used by the second station, so the save is refused and the
                    // file left unchanged.
                    Assert.Contains("重复", Helpers.AnswerMessageBoxes(() => Assert.False(frm.saveStations())));
                    Assert.Equal(saved, File.ReadAllText(file));
                    grid.Rows[2].Cells[0].Value = "12347";
                    grid.Rows[2].Cells[2].Value = "三号站";
                    // As asserted below, 1163300 becomes longitude 116.55, that is 116 + 33/60.
                    grid.Rows[2].Cells[3].Value = "1163300";
                    grid.Rows[2].Cells[4].Value = "395200";
                    grid.Rows[2].Cells[10].Value = "AB03";
                    grid.Rows[0].Cells[2].Value = "一号站改";
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    // Deletes the current row, row 1 (12346, 二号站).
                    Helpers.Click(frm, "btn_delete_Click");
                    Assert.True(frm.saveStations());

                    // The deleted station is gone, so the new station moves into slot 1.
                    Assert.Equal(2, module.Tznumber);
                    Assert.Equal("一号站改", module.Tzcs[0].站名);
                    Assert.Equal("AB03", module.Tzcs[1].标识符);
                    Assert.Equal(116.55f, module.Tzcs[1].longitude, 3);
                    Assert.Contains("三号站", File.ReadAllText(file));
                    DataGridView status = MainForm.Get<DataGridView>("dgv_status");
                    // Saving also refreshes the main form's status grid.
                    Assert.Equal("12347", MainForm.Do(() => status.Rows[1].HeaderCell.Value));
                    Assert.Equal(2, MainForm.Do(() => status.Rows.Count));

                    module.Tznumber = 0;
                    // Rereading the stations from the database must give the same two.
                    db.read_tzcs_db();
                    Assert.Equal(2, module.Tznumber);
                    Assert.Equal("三号站", module.Tzcs[1].站名);
                    Assert.DoesNotContain("二号站", new[] { module.Tzcs[0].站名, module.Tzcs[1].站名 });
                }
                finally
                {
                    // Restores the station file and resets the form so later tests see the shipped
                    // stations again.
                    File.WriteAllText(file, original);
                    MainForm.Reset();
                }
            });
        }
    }
}
