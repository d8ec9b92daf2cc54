/*
 * Database tests for station settings and measurement records, run against the server named in
 * Helpers.Connection. xUnit runs the constructor before each test. It makes a fresh work
 * directory, sets the connection through Helpers.UseDatabase, empties the tables and registers
 * station '12345' at index 0, so each test starts with one station and no rows. The tests cover
 * connection checks, saving and reloading station settings, storing and finding records, counting
 * and listing by time range with gap finding, and deleting old rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brirarel;
using Xunit;

namespace tests
{
    public class DbTests
    {
        public DbTests()
        {
            Helpers.NewWorkDir();
            Helpers.UseDatabase();
            module.Tznumber = 1;
            module.Tzcs[0] = Helpers.Station("12345", "一号站", "AB01");
        }

        [Fact]
        public void TestConnect_TrueOnStandIn_FalseWithErrorWhenDown()
        {
            // A port with nothing listening must give false and show a message naming
            // SqlException. AnswerMessageBoxes closes that box, so the call returns instead of
            // waiting on it.
            Assert.True(db.Test_database_connect(Helpers.Connection));
            bool ok = true;
            string shown = Helpers.AnswerMessageBoxes(() => ok = db.Test_database_connect("Data Source=127.0.0.1,14339;User ID=sa;Password=sa;Connect Timeout=2"));
            Assert.False(ok);
            Assert.Contains("SqlException", shown);
            // 没有的数据库不能登录
            shown = Helpers.AnswerMessageBoxes(() => ok = db.Test_database_connect(Helpers.Connection.Replace("weather", "nosuchdb")));
            Assert.False(ok);
            Assert.Contains("nosuchdb", shown);
            // Failed checks must not change strDestCnn, which still holds the string set by
            // UseDatabase.
            Assert.Equal(Helpers.Connection, db.strDestCnn);
        }

        [Fact]
        public void StationSettings_SaveThenRead()
        {
            module.Tzcs[0].经度_度分秒 = "1163020";
            db.save_tzcs_db(0);
            // The in-memory station is dropped and the count zeroed. The values checked next can
            // then only come from what read_tzcs_db loads.
            module.Tzcs[0] = null;
            module.Tznumber = 0;
            Assert.True(db.read_tzcs_db());
            Assert.Equal(1, module.Tznumber);
            Assert.Equal("一号站", module.Tzcs[0].站名);
            Assert.Equal("AB01", module.Tzcs[0].标识符);
            // Besides the stored text fields, the rebuilt station must again carry the bulk
            // density, the longitude derived from 1163020 and the parsed soil curve.
            Assert.Equal(1.5f, module.Tzcs[0].土壤容重[0]);
            Assert.Equal(116.5056f, module.Tzcs[0].longitude, 3);
            Assert.Equal(100f, module.Tzcs[0].土壤曲线[0, 1]);
            // After the station is deleted, reading still succeeds but yields zero stations.
            db.delete_Tz_Database("12345");
            Assert.True(db.read_tzcs_db());
            Assert.Equal(0, module.Tznumber);
        }

        [Fact]
        public void Record_StoredFoundAndReadBackUnderAliases()
        {
            DateTime t = new DateTime(2024, 1, 5, 10, 0, 0);
            module.datatype_DZZ3 rec = Helpers.Record(0, t);
            // The same record is missing before the save and found after it. isThisTimeInDB finds
            // it by station index 0 and time alone.
            Assert.False(db.isThisDataInDB(rec));
            db.Save_TzData_db(rec);
            Assert.True(db.isThisDataInDB(rec));
            Assert.True(db.isThisTimeInDB(0, t));

            // The dictionary is keyed by display names, such as 气温 for the field 气温1, and holds
            // numbers as text, such as '28.1'.
            Dictionary<string, string> d = db.getNewestDataFromDB_Dictionary("12345");
            Assert.Equal(t, Convert.ToDateTime(d["数据时间"]));
            Assert.Equal("28.1", d["气温"]);
            Assert.Equal("54", d["湿度"]);
            Assert.Equal("11.5", d["电源电压"]);
            Assert.True(d.ContainsKey("2分钟平均风向"));
            // An unknown station gives an empty dictionary rather than null.
            Assert.Empty(db.getNewestDataFromDB_Dictionary("99999"));

            // 按存入时的列名读回整条记录
            module.datatype_DZZ3 back = db.getNewestDataFromDB("12345");
            Assert.Equal(t, back.数据时间);
            Assert.Equal(rec.气温1, back.气温1, 3);
            Assert.Equal(rec.湿度1, back.湿度1);
            Assert.Equal(rec.极大风速1, back.极大风速1, 3);
            Assert.Equal(rec.气温3最大, back.气温3最大, 3);
        }

        /// <summary>
        /// Saves the same sample record for station index 0 once per time, so the rows differ only
        /// in 数据时间.
        /// </summary>
        private void storeAt(params DateTime[] times)
        {
            foreach (DateTime t in times)
            {
                db.Save_TzData_db(Helpers.Record(0, t));
            }
        }

        [Fact]
        public void Queries_CountListAndTablesBetweenTimes()
        {
            // h is 09:00. The stored times are 09:58, 09:59, 10:00, 10:01, 10:04 and 11:00.
            DateTime h = new DateTime(2024, 1, 5, 9, 0, 0);
            storeAt(h.AddMinutes(58), h.AddMinutes(59), h.AddMinutes(60), h.AddMinutes(61), h.AddMinutes(64), h.AddMinutes(120));
            // In minute mode, 09:58 to 10:04 counts five rows, with both ends included. In hour
            // mode, 09:00 to 12:00 counts only the whole-hour rows, 10:00 and 11:00.
            Assert.Equal(5, db.getDatasCountBetween(h.AddMinutes(58), h.AddMinutes(64), "12345", false));
            Assert.Equal(2, db.getDatasCountBetween(h, h.AddHours(3), "12345", true));
            // Only an exact time matches: 10:00 has one row and 10:02 none.
            Assert.Equal(1, db.getDatasCountAt(h.AddHours(1), "12345"));
            Assert.Equal(0, db.getDatasCountAt(h.AddMinutes(62), "12345"));

            List<DateTime> list = db.getDataTimeListBetween(h.AddMinutes(58), h.AddMinutes(64), "12345", false);
            Assert.Equal(new[] { h.AddMinutes(58), h.AddMinutes(59), h.AddMinutes(60), h.AddMinutes(61), h.AddMinutes(64) }, list);
            // 10:02、10:03 缺：两头各扩一分钟
            Assert.Equal(new[] { h.AddMinutes(61), h.AddMinutes(64) }, db.getDataTimeListMissIn(h.AddMinutes(58), h.AddMinutes(64), "12345", false));
            // 整点数据按小时找缺口：12:00、13:00 缺
            Assert.Equal(new[] { h.AddHours(2), h.AddHours(5) }, db.getDataTimeListMissIn(h.AddHours(1), h.AddHours(4), "12345", true));

            // The last flag sets the order. false is ascending, so the first row is 09:58; true is
            // descending, so the first row is 10:04.
            DataTable up = db.getDataTableBetween(h.AddMinutes(58), h.AddMinutes(64), "12345", false, false);
            DataTable down = db.getDataTableBetween(h.AddMinutes(58), h.AddMinutes(64), "12345", false, true);
            Assert.Equal(5, up.Rows.Count);
            Assert.Equal(h.AddMinutes(58), up.Rows[0]["数据时间"]);
            Assert.Equal(h.AddMinutes(64), down.Rows[0]["数据时间"]);
            Assert.Equal(2, db.getDataTableBetween(h, h.AddHours(3), "12345", true, false).Rows.Count);
            // The single row at 10:00 must carry the station name 一号站.
            DataTable at = db.getDataTableAt(h.AddHours(1), "12345");
            Assert.Equal(1, at.Rows.Count);
            Assert.Equal("一号站", at.Rows[0]["站名"]);

            // 23 天的分钟数据超过 32767 条
            Helpers.Sql("with recursive n(i) as (select 0 union all select i + 1 from n where i < 33000) " +
                "insert into minute_ntz2 (站号, 数据时间) select '12346', datetime('2024-02-01', '+' || i || ' minutes') from n");
            // i runs from 0 to 33000 inclusive, giving 33001 rows. That passes 32767, the largest
            // 16-bit signed value, and the count must still come back exact.
            Assert.Equal(33001, db.getDatasCountBetween(new DateTime(2024, 2, 1), new DateTime(2024, 3, 1), "12346", false));
        }

        [Fact]
        public void DeleteOld_RemovesOnlyOlderMinuteOrHourRows()
        {
            DateTime today = DateTime.Today;
            DateTime old = today.AddDays(-40);
            // Stored are 01:00 and 01:05 on a day 40 days back, plus today's 00:00 and 00:05.
            storeAt(old.AddHours(1), old.AddHours(1).AddMinutes(5), today.AddMinutes(5), today);
            // 1：只删分钟数据
            db.deleteDB_minuteOrDay(1, 30);
            // The 30-day cut with 1 removes only the 01:05 minute row. The 01:00 whole-hour row
            // stays.
            Assert.Equal(1, db.getDatasCountBetween(old, old.AddDays(1), "12345", false));
            Assert.Equal(1, db.getDatasCountBetween(old, old.AddDays(1), "12345", true));
            // 0：删整点数据
            db.deleteDB_minuteOrDay(0, 30);
            // The cut with 0 removes the old 01:00 row as well. Today's two rows, which are newer
            // than 30 days, are kept.
            Assert.Equal(0, db.getDatasCountBetween(old, old.AddDays(1), "12345", false));
            Assert.Equal(2, db.getDatasCountBetween(today, today.AddHours(1), "12345", false));
        }
    }
}
