/*
 * Tracks the progress of a manual back-fill of minute or hour data for a station and turns
 * incoming device text into progress messages. getReady sets the shared static state (expected
 * count, start and end slot, counters, in-progress flag). getTotalString then cuts complete
 * records out of a buffered receive string and passes each piece to
 * checkThisStringKnowingHowManyDatasHasBeenSupplied, which reads the record time and updates the
 * done count. checkFinishedDatas reports completion and calls clear to reset everything. Because
 * this state is static, one back-fill is tracked at a time; the instance method supplyData_byHand
 * sends the requests through collector in timed pairs.
 */
using System;
using System.Collections.Generic;

namespace brirarel
{
    public class supplyData
    {
        public static bool 手工补要过程中;
        public static int 数据类型;  //值为0 表示分钟值 ，1表示小时值  ，-1表示无补要动作
        public static int 补要数量_需要完成;
        public static int 补要数量_已经完成;
        public static int 补要数量_空数据 = 0;
        public static int 补要数量_重复数据 = 0;
        public static int 补要数量_有效数据 = 0;

        //用于检验补要数据中重复的时次
        public static string 补要时间点_上一个;
        //用于检验补要数据中起始的时次
        public static DateTime 补要时间点_起始;
        //用于检验补要数据终止的时次
        public static DateTime 补要时间点_结束;

