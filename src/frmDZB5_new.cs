/*
 * Shows the latest weather readings in an always-on-top grid refreshed every six seconds from one
 * text file, tt.txt, in the working directory. Each tick copies it to temp.txt and reads one value
 * per line, in a fixed order, into a dictionary. The shown values then go into the grid, with a
 * compass name added for the wind direction and a grade for the wind speed. The show flags set
 * both the expected row count in timer_tick and the rows data2dgv writes, so the two must change
 * together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace brirarel
{
    public class frmDZB5_new : Form
    {
        /// <summary>
        /// Wind counts as four rows (direction, its compass name, speed, grade); each other flag
        /// counts as one.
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

        public frmDZB5_new()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any exception from reading or parsing is logged here, and the grid keeps its previous
        /// contents.
        /// </summary>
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
            // Relative names resolve against the working directory; tt.txt is open only for the
            // copy, and all reading is done on temp.txt.
            FileInfo ttFile = new FileInfo("tt.txt");
            string newFile = "temp.txt";
            ttFile.CopyTo(newFile, true);
            StreamReader reader = System.IO.File.OpenText(newFile);
            Dictionary<string, string> dicNew = new Dictionary<string, string>();
            DateTime dt;
            try
            {
            // Line order is fixed: time, temperature, humidity, wind direction, wind speed,
            // pressure, rain, visibility. Time and visibility are stored but never shown as rows.
            string str = reader.ReadLine();
            dicNew.Add("时间", str);
            // The first line must parse as a date and time, or the tick ends here through the
            // logged exception.
            dt = Convert.ToDateTime(str);
            //气温 湿度 风向 风速 气压 雨量 能见度
            
             str=reader.ReadLine();
            dicNew.Add("气温", str);
             str = reader.ReadLine();
            dicNew.Add("湿度", str);
             str = reader.ReadLine();
            dicNew.Add("风向", str);
            str = reader.ReadLine();
            // A speed with no leading digit gets one, e.g. .5 becomes 0.5, before it is shown and
            // graded.
            if (str.Trim().Substring(0, 1) == ".")
                str = "0" + str.Trim();
            dicNew.Add("风速",str);

            str = reader.ReadLine();
            dicNew.Add("气压", str);

            str = reader.ReadLine();
            dicNew.Add("雨量", str);

            str = reader.ReadLine();
            dicNew.Add("能见度", str);
            }
            finally
            {
            // The reader is closed even when a line fails, so temp.txt can be overwritten on the
            // next tick.
            reader.Close();
            }
                dgv_datas.BackgroundColor = System.Drawing.Color.White;
                dgv_datas.ForeColor = System.Drawing.Color.Red;
                dgv_datas.TopLeftHeaderCell.Value = " 时间";
                // Month, day, hour and minute are not zero-padded; two spaces are added only when
                // both month and day are single-digit.
                string tm = dt.Month + "月" + dt.Day + "日 ";
                if (dt.Month < 10 && dt.Day < 10)
                    tm += "  ";
                tm += dt.Hour + "时" + dt.Minute + "分";
                dgv_datas.Columns[0].HeaderText = tm;
                dgv_datas.Invalidate();
                // With the default flags the expected count is 1 for temperature plus 4 for wind =
                // 5. Rows.Count - 1 leaves out the manufacturer row, and any mismatch clears and
                // rebuilds the grid.
                int checkrows = 0;
                if (showTemp)
                    checkrows++;
                if (showHumidity)
                    checkrows++;
                 if (showWind)
                     checkrows += 4;
                if (showRain)
                    checkrows++;
                if (showPressure)
                    checkrows++;
                int dataRows = dgv_datas.Rows.Count - 1;
                if (checkrows != dataRows)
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
        /// Rebuild mode appends a row and returns its index; update mode steps to the next existing
        /// row, so rows must already be in the order data2dgv writes.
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
            int rowNumber = -1;
            // Writes temperature, humidity, pressure, wind direction, compass name, wind speed,
            // wind grade, rain, then manufacturer; in update mode this order must match the
            // existing rows.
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
                                // The compass-name row has an empty header and is derived from the
                                // direction text, which must parse as a whole number for
                                // Convert.ToInt16.
                                data2dgv_nextRow(modifyDGV, ref rowNumber);
                dgv_datas.Rows[rowNumber].HeaderCell.Value = "";
                dgv_datas.Rows[rowNumber].Cells[0].Value = getDirectionByDegree(Convert.ToInt16(dicNew["风向"]));

                data2dgv_nextRow(modifyDGV, ref rowNumber);
                dgv_datas.Rows[rowNumber].HeaderCell.Value = "风速";
                dgv_datas.Rows[rowNumber].Cells[0].Value = dicNew["风速"];
                // The grade row is derived from the speed text after timer_tick's leading-zero
                // fix, so .5 grades as 0.5.
                data2dgv_nextRow(modifyDGV, ref rowNumber);
                dgv_datas.Rows[rowNumber].HeaderCell.Value = "风级";
                dgv_datas.Rows[rowNumber].Cells[0].Value = getWindGradeBySpeed(Convert.ToDouble(dicNew["风速"]));
            }
            if (showRain)
            {
                data2dgv_nextRow(modifyDGV, ref rowNumber);
                dgv_datas.Rows[rowNumber].HeaderCell.Value = "雨量";
                dgv_datas.Rows[rowNumber].Cells[0].Value = dicNew["雨量"];
            }

            data2dgv_nextRow(modifyDGV, ref rowNumber);
            dgv_datas.Rows[rowNumber].HeaderCell.Value = "厂家";
            dgv_datas.Rows[rowNumber].Cells[0].Value = "示例设备公司";


        }
        /// <summary>
        /// Each grade covers speeds above the previous bound up to and including its own, e.g. 3.3
        /// gives 2 and 3.4 gives 3. Values below 0 or above 61.2 match no range and return 0.
        /// </summary>
        private int getWindGradeBySpeed(double ws)
        {
            int grade = 0;
            if (ws >= 0 && ws <= 0.2)
                grade = 0;
            else if (ws > 0.2 && ws <= 1.5)
                grade = 1;
            else if (ws > 1.5 && ws <= 3.3)
                grade = 2;
            else if (ws > 3.3 && ws <= 5.4)
                grade = 3;
            else if (ws > 5.4 && ws <= 7.9)
                grade = 4;
            else if (ws > 7.9 && ws <= 10.7)
                grade = 5;
            else if (ws > 10.7 && ws <= 13.8)
                grade = 6;
            else if (ws > 13.8 && ws <= 17.1)
                grade = 7;
            else if (ws > 17.1 && ws <= 20.7)
                grade = 8;
            else if (ws > 20.7 && ws <= 24.4)
                grade = 9;
            else if (ws > 24.4 && ws <= 28.4)
                grade = 10;
            else if (ws > 28.4 && ws <= 32.6)
                grade = 11;
            else if (ws > 32.6 && ws <= 36.9)
                grade = 12;
            else if (ws > 36.9 && ws <= 41.4)
                grade = 13;
            else if (ws > 41.4 && ws <= 46.1)
                grade = 14;
            else if (ws > 46.1 && ws <= 50.9)
                grade = 15;
            else if (ws > 50.9 && ws <= 56)
                grade = 16;
            else if (ws > 56 && ws <= 61.2)
                grade = 17;
            return grade; 
        }

       /// <summary>
       /// Sixteen 22.5° sectors are centred on the compass points, with north wrapping around 0. An
       /// int never equals a .25 or .75 bound, so every value gets a name: 11 gives 北, 12 gives
       /// 北东北, 350 gives 北, and negative values also give 北.
       /// </summary>
       private  string getDirectionByDegree(int windDegree)
        {
            string wd = "";
            if ((windDegree > 348.75) || (windDegree < 11.25))
            {
                wd = "北";
            }
            else if ((windDegree > 11.25) && (windDegree < 33.75))
            {
                wd = "北东北";
            }
            else if ((windDegree > 33.75) && (windDegree < 56.25))
            {
                wd = "东北";
            }
            else if ((windDegree > 56.25) && (windDegree < 78.75))
            {
                wd = "东东北";
            }
            else if ((windDegree > 78.75) && (windDegree < 101.25))
            {
                wd = "东";
            }
            else if ((windDegree > 101.25) && (windDegree < 123.75))
            {
                wd = "东东南";
            }
            else if ((windDegree > 123.75) && (windDegree < 146.25))
            {
                wd = "东南";
            }
            else if ((windDegree > 146.25) && (windDegree < 168.75))
            {
                wd = "南东南";
            }
            else if ((windDegree > 168.75) && (windDegree < 191.25))
            {
                wd = "南";
            }
            else if ((windDegree > 191.25) && (windDegree < 213.75))
            {
                wd = "南西南";
            }
            else if ((windDegree > 213.75) && (windDegree < 236.25))
            {
                wd = "西南";
            }
            else if ((windDegree > 236.25) && (windDegree < 258.75))
            {
                wd = "西西南";
            }
            else if ((windDegree > 258.75) && (windDegree < 281.25))
            {
                wd = "西";
            }
            else if ((windDegree > 281.25) && (windDegree < 303.75))
            {
                wd = "西西北";
            }
            else if ((windDegree > 303.75) && (windDegree < 326.25))
            {
                wd = "西北";
            }
            else if ((windDegree > 326.25) && (windDegree < 348.75))
            {
                wd = "北西北";
            }
            return wd;
        }
        private void frmDZB5_new_Load(object sender, EventArgs e)
        {
            // A failure while reading parameters is logged and loading carries on; no folder is
            // set because timer_tick uses relative file names.
            this.Text = "DZB5数据显示v" + FrmMain.softVersion;
            try
            {
                FrmMain.readParameters();
            }
            catch (Exception ex)
            {
                module.writeLog(ex.ToString());
            }

            dgv_datas.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_datas.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_datas.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_datas.RowHeadersWidth = 95;
            dgv_datas.Columns[0].Width = 110;
            dgv_datas.ColumnHeadersHeight = 30;
            // With no placeholder row, Rows.Count is the shown rows plus the manufacturer row, as
            // timer_tick assumes.
            dgv_datas.AllowUserToAddRows = false;
        }

        #region 设计器

        private void dgv_datas_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a cell refreshes at once through the same logged path as the timer.
            timer1_Tick(sender, e);
        }
        #endregion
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
        /// Builds a borderless grid filling the taller window, with one unsortable column. The 6000
        /// ms timer is enabled from creation, and Load, Tick and cell click are wired here.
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
            this.dgv_datas.Size = new System.Drawing.Size(215, 242);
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
            this.ClientSize = new System.Drawing.Size(215, 242);
            this.Controls.Add(this.dgv_datas);
            this.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDZB5_new";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmDZB5_new_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_datas)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }

}
