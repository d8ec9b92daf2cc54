using System;
using System.IO;
using System.Windows.Forms;

namespace brirarel
{
    /// <summary>
    /// 系统参数设置：config\xtcs.DAT 的 25 行，次序与 FrmMain.readParameters 读取的一致
    /// </summary>
    public partial class frmSystemParameters : Form
    {
        private delegate01 afterClose;

        public frmSystemParameters()
        {
            InitializeComponent();
        }

        public frmSystemParameters(delegate01 del)
            : this()
        {
            afterClose = del;
        }

        private void frmSystemParameters_Load(object sender, EventArgs e)
        {
            string[] names = { "检验文件目录", "存盘目录", "端口", "计算机名", "数据库服务名", "用户名", "密码", "数据库",
                               "分钟数据保存天数", "小时数据保存天数", "数据库连接字符串",
                               "对时时间", "24小时补要时间", "1小时补要时间", "清理数据库时间", "LED屏标识",
                               "备用1", "备用2", "备用3", "备用4", "备用5", "备用6", "备用7", "备用8", "备用9" };
            module.XTCS_TYPE x = module.XTCS;
            string[] values = { x.Jyw_ml, x.CPml, x.port.ToString(), x.Computer, x.Server, x.Uid, x.Pwd, x.Database,
                                x.db_ClearTime_Minute.ToString(), x.db_ClearTime_Hour.ToString(), db.strDestCnn,
                                timeText(x.dt_setTime), timeText(x.dt_supplyData24h), timeText(x.dt_supplyData01h), timeText(x.dt_clearDB), x.ledID,
                                x.bak1, x.bak2, x.bak3, x.bak4, x.bak5, x.bak6, x.bak7, x.bak8, x.bak9 };
            dgv_parameters.Rows.Clear();
            for (int i = 0; i < names.Length; i++)
            {
                int k = dgv_parameters.Rows.Add();
                dgv_parameters.Rows[k].HeaderCell.Value = names[i];
                dgv_parameters.Rows[k].Cells[0].Value = values[i] ?? "";
            }
        }

        //未设置的时间写成空行
        private static string timeText(DateTime dt)
        {
            return dt == DateTime.MinValue ? "" : dt.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private string valueAt(int i)
        {
            object v = dgv_parameters.Rows[i].Cells[0].Value;
            return v == null ? "" : v.ToString().Trim();
        }

        /// <summary>
        /// 写 config\xtcs.DAT，再按 FrmMain.readParameters 读回
        /// </summary>
        public void saveParameters()
        {
            string dir = module.FILEPATH + "\\config";
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            string file = dir + "\\xtcs.DAT";
            string oldText = File.Exists(file) ? File.ReadAllText(file) : "";
            StreamWriter sw = new StreamWriter(file, false);
            for (int i = 0; i < dgv_parameters.Rows.Count; i++)
            {
                string v = valueAt(i);
                //备用参数不能为空
                if (i >= 16 && v.Length == 0)
                {
                    v = "0";
                }
                sw.WriteLine(v);
            }
            sw.Close();
            try
            {
                FrmMain.readParameters();
            }
            catch (Exception)
            {
                //读回出错：恢复原来的文件和参数；readParameters 出错时没有关上文件，先让它关上
                GC.Collect();
                GC.WaitForPendingFinalizers();
                File.WriteAllText(file, oldText);
                FrmMain.readParameters();
                throw;
            }
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                saveParameters();
                MessageBox.Show("系统参数已保存");
            }
            catch (Exception ex)
            {
                MessageBox.Show("系统参数保存失败：" + ex.Message);
            }
        }

        private void btn_test_Click(object sender, EventArgs e)
        {
            //用表中填的数据库名测试，测完恢复
            string database = module.XTCS.Database;
            module.XTCS.Database = valueAt(7);
            bool connected = db.Test_database_connect(valueAt(10));
            module.XTCS.Database = database;
            MessageBox.Show(connected ? "数据库连接成功" : "数据库连接失败");
        }

        private void frmSystemParameters_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (afterClose != null)
            {
                afterClose();
            }
        }
    }
}
