/*
 * Shows the latest weather readings in an always-on-top grid that refreshes every six seconds from
 * monthly data files in the working directory. Each tick, timer_tick asks getDatas for a time five
 * minutes ahead and steps back a minute at a time until some value parses as a number. getDatas
 * selects that month's files by name, copies each to a scratch file and lets getData cut the
 * minute's value from the matching day-hour record. The show flags decide both which files are
 * read and which rows data2dgv writes. The grid holds one row per shown value plus a fixed
 * manufacturer row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace brirarel
{
    public class frmDZB5 : Form
    {
        /// <summary>
        /// Folder scanned for data files; it stays null until frmDZB5_Load sets it to the working
        /// directory, and getDatas needs it set.
        /// </summary>
        DirectoryInfo TheFolder = null;
        /// <summary>
        /// These flags select the quantities getDatas reads and data2dgv shows; wind stands for two
        /// values, direction and speed, and so for two rows.
        /// </summary>
        bool showTemp = true;
        bool showHumidity = false;
        bool showWind = true;
        bool showRain = false;
        bool showPressure = false;
        private DataGridView dgv_datas;
        private System.ComponentModel.IContainer components = null;
        private Timer timer1;
        private DataGridViewTextBoxColumn Column1;

        public frmDZB5()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当月最后一天
        /// </summary>
        /// <returns></returns>
        private int LastDayOfThisMonth(DateTime dt)
        {
            // Day 1 of the month plus one month minus one day is the month's last day, e.g.
            // February 2024 gives 29.
            DateTime lastday = new DateTime(dt.Year, dt.Month, 1).AddMonths(1).AddDays(-1);
            return lastday.Day; 
        }
        /// <summary>
        /// 判断字符串strTemp是不是数字
        /// </summary>
        /// <param name="strTemp"></param>
        /// <returns></returns>
        private  bool isDigital(string strTemp)
        {
            // A value is numeric if it starts with a digit, or with "-" followed by anything other
            // than a second "-", so "--" counts as missing. An empty value or a lone "-" counts as
            // missing too.
            if (strTemp.Length == 0)
                return false;
            string strTemp1=strTemp.Substring(0, 1);
            if (strTemp1 == "0" || strTemp1 == "1" || strTemp1 == "2" || strTemp1 == "3" || strTemp1 == "4" || strTemp1 == "5" || strTemp1 == "6" || strTemp1 == "7"
                || strTemp1 == "8" || strTemp1 == "9")
                return true;
            else if (strTemp.Length > 1)
            {
                string strTemp2 = strTemp.Substring(1,1);
                if (strTemp1 == "-")
                   if( strTemp2!="-")
                       return true;
                      
            }
            return false;
        }
        /// <summary>
        /// 获取数据
        /// 返回有效数据的个数
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dicNew"></param>
        /// <returns></returns>
        private int getDatas(DateTime dt, ref Dictionary<string, string> dicNew)
        {
             // Counts only values that pass isDigital, with wind adding up to two, so a return of
             // zero means nothing numeric was found for this time.
             int datasCount = 0;
            int yyyy = dt.Year;
            int MM = dt.Month;
            // From 20:00 on the month's last day the wanted year and month become the next day's,
            // e.g. 31 January at 21:00 selects February's files.
            if (dt.Day == this.LastDayOfThisMonth(dt) && dt.Hour >= 20)
            {
                yyyy = dt.AddDays(1).Year;
                MM = dt.AddDays(1).Month;
            }
            // A fresh dictionary replaces the caller's on every call, so nothing from an earlier
            // attempt carries over.
            dicNew = new Dictionary<string, string>();
            FileInfo[] fis = TheFolder.GetFiles();
            foreach (FileInfo fi in fis)
            {
                string fileName = fi.Name;
                string firstLetter = fileName.Substring(0, 1);
                // Only names starting with an upper-case W, T, P, R or U are read; the scratch
                // copy test.txt starts with a lower-case t and is skipped.
                if (firstLetter != "W" && firstLetter != "T" && firstLetter != "P" && firstLetter != "R" && firstLetter != "U")
                    continue;
                // The extension's first three characters must equal the year's last three digits,
                // and the base name's last two characters must parse to the month, e.g. for
                // February 2024 an extension starting 024 and a name ending 02.
                string[] nameParts = fileName.Split('.');
                //对于文件名进行数据筛选
                if (nameParts[1].Substring(0, 3) != yyyy.ToString().Substring(1, 3) ||
                    Convert.ToInt16(nameParts[0].Substring(nameParts[0].Length - 2, 2)) != MM)
                    continue;
                // Every matching file is copied over the same scratch file and parsed from the
                // copy before the next one overwrites it.
                string desFile = TheFolder + "\\test.txt";
                fi.CopyTo(desFile, true);
                // Expects at most one matching file per letter and month, since Dictionary.Add
                // throws on a repeated key.
                if (firstLetter == "T" && showTemp)
                {
                    try
                    {
                        string strT = getData(desFile, dt, 'T');
                        dicNew.Add("气温", strT);
                        if(isDigital(strT))
                          datasCount++;
                    }
                    catch (Exception ex)
                    {
                        module.writeLog("气温数据出错"+showTemp.ToString());
                        // A failed read still adds the key, so data2dgv finds it; "/" fails
                        // isDigital and is not counted.
                        dicNew.Add("气温", "/");
                    }
                }

                if (firstLetter == "U" && showHumidity)
                {
                    try
                    {
                        string strU = this.getData(desFile, dt, 'U');
                        dicNew.Add("湿度", strU);
                        if (isDigital(strU))
                            datasCount++;

                    }
                    catch (Exception ex)
                    {
                        module.writeLog("湿度数据出错");
                        dicNew.Add("湿度", "/");
                    }
                }
                if (firstLetter == "W" && showWind)
                {
                    try
                    {
                        string strWind = this.getData(desFile, dt, 'W');
                        // getData returns direction and speed joined by a comma, so both keys are
                        // added and each may count once.
                        string[] strWindDirection = strWind.Split(',');
                        dicNew.Add("风向", strWindDirection[0]);
                        dicNew.Add("风速", strWindDirection[1]);
                        if (isDigital(strWindDirection[0]))
                            datasCount++;
                        if (isDigital(strWindDirection[1]))
                            datasCount++;

                    }
                    catch (Exception ex)
                    {
                        module.writeLog("风向、风速 出错");
                        dicNew.Add("风向", "/");
                        dicNew.Add("风速", "/");
                    }
                }
                if (firstLetter == "R" && showRain)
                {
                    try
                    {
                        string strR = this.getData(desFile, dt, 'R');
                        dicNew.Add("雨量", strR);
                        if (isDigital(strR))
                            datasCount++;

                    }
                    catch (Exception ex)
                    {
                        module.writeLog("雨量出错");
                        dicNew.Add("雨量", "/");
                    }
                }
                if (firstLetter == "P" && showPressure)
                {
                    try
                    {
                        string strP = this.getData(desFile, dt, 'P');
                        dicNew.Add("气压", strP);
                        if (isDigital(strP))
                            datasCount++;
                    }
                    catch (Exception ex)
                    {
                        module.writeLog("气压出错");
                        dicNew.Add("气压", "/");
                    }
                }

            }// end foreach     
            module.writeLog(dt.ToString() + " datasCount = " + datasCount);
            return datasCount;
        }
       
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                timer_tick();
            }
            catch (Exception ex)
            {
                module.writeLog(DateTime.Now.ToString() + "出错：" + ex.ToString());
            }
        }

        private void timer_tick()
        {
            Dictionary<string, string> dicNew = new Dictionary<string, string>();
            // Starts five minutes ahead and steps back one minute per empty result: 16 attempts in
            // all, from now+5 down to now-10 minutes. After the last one the grid turns purple and
            // keeps its old values.
            DateTime dt = DateTime.Now.AddMinutes(5);
            int timesRead = 0;
            while (getDatas(dt, ref dicNew) == 0)
            {
                dt = dt.AddMinutes(-1);
                timesRead++;
                if (timesRead > 15)
                {
                    dgv_datas.BackgroundColor = System.Drawing.Color.Purple;
                    dgv_datas.Invalidate();
                    return;
                }
            }
                
                // A successful read clears the purple warning set by an earlier failed tick.
                dgv_datas.BackgroundColor = System.Drawing.Color.White;
                dgv_datas.ForeColor = System.Drawing.Color.Red;
                dgv_datas.TopLeftHeaderCell.Value = " 时间";
                // Month, day, hour and minute are not zero-padded; two extra spaces are added only
                // when both month and day are single-digit, e.g. 5 March at 8:07 gives 3月5日, then
                // three spaces, then 8时7分.
                string tm = dt.Month + "月" + dt.Day + "日 ";
                if (dt.Month < 10 && dt.Day < 10)
                    tm += "  ";
                tm += dt.Hour + "时" + dt.Minute + "分";
                dgv_datas.Columns[0].HeaderText = tm;
                dgv_datas.Invalidate();
                // Rows.Count - 1 leaves out the manufacturer row, so equal counts let the existing
                // rows be overwritten in place; any difference clears and rebuilds the grid.
                if (dicNew.Count != dgv_datas.Rows.Count - 1)
                {
                    dgv_datas.Rows.Clear();
                    data2dgv(dicNew, true);
                }
                else
                {
                    data2dgv(dicNew, false);
                }
            
        }

        /// <summary>
        /// Rebuild mode appends a row and returns its index; update mode only moves to the next
        /// existing row, which relies on the rows already being in the order data2dgv writes them.
        /// </summary>
        private void data2dgv_nextRow(bool modifyDGV, ref int j)
        {
            if (modifyDGV)
                j = dgv_datas.Rows.Add();
            else
                j = j + 1;
        }

        private void data2dgv(Dictionary<string, string> dicNew, bool modifyDGV)
        {
            // Starts at -1 so the first nextRow call yields row 0 in either mode.
            int rowNumber = -1;
            // Row order is fixed: temperature, humidity, pressure, wind direction, wind speed,
            // rain, manufacturer. The indexer throws KeyNotFoundException when a shown key is
            // absent from dicNew, and timer1_Tick logs it.
            if (showTemp)
            {
                data2dgv_nextRow(modifyDGV, ref rowNumber);
                dgv_datas.Rows[rowNumber].HeaderCell.Value = "气温";
                dgv_datas.Rows[rowNumber].Cells[0].Value = dicNew["气温"];
            }
            if (showHumidity)
            {
                data2dgv_nextRow(modifyDGV, ref rowNumber);
                dgv_datas.Rows[rowNumber].HeaderCell.Value = "湿度";
                dgv_datas.Rows[rowNumber].Cells[0].Value = dicNew["湿度"];
            }
            if (showPressure)
            {
                data2dgv_nextRow(modifyDGV, ref rowNumber);
                dgv_datas.Rows[rowNumber].HeaderCell.Value = "气压";
                dgv_datas.Rows[rowNumber].Cells[0].Value = dicNew["气压"];
            }
            if (showWind)
            {
                data2dgv_nextRow(modifyDGV, ref rowNumber);
                dgv_datas.Rows[rowNumber].HeaderCell.Value = "风向";
                dgv_datas.Rows[rowNumber].Cells[0].Value = dicNew["风向"];

                data2dgv_nextRow(modifyDGV, ref rowNumber);
                dgv_datas.Rows[rowNumber].HeaderCell.Value = "风速";
                dgv_datas.Rows[rowNumber].Cells[0].Value = dicNew["风速"];
            }
            if (showRain)
            {
                data2dgv_nextRow(modifyDGV, ref rowNumber);
                dgv_datas.Rows[rowNumber].HeaderCell.Value = "雨量";
                dgv_datas.Rows[rowNumber].Cells[0].Value = dicNew["雨量"];
            }

            // The manufacturer row is always last and is not in dicNew, which is why timer_tick
            // subtracts one when comparing counts.
            data2dgv_nextRow(modifyDGV, ref rowNumber);
            dgv_datas.Rows[rowNumber].HeaderCell.Value = "厂家";
            dgv_datas.Rows[rowNumber].Cells[0].Value = "示例设备公司";


        }

        private void frmDZB5_Load(object sender, EventArgs e)
        {
            // A failure while reading parameters is logged and loading carries on with the grid
            // set up as usual.
            this.Text = "DZB5数据显示v" + FrmMain.softVersion;
            try
            {
                FrmMain.readParameters();
            }
            catch (Exception ex)
            {
                module.writeLog(ex.ToString());
            }

            // Data files are looked up in whatever the working directory is when the form loads.
            TheFolder = new DirectoryInfo(Environment.CurrentDirectory);
            dgv_datas.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_datas.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_datas.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_datas.RowHeadersWidth = 95;
            dgv_datas.Columns[0].Width = 110;
            dgv_datas.ColumnHeadersHeight = 30;
            // With no new-row placeholder, Rows.Count is exactly the shown values plus the
            // manufacturer row.
            dgv_datas.AllowUserToAddRows = false;
        }

/// <summary>
/// 文件一定要存在
/// </summary>
/// <param name="fileName">文件名</param>
/// <param name="dt">时间</param>
/// <param name="dataType">数据类型</param>
/// <returns></returns>
        private string getData(string fileName, DateTime dt, char dataType)
        {
            // The wanted record is the hour ending after dt: 14:25 reads hour 15, slot 25, and
            // 23:10 reads hour 0 of the next day. A time on the hour belongs to the hour just
            // ending, so 15:00 reads hour 15, slot 60, and 23:00 reads hour 23 of the same day.
            int day = dt.Day;
            int hour = dt.Hour + 1;
            if (dt.Hour == 23)
            {
                day = dt.AddDays(1).Day;
                hour = 0;
            }
            if (dt.Minute == 0)
            {
                hour = dt.Hour;
                if (dt.Hour == 23)
                    day = dt.Day;
            }
            // The file is opened read-only; the success path and the catch both close it before
            // leaving.
            FileStream TheFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            StreamReader TheStreamReader = new StreamReader(TheFileStream, Encoding.GetEncoding("UTF-8"));
            // The loop reads again before parsing, so this first line is never taken as a record.
            // Each record starts with two digits of day and two of hour. With no match, the null
            // line at the end makes Substring throw, so the caller gets an exception rather than a
            // value.
            string alldata = TheStreamReader.ReadLine();
            try
            {
                while (alldata != null)
                {
                    alldata = TheStreamReader.ReadLine();
                    int recordDay = Convert.ToInt16(alldata.Substring(0, 2));
                    int recordHour = Convert.ToInt16(alldata.Substring(2, 2));
                    //判断时间是否正确
                    if (recordDay == day && recordHour == hour)
                    {
                        // Minute 0 maps to slot 60, the last slot of the previous hour's record.
                        int minuteSlot = dt.Minute;
                        if (minuteSlot == 0)
                            minuteSlot = 60;
                        // Each minute has a fixed-width field: 6 for wind (3 direction, 3 speed),
                        // 4 for temperature and pressure, 2 for rain and humidity. For example,
                        // temperature at slot 25 starts at 4 + 24 × 4 = 100.
                        int width = 0;
                        if (dataType == 'W')
                            width = 6;
                        else if (dataType == 'T' || dataType == 'P')
                            width = 4;
                        else if (dataType == 'R' || dataType == 'U')
                            width = 2;
                        int valueStart = 4 + (minuteSlot - 1) * width;
                        string str = "";
                        // Humidity and pressure come back as written, so any missing-value marker
                        // reaches isDigital unchanged; the other types go through
                        // Convert.ToSingle, which throws on non-numeric text.
                        if (dataType == 'T')
                        {
                            // Temperature is held in tenths, e.g. 0235 becomes 23.5.
                            str = alldata.Substring(valueStart, 4);
                            module.writeLog("数据：" + str);
                          //气温
                            str = Convert.ToString(Convert.ToSingle(str) / 10.0f).Trim();
                        }
                            
                        else if (dataType == 'U')
                        {
                            //采用2位的数据  %%表示为100%
                            if (alldata.Substring(valueStart, 2) == "%%")
                                str = "100";
                            else
                                str = alldata.Substring(valueStart, 2).Trim();
                        }
                            
                        else if (dataType == 'W')
                        {
                            // Direction is kept as written; speed is in tenths, e.g. 045 becomes
                            // 4.5.
                            string WindDi = alldata.Substring(valueStart, 3).Trim();
                            string WindSp = Convert.ToString(Convert.ToSingle(alldata.Substring(valueStart + 3, 3)) / 10.0f).Trim();
                            str =WindDi+ 
                              "," + WindSp;
                            module.writeLog("数据：" + str);
                        }

                        else if (dataType == 'R')
                        {
                            // Rain is two characters in tenths, e.g. 12 becomes 1.2.
                            str = alldata.Substring(valueStart, 2);
                            str = Convert.ToString(Convert.ToSingle(str) / 10.0f).Trim();
                        }

                        else if (dataType == 'P')
                            str = alldata.Substring(valueStart, 4).Trim();
                        // Closing before returning releases test.txt so getDatas can overwrite it
                        // with the next file.
                        TheFileStream.Close();
                        TheStreamReader.Close();
                        return str;
                    }
                }//end while
            }
            catch (Exception ex1)
            {
                // Closes the file before rethrowing so the scratch copy is not left open.
                TheFileStream.Close();
                TheStreamReader.Close();
                throw ex1;
            }
            return alldata;
        }

     
        #region 设计器

        /// <summary>
        /// Clicking a cell refreshes at once through the same logged path as the timer.
        /// </summary>
        private void dgv_datas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            timer1_Tick(sender, e);
        }
        #endregion
        /// <summary>
        /// Disposing components also disposes the timer, so no tick runs after the form is gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Builds a borderless grid filling the form, with one unsortable column. The timer is
        /// enabled at 6000 ms from creation, so ticks start with no further call. It also wires
        /// Load, Tick and cell click and keeps the fixed-border form on top.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgv_datas = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_datas)).BeginInit();
            this.SuspendLayout();
            //
            // dgv_datas
            //
            this.dgv_datas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_datas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_datas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dgv_datas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_datas.Location = new System.Drawing.Point(0, 0);
            this.dgv_datas.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.dgv_datas.Name = "dgv_datas";
            this.dgv_datas.RowTemplate.Height = 23;
            this.dgv_datas.Size = new System.Drawing.Size(199, 99);
            this.dgv_datas.TabIndex = 0;
            this.dgv_datas.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_datas_CellContentClick);
            //
            // Column1
            //
            this.Column1.HeaderText = "数据";
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            //
            // timer1
            //
            this.timer1.Enabled = true;
            this.timer1.Interval = 6000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // frmDZB5
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(199, 99);
            this.Controls.Add(this.dgv_datas);
            this.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDZB5";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmDZB5_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_datas)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }

}
