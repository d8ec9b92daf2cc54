/*
 * Starts the application's main form once per test process on its own STA thread, in a fresh
 * working directory built from the build output, and gives the tests ways to reach it. start
 * copies the config, map-data and icon folders, rewrites the port in the connection string in
 * xtcs.DAT, writes nodog.txt, and only then builds the form, blocking until it is shown or its
 * construction fails. Reset is the entry point for every test class: it starts the form if needed,
 * then rebuilds settings, station slots and the minute table. Do and Get reach the form's
 * controls, and Connect, Send and Receive talk to its TCP listener the way a station does.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using brirarel;

namespace tests
{
    /// <summary>
    /// 在自己的界面线程上运行的主窗体，用随程序的设置（连接字符串改到测试用的替身）在临时目录中启动
    /// </summary>
    static class MainForm
    {
        /// <summary>
        /// Null until the form has been shown; start uses this to run only once.
        /// </summary>
        public static FrmMain Form;
        public static string Dir;
        public static string StartTitle;

        /// <summary>
        /// 第一次调用时启动主窗体（不用静态构造函数：界面线程要给 Form 赋值）
        /// </summary>
        static void start()
        {
            // Later calls reuse the same form and the same Dir.
            if (Form != null) { return; }
            Dir = Helpers.NewWorkDir();
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string sub in new[] { "config", "地图数据", "图标" })
            {
                Directory.CreateDirectory(Path.Combine(Dir, sub));
                foreach (string f in Directory.GetFiles(Path.Combine(bin, sub)))
                {
                    File.Copy(f, Path.Combine(Dir, sub, Path.GetFileName(f)), true);
                }
            }
            string xtcs = Path.Combine(Dir, "config", "xtcs.DAT");
            File.WriteAllText(xtcs, File.ReadAllText(xtcs).Replace("127.0.0.1,14330", "127.0.0.1,14331"));
            File.WriteAllText(Path.Combine(Dir, "config", "nodog.txt"), "");
            Helpers.UseDatabase();
            // The form is constructed with Dir as the current directory, so relative paths it
            // opens resolve inside the copy.
            Directory.SetCurrentDirectory(Dir);

            FrmMain frm = null;
            Exception failed = null;
            // Set either by Shown or by a failure in the thread, so WaitOne also returns when the
            // constructor throws.
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                try
                {
                    frm = new FrmMain();
                    // Subscribed before Application.Run so the first Shown is not missed.
                    frm.Shown += delegate { shown.Set(); };
                    Application.Run(frm);
                }
                catch (Exception e)
                {
                    failed = e;
                    shown.Set();
                }
            });
            // WinForms controls and message loops need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread lets the test process exit while the message loop is still
            // running.
            ui.IsBackground = true;
            ui.Start();
            shown.WaitOne();
            if (failed != null) { throw failed; }
            Form = frm;
            // Read once, at the first start; later title changes do not affect it.
            StartTitle = Do(() => Form.Text);
        }

        /// <summary>
        /// Control.Invoke blocks until the UI thread has run f and rethrows its exception on the
        /// caller; the boxed result is cast back to T.
        /// </summary>
        public static T Do<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public static void Do(Action f)
        {
            Form.Invoke(f);
        }

        /// <summary>
        /// Reads the private field by reflection on the calling thread; properties of the returned
        /// control still have to be read through Do.
        /// </summary>
        public static T Get<T>(string name)
        {
            return Helpers.Field<T>(Form, name);
        }

        /// <summary>
        /// 台站的设置和连接状态回到刚启动时，清空分钟数据表
        /// </summary>
        public static void Reset()
        {
            start();
            Directory.SetCurrentDirectory(Dir);
            FrmMain.readParameters();
            module.Tzcs[0] = null;
            module.Tzcs[1] = null;
            db.read_tzcs_txt();
            // 1 marks the database as connected; a test that sets 0 to simulate a lost connection
            // is undone here.
            db.Database_Connection = 1;
            Helpers.Sql("delete from minute_ntz2");
            // Runs through Do because it updates controls.
            Do(() => Form.loadTzStatus());
        }

        /// <summary>
        /// 今天的日志文件。读的时候拿着程序写日志用的锁：Mono 下文件被读着时追加会遇到共享冲突，
        /// 接收线程因此出错退出
        /// </summary>
        public static string ReadLog()
        {
            // GetField returns null if the private field is missing, and GetValue then throws.
            ReaderWriterLockSlim logLock = (ReaderWriterLockSlim)typeof(module).GetField("LogWriteLock", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            logLock.EnterReadLock();
            try
            {
                // The name uses today's date, so a read just after midnight opens a different file
                // from the one written before it.
                return File.ReadAllText(Path.Combine(Dir, "日志文件", "LOG-" + DateTime.Now.ToString("yyyyMMdd") + ".TXT"));
            }
            finally
            {
                logLock.ExitReadLock();
            }
        }

        public static void WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms for up to 20 seconds; condition runs on the test thread, so
            // anything that reads controls must wrap itself in Do.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                if (DateTime.Now > end) { throw new TimeoutException(); }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 以标识符登录的一个台站连接
        /// </summary>
        public static TcpClient Connect(string identifier, int stationNo)
        {
            TcpClient c = new TcpClient(module.localIP, module.XTCS.port);
            // Login line with no terminator; the form matches the identifier to a station.
            Send(c, "DZZ3 " + identifier);
            // Returns once slot stationNo has an endpoint; a wrong slot number ends in a
            // TimeoutException.
            WaitFor(() => module.Tzcs[stationNo].RemoteEndPoint != "");
            return c;
        }

        public static void Send(TcpClient c, string text)
        {
            // ASCII turns any non-ASCII character into '?'.
            byte[] b = Encoding.ASCII.GetBytes(text);
            c.GetStream().Write(b, 0, b.Length);
        }

        public static string Receive(TcpClient c)
        {
            byte[] b = new byte[2048];
            c.ReceiveTimeout = 10000;
            // A single Read of at most 2048 bytes, so a reply split over segments comes back
            // partly; no data within 10 s throws, and a closed connection returns "".
            return Encoding.ASCII.GetString(b, 0, c.GetStream().Read(b, 0, b.Length));
        }

        /// <summary>
        /// 农田站样例改成实时（尖括号）的形式，时间改为 time
        /// </summary>
        public static string RealTime(DateTime time)
        {
            string s = Helpers.Sample("农田站");
            // Keeps the first 7 characters, puts the 14-digit time in place of characters 7 to 20,
            // and keeps the rest.
            s = s.Substring(0, 7) + time.ToString("yyyyMMddHHmmss") + s.Substring(21);
            return s.Replace('[', '<').Replace(']', '>') + ">";
        }
    }
}
