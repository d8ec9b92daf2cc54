/*
 * Scales every child control of a form in proportion to the form's size. recordOriginalXY must run
 * once the controls exist. It stores the form's starting width and height, hooks Resize, and has
 * setTag write each descendant's width, height, left, top and font size into its Tag as
 * colon-separated text. On each resize the current size is divided by the stored one, and
 * setControls rebuilds every control from those Tags, so rounding never compounds across resizes.
 */
using System;
using System.Windows.Forms;


namespace brirarel
{
    public class changableForm:Form
    {

        /// 以下代码功能是窗体控件随窗体大小等比例缩放，该功能主要依靠窗体控件附带的tag属性存放原始数据


        public float FormOriginalX;//窗体的初始大小
        public float FormOriginalY;


        public void recordOriginalXY()
        {
            this.Resize += new System.EventHandler(this.changableForm_Resize);

            FormOriginalX = this.Width;
            FormOriginalY = this.Height;

            setTag(this);
        }


        public changableForm()
        { }
        public void InitializeComponent() { }
        /// <summary>
        /// 根据tag属性中存储的原始宽，高，左边距，顶边距和字体大小，按比例重新设置控件
        /// </summary>
        public void setControls(float newx, float newy, Control cons)
        {
            //遍历窗体中的控件，重新设置控件的值
            foreach (Control con in cons.Controls)
            {
                //获取控件的Tag属性值，并分割后存储字符串数组
                string[] mytag = con.Tag.ToString().Split(new char[] { ':' });
                //根据窗体缩放的比例确定控件的值
                float a = System.Convert.ToSingle(mytag[0]) * newx;//宽度
                con.Width = (int)a;//宽度
                a = System.Convert.ToSingle(mytag[1]) * newy;
                con.Height = (int)(a);//高度
                a = System.Convert.ToSingle(mytag[2]) * newx;
                con.Left = (int)(a);//左边距
                a = System.Convert.ToSingle(mytag[3]) * newy;
                con.Top = (int)(a);//顶边距
                // Font size follows the vertical ratio only. A form widened from 800 to 1200 but
                // kept 600 high gives newx 1.5 and newy 1, so a 100-pixel-wide control becomes 150
                // while a 9-point font stays 9.
                float currentSize = System.Convert.ToSingle(mytag[4]) * newy;//字体大小

                con.Font = new System.Drawing.Font(con.Font.Name, currentSize, con.Font.Style, con.Font.Unit);
                if (con.Controls.Count > 0)
                {
                    //递归
                    setControls(newx, newy, con);
                }
            }
        }

        /// <summary>
        /// 窗体大小变化时，控件按照初始大小等比例缩放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void changableForm_Resize(object sender, EventArgs e)
        {
            float newx = this.Width / FormOriginalX;
            float newy = this.Height / FormOriginalY;
            setControls(newx, newy, this);
        }

        public void setTag(Control cons)
        {
            //保存窗体中各个控件的宽，高，顶边距，左边距，文字大小
            foreach (Control con in cons.Controls)
            {
                // Any earlier Tag value is overwritten. A control added after this runs has no
                // such Tag, and setControls would fail on it at the next resize.
                con.Tag = con.Width + ":" + con.Height + ":" + con.Left + ":" + con.Top + ":" + con.Font.Size;
                if (con.Controls.Count > 0)
                {
                    //递归
                    setTag(con);
                }
            }
        }

    }
}
