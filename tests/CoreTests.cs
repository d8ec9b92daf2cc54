/*
 * Unit tests for the logic that needs no database: the LED frame encoder and its CRC, splitting
 * received collector text into records, minute and hour slot counting, backfill progress, record
 * parsing and soil-moisture conversion with a station's curve, collector command strings, station
 * link checks and form rescaling. Several tests write static state that other test classes also
 * use, such as module.Tzcs[0] and module.Tznumber. They therefore depend on the assembly-wide
 * setting in Helpers that turns off parallel test runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brirarel;
using Xunit;

namespace tests
{
    public class CoreTests
    {
        [Fact]
        public void LedFrame_EscapesBodyAndCarriesCrcOfRawBytes()
        {
            LedCommand led = new LedCommand();
            // The result is one string of space-separated hex pairs. The tests below slice it by
            // character counts, three characters per byte.
            string frame = led.get16bitString("28.1", "54", "1013.2", new DateTime(2024, 1, 5, 9, 8, 7), "180", "2.4", "0.5", "测试");

            Assert.StartsWith("A5 A5 A5 A5 A5 A5 A5 A5 ", frame);
            Assert.EndsWith(" 5A", frame);
            // Eight leading 'A5 ' pairs take 24 characters. Removing only the two characters of
            // the '5A' tail leaves the body ending in a space, so every byte in body keeps its 'XX
            // ' form.
            string body = frame.Substring(24, frame.Length - 24 - 2);
            // The last two bytes before the tail are the CRC, low byte first, as the check below
            // compares. crcText is compared as raw hex, so this input must give CRC bytes that the
            // escaping leaves alone; in LedTests an A6 byte comes out as 'A6 01'.
            string crcText = body.Substring(body.Length - 6);
            body = body.Substring(0, body.Length - 6);
            // A5 marks the frame start and 5A its end, so neither may appear inside the body.
            // ToUpper matters because chineseTo16bit writes lowercase hex, as LedTests expects
            // with 'bd f1 …'.
            Assert.DoesNotContain("A5 ", body.ToUpper());
            Assert.DoesNotContain("5A ", body.ToUpper());

            // deframe undoes the escaping in place. The CRC is then computed over the unescaped
            // bytes and must match the transmitted pair.
            led.deframe(ref body);
            int crc = led.crc16(led.getBytes(body));
            Assert.Equal(string.Format("{0:X2} {1:X2} ", crc & 0xFF, (crc >> 8) & 0xFF), crcText);
            // 气温 28.1、湿度 54、气压 1013.2 以定宽 ASCII 写在各自的标签后
            Assert.Contains("CE C2 B6 C8 3A 20 20 20 20 20 20 20 20 20 20 20 32 38 2E 31 ", body);
            Assert.Contains("CA AA B6 C8 3A 20 20 20 20 20 20 20 20 20 20 20 20 35 34 ", body);
            Assert.Contains("C6 F8 D1 B9 3A 20 20 20 20 20 20 20 20 31 30 31 33 2E 32 ", body);
            Assert.Contains(led.chineseTo16bit("测试"), body);
            // 小于 0x10 的字节（换行）也是两位
            Assert.Equal("测\r\n试", led.chineseFrom16bit(led.chineseTo16bit("测\r\n试")));
        }

        [Fact]
        public void Crc16_KnownValue()
        {
            // CRC-16/MODBUS 的 "123456789" 为 0x4B37，初值为 0 时为 0xBB3D
            Assert.Equal(0xBB3D, new LedCommand().crc16(System.Text.Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void GetTotalString_AssemblesRecordAndKeepsRest()
        {
            Helpers.NewWorkDir();
            supplyData.clear();
            string record = Helpers.Sample("农田站");
            string[] pieces = record.Split(']');
            // An incomplete record: the first piece, an extra empty bracket pair, then only the
            // first 10 characters of the second piece. getTotalString must return an empty string
            // for it.
            string longMsg = pieces[0] + "][" + "]" + pieces[1].Substring(0, 10);
            string show = "";
            Assert.Equal("", supplyData.getTotalString(ref longMsg, ref show));

            // A full record of three ']'-terminated pieces, followed by the start of the next
            // message. The record comes back without its final ']', and longMsg keeps only the
            // unconsumed '<C0000'.
            longMsg = pieces[0] + "]" + pieces[1] + "]" + pieces[2] + "]<C0000";
            string total = supplyData.getTotalString(ref longMsg, ref show);
            Assert.Equal(pieces[0] + "]" + pieces[1] + "]" + pieces[2], total);
            Assert.Equal("<C0000", longMsg);
        }

        [Fact]
        public void TimeCounts_RoundToWholeMinutesAndHours()
        {
            DateTime a = new DateTime(), b = new DateTime();
            int n = 0;
            // From 10:20:30 to 10:25:10, the first whole minute inside the span is 10:21:00. Five
            // minute slots (10:21 to 10:25) are counted.
            supplyData.getTimesCount_Minute(new DateTime(2024, 1, 5, 10, 20, 30), new DateTime(2024, 1, 5, 10, 25, 10), ref a, ref b, ref n);
            Assert.Equal(new DateTime(2024, 1, 5, 10, 21, 0), a);
            Assert.Equal(5, n);
            // From 23:20 to 02:10 the next day, the first whole hour is 00:00, and three hours
            // (00, 01, 02) fall inside. The end output b is not checked.
            supplyData.getTimesCount_Hour(new DateTime(2024, 1, 5, 23, 20, 0), new DateTime(2024, 1, 6, 2, 10, 0), ref a, ref b, ref n);
            Assert.Equal(new DateTime(2024, 1, 6, 0, 0, 0), a);
            Assert.Equal(3, n);
        }

        [Fact]
        public void BackfillProgress_CountsAndFinishes()
        {
            Helpers.NewWorkDir();
            // A request from 10:00 to 10:02 with the last argument false expects three slots,
            // 10:00, 10:01 and 10:02, with both ends counted.
            supplyData.getReady(new DateTime(2024, 1, 5, 10, 0, 0), new DateTime(2024, 1, 5, 10, 2, 0), false);
            Assert.Equal(3, supplyData.补要数量_需要完成);
            // 进度从起点数到该时次（含两端）
            Assert.Contains("1/3", supplyData.checkThisStringKnowingHowManyDatasHasBeenSupplied("[C12345202401051000"));
            // Reporting the same time again gives no progress text, so the slot is not counted
            // twice.
            Assert.Equal("", supplyData.checkThisStringKnowingHowManyDatasHasBeenSupplied("[C12345202401051000"));
            // 10:01 is marked through checkFinishedDatas without any data text. Together with the
            // empty 10:02, this gives the two empty records in the final message.
            Assert.Equal("", supplyData.checkFinishedDatas("202401051001"));
            // 最后一个时次是空数据，也结束补要
            Assert.Contains("共获取 3 条数据，其中：空数据 2 条", supplyData.checkThisStringKnowingHowManyDatasHasBeenSupplied("[C12345202401051002"));
            // Finishing the last slot must also clear the 手工补要过程中 flag.
            Assert.False(supplyData.手工补要过程中);
        }

        [Fact]
        public void PartOneStringC_ParsesSampleWithStationCurve()
        {
            // PART_One_StringC takes a station index, so station 0 must be set before parsing.
            module.Tzcs[0] = Helpers.Station("12345", "一号站", "AB01");
            module.datatype_DZZ3 dt = module.PART_One_StringC(Helpers.Sample("农田站"), 0);
            Assert.Equal(new DateTime(2017, 6, 4, 0, 0, 0), dt.数据时间);
            Assert.Equal(28.1f, dt.气温1, 3);
            Assert.Equal(54f, dt.湿度1);
            Assert.Equal(11.5f, dt.电源电压, 3);
            // A sample cut to 300 characters must throw ArgumentOutOfRangeException rather than
            // return a partial record.
            Assert.Throws<ArgumentOutOfRangeException>(() => module.PART_One_StringC(Helpers.Sample("农田站").Substring(0, 300), 0));
        }

        [Fact]
        public void MoistureConversions_FollowStationSoil()
        {
            module.TZCS_type t = Helpers.Station("12345", "一号站", "AB01");
            module.datatype_DZZ3 dt = new module.datatype_DZZ3();
            dt.当前平均电压[0] = 150;
            dt.小时平均电压[0] = 5000;
            // The expected figures fit weight content as volumetric content over bulk density 1.5
            // (7.5 / 1.5 = 5). They also fit relative humidity as weight content over field
            // capacity 25 (5 / 25 = 20%).
            module.calculateSomeParameters(ref dt, t);
            Assert.Equal(7.5f, dt.当前体积含水率[0], 3);
            Assert.Equal(5f, dt.当前重量含水率[0], 3);
            Assert.Equal(20f, dt.当前相对湿度[0], 3);
            Assert.Equal(4.5f, dt.当前水分贮存量[0], 3);
            // 超出曲线的电压得 0
            Assert.Equal(0f, dt.小时体积含水率[0]);
        }

        [Fact]
        public void StationPosition_AndCurve()
        {
            module.TZCS_type t = Helpers.Station("12345", "一号站", "AB01");
            // 1163020 is read as degrees, minutes and seconds: 116 + 30/60 + 20/3600 = 116.5056.
            // 395400 gives 39 + 54/60 = 39.9.
            Assert.Equal(116.5056f, t.longitude, 3);
            Assert.Equal(39.9f, t.latitude, 3);
            // [0, 1] is the second value of the first layer's curve string '0,100,200,…'.
            Assert.Equal(100f, t.土壤曲线[0, 1]);
            Assert.Equal(100f, t.土壤曲线[8, 20]);
            // One non-numeric entry in any layer's curve string must make Part_Trqx throw
            // FormatException.
            t.土壤曲线字符串[1] = "1,x";
            Assert.Throws<FormatException>(() => t.Part_Trqx());
        }

        [Fact]
        public void CollectorCommands()
        {
            // '<C01' is followed by the two-digit value, then 22 zeros, all inside angle brackets.
            // The hour-backfill command below has the same fixed length.
            Assert.Equal("<C0105" + new string('0', 22) + ">", collector.通讯间隔设置命令(5));
            Assert.Equal("<C1103" + new string('0', 22) + ">", collector.按当前小时补要命令(3));
            // With a count, the range runs from the start time to start plus that many minutes (15
            // gives 10:15). Without a count, it spans 30 seconds either side of the time.
            Assert.Equal("#FFFDo 2024-01-05 10:00:00 2024-01-05 10:15:00", collector.按分钟补要命令(new DateTime(2024, 1, 5, 10, 0, 0), 15));
            Assert.Equal("#FFFDo 2024-01-05 09:59:30 2024-01-05 10:00:30", collector.按分钟补要命令(new DateTime(2024, 1, 5, 10, 0, 0)));
            // The hour-backfill command always ends in ' 160', whatever times are passed.
            Assert.EndsWith(" 160", collector.按小时补要命令(DateTime.Now, DateTime.Now));
            // Fourteen digits sit between '<C0000' and the fixed tail '10000001'.
            Assert.Matches(@"^<C0000\d{14}10000001>$", collector.对时命令());
        }

        [Fact]
        public void StationNetAndCollectorChecks()
        {
            module.Tznumber = 1;
            module.Tzcs[0] = Helpers.Station("12345", "一号站", "AB01");
            // Connected five minutes ago with no heartbeat recorded, the link must count as down.
            module.Tzcs[0].连接上系统的时间 = DateTime.Now.AddMinutes(-5);
            Assert.False(collector.checkStationNet(0));
            module.Tzcs[0].上次收到心跳符的时间 = DateTime.Now.AddSeconds(-30);
            Assert.True(collector.checkStationNet(0));
            // The collector check fails until 最新数据时间 is recent, even while the network check
            // passes.
            Assert.False(collector.checkStationCollector(0));
            module.Tzcs[0].最新数据时间 = DateTime.Now;
            Assert.True(collector.checkStationCollector(0));
            // A connection made just now passes with no heartbeat at all, unlike the
            // five-minute-old one above.
            module.Tzcs[0].连接上系统的时间 = DateTime.Now;
            module.Tzcs[0].上次收到心跳符的时间 = new DateTime();
            Assert.True(collector.checkStationNet(0));
            // isConnected is false here even though the station is configured and its checks pass.
            Assert.False(collector.isConnected("12345"));
            // Puts the station count back for the next tests, which share this static state.
            // Tzcs[0] itself is left in place.
            module.Tznumber = 0;
        }

        [Fact]
        public void ChangableForm_RescalesFromOriginal()
        {
            Helpers.OnUi(() =>
            {
                using (changableForm frm = new changableForm())
                {
                    frm.Width = 800; frm.Height = 600;
                    Button b = new Button { Width = 120, Height = 30, Left = 8, Top = 40 };
                    frm.Controls.Add(b);
                    // Later resizes are scaled from the layout stored here.
                    frm.recordOriginalXY();
                    // The ratio 1000 / 800 = 1.25 turns width 120 into 150 and left 8 into 10,
                    // while height stays 30 because the height did not change. Setting the same
                    // width a second time must not scale again.
                    frm.Width = 1000;
                    frm.Width = 1000;
                    Assert.Equal(150, b.Width);
                    Assert.Equal(10, b.Left);
                    Assert.Equal(30, b.Height);
                }
            });
        }
    }
}
