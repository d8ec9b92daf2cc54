namespace brirarel
{
    partial class frmStringVerify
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tb_string = new System.Windows.Forms.TextBox();
            this.btn_parse = new System.Windows.Forms.Button();
            this.dgv_datas = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbo_dataType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tb_length = new System.Windows.Forms.TextBox();
            this.tb_start = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_find = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_datas)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tb_string
            // 
            this.tb_string.Location = new System.Drawing.Point(40, 83);
            this.tb_string.Multiline = true;
            this.tb_string.Name = "tb_string";
            this.tb_string.Size = new System.Drawing.Size(454, 464);
            this.tb_string.TabIndex = 0;
            // 
            // btn_parse
            // 
            this.btn_parse.Location = new System.Drawing.Point(522, 132);
            this.btn_parse.Name = "btn_parse";
            this.btn_parse.Size = new System.Drawing.Size(112, 71);
            this.btn_parse.TabIndex = 1;
            this.btn_parse.Text = "数据解析";
            this.btn_parse.UseVisualStyleBackColor = true;
            this.btn_parse.Click += new System.EventHandler(this.btn_parse_Click);
            // 
            // dgv_datas
            // 
            this.dgv_datas.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_datas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dgv_datas.Location = new System.Drawing.Point(658, 12);
            this.dgv_datas.Name = "dgv_datas";
            this.dgv_datas.ReadOnly = true;
            this.dgv_datas.RowTemplate.Height = 23;
            this.dgv_datas.Size = new System.Drawing.Size(454, 589);
            this.dgv_datas.TabIndex = 2;
            // 
            // Column1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column1.HeaderText = "数据";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // cbo_dataType
            // 
            this.cbo_dataType.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbo_dataType.FormattingEnabled = true;
            this.cbo_dataType.Items.AddRange(new object[] {
            "DZZ3_DMGD",
            "DZZ3_DMRD",
            "DZZ3_DMOD",
            "农田站",
            "DSD25_分钟",
            "DSD25_小时",
            "公路交通站RWIS",
            "DZZ2_分钟"});
            this.cbo_dataType.Location = new System.Drawing.Point(84, 27);
            this.cbo_dataType.Name = "cbo_dataType";
            this.cbo_dataType.Size = new System.Drawing.Size(262, 27);
            this.cbo_dataType.TabIndex = 3;
            this.cbo_dataType.Text = "下拉选择数据协议";
            this.cbo_dataType.SelectedIndexChanged += new System.EventHandler(this.cbo_dataType_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_find);
            this.groupBox1.Controls.Add(this.tb_length);
            this.groupBox1.Controls.Add(this.tb_start);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(509, 322);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(143, 225);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "字符串查询";
            // 
            // tb_length
            // 
            this.tb_length.Location = new System.Drawing.Point(25, 102);
            this.tb_length.Name = "tb_length";
            this.tb_length.Size = new System.Drawing.Size(100, 21);
            this.tb_length.TabIndex = 12;
            // 
            // tb_start
            // 
            this.tb_start.Location = new System.Drawing.Point(25, 45);
            this.tb_start.Name = "tb_start";
            this.tb_start.Size = new System.Drawing.Size(100, 21);
            this.tb_start.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 10;
            this.label2.Text = "长度";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "开始位置";
            // 
            // btn_find
            // 
            this.btn_find.Location = new System.Drawing.Point(25, 156);
            this.btn_find.Name = "btn_find";
            this.btn_find.Size = new System.Drawing.Size(91, 42);
            this.btn_find.TabIndex = 13;
            this.btn_find.Text = "查询";
            this.btn_find.UseVisualStyleBackColor = true;
            this.btn_find.Click += new System.EventHandler(this.btn_find_Click);
            // 
            // frmStringVerify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1155, 613);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbo_dataType);
            this.Controls.Add(this.dgv_datas);
            this.Controls.Add(this.btn_parse);
            this.Controls.Add(this.tb_string);
            this.Name = "frmStringVerify";
            this.Text = "字符串验证";
            this.Load += new System.EventHandler(this.frmStringVerify_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_datas)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tb_string;
        private System.Windows.Forms.Button btn_parse;
        private System.Windows.Forms.DataGridView dgv_datas;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.ComboBox cbo_dataType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btn_find;
        private System.Windows.Forms.TextBox tb_length;
        private System.Windows.Forms.TextBox tb_start;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