        //功能：处理手工寻找数据的动作：先取数据，然后写入，循环这个动作。
        public string stationID;
        /// <summary>
        /// Read in pairs: each even index is a start time and the next item its end time, so each
        /// pair is one request.
        /// </summary>
        public List<DateTime> timeListMissing;
        public void supplyData_byHand()
        {
            for (int i = 0; i < timeListMissing.Count; i += 2)
            {
                DateTime dt1 = timeListMissing[i];
                DateTime dt2 = timeListMissing[i + 1];

                // After a request is accepted the thread waits one second per minute of range plus
                // three seconds before the next pair. Example: 10:00 to 10:30 waits 33 seconds.
                if (collector.按分钟补要(stationID, dt1, dt2))
                {
                    TimeSpan T1 = dt2.Subtract(dt1);

                    int x1 = System.Convert.ToInt16(T1.TotalMinutes);

                    //系统休眠		
                    System.Threading.Thread.Sleep(x1 * 1000);
                    System.Threading.Thread.Sleep(3000);
                }
            }
        }
        /// <summary>
        /// 从长消息中截取一条完整的数据消息
        /// </summary>
        /// <param name="strLongMessage">长消息</param>
        /// <param name="strShow">展示的字符串</param>
        /// <returns>截取得到的短消息</returns>
        public static string getTotalString(ref string strLongMessage, ref string strShow)
        {
            // Splitting on both '>' and ']' drops the delimiters. A full record is three
            // consecutive pieces whose second character (or the third, for the first piece) is C,
            // D and E, with minimum lengths of 400, 50 and 200.
            string[] shortMsgs = strLongMessage.Split(new char[] { '>', ']' });

            for (int i = 0; i < shortMsgs.Length - 2; i++)
            {
                if (shortMsgs[i].Length > 400
                        && (shortMsgs[i].Substring(1, 1) == "C"
                        || shortMsgs[i].Substring(2, 1) == "C")
                        && shortMsgs[i + 1].Length > 50
                        && shortMsgs[i + 1].Substring(1, 1) == "D"
                        && shortMsgs[i + 2].Length > 200
                        && shortMsgs[i + 2].Substring(1, 1) == "E")
                {
                    // The three pieces are rejoined with ']', and everything after them is rebuilt
                    // into strLongMessage, also joined with ']', so the caller keeps the
                    // unconsumed tail for the next call.
                    string totalString = shortMsgs[i] + ']' + shortMsgs[i + 1] + ']' + shortMsgs[i + 2];
                    try
                    {
                        strLongMessage = shortMsgs[i + 3];

                        for (int j = i + 4; j < shortMsgs.Length; j++)
                        {
                            strLongMessage = strLongMessage + ']';
                            strLongMessage = strLongMessage + shortMsgs[j];
                        }
                    }
                    catch (Exception err)
                    {
                        // When the record ends at the last piece, shortMsgs[i + 3] does not exist
                        // and the buffer is emptied here.
                        strLongMessage = "";
                    }

                    try
                    {
                        // Progress parsing failures are only logged and leave strShow as it was,
                        // so the record is still returned.
                        strShow = checkThisStringKnowingHowManyDatasHasBeenSupplied(totalString);
                    }
                    catch (Exception err)
                    {
                        module.writeLog(" checkThisStringKnowingHowManyDatasHasBeenSupplied出错：  " + totalString);
                    }


                    return totalString;
                }
                else
                {
                    // Pieces that do not start a full record are still scanned for a time stamp,
                    // so progress can update from partial text; strShow ends up holding the result
                    // for the last piece scanned.
                    try
                    {
                        strShow = checkThisStringKnowingHowManyDatasHasBeenSupplied(shortMsgs[i]);
                    }
                    catch (Exception err)
                    {
                        module.writeLog(" checkThisStringKnowingHowManyDatasHasBeenSupplied出错：  " + shortMsgs[i]);
                    }
                }
            }
            // No full record was found, so the buffer is left untouched and more text can be
            // appended to it.
            return "";
        }
        public static string checkThisStringKnowingHowManyDatasHasBeenSupplied(string shortMsgs)
        {
            //检验shortMsgs中是否含有新的数据时间信息以判断补要动作是否开展，已经开展了多少
            if (shortMsgs.Contains("[C") && 手工补要过程中)
            {
                // The time stamp is 12 characters, yyyyMMddHHmm, starting 7 characters after "[C".
                int indexdt = shortMsgs.IndexOf("[C") + 7;
                string strDT = shortMsgs.Substring(indexdt, 12);

                DateTime dt = new DateTime(System.Convert.ToInt16(strDT.Substring(0, 4)),
                            System.Convert.ToInt16(strDT.Substring(4, 2)),
                            System.Convert.ToInt16(strDT.Substring(6, 2)),
                            System.Convert.ToInt16(strDT.Substring(8, 2)),
                            System.Convert.ToInt16(strDT.Substring(10, 2)), 0);

                // Example for minute data starting at 10:00: a record at 10:05 gives 5 minutes, so
                // the done count becomes 6.
                TimeSpan T1 = dt.Subtract(补要时间点_起始);

                // Progress is the number of slots from the start time to this message's time,
                // counted inclusively, so this message is already in it.
                if (数据类型 == 1)
                {
                    补要数量_已经完成 = System.Convert.ToInt16(T1.TotalHours) + 1;
                }
                else if (数据类型 == 0)
                {
                    补要数量_已经完成 = System.Convert.ToInt16(T1.TotalMinutes) + 1;
                }

                // Ordinal comparison of the fixed-width stamps orders them by time, so only a
                // stamp later than the previous one counts as new. Repeats skip the empty-data
                // check and the progress text.
                if (string.Compare(strDT, 补要时间点_上一个) > 0)
                {
                    // A record shorter than 30 characters carries a time but no values and is
                    // counted as empty.
                    if (shortMsgs.Length < 30)
                    {
                        module.writeLog(shortMsgs + " ，没有实际数据 ");
                        补要数量_空数据++;
                        module.writeLog(" supplyData.补要数量_空数据 = " + 补要数量_空数据);
                    }

                    补要时间点_上一个 = strDT;
                    //单线程下没有必要判重，以后改用多线程时，这里将会成为瓶颈，因为要判重所以需要排队
                    string strshow = "补要过程进行中...当前进行到 " + 补要数量_已经完成 + "/" + 补要数量_需要完成;
                    try
                    {
                        //最后一个时次也要检验补要动作是否完成
                        string strFinished = checkFinishedDatas(strDT);
                        // When completion is detected, the summary replaces the progress text, and
                        // clear has already reset the state.
                        return strFinished.Length > 0 ? strFinished : strshow;
                    }
                    catch (Exception err)
                    {
                        module.writeLog(" frmSearchData.ActiveForm.Text = 补要过程进行中...出问题 \r\n " + err.ToString());
                    }

                }

                //检验补要动作是否完成
                string str = checkFinishedDatas(strDT);

                if (str.Length > 0)
                {
                    return str;
                }
            }
            return "";
        }
        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝以下是一些准备逻辑＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        public static void getTimesCount_Hour(DateTime dt1, DateTime dt2, ref DateTime dtMin, ref DateTime dtMax, ref int betweenCount)
        {
            // Rounds the start up to the next whole hour unless it is already on one, rounds the
            // end down, then counts both ends. Example: 08:20 to 11:40 gives 09:00 to 11:00, 3
            // hours; a start of 23:30 rolls over to 00:00 of the next day.
            if (dt1.Minute == 0 && dt1.Second == 0)
            {
                dtMin = dt1;
            }
            else
            {
                if (dt1.Hour < 23)
                {
                    dtMin = new DateTime(dt1.Year, dt1.Month, dt1.Day, dt1.Hour + 1, 0, 0);
                }
                else
                {
                    dtMin = new DateTime(dt1.Year, dt1.Month, dt1.Day, 0, 0, 0).AddDays(1);
                }
            }
            dtMax = new DateTime(dt2.Year, dt2.Month, dt2.Day, dt2.Hour, 0, 0);

            TimeSpan T1 = dtMax.Subtract(dtMin);
            betweenCount = System.Convert.ToInt16(T1.TotalHours) + 1;
        }
        public static void getTimesCount_Minute(DateTime dt1, DateTime dt2, ref DateTime dtMin, ref DateTime dtMax, ref int betweenCount)
        {
            // Same rounding by minute. Example: 10:00:30 to 10:05:10 gives 10:01 to 10:05, 5
            // minutes; a start at xx:59 with seconds rolls over to the next hour.
            if (dt1.Second == 0)
            {
                dtMin = dt1;
            }
            else
            {
                if (dt1.Minute < 59)
                {
                    dtMin = new DateTime(dt1.Year, dt1.Month, dt1.Day, dt1.Hour, dt1.Minute + 1, 0);
                }
                else
                {
                    dtMin = new DateTime(dt1.Year, dt1.Month, dt1.Day, dt1.Hour, 0, 0).AddHours(1);
                }
            }
            dtMax = new DateTime(dt2.Year, dt2.Month, dt2.Day, dt2.Hour, dt2.Minute, 0);

            TimeSpan T1 = dtMax.Subtract(dtMin);
            betweenCount = System.Convert.ToInt32(T1.TotalMinutes) + 1;
        }
        /// <summary>
        /// Starts a back-fill with the count taken from the rounded range, and stores the rounded
        /// times as the start and end slots used for progress and completion. Passing dtMin and
        /// dtMax by ref overwrites these parameters, not the caller's values.
        /// </summary>
        public static void getReady(DateTime dtMin, DateTime dtMax, bool isHourData)
        {
            手工补要过程中 = true;
            if (isHourData)
            {
                数据类型 = 1;
                getTimesCount_Hour(dtMin, dtMax, ref dtMin, ref dtMax, ref 补要数量_需要完成);
            }
            else
            {
                数据类型 = 0;
                getTimesCount_Minute(dtMin, dtMax, ref dtMin, ref dtMax, ref 补要数量_需要完成);
            }
            补要数量_已经完成 = 0;
            补要数量_有效数据 = 0;
            补要数量_空数据 = 0;

            // An empty previous stamp compares lower than any stamp, so the first record always
            // counts as new.
            补要时间点_上一个 = "";
            补要时间点_起始 = dtMin;
            补要时间点_结束 = dtMax;
        }
        /// <summary>
        /// Overload for callers that already know the slot count; the times are stored as given,
        /// without rounding.
        /// </summary>
        public static void getReady(DateTime dtMin, DateTime dtMax, bool isHourData, int betweenTimespansCount)
        {
            手工补要过程中 = true;
            if (isHourData)
            {
                数据类型 = 1;
            }
            else
            {
                数据类型 = 0;
            }
            补要数量_需要完成 = betweenTimespansCount;
            补要数量_已经完成 = 0;
            补要数量_有效数据 = 0;
            补要数量_空数据 = 0;

            补要时间点_上一个 = "";
            补要时间点_起始 = dtMin;
            补要时间点_结束 = dtMax;
        }
        /// <summary>
        /// With the flag off, checkThisStringKnowingHowManyDatasHasBeenSupplied and
        /// checkFinishedDatas return empty strings until getReady runs again. The start slot keeps
        /// its value.
        /// </summary>
        public static void clear()
        {
            手工补要过程中 = false;
            数据类型 = -1;
            补要数量_需要完成 = 0;
            补要数量_已经完成 = 0;
            补要数量_空数据 = 0;
            补要数量_重复数据 = 0;
            补要数量_有效数据 = 0;

            补要时间点_上一个 = "";
            补要时间点_结束 = new DateTime();
        }
        public static string checkFinishedDatas(string strDT)
        {
            if (!手工补要过程中)
            {
                return "";
            }

            // The run is finished when the done count reaches the expected count, or when the
            // record stamp equals the end slot written in the same yyyyMMddHHmm form. In either
            // case the summary is built before clear zeroes the counters.
            if (补要数量_已经完成 == 补要数量_需要完成
                || strDT == string.Format("{0:yyyyMMddHHmm}", 补要时间点_结束))
            {
                string str = " 补要过程全部完成，共获取 "
                   + 补要数量_已经完成 + " 条数据，其中：空数据 "
                   + 补要数量_空数据 + " 条\r\n";
                clear();
                return str;
            }
            else

                return "";
        }
    }
}
