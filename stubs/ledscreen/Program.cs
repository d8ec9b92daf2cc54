// LED 大屏幕的替身：连接 LED 发送程序，以 DZZ3 和屏幕标识符（xtcs.DAT 第 16 行 ledID）登录，发心跳；
// 收到的每一帧都检查（A5 引导、5A 结束、去掉转义、CRC16）后打印出来，连同帧里的 GB2312 文字。
// 用法：dotnet run --project stubs/ledscreen -- <ledID> [发送程序地址] [端口]
using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// Main connects, logs in, then starts a background thread that sends a heartbeat every 30 seconds
/// through the same locked send used for the login. The main thread gathers bytes and cuts them at
/// each 0x5A into frames. Show unescapes each frame and checks it against Crc16, and Text prints
/// the readable part.
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        string ledID = args[0];
        string host = args.Length > 1 ? args[1] : LocalAddress();
        int port = args.Length > 2 ? int.Parse(args[2]) : 6000;

        TcpClient client = new TcpClient(host, port);
        NetworkStream stream = client.GetStream();
        object sendLock = new object();
        Action<string> send = text =>
        {
            byte[] b = Encoding.ASCII.GetBytes(text);
            lock (sendLock) stream.Write(b, 0, b.Length);
        };
        Console.WriteLine("大屏幕 " + ledID + " 已连接 " + host + ":" + port);
        send("DZZ3 " + ledID);
        new Thread(() =>
        {
            while (true)
            {
                Thread.Sleep(30000);
                try { send("Heart " + ledID); } catch (Exception) { return; }
            }
        }) { IsBackground = true }.Start();

        var pending = new List<byte>();
        byte[] buffer = new byte[4096];
        int len;
        while ((len = stream.Read(buffer, 0, buffer.Length)) > 0)
        {
            pending.AddRange(buffer.Take(len));
            int end;
            while ((end = pending.IndexOf(0x5A)) >= 0)
            {
                Show(pending.Take(end + 1).ToArray());
                pending.RemoveRange(0, end + 1);
            }
        }
        Console.WriteLine("发送程序断开了连接");
    }

    /// <summary>
    /// 一帧：若干 A5，转义过的内容，CRC16（低字节在前），5A
    /// </summary>
    static void Show(byte[] frame)
    {
        int start = 0;
        while (start < frame.Length && frame[start] == 0xA5) start++;
        var body = new List<byte>();
        for (int i = start; i < frame.Length - 1; i++)
        {
            byte b = frame[i];
            if ((b == 0xA6 || b == 0x5B) && i + 1 < frame.Length - 1 && (frame[i + 1] == 1 || frame[i + 1] == 2))
            {
                body.Add(frame[i + 1] == 1 ? b : (byte)(b - 1));
                i++;
            }
            else body.Add(b);
        }
        string hex = string.Join(" ", frame.Select(b => b.ToString("X2")));
        if (start == 0 || body.Count < 3)
        {
            Console.WriteLine("收到不完整的帧：" + hex);
            return;
        }
        byte[] data = body.Take(body.Count - 2).ToArray();
        int crc = Crc16(data);
        bool ok = body[body.Count - 2] == (crc & 0xFF) && body[body.Count - 1] == (crc >> 8);
        Console.WriteLine(DateTime.Now + " 收到一帧，" + frame.Length + " 字节，校验" + (ok ? "正确" : "错误（应为 " + (crc & 0xFF).ToString("X2") + " " + (crc >> 8).ToString("X2") + "）"));
        Console.WriteLine("  " + hex);
        Console.WriteLine("  文字：" + Text(data));
    }

    /// <summary>
    /// 帧中可显示的 GB2312 文字，控制字节换成空格
    /// </summary>
    static string Text(byte[] data)
    {
        var shown = new List<byte>();
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] >= 0xA1 && i + 1 < data.Length && data[i + 1] >= 0xA1) { shown.Add(data[i]); shown.Add(data[++i]); }
            else shown.Add(data[i] >= 0x20 && data[i] < 0x7F ? data[i] : (byte)' ');
        }
        string s = Encoding.GetEncoding("GB2312").GetString(shown.ToArray());
        while (s.Contains("  ")) s = s.Replace("  ", " ");
        return s.Trim();
    }

    /// <summary>
    /// CRC16：初值 0，多项式 0xA001（反向），逐字节异或后右移 8 次
    /// </summary>
    static int Crc16(byte[] data)
    {
        int crc = 0;
        foreach (byte b in data)
        {
            crc ^= b;
            for (int i = 0; i < 8; i++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
        }
        return crc;
    }

    static string LocalAddress()
    {
        foreach (var ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            foreach (var a in ni.GetIPProperties().UnicastAddresses)
                if (a.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a.Address))
                    return a.Address.ToString();
        return "127.0.0.1";
    }
}
