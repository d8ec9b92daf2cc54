/*
 * Static helpers that talk to the weather stations in the first module.Tznumber entries of
 * module.Tzcs, found by 站号 or 站名. The ...命令 methods only build command strings. Each wrapper
 * without that suffix builds one and hands it to sendCommand, which finds the station's
 * RemoteEndPoint and writes the ASCII bytes to the matching socket in dicSockets. The check
 * methods judge station health from timestamps kept on each Tzcs entry, using a 60-second limit
 * and a 60-second grace period after a station connects.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace brirarel
{
    public class collector
    {
        /// <summary>
        /// Keyed by the RemoteEndPoint string stored on a Tzcs entry. sendCommand looks sockets up
        /// here, so an entry must exist for each connected station.
        /// </summary>
        public static Dictionary<string, System.Net.Sockets.Socket> dicSockets = new Dictionary<string, System.Net.Sockets.Socket>(); // 存放Socket和台站号的对应关系

        public static bool checkStationNet(int i)
        {
            // Returns false only when heartbeat and weather data are both more than 60 seconds old
            // and the station connected at least 60 seconds ago. For example, heartbeat 90 s ago,
            // data 70 s ago and connection 5 minutes ago give false; the same with a connection 30
            // s ago gives true.
            TimeSpan tsHeart = DateTime.Now.Subtract(module.Tzcs[i].上次收到心跳符的时间);
            if (tsHeart.TotalSeconds > 60)   //上次收到心跳符的时间已经大于60秒
            {
                TimeSpan ts1 = DateTime.Now.Subtract(module.Tzcs[i].上次收到气象数据的时间);
                if (ts1.TotalSeconds > 60)   //上次收到气象数据的时间已经大于60秒
                {
                    if (DateTime.Now.Subtract(module.Tzcs[i].连接上系统的时间).TotalSeconds < 60)  //连接上系统的时间小于60秒（刚刚连接上）
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                { return true; }
            }
            else
            { return true; }
        }

        public static bool checkStationCollector(int i)
        {   //气象数据正常 true ,不正常 false
            // Same rule as checkStationNet but using only 最新数据时间: stale data counts as a fault
            // unless the station connected less than 60 seconds ago.
            TimeSpan ts1 = DateTime.Now.Subtract(module.Tzcs[i].最新数据时间);
            if (ts1.TotalSeconds > 60)   
            {
                if (DateTime.Now.Subtract(module.Tzcs[i].连接上系统的时间).TotalSeconds < 60)  
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            { return true; }
        }

        public static bool isConnected(String stationID)
        {
            // Only the first entry with this 站号 is checked. An empty RemoteEndPoint marks it as
            // disconnected, and an unknown ID also gives false.
            for (int i = 0; i < module.Tznumber; i++)
            {
                if (module.Tzcs[i].站号== stationID)
                {
                    if (module.Tzcs[i].RemoteEndPoint != "")
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            return false;
        }

        public static String getNameByID(String stationID)
        {
            // Stays an empty string when no entry has this 站号, so the log lines built from it then
            // show a blank name.
            String stationName = "";
            for (int i = 0; i < module.Tznumber; i++)
            {
                if (module.Tzcs[i].站号== stationID)
                {
                    stationName = module.Tzcs[i].站名;
                    break;
                }
            }
            return stationName;

        }
        public static String getIDByName(String stationName)
        {
            // With duplicate names the first entry wins; no match returns an empty string.
            String stationID = "";
            for (int i = 0; i < module.Tznumber; i++)
            {
                if (module.Tzcs[i].站名== stationName)
                {
                    stationID = module.Tzcs[i].站号;
                    break;
                }
            }
            return stationID;

        }
        public static void 通讯间隔设置(String stationID, int minutesInter)  //stationID: 站号
        {
            String 通讯间隔设置命令字 = 通讯间隔设置命令(minutesInter);
            sendCommand(通讯间隔设置命令字, stationID);
        }

        public static String 通讯间隔设置命令(int minutesInter)
        {
            // The interval is padded to two digits, so 5 gives "<C0105" followed by the zero run
            // and ">". A value of 100 or more adds a digit and lengthens the command.
            String 通讯间隔设置命令字 =
                                 "<C01" + String.Format("{0:00}", minutesInter) + "0000000000000000000000>";
            return 通讯间隔设置命令字;
        }

        public static Boolean 按分钟补要(String stationID, DateTime dt1, DateTime dt2)
        {
            String 按分钟补要命令字 = 按分钟补要命令(dt1, dt2);
            // This overload returns the send result; the other 按分钟补要 overloads discard it.
            return sendCommand(按分钟补要命令字, stationID);
        }
        public static String 按分钟补要命令(DateTime dt1, DateTime dt2)
        {
            // Both ends use yyyy-MM-dd HH:mm:ss on a 24-hour clock and are sent in the order
            // given.
            String 按分钟补要命令字 = 
                  "#FFFDo " + String.Format("{0:yyyy-MM-dd HH:mm:ss}", dt1)
                              + " " + String.Format("{0:yyyy-MM-dd HH:mm:ss}", dt2);
            return 按分钟补要命令字;
        }

        public static void 按分钟补要(String stationID, DateTime dt1, int minutesCount)
        {
            String 按分钟补要命令字 = 按分钟补要命令(dt1, minutesCount);
            sendCommand(按分钟补要命令字, stationID);
        }
        public static String 按分钟补要命令(DateTime dt1, int minutesCount)
        {
            // The window runs from dt1 to minutesCount minutes later. 10:00:00 with 15 gives
            // 10:00:00 to 10:15:00, and a negative count puts the later time first.
            String 按分钟补要命令字 = "#FFFDo " + String.Format("{0:yyyy-MM-dd HH:mm:ss}", dt1)
                                                          + " " + String.Format("{0:yyyy-MM-dd HH:mm:ss}", dt1.AddMinutes(minutesCount));
            return 按分钟补要命令字;
        }

        public static void 按分钟补要(String stationID, DateTime dt1)  //1分钟
        {
            String 按分钟补要命令字 = 按分钟补要命令(dt1);
            sendCommand(按分钟补要命令字, stationID);
        }
        public static String 按分钟补要命令(DateTime dt1)  //1分钟
        {
            // A one-minute window centred on dt1: 10:00:00 becomes 09:59:30 to 10:00:30.
            String 按分钟补要命令字 = "#FFFDo " + String.Format("{0:yyyy-MM-dd HH:mm:ss}", dt1.AddSeconds(-30))
                                                        + " " + String.Format("{0:yyyy-MM-dd HH:mm:ss}", dt1.AddSeconds(30));
            return 按分钟补要命令字;
        }

        public static String 读取通讯间隔命令()
        {
            String 读取通讯间隔命令字 = "<CR0010000000000000000000000>";
            return 读取通讯间隔命令字;
        }

        public static String 读取辐射传感器系数命令()
        {
            String 读取辐射传感器系数命令字 = "<CR1010000000000000000000000>";
            return 读取辐射传感器系数命令字;
        }
        public static String 读取红外传感器斜率系数命令()
        {
            String 读取红外传感器斜率系数命令字 = "<CR1020000000000000000000000>";
            return 读取红外传感器斜率系数命令字;
        }

        public static String 读取红外传感器截距系数命令()
        {
            String 读取红外传感器截距系数命令字 = "<CR1030000000000000000000000>";
            return 读取红外传感器截距系数命令字;
        }



        public static Boolean 对时(String stationID)  //stationID表示是向某个台站对时，如果是""表示向所有台站发送对时命令(F)
        {
            try
            {
                String 对时命令字 = 对时命令();
                // An empty stationID sends to every listed station in table order. sendCommand
                // reports per-station failures through its return value and the log, so this still
                // returns true when some or all sends fail. False comes only from an exception,
                // such as a null stationID.
                if (stationID.Length == 0)
                {

                    module.writeLog("-------向所有台站发送对时命令");
                    for (int i = 0; i < module.Tznumber; i++)
                    {
                        module.writeLog("向 " + module.Tzcs[i].站名 + "发送对时命令");
                        sendCommand(对时命令字, module.Tzcs[i].站号);

                    }
                }
                else
                {
                    module.writeLog("向" + collector.getNameByID(stationID) + "发送对时命令");
                    sendCommand(对时命令字, stationID);

                }
                return true;

            }
            catch (Exception)
            {
                return false;
            }

        }
        public static String 对时命令()
        {
            // Reads the local clock when built and writes it as 14 digits, yyyyMMddHHmmss, between
            // a fixed prefix and suffix. 对时 builds it once, so every station in a broadcast gets
            // the same time even if the sends take a while.
            String 对时命令字 = "<C0000" + String.Format("{0:yyyyMMddHHmmss}", DateTime.Now) + "10000001>";
            return 对时命令字;
        }

        public static void 读取上一条数据(String stationID)
        {
            module.writeLog(" 读取上一条数据 开始 ");
            module.writeLog("向" + collector.getNameByID(stationID) + "发送读取上一条数据的命令");
            String 读取上一条数据命令字 = 读取上一条数据命令();
            sendCommand(读取上一条数据命令字, stationID);
            module.writeLog(" 读取上一条数据 结束 ");
        }
        public static String 读取上一条数据命令()
        {
            String 读取上一条数据命令 = "<C00000000000000000000000000>";
            return 读取上一条数据命令;
        }

        public static void 按当前小时补要(String stationID, int hoursFromNow) //这个命令指的是相对于这个台站的当前时间向前推hoursFromNow
        {
            module.writeLog("向" + collector.getNameByID(stationID) + "发送按当前小时补要命令");
            String 按当前小时补要命令字 = 按当前小时补要命令(hoursFromNow);
            sendCommand(按当前小时补要命令字, stationID);
        }


        public static String 按当前小时补要命令(int hoursFromNow) //这个命令指的是相对于这个台站的当前时间向前推hoursFromNow
        {
            //hoursFromNow = 当前时间-hoursFromNow。
            //例如当前时间是2011-12-17（星期六）9:20
            //hoursFromNow是 00，就表示补数据2011-12-17 9:20
            //hoursFromNow是 01，就表示补数据2011-12-17 8:20
            //hoursFromNow是 02，就表示补数据2011-12-17 7:20
            String 按当前小时补要命令字
                                = "<C11" + String.Format("{0:00}", hoursFromNow) + "0000000000000000000000>";
            return 按当前小时补要命令字;
        }
        public static Boolean 按小时补要(String stationID, DateTime dt1, DateTime dt2)
        {
            module.writeLog("向" + collector.getNameByID(stationID) + "发送按小时补要命令");
            String 按小时补要命令字 = 按小时补要命令(dt1, dt2);
            return sendCommand(按小时补要命令字, stationID);
        }
        public static String 按小时补要命令(DateTime dt1, DateTime dt2)
        {
            // Same range text as 按分钟补要命令 with " 160" appended; that suffix is the only difference
            // between the hour and minute range requests.
            String 按小时补要命令字 =
                   "#FFFDo " + String.Format("{0:yyyy-MM-dd HH:mm:ss}", dt1)
                                   + " " + String.Format("{0:yyyy-MM-dd HH:mm:ss}", dt2) + " 160";
            return 按小时补要命令字;
        }

        /// <summary>
        /// The first station whose ID matches decides the result. An unknown ID returns false
        /// without writing to the log. Exactly the encoded command is sent. Any non-ASCII
        /// character would go out as '?'.
        /// </summary>
        public static Boolean sendCommand(String strCommand, String stationID)  //向台站发送控制命令
        {
            Byte[] byteMessage = Encoding.ASCII.GetBytes(strCommand);  //这里要使用.ASCII

            for (var i = 0; i < module.Tznumber; i++)
            {
                if (module.Tzcs[i].站号== stationID)  //找到站号对应的RemoteEndPoint
                {
                    var strRemoteEndPoint = module.Tzcs[i].RemoteEndPoint;
                    if (strRemoteEndPoint.Length > 0)
                    {
                        try
                        {
                            // The dictionary lookup sits inside the try, so an endpoint with no
                            // socket in dicSockets is logged as a send failure and returns false
                            // like a network error.
                            dicSockets[strRemoteEndPoint].Send(byteMessage, byteMessage.Length, System.Net.Sockets.SocketFlags.None);
                            var str = DateTime.Now + " " + module.Tzcs[i].站名 + " 命令发送成功 :" + strCommand;
                            module.writeLog(str);
                            return true;
                        }
                        catch (Exception ex)

                        {
                            module.writeLog("  命令发送失败：可能是网络问题--- " + ex.ToString());
                            return false;
                        }
                    }
                    else
                    {
                        // Logged with both 站号 and 站名 so the disconnected station can be
                        // identified.
                        var str = DateTime.Now + " , " + module.Tzcs[i].站号 + "  " + module.Tzcs[i].站名 + " 没有连接上，命令发送失败 ";
                        module.writeLog(str);
                        return false;
                    }
                }
            }
            return false;
        }

    }
}
