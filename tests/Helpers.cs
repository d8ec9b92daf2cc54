using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using brirarel;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// 测试用的工作目录、窗体私有成员的访问和 frmStringVerify 里的样例字符串
    /// </summary>
    static class Helpers
    {
        public static string NewWorkDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ws_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "日志文件"));
            Directory.CreateDirectory(Path.Combine(dir, "config"));
            module.FILEPATH = dir;
            return dir;
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(o is Type ? null : o, args);
        }

        public static void Click(Form frm, string handler)
        {
            Call(frm, handler, frm, EventArgs.Empty);
        }

        /// <summary>
        /// frmStringVerify 中选定协议后放进文本框的样例
        /// </summary>
        public static string Sample(string dataType)
        {
            using (frmStringVerify frm = new frmStringVerify())
            {
                Field<ComboBox>(frm, "cbo_dataType").SelectedItem = dataType;
                return Field<TextBox>(frm, "tb_string").Text;
            }
        }

        /// <summary>
        /// 一个农田站台站，站号 12345，土壤曲线第一层为 0,100,200,…
        /// </summary>
        public static module.TZCS_type Station(string id, string name, string identifier)
        {
            module.TZCS_type t = new module.TZCS_type();
            t.站号 = id; t.站名 = name; t.标识符 = identifier;
            t.类型 = "DZZ-3农田小气候自动气象站";
            t.经度_度分秒 = "1163020"; t.纬度_度分秒 = "395400";
            t.海拔 = "50"; t.地段 = ""; t.使用情况 = 1; t.电话号码 = ""; t.存盘目录 = "";
            for (int j = 0; j < 8; j++)
            {
                t.土壤曲线字符串[j] = ""; t.土壤类型[j] = "";
            }
            t.土壤曲线字符串[0] = "0,100,200,300,400,500,600,700,800,900,1000,1100,1200,1300";
            t.土壤容重[0] = 1.5f; t.田间持水量[0] = 25; t.凋萎湿度[0] = 2;
            t.s风向 = 1; t.s风速 = 1; t.s气温 = 1; t.s湿度 = 1; t.s雨量 = 1;
            t.Part_Trqx();
            t.Get_Station_Jwd();
            return t;
        }
    }
}
