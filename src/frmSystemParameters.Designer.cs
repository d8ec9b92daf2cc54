namespace brirarel
{
    partial class frmSystemParameters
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
            this.dgv_parameters = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_save = new System.Windows.Forms.Button();
            this.btn_test = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_parameters)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_parameters
            // 
            this.dgv_parameters.AllowUserToAddRows = false;
            this.dgv_parameters.AllowUserToDeleteRows = false;
            this.dgv_parameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.dgv_parameters.Location = new System.Drawing.Point(12, 12);
            this.dgv_parameters.Name = "dgv_parameters";
            this.dgv_parameters.RowHeadersWidth = 160;
            this.dgv_parameters.Size = new System.Drawing.Size(620, 560);
            this.dgv_parameters.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "值";
            this.Column1.Name = "Column1";
            this.Column1.Width = 420;
            // 
            // btn_save
            // 
            this.btn_save.Location = new System.Drawing.Point(412, 585);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(100, 30);
            this.btn_save.TabIndex = 1;
            this.btn_save.Text = "保存";
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
            // 
            // btn_test
            // 
            this.btn_test.Location = new System.Drawing.Point(532, 585);
            this.btn_test.Name = "btn_test";
            this.btn_test.Size = new System.Drawing.Size(100, 30);
            this.btn_test.TabIndex = 2;
            this.btn_test.Text = "测试连接";
            this.btn_test.UseVisualStyleBackColor = true;
            this.btn_test.Click += new System.EventHandler(this.btn_test_Click);
            // 
            // frmSystemParameters
            // 
            this.ClientSize = new System.Drawing.Size(644, 627);
            this.Controls.Add(this.btn_test);
            this.Controls.Add(this.btn_save);
            this.Controls.Add(this.dgv_parameters);
            this.Name = "frmSystemParameters";
            this.Text = "系统参数设置";
            this.Load += new System.EventHandler(this.frmSystemParameters_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSystemParameters_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_parameters)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgv_parameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_test;
    }
}
