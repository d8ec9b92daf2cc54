/*
 * Shows one station's stored records for a chosen time range in a grid, highlights gaps against
 * the expected count, and can ask the station to send the missing data again. Station IDs and
 * names from module.Tzcs fill two linked combo boxes that keep each other in step. Each search
 * that passes the time check saves the range and station to config\xtcs2.DAT, and the Load handler
 * reads them back. The minute search colours rows whose neighbours are not one minute apart and
 * can start a supplyData worker thread for the missing times. The hour search pads missing hours
 * with placeholder rows, a right-click menu re-requests the span of the selected rows, and the
 * grid can be exported as tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
namespace brirarel
{
    /// <summary>
    /// 查询数据界面
    /// </summary>
    public partial class frmSearchData : Form
    {
        /// <summary>
        /// 　功能：定义起始时间
        /// </summary>
        public static DateTime dt1;
        /// <summary>
        /// 　功能：定义结束时间
        /// </summary>
        public static DateTime dt2;
        /// <summary>
        /// 　功能：定义表对象，用来装载查到的数据
        /// </summary>
        DataTable dt;
        /// <summary>
        /// 　功能：跨线程修改窗体标题
        /// </summary>
        public void ChangeFormText(string str)
        {
            // BeginInvoke queues the title change on the UI thread and returns at once, so a
            // worker thread can call this without waiting for the form.
            this.BeginInvoke(new System.Threading.ThreadStart(delegate()
            {
                this.Text = str;
            }));
        }
        public frmSearchData()
        {
            // Builds the controls and wires every handler, including Load and Resize, so nothing
            // in this class runs before it.
            InitializeComponent();
        }
        /// <summary>
        /// 　功能：（1）跨现程调用
        ///         （2）初始化dateTimePicker1和dateTimePicker2的时间格式
        ///         （3）将站号和站名载入到combox中
        ///         （4）取上次查询时用的条件，作为本次查询的默认条件
        /// </summary>
        private void frmSearchData_Load(object sender, EventArgs e)
        {
            //---------------------------------------------（1）
            Control.CheckForIllegalCrossThreadCalls = false;

            // Whole-row selection is what lets the context-menu handler read SelectedRows; with
            // cell selection that collection could stay empty.
            dgv_datas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            //---------------------------------------------（2）
            dateTimePicker1.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            // The seconds-precision format must be set before the saved times are restored,
            // because saveSearchingConditions writes them in this same format.
            dateTimePicker1.Format = DateTimePickerFormat.Custom;
            // ShowUpDown swaps the calendar drop-down for spin buttons, so hours, minutes and
            // seconds can be stepped directly.
            dateTimePicker1.ShowUpDown = true;
            dateTimePicker2.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            dateTimePicker2.Format = DateTimePickerFormat.Custom;
            dateTimePicker2.ShowUpDown = true;

            //-----------------------------------------------------（3）
            for (int i = 0; i < module.Tznumber; i++)
            {
                // Both lists are filled in the same order, so item i in the ID box and item i in
                // the name box describe the same station.
                cbo_stationID.Items.Add(module.Tzcs[i].站号);
                cbo_stationName.Items.Add(module.Tzcs[i].站名);
            }

            //---------------------------------------------------------（4）
            string filePath = module.FILEPATH + "\\config\\xtcs2.DAT";
            // The file holds four lines in the order saveSearchingConditions writes them: start
            // time, end time, station ID, station name.
            if (System.IO.File.Exists(filePath))
            {
                using (System.IO.StreamReader sr1 = System.IO.File.OpenText(filePath))
                {
                string line = sr1.ReadLine();
                // A line of ten characters or fewer cannot hold a full timestamp, so it is skipped
                // and the picker keeps its current value.
                if (line != null && line.Length > 10)
                {
                    dateTimePicker1.Text = line;
                }
                line = sr1.ReadLine();
                if (line != null && line.Length > 10)
                {
                    dateTimePicker2.Text = line;
                }
                line = sr1.ReadLine();
                // Missing or blank lines leave the matching combo box unchanged, so a short file
                // restores only what it has.
                if (line != null && line.Length > 0)
                {
                    cbo_stationID.Text = line;
                }
                line = sr1.ReadLine();
                if (line != null && line.Length > 0)
                {
                    cbo_stationName.Text = line;
                }
                sr1.Close();
                }
            }
            else
            {
                // With no saved file, the first station is the default; this needs module.Tznumber
                // to be at least one, or Items[0] throws.
                cbo_stationID.Text = cbo_stationID.Items[0].ToString();
                cbo_stationName.Text = cbo_stationName.Items[0].ToString();
            }

        }
        /// <summary>
        /// 　功能：由站号得到站名
        /// </summary>
        private void cbo_stationID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Linear search that takes the first entry whose ID matches; with no match, the name
            // box keeps its old text.
            for (int j = 0; j < module.Tznumber; j++)
            {
                if (module.Tzcs[j].站号 == cbo_stationID.Text)
                {
                    cbo_stationName.Text = module.Tzcs[j].站名;
                    break;
                }
            }
        }
        /// <summary>
        /// 　功能：由站名得到站号
        /// </summary>
        private void cbo_stationName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirror of the ID lookup: the first entry with this name sets the ID box, and an
            // unknown name leaves the ID as it was.
            for (int j = 0; j < module.Tznumber; j++)
            {
                if (module.Tzcs[j].站名 == cbo_stationName.Text)
                {
                    cbo_stationID.Text = module.Tzcs[j].站号;
                    break;
                }
            }
        }
        /// <summary>
        /// 　功能：记录查询时的条件
        /// </summary>
        private void saveSearchingConditions()
        {
            // Times are written in the pickers' own format, and the loader reads them back
            // through the picker's Text, which Mono parses with that format.
            string s1 = dateTimePicker1.Value.ToString(dateTimePicker1.CustomFormat) + "\r\n";
            // Lines are built in exactly the order the Load handler reads them back, so any
            // reordering here must be matched there.
            s1 = s1 + dateTimePicker2.Value.ToString(dateTimePicker2.CustomFormat) + "\r\n";
            s1 = s1 + cbo_stationID.Text + "\r\n";
            s1 = s1 + cbo_stationName.Text + "\r\n";
            string file_path = module.FILEPATH + "\\config\\xtcs2.DAT";
            // CreateText replaces the whole file, so only the latest search conditions are kept.
            System.IO.StreamWriter sw = System.IO.File.CreateText(file_path);
            sw.WriteLine(s1);
            sw.Close();
        }

        private void btn_searchMinute_Click(object sender, EventArgs e)
        {
            Text = "";
            DateTime dt1 = dateTimePicker1.Value;
            DateTime dt2 = dateTimePicker2.Value;
            // Equal start and end times pass this check, so a single-instant query is allowed.
            if (dt1 > dt2)
            {
                MessageBox.Show("结束时间必须大于起始时间");
            }
            else
            {
                saveSearchingConditions();
                // The fourth argument is false here and true in btn_searchHour_Click; the last one
                // passes the reverse-order checkbox.
                dt = db.getDataTableBetween(dateTimePicker1.Value, dateTimePicker2.Value, cbo_stationID.Text, false, cb_desc.Checked);
                dgv_datas.DataSource = dt;
                bool needSupplyData = false;
                DateTime fromTime = new DateTime();
                DateTime toTime = new DateTime();
                int shouldHaveCount = 0;
                //----------------------------------------------取数据库中应该有的数量
                supplyData.getTimesCount_Minute(dt1, dt2, ref fromTime, ref toTime, ref shouldHaveCount);
                // For example, 60 expected and 57 returned rows give a title gap of 3.
                Text = "所要查询的数据量：" + shouldHaveCount + " ，实际获取数据量：" + dt.Rows.Count + " ，缺口：" + (shouldHaveCount - dt.Rows.Count);

                // The grid shows an empty new-row line after the data, so Rows.Count - 1 is the
                // number of data rows.
                if (shouldHaveCount > dgv_datas.Rows.Count - 1)
                {
                    needSupplyData = true;//开始时间没有
                }
                //判断分钟级数据中间缺了没有
                for (int i = 0; i < dgv_datas.Rows.Count - 2; i++)
                {
                    // Column 2 is read as the record timestamp here and in the context-menu
                    // handler.
                    DateTime time1 = Convert.ToDateTime(dgv_datas.Rows[i].Cells[2].Value);
                    // A first row that differs from the expected start time is coloured red.
                    if (i == 0 && time1 != fromTime)
                    {
                        dgv_datas.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    }
                    DateTime time2 = Convert.ToDateTime(dgv_datas.Rows[i + 1].Cells[2].Value);
                    // When i + 1 is the last data row, it is coloured red if it differs from the
                    // expected end time.
                    if (i + 1 == dgv_datas.Rows.Count - 2 && time2 != toTime)
                    {
                        dgv_datas.Rows[i + 1].DefaultCellStyle.ForeColor = Color.Red;
                    }

                    TimeSpan ts = time1.Subtract(time2);
                    // Accepting both +1 and -1 minute lets the same check work for ascending and
                    // reversed ordering.
                    if (ts.TotalMinutes == 1 || ts.TotalMinutes == -1)
                    {
                        continue;
                    }
                    // A gap colours both sides red and sets the flag that leads to the resend
                    // prompt.
                    dgv_datas.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                    dgv_datas.Rows[i + 1].DefaultCellStyle.ForeColor = Color.Red;
                    needSupplyData = true;
                }
                if (needSupplyData)
                {
                    if (MessageBox.Show(" 当前有数据缺失。是否补要？", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        //是否连接上
                        if (collector.isConnected(cbo_stationID.Text))
                        {
                            // getReady receives the expected span and count before the
                            // missing-time list is built and the worker starts.
                            supplyData.getReady(fromTime, toTime, false, shouldHaveCount);
                            Text = "补要过程进行中，请稍候......";
                            List<DateTime> timeListMissing = db.getDataTimeListMissIn(dateTimePicker1.Value, dateTimePicker2.Value, cbo_stationID.Text, false);
                            supplyData sd = new supplyData();
                            sd.stationID = cbo_stationID.Text;
                            sd.timeListMissing = timeListMissing;
                            // The worker is a foreground thread, so the search returns at once
                            // while the resend runs, and the process stays alive until the worker
                            // ends.
                            System.Threading.Thread t1 = new System.Threading.Thread(sd.supplyData_byHand);
                            t1.Start();
                        }
                        else
                        {
                            MessageBox.Show(" 该台站当前没有连接上，无法补要 ");
                        }
                    }
                }
                WindowState = FormWindowState.Maximized;
            }

        }

        /// <summary>
        /// Hour search: if enough rows came back they are shown as-is; otherwise a full
        /// hour-by-hour table is built with placeholder rows where data is absent.
        /// </summary>
        private void btn_searchHour_Click(object sender, EventArgs e)
        {
            Text = "";

            DateTime dt1 = dateTimePicker1.Value;
            DateTime dt2 = dateTimePicker2.Value;
            if (dt1 > dt2)
            {
                MessageBox.Show("结束时间必须大于起始时间");
                return;
            }
            saveSearchingConditions();
            //----------------------------------------------取数据库中应该有的数量
            DateTime fromTime = new DateTime();
            DateTime toTime = new DateTime();
            int shouldHaveCount = 0;
            supplyData.getTimesCount_Hour(dt1, dt2, ref fromTime, ref toTime, ref shouldHaveCount);
            DataTable dt = db.getDataTableBetween(dateTimePicker1.Value, dateTimePicker2.Value, cbo_stationID.Text, true, cb_desc.Checked);
            // The count is taken now because dt.Clear below empties the table, and the title must
            // report real rows, not padded ones.
            int gridviewRowsCount = dt.Rows.Count;
            if (shouldHaveCount <= dt.Rows.Count)
            {
                dgv_datas.DataSource = dt;
                return;
            }
            // Clear removes rows but keeps the columns, so NewRow below still produces rows with
            // the query's schema.
            dt.Clear();
            DateTime dTime = fromTime;
            // toTime2 is one step past the last hour, so the loop includes toTime; in reverse
            // order it is one hour before fromTime.
            DateTime toTime2 = toTime.AddHours(1);
            int timePlus = 1;//dTime累加的值
            if (cb_desc.Checked)
            {
                dTime = toTime;
                toTime2 = fromTime.AddHours(-1);
                timePlus = -1;
            }
            // The loop ends only when dTime lands exactly on toTime2, so fromTime and toTime must
            // lie a whole number of hours apart. For example, 08:00 to 10:00 ascending visits 08,
            // 09 and 10, then stops at 11.
            for (; dTime != toTime2; dTime = dTime.AddHours(timePlus))
            {
                // One lookup per hour; copying its first row through ItemArray needs the same
                // column layout as dt.
                DataTable dtThisTime = db.getDataTableAt(dTime, cbo_stationID.Text);
                DataRow dr = dt.NewRow();
                if (dtThisTime.Rows.Count > 0)
                {
                    dr.ItemArray = dtThisTime.Rows[0].ItemArray;
                }
                else
                {
                    // A missing hour gets empty station fields and only its time, so it still
                    // appears in sequence in the grid.
                    dr["站号"] = "";
                    dr["站名"] = "";
                    dr["数据时间"] = dTime;
                }
                dt.Rows.Add(dr);
            }
            dgv_datas.DataSource = dt;
            Text = "所要查询的数据量：" + shouldHaveCount + " ，实际获取数据量：" + gridviewRowsCount + " ，缺口：" + (shouldHaveCount - gridviewRowsCount);
            // Reaching this point means fewer rows than expected, so the resend prompt always
            // appears here.
            if (MessageBox.Show(" 当前有数据缺失。是否补要？", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Unlike the minute search, getReady runs before the connection check, so it is
                // called even when the station is offline.
                supplyData.getReady(fromTime, toTime, true, shouldHaveCount);
                //是否连接上
                if (collector.isConnected(cbo_stationID.Text))
                {
                    Text = "补要过程进行中，请稍候......";
                    // A false return from the hourly request is shown in the title so the user can
                    // retry.
                    if (!collector.按小时补要(cbo_stationID.Text, fromTime, toTime))
                    {
                        Text = "补要命令发送失败，请重新补要";
                    }
                }
                else
                {
                    MessageBox.Show(" 该台站当前没有连接上，无法补要 ");
                }

            }


            WindowState = FormWindowState.Maximized;
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 　功能：导出查询结果
        /// </summary> 
        public static bool DataTableToTxt(DataGridView gridview, string fileName)
        {
            // The old file is deleted first because AppendAllText below would otherwise add to its
            // contents; a file held open makes this throw, which btn_txt_Click reports.
            if (System.IO.File.Exists(fileName))
            {
                System.IO.File.Delete(fileName);
            }
            if (gridview == null
             || gridview.Rows.Count == 0)
                return false;

            string strTxt = "";
            //-------------------写标题
            for (int j = 0; j < gridview.Columns.Count; j++)
            {

                // The header line is the column captions, each followed by a tab.
                strTxt = strTxt + gridview.Columns[j].HeaderCell.Value.ToString() + "\t";
            }
            System.IO.File.AppendAllText(fileName, strTxt + "\r\n", System.Text.Encoding.Default);
            //---------------写内容
            for (int i = 0; i < gridview.Rows.Count - 1; i++)
            {
                strTxt = "";
                for (int j = 0; j < gridview.Columns.Count; j++)
                {
                    strTxt = strTxt + gridview.Rows[i].Cells[j].Value.ToString() + "\t";
                }
                // Each row is appended with the system default ANSI encoding, reopening the file
                // once per row.
                System.IO.File.AppendAllText(fileName, strTxt + "\r\n", System.Text.Encoding.Default);
            }

            return true;
        }

        private void btn_txt_Click(object sender, EventArgs e)
        {
            string filepath = module.FILEPATH + "\\查询结果";
            if (!System.IO.Directory.Exists(filepath))
            {
                System.IO.Directory.CreateDirectory(filepath);
            }
            // The file gets an .xls name but holds tab-separated text, and the station name sets
            // the file name.
            string filepath2 = filepath + "\\" + cbo_stationName.Text + " 查询结果导出.xls";
            try
            {
                if (DataTableToTxt(dgv_datas, filepath2))
                {
                    // Quotes are stripped from the path and then wrapped around it, so Explorer
                    // gets the path as one argument and opens it with its associated program.
                    System.Diagnostics.Process.Start("Explorer", "\"" + filepath2.Replace("\"", "") + "\"");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the delete failing, is reported as the file being open
                // elsewhere.
                MessageBox.Show(filepath2 + "文件可能已经被打开了，请先关闭它，然后再打开");
            }

        }

        private void frmSearchData_Resize(object sender, EventArgs e)
        {
            try
            {
                // Sizes the grid from the active form; when no form is active, ActiveForm is null
                // and the exception is only logged.
                dgv_datas.Width = Form.ActiveForm.Width - 20;
                dgv_datas.Height = Form.ActiveForm.Height - 200;
            }
            catch (Exception ex)
            {
                module.writeLog(" frmSearchData_Resize 出问题 ");
            }
        }

        private void btn_nowTime_Click(object sender, EventArgs e)
        {
            // Only the end time is set; choosing an entry in cbo_beforeHours afterwards derives
            // the start from it.
            dateTimePicker2.Value = System.DateTime.Now;
        }

        private void dgv_datas_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on the column header has row index -1 and shows no menu.
                if (e.RowIndex < 0)
                { return; }
                // A right-click does not change the selection, so the menu acts on whatever rows
                // are already selected.
                contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        private void dgv_datas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void 补要该时间段ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These are starting values for the search. Every selected time must fall between
            // them. With no rows selected there is nothing to resend.
            if (dgv_datas.SelectedRows.Count == 0) { return; }
            DateTime minTime = new DateTime(2099, 12, 31);
            DateTime maxTime = new DateTime(2000, 1, 1);
            bool hourSupply = true;
            // Keeps the earliest and latest selected times; hourSupply stays true only if every
            // selected time has minute zero. For example, 10:00 and 11:00 give an hourly request,
            // while 10:00 and 10:05 give a per-minute one.
            for (int i = 0; i < dgv_datas.SelectedRows.Count; i++)
            {
                DateTime time1 = Convert.ToDateTime(dgv_datas.SelectedRows[i].Cells[2].Value);
                if (time1.Minute != 0)
                {
                    hourSupply = false;
                }
                if (DateTime.Compare(minTime, time1) > 0)
                {
                    minTime = time1;
                }
                if (DateTime.Compare(maxTime, time1) < 0)
                {
                    maxTime = time1;
                }
            }
            // This getReady call takes three arguments, and, as in the hour search, it runs before
            // the connection check.
            supplyData.getReady(minTime, maxTime, hourSupply);
            //是否连接上-------------------
            if (collector.isConnected(cbo_stationID.Text))
            {
                module.writeLog(" 手工补要：");
                Text = "补要过程进行中，请稍候......";
                if (hourSupply)
                {
                    if (!collector.按小时补要(cbo_stationID.Text, minTime, maxTime))
                    {
                        Text = "补要命令发送失败，请重新发送";
                    }
                }
                else
                {
                    if (!collector.按分钟补要(cbo_stationID.Text, minTime, maxTime))
                    {
                        Text = "补要命令发送失败，请重新发送";
                    }
                }
            }
            else
            {
                MessageBox.Show(" 该台站当前没有连接上，无法补要 ");
            }
        }

        private void cbo_beforeHours_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first two characters of each item are its hour count; "06小时前" gives 6, so the
            // start becomes the end time minus six hours.
            int hours = Convert.ToInt16(cbo_beforeHours.Text.Substring(0, 2));
            dateTimePicker1.Value = dateTimePicker2.Value.AddHours(0 - hours);
        }


    }

}

// 下边是 数据集

namespace brirarel.gzglzDataSetTableAdapters
{
    public partial class minute_ntz2TableAdapter
    {
    }
}
namespace brirarel.gzglzDataSet2TableAdapters
{
    public partial class minute_ntz2TableAdapter
    {
    }
}
namespace brirarel.gzglzDataSet3TableAdapters
{
    public partial class minute_ntz2TableAdapter
    {
    }
}
