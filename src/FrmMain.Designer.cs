namespace brirarel
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer_showDateTime = new System.Windows.Forms.Timer(this.components);
            this.timer_checkStatus = new System.Windows.Forms.Timer(this.components);
            this.btn_origin = new System.Windows.Forms.Button();
            this.Lbl_dbConnection = new System.Windows.Forms.Label();
            this.btn_ensmall = new System.Windows.Forms.Button();
            this.btn_enlarge = new System.Windows.Forms.Button();
            this.cbo_currentData = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.tc_pages = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgv_status = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gB_stationStatus = new System.Windows.Forms.GroupBox();
            this.tb_powerVoltage = new System.Windows.Forms.TextBox();
            this.tb_dataLost = new System.Windows.Forms.TextBox();
            this.tb_collectorStatus = new System.Windows.Forms.TextBox();
            this.tb_netStatus = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.lbl_net = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgv_datas = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.chB_keepBlank = new System.Windows.Forms.CheckBox();
            this.cbo_command = new System.Windows.Forms.ComboBox();
            this.btn_command = new System.Windows.Forms.Button();
            this.btn_clearTB = new System.Windows.Forms.Button();
            this.tb_command = new System.Windows.Forms.TextBox();
            this.tb_receive = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new brirarel.myPictureBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbl_time = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_search = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cbo_stationType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbo_stationID = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbo_stationName = new System.Windows.Forms.ComboBox();
            this.btn_end = new System.Windows.Forms.Button();
            this.btn_restart = new System.Windows.Forms.Button();
            this.btn_debug = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.系统参数设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.台站参数设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查询及补要ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LED大屏幕toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.调试ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.字符串验证ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tc_pages.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_status)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.gB_stationStatus.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_datas)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "tangll文件(*.shp)|*.shp";
            // 
            // timer_showDateTime
            // 
            this.timer_showDateTime.Enabled = true;
            this.timer_showDateTime.Interval = 1000;
            this.timer_showDateTime.Tick += new System.EventHandler(this.timer_show_Tick);
            // 
            // timer_checkStatus
            // 
            this.timer_checkStatus.Enabled = true;
            this.timer_checkStatus.Interval = 60000;
            this.timer_checkStatus.Tick += new System.EventHandler(this.timer_checkStatus_Tick);
            // 
            // btn_origin
            // 
            this.btn_origin.Location = new System.Drawing.Point(258, 599);
            this.btn_origin.Name = "btn_origin";
            this.btn_origin.Size = new System.Drawing.Size(100, 40);
            this.btn_origin.TabIndex = 41;
            this.btn_origin.Text = "还原";
            this.btn_origin.UseVisualStyleBackColor = true;
            this.btn_origin.Click += new System.EventHandler(this.btn_origin_Click);
            // 
            // Lbl_dbConnection
            // 
            this.Lbl_dbConnection.AutoSize = true;
            this.Lbl_dbConnection.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lbl_dbConnection.Location = new System.Drawing.Point(272, 110);
            this.Lbl_dbConnection.Name = "Lbl_dbConnection";
            this.Lbl_dbConnection.Size = new System.Drawing.Size(105, 14);
            this.Lbl_dbConnection.TabIndex = 40;
            this.Lbl_dbConnection.Text = "数据库连接状态";
            // 
            // btn_ensmall
            // 
            this.btn_ensmall.Location = new System.Drawing.Point(142, 599);
            this.btn_ensmall.Name = "btn_ensmall";
            this.btn_ensmall.Size = new System.Drawing.Size(100, 40);
            this.btn_ensmall.TabIndex = 39;
            this.btn_ensmall.Text = "缩小";
            this.btn_ensmall.UseVisualStyleBackColor = true;
            this.btn_ensmall.Click += new System.EventHandler(this.btn_ensmall_Click);
            // 
            // btn_enlarge
            // 
            this.btn_enlarge.Location = new System.Drawing.Point(36, 599);
            this.btn_enlarge.Name = "btn_enlarge";
            this.btn_enlarge.Size = new System.Drawing.Size(100, 40);
            this.btn_enlarge.TabIndex = 38;
            this.btn_enlarge.Text = "放大";
            this.btn_enlarge.UseVisualStyleBackColor = true;
            this.btn_enlarge.Click += new System.EventHandler(this.btn_enlarge_Click);
            // 
            // cbo_currentData
            // 
            this.cbo_currentData.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbo_currentData.FormattingEnabled = true;
            this.cbo_currentData.Location = new System.Drawing.Point(89, 102);
            this.cbo_currentData.Name = "cbo_currentData";
            this.cbo_currentData.Size = new System.Drawing.Size(167, 27);
            this.cbo_currentData.TabIndex = 35;
            this.cbo_currentData.SelectedIndexChanged += new System.EventHandler(this.cbo_currentData_SelectedIndexChanged);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label53.Location = new System.Drawing.Point(11, 110);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(72, 16);
            this.label53.TabIndex = 34;
            this.label53.Text = "显示参数";
            // 
            // tc_pages
            // 
            this.tc_pages.Controls.Add(this.tabPage1);
            this.tc_pages.Controls.Add(this.tabPage2);
            this.tc_pages.Controls.Add(this.tabPage3);
            this.tc_pages.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tc_pages.Location = new System.Drawing.Point(472, 76);
            this.tc_pages.Name = "tc_pages";
            this.tc_pages.SelectedIndex = 0;
            this.tc_pages.Size = new System.Drawing.Size(770, 584);
            this.tc_pages.TabIndex = 28;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgv_status);
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(762, 554);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "全部台站运行状态";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgv_status
            // 
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgv_status.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle28;
            this.dgv_status.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
            this.dgv_status.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgv_status.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column4,
            this.Column3,
            this.Column5,
            this.Column6,
            this.Column7});
            this.dgv_status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_status.Location = new System.Drawing.Point(3, 3);
            this.dgv_status.Name = "dgv_status";
            this.dgv_status.ReadOnly = true;
            this.dgv_status.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dgv_status.RowTemplate.Height = 23;
            this.dgv_status.Size = new System.Drawing.Size(756, 548);
            this.dgv_status.TabIndex = 0;
            this.dgv_status.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_status_CellContentClick);
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle29;
            this.Column2.Frozen = true;
            this.Column2.HeaderText = "站名";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 65;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle30;
            this.Column4.Frozen = true;
            this.Column4.HeaderText = "网络状态";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 97;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle31;
            this.Column3.Frozen = true;
            this.Column3.HeaderText = "数据时间";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 97;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle32;
            this.Column5.Frozen = true;
            this.Column5.HeaderText = "电压状态";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 97;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle33;
            this.Column6.Frozen = true;
            this.Column6.HeaderText = "三天小时数据";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 129;
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle34;
            this.Column7.HeaderText = "一天分钟数据";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 129;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gB_stationStatus);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(762, 554);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "单站数据";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // gB_stationStatus
            // 
            this.gB_stationStatus.Controls.Add(this.tb_powerVoltage);
            this.gB_stationStatus.Controls.Add(this.tb_dataLost);
            this.gB_stationStatus.Controls.Add(this.tb_collectorStatus);
            this.gB_stationStatus.Controls.Add(this.tb_netStatus);
            this.gB_stationStatus.Controls.Add(this.label44);
            this.gB_stationStatus.Controls.Add(this.label43);
            this.gB_stationStatus.Controls.Add(this.label42);
            this.gB_stationStatus.Controls.Add(this.lbl_net);
            this.gB_stationStatus.Location = new System.Drawing.Point(27, 6);
            this.gB_stationStatus.Name = "gB_stationStatus";
            this.gB_stationStatus.Size = new System.Drawing.Size(686, 52);
            this.gB_stationStatus.TabIndex = 5;
            this.gB_stationStatus.TabStop = false;
            this.gB_stationStatus.Text = "台站状态";
            // 
            // tb_powerVoltage
            // 
            this.tb_powerVoltage.Location = new System.Drawing.Point(411, 23);
            this.tb_powerVoltage.Name = "tb_powerVoltage";
            this.tb_powerVoltage.Size = new System.Drawing.Size(62, 26);
            this.tb_powerVoltage.TabIndex = 7;
            this.tb_powerVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_dataLost
            // 
            this.tb_dataLost.Location = new System.Drawing.Point(587, 22);
            this.tb_dataLost.Name = "tb_dataLost";
            this.tb_dataLost.Size = new System.Drawing.Size(73, 26);
            this.tb_dataLost.TabIndex = 6;
            this.tb_dataLost.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_collectorStatus
            // 
            this.tb_collectorStatus.Location = new System.Drawing.Point(250, 22);
            this.tb_collectorStatus.Name = "tb_collectorStatus";
            this.tb_collectorStatus.Size = new System.Drawing.Size(51, 26);
            this.tb_collectorStatus.TabIndex = 5;
            this.tb_collectorStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tb_netStatus
            // 
            this.tb_netStatus.Location = new System.Drawing.Point(85, 22);
            this.tb_netStatus.Name = "tb_netStatus";
            this.tb_netStatus.Size = new System.Drawing.Size(49, 26);
            this.tb_netStatus.TabIndex = 4;
            this.tb_netStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(156, 26);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(88, 16);
            this.label44.TabIndex = 3;
            this.label44.Text = "采集器状态";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(333, 27);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(72, 16);
            this.label43.TabIndex = 2;
            this.label43.Text = "电源电压";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(502, 26);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(88, 16);
            this.label42.TabIndex = 1;
            this.label42.Text = "数据完整性";
            // 
            // lbl_net
            // 
            this.lbl_net.AutoSize = true;
            this.lbl_net.Location = new System.Drawing.Point(15, 25);
            this.lbl_net.Name = "lbl_net";
            this.lbl_net.Size = new System.Drawing.Size(72, 16);
            this.lbl_net.TabIndex = 0;
            this.lbl_net.Text = "网络状态";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgv_datas);
            this.groupBox1.Location = new System.Drawing.Point(27, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(686, 484);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "当前实时气象数据";
            // 
            // dgv_datas
            // 
            this.dgv_datas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_datas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dgv_datas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_datas.Location = new System.Drawing.Point(3, 22);
            this.dgv_datas.Name = "dgv_datas";
            this.dgv_datas.ReadOnly = true;
            this.dgv_datas.RowTemplate.Height = 23;
            this.dgv_datas.Size = new System.Drawing.Size(680, 459);
            this.dgv_datas.TabIndex = 1;
            // 
            // Column1
            // 
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle35;
            this.Column1.HeaderText = "数据";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.chB_keepBlank);
            this.tabPage3.Controls.Add(this.cbo_command);
            this.tabPage3.Controls.Add(this.btn_command);
            this.tabPage3.Controls.Add(this.btn_clearTB);
            this.tabPage3.Controls.Add(this.tb_command);
            this.tabPage3.Controls.Add(this.tb_receive);
            this.tabPage3.Location = new System.Drawing.Point(4, 26);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(762, 554);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "远程";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // chB_keepBlank
            // 
            this.chB_keepBlank.AutoSize = true;
            this.chB_keepBlank.Location = new System.Drawing.Point(320, 16);
            this.chB_keepBlank.Name = "chB_keepBlank";
            this.chB_keepBlank.Size = new System.Drawing.Size(59, 20);
            this.chB_keepBlank.TabIndex = 35;
            this.chB_keepBlank.Text = "空白";
            this.chB_keepBlank.UseVisualStyleBackColor = true;
            // 
            // cbo_command
            // 
            this.cbo_command.FormattingEnabled = true;
            this.cbo_command.Location = new System.Drawing.Point(37, 14);
            this.cbo_command.Name = "cbo_command";
            this.cbo_command.Size = new System.Drawing.Size(230, 24);
            this.cbo_command.TabIndex = 34;
            this.cbo_command.Text = "   下拉选择不同的命令类型";
            this.cbo_command.SelectedIndexChanged += new System.EventHandler(this.cbo_command_SelectedIndexChanged);
            // 
            // btn_command
            // 
            this.btn_command.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_command.Location = new System.Drawing.Point(544, 14);
            this.btn_command.Name = "btn_command";
            this.btn_command.Size = new System.Drawing.Size(103, 70);
            this.btn_command.TabIndex = 28;
            this.btn_command.Text = "发送命令";
            this.btn_command.UseVisualStyleBackColor = true;
            this.btn_command.Click += new System.EventHandler(this.btn_command_Click);
            // 
            // btn_clearTB
            // 
            this.btn_clearTB.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_clearTB.Location = new System.Drawing.Point(418, 8);
            this.btn_clearTB.Name = "btn_clearTB";
            this.btn_clearTB.Size = new System.Drawing.Size(110, 35);
            this.btn_clearTB.TabIndex = 27;
            this.btn_clearTB.Text = "清空文本框";
            this.btn_clearTB.UseVisualStyleBackColor = true;
            this.btn_clearTB.Click += new System.EventHandler(this.btn_clearTB_Click);
            // 
            // tb_command
            // 
            this.tb_command.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_command.Location = new System.Drawing.Point(37, 55);
            this.tb_command.Name = "tb_command";
            this.tb_command.Size = new System.Drawing.Size(491, 29);
            this.tb_command.TabIndex = 18;
            // 
            // tb_receive
            // 
            this.tb_receive.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_receive.Location = new System.Drawing.Point(3, 100);
            this.tb_receive.Multiline = true;
            this.tb_receive.Name = "tb_receive";
            this.tb_receive.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tb_receive.Size = new System.Drawing.Size(756, 446);
            this.tb_receive.TabIndex = 16;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(8, 140);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(458, 435);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 29);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 634);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lbl_time);
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.tb_search);
            this.flowLayoutPanel1.Controls.Add(this.label18);
            this.flowLayoutPanel1.Controls.Add(this.cbo_stationType);
            this.flowLayoutPanel1.Controls.Add(this.label2);
            this.flowLayoutPanel1.Controls.Add(this.cbo_stationID);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.Controls.Add(this.cbo_stationName);
            this.flowLayoutPanel1.Controls.Add(this.btn_end);
            this.flowLayoutPanel1.Controls.Add(this.btn_restart);
            this.flowLayoutPanel1.Controls.Add(this.btn_debug);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 28);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1240, 42);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // lbl_time
            // 
            this.lbl_time.AutoSize = true;
            this.lbl_time.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_time.ForeColor = System.Drawing.Color.Red;
            this.lbl_time.Location = new System.Drawing.Point(3, 5);
            this.lbl_time.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lbl_time.Name = "lbl_time";
            this.lbl_time.Size = new System.Drawing.Size(109, 19);
            this.lbl_time.TabIndex = 6;
            this.lbl_time.Text = "当前时间：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(118, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 19);
            this.label1.TabIndex = 37;
            this.label1.Text = "检索";
            // 
            // tb_search
            // 
            this.tb_search.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tb_search.Location = new System.Drawing.Point(171, 3);
            this.tb_search.Name = "tb_search";
            this.tb_search.Size = new System.Drawing.Size(105, 26);
            this.tb_search.TabIndex = 38;
            this.tb_search.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tb_search_KeyUp);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label18.Location = new System.Drawing.Point(282, 5);
            this.label18.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(115, 19);
            this.label18.TabIndex = 45;
            this.label18.Text = "  台站类型:";
            // 
            // cbo_stationType
            // 
            this.cbo_stationType.DropDownWidth = 500;
            this.cbo_stationType.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbo_stationType.FormattingEnabled = true;
            this.cbo_stationType.Location = new System.Drawing.Point(403, 3);
            this.cbo_stationType.Name = "cbo_stationType";
            this.cbo_stationType.Size = new System.Drawing.Size(87, 24);
            this.cbo_stationType.TabIndex = 46;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(496, 5);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 19);
            this.label2.TabIndex = 39;
            this.label2.Text = "站号:";
            // 
            // cbo_stationID
            // 
            this.cbo_stationID.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbo_stationID.FormattingEnabled = true;
            this.cbo_stationID.Location = new System.Drawing.Point(559, 3);
            this.cbo_stationID.Name = "cbo_stationID";
            this.cbo_stationID.Size = new System.Drawing.Size(71, 24);
            this.cbo_stationID.TabIndex = 47;
            this.cbo_stationID.SelectedIndexChanged += new System.EventHandler(this.cbo_stationID_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(636, 5);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 19);
            this.label3.TabIndex = 41;
            this.label3.Text = "站名:";
            // 
            // cbo_stationName
            // 
            this.cbo_stationName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbo_stationName.FormattingEnabled = true;
            this.cbo_stationName.Location = new System.Drawing.Point(699, 3);
            this.cbo_stationName.Name = "cbo_stationName";
            this.cbo_stationName.Size = new System.Drawing.Size(110, 24);
            this.cbo_stationName.TabIndex = 48;
            this.cbo_stationName.SelectedIndexChanged += new System.EventHandler(this.cbo_stationName_SelectedIndexChanged);
            // 
            // btn_end
            // 
            this.btn_end.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_end.Location = new System.Drawing.Point(815, 3);
            this.btn_end.Name = "btn_end";
            this.btn_end.Size = new System.Drawing.Size(91, 26);
            this.btn_end.TabIndex = 49;
            this.btn_end.Text = "彻底关闭";
            this.btn_end.UseVisualStyleBackColor = true;
            this.btn_end.Click += new System.EventHandler(this.btn_end_Click);
            // 
            // btn_restart
            // 
            this.btn_restart.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_restart.Location = new System.Drawing.Point(912, 3);
            this.btn_restart.Name = "btn_restart";
            this.btn_restart.Size = new System.Drawing.Size(82, 26);
            this.btn_restart.TabIndex = 50;
            this.btn_restart.Text = "重启";
            this.btn_restart.UseVisualStyleBackColor = true;
            this.btn_restart.Visible = false;
            this.btn_restart.Click += new System.EventHandler(this.btn_restart_Click);
            // 
            // btn_debug
            // 
            this.btn_debug.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_debug.Location = new System.Drawing.Point(1000, 3);
            this.btn_debug.Name = "btn_debug";
            this.btn_debug.Size = new System.Drawing.Size(82, 26);
            this.btn_debug.TabIndex = 51;
            this.btn_debug.Text = "调试";
            this.btn_debug.UseVisualStyleBackColor = true;
            this.btn_debug.Visible = false;
            this.btn_debug.Click += new System.EventHandler(this.btn_debug_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.系统参数设置ToolStripMenuItem,
            this.台站参数设置ToolStripMenuItem,
            this.查询及补要ToolStripMenuItem,
            this.LED大屏幕toolStripMenuItem,
            this.关于ToolStripMenuItem,
            this.调试ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1254, 29);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 系统参数设置ToolStripMenuItem
            // 
            this.系统参数设置ToolStripMenuItem.Name = "系统参数设置ToolStripMenuItem";
            this.系统参数设置ToolStripMenuItem.Size = new System.Drawing.Size(139, 25);
            this.系统参数设置ToolStripMenuItem.Text = "系统参数设置(&C)";
            this.系统参数设置ToolStripMenuItem.Click += new System.EventHandler(this.系统参数设置ToolStripMenuItem_Click_1);
            // 
            // 台站参数设置ToolStripMenuItem
            // 
            this.台站参数设置ToolStripMenuItem.Name = "台站参数设置ToolStripMenuItem";
            this.台站参数设置ToolStripMenuItem.Size = new System.Drawing.Size(137, 25);
            this.台站参数设置ToolStripMenuItem.Text = "台站参数设置(&S)";
            this.台站参数设置ToolStripMenuItem.Click += new System.EventHandler(this.台站参数设置ToolStripMenuItem_Click);
            // 
            // 查询及补要ToolStripMenuItem
            // 
            this.查询及补要ToolStripMenuItem.Name = "查询及补要ToolStripMenuItem";
            this.查询及补要ToolStripMenuItem.Size = new System.Drawing.Size(121, 25);
            this.查询及补要ToolStripMenuItem.Text = "查询及补要(&S)";
            this.查询及补要ToolStripMenuItem.Click += new System.EventHandler(this.查询及补要ToolStripMenuItem_Click);
            // 
            // LED大屏幕toolStripMenuItem
            // 
            this.LED大屏幕toolStripMenuItem.Name = "LED大屏幕toolStripMenuItem";
            this.LED大屏幕toolStripMenuItem.Size = new System.Drawing.Size(99, 25);
            this.LED大屏幕toolStripMenuItem.Text = "LED大屏幕";
            this.LED大屏幕toolStripMenuItem.Visible = false;
            this.LED大屏幕toolStripMenuItem.Click += new System.EventHandler(this.LED大屏幕toolStripMenuItem_Click);
            // 
            // 关于ToolStripMenuItem
            // 
            this.关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
            this.关于ToolStripMenuItem.Size = new System.Drawing.Size(54, 25);
            this.关于ToolStripMenuItem.Text = "关于";
            this.关于ToolStripMenuItem.Click += new System.EventHandler(this.关于ToolStripMenuItem_Click);
            // 
            // 调试ToolStripMenuItem
            // 
            this.调试ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.字符串验证ToolStripMenuItem});
            this.调试ToolStripMenuItem.Name = "调试ToolStripMenuItem";
            this.调试ToolStripMenuItem.Size = new System.Drawing.Size(54, 25);
            this.调试ToolStripMenuItem.Text = "调试";
            this.调试ToolStripMenuItem.Visible = false;
            // 
            // 字符串验证ToolStripMenuItem
            // 
            this.字符串验证ToolStripMenuItem.Name = "字符串验证ToolStripMenuItem";
            this.字符串验证ToolStripMenuItem.Size = new System.Drawing.Size(160, 26);
            this.字符串验证ToolStripMenuItem.Text = "字符串验证";
            this.字符串验证ToolStripMenuItem.Click += new System.EventHandler(this.字符串验证ToolStripMenuItem_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1254, 663);
            this.Controls.Add(this.btn_origin);
            this.Controls.Add(this.Lbl_dbConnection);
            this.Controls.Add(this.btn_ensmall);
            this.Controls.Add(this.btn_enlarge);
            this.Controls.Add(this.cbo_currentData);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.tc_pages);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "FrmMain";
            this.Activated += new System.EventHandler(this.FrmMain_Activated);
            this.Deactivate += new System.EventHandler(this.FrmMain_Deactivate);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.tc_pages.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_status)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.gB_stationStatus.ResumeLayout(false);
            this.gB_stationStatus.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_datas)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 台站参数设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 查询及补要ToolStripMenuItem;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Splitter splitter1;
        private myPictureBox pictureBox1;
        private System.Windows.Forms.Timer timer_showDateTime;
        private System.Windows.Forms.Timer timer_checkStatus;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox gB_stationStatus;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label lbl_net;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgv_status;
        private System.Windows.Forms.Label lbl_time;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btn_command;
        private System.Windows.Forms.Button btn_clearTB;
        private System.Windows.Forms.TextBox tb_receive;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox cbo_currentData;
        public System.Windows.Forms.TextBox tb_command;
        public System.Windows.Forms.TabControl tc_pages;
        private System.Windows.Forms.DataGridView dgv_datas;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.TextBox tb_powerVoltage;
        private System.Windows.Forms.TextBox tb_dataLost;
        private System.Windows.Forms.TextBox tb_collectorStatus;
        private System.Windows.Forms.TextBox tb_netStatus;
        private System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_enlarge;
        private System.Windows.Forms.Button btn_ensmall;
        private System.Windows.Forms.TextBox tb_search;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cbo_stationType;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox cbo_stationID;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cbo_stationName;
        private System.Windows.Forms.Label Lbl_dbConnection;
        private System.Windows.Forms.Button btn_end;
        private System.Windows.Forms.Button btn_origin;
        private System.Windows.Forms.ComboBox cbo_command;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.ToolStripMenuItem 调试ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 字符串验证ToolStripMenuItem;
        private System.Windows.Forms.Button btn_restart;
        private System.Windows.Forms.Button btn_debug;
        private System.Windows.Forms.CheckBox chB_keepBlank;
        private System.Windows.Forms.ToolStripMenuItem LED大屏幕toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 系统参数设置ToolStripMenuItem;


    }
}
