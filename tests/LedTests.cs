/*
 * Integration tests for frmLED, with the test itself connecting over TCP as the LED screen. The
 * first constructor call builds one frmLED through MainForm.Do, using a copy of xtcs.DAT whose
 * third line is changed to port 6001. Later test instances reuse that form through static fields,
 * and the screen socket from connectScreen and the pending byte buffer are shared the same way.
 * Every access to the form goes through MainForm.Do. frame() splits the received stream into
 * frames at each 5A tail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using brirarel;
using Xunit;

namespace tests
{
    public class LedTests
    {
        private static frmLED led;
        private static TcpClient screen;

        public LedTests()
        {
            MainForm.Reset();
            // xUnit makes a new instance per test, but led is static, so the form and its
            // directory are set up once.
            if (led != null)
            {
                return;
            }
            // 发送程序自己的目录，端口改为 6001（主窗体占着 6000）
            string dir = Helpers.NewWorkDir();
            string[] lines = File.ReadAllLines(Path.Combine(MainForm.Dir, "config", "xtcs.DAT"));
            lines[2] = "6001";
            File.WriteAllLines(Path.Combine(dir, "config", "xtcs.DAT"), lines);
            Directory.SetCurrentDirectory(dir);
            led = MainForm.Do(() =>
            {
                frmLED f = new frmLED();
                f.Show();
                return f;
            });
            MainForm.Reset();
        }

        private static T get<T>(string name)
        {
            return Helpers.Field<T>(led, name);
        }

        private static void connectScreen()
        {
            if (screen != null) { return; }
            // Connects to the form's port and sends 'DZZ3 12345'. The wait blocks until frmLED's
            // strLedREP is set, before any test expects frames.
            screen = new TcpClient(module.localIP, 6001);
            MainForm.Send(screen, "DZZ3 12345");
            MainForm.WaitFor(() => Helpers.Field<string>(led, "strLedREP") != "");
        }

        /// <summary>
        /// Bytes read past one frame's 5A are kept here for the next call, since a single read can
        /// hold several frames.
        /// </summary>
        private static List<byte> pending = new List<byte>();

        /// <summary>
        /// 下一帧（到 5A 为止），空格分隔的十六进制
        /// </summary>
        private static string frame()
        {
            // With a 10-second timeout, a frame that never arrives fails the test with an
            // IOException instead of hanging.
            screen.ReceiveTimeout = 10000;
            byte[] b = new byte[4096];
            while (!pending.Contains(0x5A))
            {
                int n = screen.GetStream().Read(b, 0, b.Length);
                for (int i = 0; i < n; i++) { pending.Add(b[i]); }
            }
            // Splits at the first 5A. Escaping keeps 5A out of the body, so the first one is the
            // tail.
            int end = pending.IndexOf(0x5A) + 1;
            byte[] one = pending.GetRange(0, end).ToArray();
            pending.RemoveRange(0, end);
            return BitConverter.ToString(one).Replace("-", " ");
        }

        private static string hex(string spaced)
        {
            // Passes the text through getBytes to match frame()'s uppercase, space-separated form.
            // For example, 'bd f1 ' becomes 'BD F1' with no trailing space.
            return BitConverter.ToString(new LedCommand().getBytes(spaced)).Replace("-", " ");
        }

        [Fact]
        public void Timer_FetchesNearestRowAndLatestNewsThenSends()
        {
            connectScreen();
            DateTime now = DateTime.Now;
            // Inserts two rows, 3 minutes and 3 hours old, and two news items, 1 hour and 1 day
            // old. The tick must pick the nearer row (28.1, 54, 180) and the newer news, 明天晴.
            Helpers.Sql("delete from Minute_Zdz");
            Helpers.Sql("delete from news");
            Helpers.Sql("insert into Minute_Zdz values ('12345','一号站',@v0,180,2.4,28.1,54,1013.2,0.5)", now.AddMinutes(-3));
            Helpers.Sql("insert into Minute_Zdz values ('12345','一号站',@v0,90,1,20,60,1000,0)", now.AddHours(-3));
            Helpers.Sql("insert into news values ('明天晴', @v0)", now.AddHours(-1));
            Helpers.Sql("insert into news values ('旧新闻', @v0)", now.AddDays(-1));
            MainForm.Do(() => Helpers.Call(led, "timer1_Tick", null, EventArgs.Empty));
            Assert.Equal("28.1", MainForm.Do(() => get<TextBox>("tb_airTemp").Text));
            Assert.Equal("54", MainForm.Do(() => get<TextBox>("tb_humidity").Text));
            Assert.Equal("180", MainForm.Do(() => get<TextBox>("tb_windDirection").Text));
            Assert.Equal("明天晴", MainForm.Do(() => get<TextBox>("tb_chinese").Text));
            // The frame sent must carry the news bytes and the temperature as ASCII bytes.
            string sent = frame();
            Assert.Contains(hex(new LedCommand().chineseTo16bit("明天晴")), sent);
            Assert.Contains("32 38 2E 31", sent);

            // 没有数据：标签说明，不发送
            Helpers.Sql("delete from Minute_Zdz");
            // With Minute_Zdz empty the label must say so. After 300 ms nothing may have arrived
            // at the screen.
            MainForm.Do(() => Helpers.Call(led, "timer1_Tick", null, EventArgs.Empty));
            Assert.Contains("没有查询到数据", MainForm.Do(() => get<Label>("lbl_dbConnection").Text));
            System.Threading.Thread.Sleep(300);
            Assert.Equal(0, screen.Available);
        }

        [Fact]
        public void Buttons_SendFramesToScreen()
        {
            connectScreen();
            TextBox chinese = get<TextBox>("tb_chinese");
            TextBox bits = get<TextBox>("tb_16bit");
            LedCommand cmd = new LedCommand();

            // 这组数据的 CRC 为 A6 0F：A6 要转义，帧中只有帧尾是 5A
            MainForm.Do(() =>
            {
                get<TextBox>("tb_airTemp").Text = "23.3";
                get<TextBox>("tb_humidity").Text = "54";
                get<TextBox>("tb_airPressure").Text = "1013.2";
                get<TextBox>("tb_dataTime").Text = "2026-12-14 20:00:28";
                get<TextBox>("tb_windDirection").Text = "180";
                get<TextBox>("tb_windSpeed").Text = "2.4";
                get<TextBox>("tb_rainFall").Text = "0.5";
                chinese.Text = "明天晴";
                Helpers.Click(led, "btn_sendDatas_Click");
            });
            string sent = frame();
            Assert.EndsWith(" A6 01 0F 5A", sent);
            // Drops the 24-character head and the 3-character ' 5A', then adds a space so every
            // byte has the 'XX ' form used in CoreTests.
            string body = sent.Substring(24, sent.Length - 27) + " ";
            Assert.DoesNotContain("A5", body);
            Assert.DoesNotContain("5A", body);
            cmd.deframe(ref body);
            byte[] data = cmd.getBytes(body);
            // The CRC covers every unescaped byte before it and is stored low byte, then high
            // byte.
            int crc = cmd.crc16(data.Take(data.Length - 2).ToArray());
            Assert.Equal(crc & 0xFF, data[data.Length - 2]);
            Assert.Equal(crc >> 8, data[data.Length - 1]);
            Assert.Contains("32 33 2E 33", body);
            Assert.Contains(hex(cmd.chineseTo16bit("明天晴")), hex(body));

            // 转16进制、转中文
            MainForm.Do(() => { chinese.Text = "今天晴"; Helpers.Click(led, "btn_chineseTo16bit_Click"); });
            // Hex output is lowercase pairs, each followed by a space.
            Assert.Equal("bd f1 cc ec c7 e7 ", MainForm.Do(() => bits.Text));
            // The Chinese box is cleared first, so the text can only come back from the hex box.
            MainForm.Do(() => { chinese.Text = ""; Helpers.Click(led, "btn_16bitToChinese_Click"); });
            Assert.Equal("今天晴", MainForm.Do(() => chinese.Text));

            // The frame carries the bytes still held in the hex box.
            MainForm.Do(() => Helpers.Click(led, "btn_sendNews_Click"));
            Assert.Contains("BD F1 CC EC C7 E7", frame());

            // The hex box is sent exactly as written, A5 head and 5A tail included, with no added
            // framing or escaping.
            MainForm.Do(() => { bits.Text = "A5 A5 01 02 03 5A"; Helpers.Click(led, "btn_sendAll_Click"); });
            Assert.Equal("A5 A5 01 02 03 5A", frame());

            // Initialising sends two frames, which are read in order.
            MainForm.Do(() => Helpers.Click(led, "btn_initLedScreen_Click"));
            Assert.EndsWith("BC 7B 5A", frame());
            Assert.EndsWith("7E A4 5A", frame());

            // Selecting an item sends a brightness frame without any button press. The exact bytes
            // expected are fixed here.
            MainForm.Do(() => get<ComboBox>("cbo_screenLight").SelectedItem = "7");
            Assert.Equal("A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 06 A6 01 2A 5A", frame());

            // 计算校验码：亮度 1 那一帧的内容，CRC 为 26 28
            string shown = MainForm.Do(() =>
            {
                bits.Text = "01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 00 ";
                return Helpers.AnswerMessageBoxes(() => Helpers.Click(led, "btn_CRC_Click"));
            });
            Assert.Contains("26 28", shown);
        }

        [Fact]
        public void NoScreen_SenderSaysSo()
        {
            // With strLedREP empty, the form must report that no screen is connected. The saved
            // value is put back so later tests can still send to the open socket.
            string saved = Helpers.Field<string>(led, "strLedREP");
            typeof(frmLED).GetField("strLedREP", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(led, "");
            string shown = MainForm.Do(() => Helpers.AnswerMessageBoxes(() => Helpers.Click(led, "btn_sendDatas_Click")));
            Assert.Contains("LED大屏幕尚未连接上", shown);
            typeof(frmLED).GetField("strLedREP", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(led, saved);
        }
    }
}
