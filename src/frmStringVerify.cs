/*
 * Lets a user pick a protocol in the combo box, paste or edit a record, and see the parsed fields
 * in the grid. Choosing a protocol fills the text box with a sample record. The parse button
 * dispatches on the combo text to a parser from brirarel.dataProtocol and writes each returned
 * name/value pair as a row header and cell. For the RWIS choice the parser returns records whose
 * state lookups are merged into the value text. The find button shows the substring of the text
 * box given by a start and a length.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using brirarel.dataProtocol;

namespace brirarel
{
    public partial class frmStringVerify : Form
    {
        public frmStringVerify()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dispatches on the combo box text, not the index, so only the exact item strings select a
        /// parser; any other text leaves dictDatas empty.
        /// </summary>
        private void btn_parse_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> dictDatas = new Dictionary<string, string>();
            // 添加多线协议数据类
            List<dataType_RWIS> listRWIS = new List<dataType_RWIS>(); 

            if (cbo_dataType.Text == "DZZ3_DMGD")
            {
                dictDatas = DZZ3.getDatas_DMGD(tb_string.Text);
            }
            else if (cbo_dataType.Text == "DZZ3_DMRD")
            {
                dictDatas = DZZ3.getDatas_DMRD(tb_string.Text);
            }
            // This if starts a second chain. For DZZ3_DMGD or DZZ3_DMRD the first chain sets
            // dictDatas, and none of the branches below match.
            if (cbo_dataType.Text == "DZZ3_DMOD")
            {
                dictDatas = DZZ3.getDatas_DMOD(tb_string.Text);
            }
            else if (cbo_dataType.Text == "DSD25_分钟")
            {
                dictDatas = DSD25.getMinuteData(tb_string.Text);
            }
            else if (cbo_dataType.Text == "DSD25_小时")
            {
                dictDatas = DSD25.getHourData(tb_string.Text);
            }
            else if (cbo_dataType.Text == "DZZ2_分钟")
            {
                dictDatas = DZZ2.getData(tb_string.Text);
            }
            else if(cbo_dataType.Text=="农田站")
            {
                dictDatas = Agriculture.getDatas(tb_string.Text);
            }
            else if (cbo_dataType.Text == "公路交通站RWIS")
            {
                // Each RWIS record adds one row keyed by fullName. Dictionary.Add throws on a
                // repeated key, so the records must have distinct fullName values.
                listRWIS = dataProtocol_RWIS.getDatas(tb_string.Text);
                foreach(dataType_RWIS rwis in listRWIS)
                {
                    string strValue = rwis.key;
                    if(rwis.state.Count>0)
                    {
                        // The whole key is looked up first. If that throws, the key is read as two
                        // two-character parts, so a key "abcd" appends the states for "ab" and
                        // "cd". A record with no state entries shows the key alone.
                        try
                        {
                            strValue = strValue + " , " + rwis.state[rwis.key];
                        }
                        catch
                        {
                            strValue = strValue + " , " + rwis.state[rwis.key.Substring(0, 2)];
                            strValue = strValue + " , " + rwis.state[rwis.key.Substring(2, 2)];
                        }
                        
                    }
                    
                    dictDatas.Add(rwis.fullName, strValue);
                }
            }

            // Rows are rebuilt only when the count differs; with the same count the existing rows
            // are overwritten in the dictionary's enumeration order. An empty result clears the
            // grid when it has rows and changes nothing when it has none.
            if (dictDatas.Count != dgv_datas.Rows.Count)
            {
                dgv_datas.Rows.Clear();
                int k = 0;
                foreach (KeyValuePair<string, string> pair in dictDatas)
                {
                    k = dgv_datas.Rows.Add();
                    // Keys and values are trimmed, so padding from the parsers does not reach the
                    // grid.
                    dgv_datas.Rows[k].HeaderCell.Value = pair.Key.Trim();
                    dgv_datas.Rows[k].Cells[0].Value = pair.Value.Trim();
                }
            }
            else
            {
                int k = 0;
                foreach (KeyValuePair<string, string> pair in dictDatas)
                {
                    dgv_datas.Rows[k].HeaderCell.Value = pair.Key.Trim();
                    dgv_datas.Rows[k].Cells[0].Value = pair.Value.Trim();

                    k++;
                }
            }
            
        }

        /// <summary>
        /// Fills the text box with a sample record for the chosen protocol so it can be parsed
        /// right away. Text matching no item leaves the box unchanged.
        /// </summary>
        private void cbo_dataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbo_dataType.Text == "DZZ3_DMGD")
            {
                tb_string.Text = "DMGD D5118 2017-06-05 16:55 11111111111111000011111000000000000000000000000000000000000000000000000 0000000000000000000 244 24 245 28 291 40 1601 228 29 295 55 1601 0 2 200 201 1638 195 1609 000000000000010000000000000100000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
            }
            else if (cbo_dataType.Text == "DZZ3_DMRD")
            {
                tb_string.Text = "DMRD D5118 2017-06-05 16:55 11111111111111000011111000000000000000000000000000000000000000000000000 0000000000000000000 2440 2400 2450 2800 2910 4000 1601 2280 2900 2950 5500 1601 0000 2000 2000 2010 1638 1950 1609";
            }
            else if (cbo_dataType.Text == "DZZ3_DMOD")
            {
                tb_string.Text = "DMOD 2014-03-31 16:45 11111111100 000000000 +273 +268 +259 780 589 625 85 58 158 215 12";
            }
            else if (cbo_dataType.Text == "DSD25_分钟")
            {
                tb_string.Text = "EB 90 00 01 00 65 11 05 1A 0A 28 00 00 00 00 43 0D 0A";
            }
            else if (cbo_dataType.Text == "DSD25_小时")
            {
                tb_string.Text = "EB 90 00 00 00 1F 10 07 1C 0C 00 1B 00 00 10 84 0D 0A";
            }
            else if (cbo_dataType.Text == "DZZ2_分钟")
            {
                tb_string.Text = "[D0000120170613191500+213+2171900+2131913000000190002821419032122501219601221201301920019000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000190000000190000000000001900128]";
            }
            else if (cbo_dataType.Text == "农田站")
            {
                tb_string.Text = "[C1234520170604000000000000///000000///000000///0000002301//////////0000002301//////////+281+277+2852332+2792333+2810000+2770000054///0502301///////00000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000050005000230199990030002000202345000007000001+277+2792333+2770000+273+2730000+271230100000000230100002301+290+2962337+2902359+279+2770506046104230202000304880452041801970003115][D+273+2730000+271230100000000000000150000000/////////////////////////][E+000+0002301+0002301+000+0002301+0002301+000+0002301+0002301000000230100000023010000002301000000002301000000000000000000002301000000000000000000002301000000000000///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////";
            }
            else if (cbo_dataType.Text == "公路交通站RWIS")
            {
                tb_string.Text = "BG,000001,04,RWIS,001,20170609113000,01,57,25,ADA,143,AEA,19,ADC,86,AEC,19,ADD,84,AED,17,ADAMX,75,AEAMX,18,AEAMXT,1129,ADBEX,149,AEBEX,22,ADAEX,129,AEAEX,31,AEAEXT,1122,AFA,0,AFB,0,ABA,106,ABAMX,115,ABAMXT,1101,ABAMN,106,ABAMNT,1124,ACA,99,ACAMN,99,ACAMNT,1101,ACC,126,ACB,104,APA,143,APAMX,150,APAMXT,1101,APAMN,142,APAMNT,1124,APC,0,APCMX,0,APCMXT,1101,APCMN,0,APCMNT,1101,APG,0,APGMX,0,APGMXT,1101,APGMN,0,APGMNT,1101,APH,120000,APD,1,APDMX,1,APDMXT,1101,APDMN,1,APDMNT,1101,APE,0,APEMX,0,APEMXT,1101,APEMN,0,APEMNT,1101,APF,0,APFMX,0,APFMXT,1101,APFMN,0,APFMNT,1101,000000000000000000000000000000000000000000000000000000000,ZAF,0,ZAE,139,ZAA,0,ZBB,188,ZAG,0,ZAH,0,ZHA,0,ZHB,,ZIA,N,ZIB,1,ZIC,9,ZAI,0,ZCB,0,ZCD,0,ZCF,0,ZCG,0,ZCH,0,ZCQ,0,ZCR,7,ZGA,0,ZGB,0,ZGC,0,ZGD,0,ZGE,0,ZGF,0,7830,ED";
            }
        }

        private void frmStringVerify_Load(object sender, EventArgs e)
        {
            // Runs once at load. The setup turns off the blank new-row line, so Rows.Count equals
            // the number of data rows, which the row-count comparison in btn_parse_Click depends
            // on.
            Dgv_datas_setup();
        }

        // 设置 dgv_datas 控件格式
        private void Dgv_datas_setup()
        {
            // 行默认的单元内文字格式
            dgv_datas.RowsDefaultCellStyle.Font = new Font("宋体", 11, System.Drawing.FontStyle.Bold);

            // 行列的颜色
            dgv_datas.TopLeftHeaderCell.Style.ForeColor = Color.Green;
            // Fore and back colors are the same, so any text in the corner cell does not show.
            dgv_datas.TopLeftHeaderCell.Style.BackColor = Color.Green;

            // 各种格式
            dgv_datas.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_datas.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_datas.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // 行首列表列的宽度和高度
            dgv_datas.RowHeadersWidth = 200;
            dgv_datas.ColumnHeadersHeight = 40;

            // 是否显示最后一行空的提示
            dgv_datas.AllowUserToAddRows = false;
        }

        private void btn_find_Click(object sender, EventArgs e)
        {
            string content = tb_string.Text;
            // Non-numeric or out-of-range input, or start + length past the end of the text, is
            // shown as a message instead of the substring.
            try
            {
                // Both values pass through Convert.ToInt16, so they must fit its range. Start 5
                // and length 3 on "abcdefgh" show "fgh".
                int startIndex = Convert.ToInt16(tb_start.Text);
                int length = Convert.ToInt16(tb_length.Text);

                MessageBox.Show(content.Substring(startIndex, length));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
