using System;
using System.Drawing;
using System.Windows.Forms;

namespace brirarel
{
    /// <summary>
    /// 主窗体要用的委托：关闭设置窗体后重新打开主窗体的定时器
    /// </summary>
    public delegate void delegate01();

    /// <summary>
    /// 关于
    /// </summary>
    public class frmAbout : Form
    {
        public frmAbout()
        {
            Label lbl = new Label();
            lbl.Text = "农田小气候自动气象站\r\n\r\n版本：" + FrmMain.softVersion;
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            lbl.Dock = DockStyle.Fill;
            this.Controls.Add(lbl);
            this.Text = "关于";
            this.ClientSize = new Size(300, 150);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
