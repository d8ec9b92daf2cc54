/*
 * Reports how complete a station's stored data is by comparing row counts from db with the number
 * of minute or hour slots expected in a time window. The two integrity methods take the window
 * from module's program start time up to now, limited to the last 24 hours for minutes or the last
 * 3 days for hours, and return an "existing/expected" string. The remaining methods count rows for
 * the previous clock hour or the previous day, or test whether one on-the-hour time already has a
 * row. All members are static and keep no state of their own.
 */
using System;
using System.Collections.Generic;

namespace brirarel
{
    class searchData
    {
         #region 检查数据的完整性
        /// <summary>
        /// i indexes module.Tzcs to pick the station number. Example: started at 10:00 and now
        /// 10:30 gives 30 minutes, so the expected count is 31 because both endpoints are counted.
        /// </summary>
        public static string checkDatasIntegrity_minute(int i)
        {
            DateTime dtBegin = module.软件开始运行的时间;
            DateTime dtEnd = DateTime.Now;

            if (dtEnd.Subtract(dtBegin).TotalHours > 24)
            {
                dtBegin = DateTime.Now.AddHours(-24);
            }

            //使用的是Convert.ToInt16的转换函数，因为它会进行四舍五入，确保两位的最后一位不丢失精度；　　
            int totalCount = (System.Convert.ToInt16(dtEnd.Subtract(dtBegin).TotalMinutes) + 1);

            // The false flag selects minute rows here; the hour variant passes true.
            int existCount = db.getDatasCountBetween(dtBegin, dtEnd, module.Tzcs[i].站号, false);

            return existCount + "/" + totalCount;
        }
        public static string checkDatasIntegrity_hour(int i)
        {
            DateTime dtBegin = module.软件开始运行的时间;
            DateTime dtEnd = DateTime.Now;

            //小时值数据只保存3天内的
            if (dtEnd.Subtract(dtBegin).TotalHours > 72)
            {
                dtBegin = DateTime.Now.AddDays(-3);
            }

            // Expected hours run from the first whole hour at or after the start to the last whole
            // hour at or before now. Example: start 08:20 and now 11:40 give 09:00 to 11:00, 3
            // slots; a start of 08:00 keeps 08:00 and gives 4.
            DateTime dtBegin_hour = new DateTime(dtBegin.Year, dtBegin.Month, dtBegin.Day, dtBegin.Hour, 0, 0).AddHours(1);
            if (dtBegin.Minute == 0)
            {
                dtBegin_hour = dtBegin_hour.AddHours(-1);
            }

            DateTime dtEnd_hour = new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, dtEnd.Hour, 0, 0);

            int totalCount = (System.Convert.ToInt16(dtEnd_hour.Subtract(dtBegin_hour).TotalHours) + 1);

            // The count query still uses the raw start and end, not the rounded hours.
            int existCount = db.getDatasCountBetween(dtBegin, dtEnd, module.Tzcs[i].站号, true);

            return existCount + "/" + totalCount;
        }
        #endregion

        #region
        //检查某一整点时次是否已有数据
        public static bool checkLastHourData(string staNo,DateTime dt)
        {
            // Truncating to the hour means any minutes or seconds in dt are ignored.
            DateTime dtBegin = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0);
            int c = db.getDatasCountAt(dtBegin, staNo);
            if (c > 0)
            {
                return true;
            }
            else 
            {
                return false;
            }
        }
        //检查最近一小时的数据完整性
        public static List<DateTime> getLastHour60mLostDatasTime(string staNo,DateTime dt)
        {
            List<DateTime> timeLost = new List<DateTime>();
            // Steps back one hour so the window is the whole previous clock hour, :00 through :59,
            // which is 60 minute slots.
            dt = dt.AddHours(-1);
            DateTime dtBegin=new DateTime(dt.Year,dt.Month,dt.Day,dt.Hour,0,0);
            DateTime dtEnd=new DateTime(dt.Year,dt.Month,dt.Day,dt.Hour,59,0);
            int c = db.getDatasCountBetween(dtBegin,dtEnd,staNo,false);
            if (c < 60)
            {
            }
            return timeLost;
        }
        //返回最近一小时的分钟值数据条数
        public static int getLastHour60mDatas(string staNo,DateTime dt)
        {
            dt = dt.AddHours(-1);
            DateTime dtBegin = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0);
            DateTime dtEnd = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 59, 0);
            int c = db.getDatasCountBetween(dtBegin, dtEnd, staNo, false);
            return c;
        }
        /// <summary>
        /// Counts hour rows for the previous calendar day, 00:00 through 23:00, so a complete day
        /// gives 24.
        /// </summary>
        public static int getLastDay24hDatas(string staNo, DateTime dt)
        {
            dt = dt.AddDays(-1);
            DateTime dtBegin = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
            DateTime dtEnd = new DateTime(dt.Year, dt.Month, dt.Day, 23, 0, 0);
            int c = db.getDatasCountBetween(dtBegin, dtEnd, staNo, true);
            return c;
        }
        #endregion
    }
}
