// 农田小气候自动气象站的替身：连接数据中心，以 DZZ3 和标识符登录，空闲 20 秒发一次心跳，按通讯间隔（缺省 1 分钟）
// 发实时记录，回答数据中心的读数据、补要、对时、设置和读取通讯间隔命令；其他命令只记下来。
// 用法：dotnet run --project stubs/station -- <站号> <标识符> [数据中心地址] [端口] [补要时每条记录的间隔毫秒]
// 地址缺省为本机第一个不是回环的 IPv4 地址（数据中心在本机主机名的 IPv4 地址上监听），端口缺省 6000。
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// A background thread checks the station clock every second; the station clock is local time plus
/// the offset set by a time command. When a minute divisible by the interval begins, it sends a
/// live record, and it sends a heartbeat after 20 idle seconds. The main thread hands each read to
/// Answer. All writes go through Send, whose lock orders the two threads and stamps lastSent.
/// </summary>
class Program
{
    static string stationID;
    static NetworkStream stream;
    static readonly object sendLock = new object();
    static int pace = 300;
    static DateTime lastSent = DateTime.Now;
    static TimeSpan clockOffset = TimeSpan.Zero;   //对时后台站时钟与本机时钟之差
    static int interval = 1;                       //通讯间隔（分钟）

    static void Main(string[] args)
    {
        stationID = args[0];
        string identifier = args[1];
        string host = args.Length > 2 ? args[2] : LocalAddress();
        int port = args.Length > 3 ? int.Parse(args[3]) : 6000;
        if (args.Length > 4) pace = int.Parse(args[4]);

        new Thread(() =>
        {
            DateTime lastMinute = Minute(Now());
            while (true)
            {
                Thread.Sleep(1000);
                if (stream == null) continue;
                DateTime now = Minute(Now());
                try
                {
                    if (now != lastMinute)
                    {
                        lastMinute = now;
                        if ((int)(now - now.Date).TotalMinutes % interval == 0) Send(Record(now, false));
                    }
                    // 心跳只在 20 秒内什么都没发的时候发，不会和记录挤在一起
                    if ((DateTime.Now - lastSent).TotalSeconds >= 20) Send("Heart " + stationID);
                }
                catch (Exception) { }
            }
        }) { IsBackground = true }.Start();

        // 断开后每 5 秒重连一次
        while (true)
        {
            try
            {
                TcpClient client = new TcpClient(host, port);
                stream = client.GetStream();
                Console.WriteLine("台站 " + stationID + " 已连接 " + host + ":" + port);
                Send("DZZ3 " + identifier);
                byte[] buffer = new byte[2048];
                int len;
                while ((len = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    Answer(Encoding.ASCII.GetString(buffer, 0, len));
                }
                Console.WriteLine("数据中心断开了连接");
            }
            catch (Exception ex)
            {
                Console.WriteLine("连接失败：" + ex.Message);
            }
            stream = null;
            Thread.Sleep(5000);
        }
    }

    /// <summary>
    /// 本机第一个不是回环的 IPv4 地址，没有就用 127.0.0.1
    /// </summary>
    static string LocalAddress()
    {
        foreach (var ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            foreach (var a in ni.GetIPProperties().UnicastAddresses)
                if (a.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a.Address))
                    return a.Address.ToString();
        return "127.0.0.1";
    }

    static DateTime Minute(DateTime t) => new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);

    /// <summary>
    /// 台站时钟的当前时间
    /// </summary>
    static DateTime Now() => DateTime.Now + clockOffset;

    static void Send(string text)
    {
        lock (sendLock)
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            stream.Write(b, 0, b.Length);
            lastSent = DateTime.Now;
        }
    }

    /// <summary>
    /// 回答命令：读最新数据、对时、设置和读取通讯间隔、按小时补要、按时间段补要；其他命令只记录
    /// </summary>
    static void Answer(string command)
    {
        Console.WriteLine("收到命令：" + command);
        DateTime now = Now();
        if (command.StartsWith("<C" + new string('0', 26) + ">"))
        {
            Send(Record(Minute(now), false));
            return;
        }
        Match m = Regex.Match(command, @"^<C0000(\d{14})");
        if (m.Success)
        {
            clockOffset = DateTime.ParseExact(m.Groups[1].Value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture) - DateTime.Now;
            Console.WriteLine("时钟已设为 " + Now());
            return;
        }
        m = Regex.Match(command, @"^<C01(\d\d)");
        if (m.Success)
        {
            interval = Math.Max(1, int.Parse(m.Groups[1].Value));
            Console.WriteLine("通讯间隔已设为 " + interval + " 分钟");
            return;
        }
        if (command.StartsWith("<CR001"))
        {
            Send("<CR001" + interval.ToString("00") + ">");
            return;
        }
        m = Regex.Match(command, @"^<C11(\d\d)");
        if (m.Success)
        {
            DateTime hour = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
            SendHistory(hour.AddHours(-int.Parse(m.Groups[1].Value)), hour, true);
            return;
        }
        m = Regex.Match(command, @"^#FFFDo (\S+ \S+) (\S+ \S+)( 160)?");
        if (m.Success)
        {
            DateTime from = DateTime.ParseExact(m.Groups[1].Value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            DateTime to = DateTime.ParseExact(m.Groups[2].Value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            SendHistory(from, to, m.Groups[3].Success);
        }
    }

    static void SendHistory(DateTime from, DateTime to, bool wholeHours)
    {
        DateTime t = Minute(from);
        if (t < from) t = t.AddMinutes(1);
        for (; t <= to; t = t.AddMinutes(1))
        {
            if (wholeHours && t.Minute != 0) continue;
            Send(Record(t, true));
            Thread.Sleep(pace);
        }
    }

    /// <summary>
    /// 一条记录的 C、D、E 三段（长 443、70、383），各字段按数据中心解析的位置写入；
    /// 实时记录用尖括号，历史记录用方括号。没有观测的字段为 0。
    /// </summary>
    static string Record(DateTime t, bool history)
    {
        char[] c = new string('0', 443).ToCharArray();
        Put(c, 0, "xC" + stationID.PadLeft(5, '0').Substring(0, 5) + t.ToString("yyyyMMddHHmmss"));
        // 数值随时间变化
        double phase = (t - new DateTime(2000, 1, 1)).TotalMinutes / 60.0 + int.Parse(stationID) % 10;
        int temperature = (int)Math.Round(200 + 80 * Math.Sin(phase));
        int humidity = (int)Math.Round(60 - 20 * Math.Sin(phase));
        Put(c, 21, ((int)(phase * 37) % 360).ToString("000"));                   //瞬时风向
        Put(c, 24, ((int)(25 + 15 * Math.Cos(phase))).ToString("000"));          //瞬时风速 0.1m/s
        Put(c, 88, (temperature < 0 ? "-" : "+") + Math.Abs(temperature).ToString("000"));   //气温1 0.1℃
        Put(c, 128, humidity.ToString("000"));                                  //湿度1
        Put(c, 440, (120 + (int)(5 * Math.Sin(phase))).ToString("000"));         //电源电压 0.1V
        string d = "xD" + new string('0', 68);
        d = d.Substring(0, 22) + (10100 + (int)(30 * Math.Cos(phase))).ToString("00000") + d.Substring(27);   //气压 0.1hPa
        string e = "xE" + new string('0', 381);
        string open = history ? "[" : "<", close = history ? "]" : ">";
        return open + new string(c, 1, 442) + close + open + d.Substring(1) + close + open + e.Substring(1) + close;
    }

    static void Put(char[] c, int at, string s) => s.CopyTo(0, c, at, s.Length);
}
