/*
 * Setup and reflection helpers used by every test class. The work directory, module.FILEPATH, the
 * connection string and the current directory are static, process-wide state that these helpers
 * change. That is why the assembly attribute turns off parallel test runs. Form work goes through
 * OnUi, so forms are touched on one UI thread. Private handlers and fields are reached by name
 * through Call and Field. Message boxes raised during an action are read and closed by
 * AnswerMessageBoxes.
 */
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
            // The GUID name keeps each test's files apart from earlier runs. The 日志文件 and config
            // subfolders are created up front.
            string dir = Path.Combine(Path.GetTempPath(), "ws_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "日志文件"));
            Directory.CreateDirectory(Path.Combine(dir, "config"));
            // The program's file root now points here. The path is also returned for tests that
            // write files into it.
            module.FILEPATH = dir;
            return dir;
        }

        /// <summary>
        /// test.sh 在 127.0.0.1:14331 启动的 SQL Server 替身；每次清空各表
        /// </summary>
        public const string Connection = "Data Source=127.0.0.1,14331;Initial Catalog=weather;User ID=sa;Password=sa;";

        public static void UseDatabase()
        {
            module.XTCS.Database = "weather";
            db.strDestCnn = Connection;
            db.Database_Connection = 1;
            using (System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(Connection))
            {
                cnn.Open();
                // Emptying these four tables means each test sees only the rows it inserts.
                foreach (string table in new[] { "minute_ntz2", "Station_Common", "Minute_Zdz", "news" })
                {
                    new System.Data.SqlClient.SqlCommand("delete from " + table, cnn).ExecuteNonQuery();
                }
            }
        }

        public static void Sql(string sql, params object[] values)
        {
            using (System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(Connection))
            {
                cnn.Open();
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, cnn);
                for (int i = 0; i < values.Length; i++)
                {
                    // Values are bound as @v0, @v1, … in the order given, matching the @v0
                    // placeholders in LedTests.
                    cmd.Parameters.AddWithValue("@v" + i, values[i]);
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 一条 PART_One_StringC 解析后的记录，时间改为 time
        /// </summary>
        public static module.datatype_DZZ3 Record(int stationNo, DateTime time)
        {
            // The same sample is parsed every time, then the id, name and time are overwritten, so
            // records differ only in time.
            module.datatype_DZZ3 dt = module.PART_One_StringC(Sample("农田站"), stationNo);
            dt.站号 = module.Tzcs[stationNo].站号;
            dt.站名 = module.Tzcs[stationNo].站名;
            dt.数据时间 = time;
            return dt;
        }

        /// <summary>
        /// 运行 action，其间弹出的 MessageBox 以 answer 关闭；返回各个 MessageBox 的文字
        /// </summary>
        public static string AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            string texts = "";
            // A WinForms timer ticks on this thread's message loop, which keeps running while a
            // modal box is shown. It must therefore be called on a thread that pumps messages.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // The list is copied first because closing a form changes Application.OpenForms
                // during the loop.
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (!f.GetType().Name.Contains("MessageBox")) { continue; }
                    foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                    {
                        // Every non-public string field is collected, so the shown text is
                        // captured whatever field holds it.
                        if (fi.FieldType == typeof(string)) { texts += fi.GetValue(f) + "\n"; }
                    }
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); }
            return texts;
        }

        public static T Field<T>(object o, string name)
        {
            // An unknown name makes GetField return null, and the GetValue call then throws
            // NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // Passing a Type calls a static method with a null target. An overloaded name makes
            // GetMethod throw AmbiguousMatchException.
            Type t = o as Type ?? o.GetType();
            MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(o is Type ? null : o, args);
        }

        /// <summary>
        /// 窗体上的事放到主窗体的界面线程上做（主窗体还没启动时没有别的界面线程，就在本线程做）：
        /// Mono 下两个线程同时动窗体会弄坏内存
        /// </summary>
        public static T OnUi<T>(Func<T> f)
        {
            return MainForm.Form == null ? f() : MainForm.Do(f);
        }

        public static void OnUi(Action a)
        {
            // Reuses the Func overload; the 0 it returns is discarded.
            OnUi(() => { a(); return 0; });
        }

        public static void Click(Form frm, string handler)
        {
            // Invokes a click-style handler with the form as sender and empty event args.
            Call(frm, handler, frm, EventArgs.Empty);
        }

        /// <summary>
        /// frmStringVerify 中选定协议后放进文本框的样例
        /// </summary>
        public static string Sample(string dataType)
        {
            return OnUi(() =>
            {
                using (frmStringVerify frm = new frmStringVerify())
                {
                    // The form fills tb_string when the combo box selection changes. It is created
                    // only to read that text and is disposed right after.
                    Field<ComboBox>(frm, "cbo_dataType").SelectedItem = dataType;
                    return Field<TextBox>(frm, "tb_string").Text;
                }
            });
        }

        /// <summary>
        /// 一个农田站台站，站号 12345，土壤曲线第一层为 0,100,200,…
        /// </summary>
        public static module.TZCS_type Station(string id, string name, string identifier)
        {
            module.TZCS_type t = new module.TZCS_type();
            t.站号 = id; t.站名 = name; t.标识符 = identifier;
            t.类型 = "DZZ-3农田小气候自动气象站";
            // Degrees, minutes and seconds: 116°30′20″ and 39°54′00″. CoreTests expects these as
            // 116.5056 and 39.9.
            t.经度_度分秒 = "1163020"; t.纬度_度分秒 = "395400";
            t.海拔 = "50"; t.地段 = ""; t.使用情况 = 1; t.电话号码 = ""; t.存盘目录 = "";
            for (int j = 0; j < 8; j++)
            {
                // The seven unused layers get empty strings instead of null.
                t.土壤曲线字符串[j] = ""; t.土壤类型[j] = "";
            }
            t.土壤曲线字符串[0] = "0,100,200,300,400,500,600,700,800,900,1000,1100,1200,1300";
            t.土壤容重[0] = 1.5f; t.田间持水量[0] = 25; t.凋萎湿度[0] = 2;
            t.s风向 = 1; t.s风速 = 1; t.s气温 = 1; t.s湿度 = 1; t.s雨量 = 1;
            // Both calls come last, after every field they may read has been set.
            t.Part_Trqx();
            t.Get_Station_Jwd();
            return t;
        }
    }
}
