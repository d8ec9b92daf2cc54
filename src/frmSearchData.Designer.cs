namespace brirarel
{
    partial class frmSearchData
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.cbo_stationID = new System.Windows.Forms.ComboBox();
            this.cbo_stationType = new System.Windows.Forms.ComboBox();
            this.cbo_stationName = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_search = new System.Windows.Forms.Button();
            this.minutentz2BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gzglzDataSet = new brirarel.gzglzDataSet();
            this.minute_ntz2TableAdapter = new brirarel.gzglzDataSetTableAdapters.minute_ntz2TableAdapter();
            this.minutentz2BindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.gzglzDataSet3 = new brirarel.gzglzDataSet3();
            this.minutentz2BindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gzglzDataSet2 = new brirarel.gzglzDataSet2();
            this.minute_ntz2TableAdapter1 = new brirarel.gzglzDataSet2TableAdapters.minute_ntz2TableAdapter();
            this.btn_clockSharpDatas = new System.Windows.Forms.Button();
            this.minute_ntz2TableAdapter2 = new brirarel.gzglzDataSet3TableAdapters.minute_ntz2TableAdapter();
            this.btn_close = new System.Windows.Forms.Button();
            this.cb_desc = new System.Windows.Forms.CheckBox();
            this.btn_txt = new System.Windows.Forms.Button();
            this.dgv_datas = new System.Windows.Forms.DataGridView();
            this.btn_nowTime = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.补要该时间段ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbo_beforeHours = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.minutentz2BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gzglzDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minutentz2BindingSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gzglzDataSet3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minutentz2BindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gzglzDataSet2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_datas)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateTimePicker1.Location = new System.Drawing.Point(469, 12);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(323, 41);
            this.dateTimePicker1.TabIndex = 26;
            this.dateTimePicker1.Tag = "";
            // 
            // cbo_stationID
            // 
            this.cbo_stationID.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbo_stationID.FormattingEnabled = true;
            this.cbo_stationID.Location = new System.Drawing.Point(75, 72);
            this.cbo_stationID.Name = "cbo_stationID";
            this.cbo_stationID.Size = new System.Drawing.Size(89, 27);
            this.cbo_stationID.TabIndex = 25;
            this.cbo_stationID.SelectedIndexChanged += new System.EventHandler(this.cbo_stationID_SelectedIndexChanged);
            // 
            // cbo_stationType
            // 
            this.cbo_stationType.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbo_stationType.FormattingEnabled = true;
            this.cbo_stationType.Location = new System.Drawing.Point(104, 26);
            this.cbo_stationType.Name = "cbo_stationType";
            this.cbo_stationType.Size = new System.Drawing.Size(249, 27);
            this.cbo_stationType.TabIndex = 24;
            // 
            // cbo_stationName
            // 
            this.cbo_stationName.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbo_stationName.FormattingEnabled = true;
            this.cbo_stationName.Location = new System.Drawing.Point(231, 72);
            this.cbo_stationName.Name = "cbo_stationName";
            this.cbo_stationName.Size = new System.Drawing.Size(122, 27);
            this.cbo_stationName.TabIndex = 23;
            this.cbo_stationName.SelectedIndexChanged += new System.EventHandler(this.cbo_stationName_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(368, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 19);
            this.label3.TabIndex = 22;
            this.label3.Text = "起始时间：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(8, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(233, 19);
            this.label2.TabIndex = 21;
            this.label2.Text = "站号：           站名：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(12, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 19);
            this.label1.TabIndex = 20;
            this.label1.Text = "台站类型：";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Font = new System.Drawing.Font("宋体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateTimePicker2.Location = new System.Drawing.Point(469, 64);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(323, 41);
            this.dateTimePicker2.TabIndex = 28;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(368, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 19);
            this.label4.TabIndex = 27;
            this.label4.Text = "结束时间：";
            // 
            // btn_search
            // 
            this.btn_search.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_search.Location = new System.Drawing.Point(1048, 10);
            this.btn_search.Name = "btn_search";
            this.btn_search.Size = new System.Drawing.Size(117, 50);
            this.btn_search.TabIndex = 29;
            this.btn_search.Text = "分钟数据";
            this.btn_search.UseVisualStyleBackColor = true;
            this.btn_search.Click += new System.EventHandler(this.btn_searchMinute_Click);
            // 
            // minutentz2BindingSource
            // 
            this.minutentz2BindingSource.DataMember = "minute_ntz2";
            this.minutentz2BindingSource.DataSource = this.gzglzDataSet;
            // 
            // gzglzDataSet
            // 
            this.gzglzDataSet.DataSetName = "gzglzDataSet";
            this.gzglzDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // minute_ntz2TableAdapter
            // 
            this.minute_ntz2TableAdapter.ClearBeforeFill = true;
            // 
            // minutentz2BindingSource2
            // 
            this.minutentz2BindingSource2.DataMember = "minute_ntz2";
            this.minutentz2BindingSource2.DataSource = this.gzglzDataSet3;
            // 
            // gzglzDataSet3
            // 
            this.gzglzDataSet3.DataSetName = "gzglzDataSet3";
            this.gzglzDataSet3.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // minutentz2BindingSource1
            // 
            this.minutentz2BindingSource1.DataMember = "minute_ntz2";
            this.minutentz2BindingSource1.DataSource = this.gzglzDataSet2;
            // 
            // gzglzDataSet2
            // 
            this.gzglzDataSet2.DataSetName = "gzglzDataSet2";
            this.gzglzDataSet2.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // minute_ntz2TableAdapter1
            // 
            this.minute_ntz2TableAdapter1.ClearBeforeFill = true;
            // 
            // btn_clockSharpDatas
            // 
            this.btn_clockSharpDatas.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_clockSharpDatas.Location = new System.Drawing.Point(1048, 72);
            this.btn_clockSharpDatas.Name = "btn_clockSharpDatas";
            this.btn_clockSharpDatas.Size = new System.Drawing.Size(117, 48);
            this.btn_clockSharpDatas.TabIndex = 33;
            this.btn_clockSharpDatas.Text = "整点数据";
            this.btn_clockSharpDatas.UseVisualStyleBackColor = true;
            this.btn_clockSharpDatas.Click += new System.EventHandler(this.btn_searchHour_Click);
            // 
            // minute_ntz2TableAdapter2
            // 
            this.minute_ntz2TableAdapter2.ClearBeforeFill = true;
            // 
            // btn_close
            // 
            this.btn_close.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_close.Location = new System.Drawing.Point(1189, 72);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(105, 48);
            this.btn_close.TabIndex = 34;
            this.btn_close.Text = "退出";
            this.btn_close.UseVisualStyleBackColor = true;
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // cb_desc
            // 
            this.cb_desc.AutoSize = true;
            this.cb_desc.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cb_desc.Location = new System.Drawing.Point(920, 24);
            this.cb_desc.Name = "cb_desc";
            this.cb_desc.Size = new System.Drawing.Size(108, 24);
            this.cb_desc.TabIndex = 35;
            this.cb_desc.Text = "反向排序";
            this.cb_desc.UseVisualStyleBackColor = true;
            // 
            // btn_txt
            // 
            this.btn_txt.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_txt.Location = new System.Drawing.Point(1189, 10);
            this.btn_txt.Name = "btn_txt";
            this.btn_txt.Size = new System.Drawing.Size(105, 50);
            this.btn_txt.TabIndex = 37;
            this.btn_txt.Text = "打开";
            this.btn_txt.UseVisualStyleBackColor = true;
            this.btn_txt.Click += new System.EventHandler(this.btn_txt_Click);
            // 
            // dgv_datas
            // 
            this.dgv_datas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_datas.Location = new System.Drawing.Point(12, 126);
            this.dgv_datas.Name = "dgv_datas";
            this.dgv_datas.RowTemplate.Height = 23;
            this.dgv_datas.Size = new System.Drawing.Size(1302, 418);
            this.dgv_datas.TabIndex = 39;
            this.dgv_datas.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_datas_CellContentClick);
            this.dgv_datas.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_datas_CellMouseDown);
            // 
            // btn_nowTime
            // 
            this.btn_nowTime.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_nowTime.Location = new System.Drawing.Point(798, 66);
            this.btn_nowTime.Name = "btn_nowTime";
            this.btn_nowTime.Size = new System.Drawing.Size(86, 39);
            this.btn_nowTime.TabIndex = 40;
            this.btn_nowTime.Text = "当前时间";
            this.btn_nowTime.UseVisualStyleBackColor = true;
            this.btn_nowTime.Click += new System.EventHandler(this.btn_nowTime_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.补要该时间段ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 26);
            // 
            // 补要该时间段ToolStripMenuItem
            // 
            this.补要该时间段ToolStripMenuItem.Name = "补要该时间段ToolStripMenuItem";
            this.补要该时间段ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.补要该时间段ToolStripMenuItem.Text = "补要该时间段";
            this.补要该时间段ToolStripMenuItem.Click += new System.EventHandler(this.补要该时间段ToolStripMenuItem_Click);
            // 
            // cbo_beforeHours
            // 
            this.cbo_beforeHours.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbo_beforeHours.FormattingEnabled = true;
            this.cbo_beforeHours.Items.AddRange(new object[] {
            "01小时前",
            "02小时前",
            "03小时前",
            "06小时前",
            "12小时前",
            "24小时前",
            "48小时前",
            "72小时前"});
            this.cbo_beforeHours.Location = new System.Drawing.Point(798, 21);
            this.cbo_beforeHours.Name = "cbo_beforeHours";
            this.cbo_beforeHours.Size = new System.Drawing.Size(89, 27);
            this.cbo_beforeHours.TabIndex = 41;
            this.cbo_beforeHours.SelectedIndexChanged += new System.EventHandler(this.cbo_beforeHours_SelectedIndexChanged);
            // 
            // frmSearchData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1326, 556);
            this.Controls.Add(this.cbo_beforeHours);
            this.Controls.Add(this.btn_nowTime);
            this.Controls.Add(this.dgv_datas);
            this.Controls.Add(this.btn_txt);
            this.Controls.Add(this.cb_desc);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.btn_clockSharpDatas);
            this.Controls.Add(this.btn_search);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.cbo_stationID);
            this.Controls.Add(this.cbo_stationType);
            this.Controls.Add(this.cbo_stationName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "frmSearchData";
            this.Text = "查询数据";
            this.Load += new System.EventHandler(this.frmSearchData_Load);
            this.Resize += new System.EventHandler(this.frmSearchData_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.minutentz2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gzglzDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minutentz2BindingSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gzglzDataSet3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minutentz2BindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gzglzDataSet2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_datas)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.ComboBox cbo_stationID;
        private System.Windows.Forms.ComboBox cbo_stationType;
        private System.Windows.Forms.ComboBox cbo_stationName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_search;
        private brirarel.gzglzDataSet gzglzDataSet;
        private System.Windows.Forms.BindingSource minutentz2BindingSource;
        private brirarel.gzglzDataSetTableAdapters.minute_ntz2TableAdapter minute_ntz2TableAdapter;
        private brirarel.gzglzDataSet2 gzglzDataSet2;
        private System.Windows.Forms.BindingSource minutentz2BindingSource1;
        private brirarel.gzglzDataSet2TableAdapters.minute_ntz2TableAdapter minute_ntz2TableAdapter1;
        private System.Windows.Forms.Button btn_clockSharpDatas;
        private brirarel.gzglzDataSet3 gzglzDataSet3;
        private System.Windows.Forms.BindingSource minutentz2BindingSource2;
        private brirarel.gzglzDataSet3TableAdapters.minute_ntz2TableAdapter minute_ntz2TableAdapter2;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.CheckBox cb_desc;
        private System.Windows.Forms.Button btn_txt;
        private System.Windows.Forms.DataGridView dgv_datas;
        private System.Windows.Forms.Button btn_nowTime;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 补要该时间段ToolStripMenuItem;
        private System.Windows.Forms.ComboBox cbo_beforeHours;
    }
}
