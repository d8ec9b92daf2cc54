/*
 * Keeps weather-station records in the SQL Server table minute_ntz2, and keeps the station
 * settings in module.Tzcs in step with the table Station_Common and the text file config\TZCS.DAT.
 * Query methods start from getSqlBySensors, which turns one station's sensor flags into a select
 * list, and then add their own FROM clause, time filter and station filter. Save_TzData_db goes
 * the other way and binds each field of a record to a positional parameter through addValue. Each
 * database method opens its own connection from strDestCnn, which Test_database_connect stores on
 * success, so that call comes first. The text and database loaders each mirror their saver field
 * for field.
 */
using brirarel.dataProtocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;

namespace brirarel
{
    /// <summary>
    /// Every member is static, so the connection string and the flag below are process-wide and
    /// shared by all callers. No method keeps a connection between calls: each one builds its own,
    /// uses it, and closes it before returning.
    /// </summary>
    public class db
    {
        /// <summary>
        /// getDatasCountBetween, getDatasCountAt and save_tzcs_db check this flag. While it is 0,
        /// the two counters return 0 and save_tzcs_db writes nothing, so a count of 0 can mean
        /// either no rows or no database. No method in this class assigns it, and the other query
        /// methods ignore it.
        /// </summary>
        public static int Database_Connection = 0;
        /// <summary>
        /// Connection string for every query and write in this class. Test_database_connect stores
        /// a string here only after it has opened a connection with it and run a count against
        /// Station_Common. Until then it holds an empty string, with which no connection can be
        /// opened.
        /// </summary>
        public static String strDestCnn = "";
        /// <summary>
        /// Builds only the head of a SELECT: "select" followed by the column list for one station,
        /// ending in [电源电压] with no comma or trailing space. Callers append "from ..." directly
        /// after it, and the closing bracket is what separates the last column from that keyword.
        /// Each group is included only when its flag equals 1, so 0 and every other value leave the
        /// group out. The order of the blocks below is the column order of the tables returned to
        /// callers.
        /// </summary>
        private static String getSqlBySensors(string stationID)
        {
            module.TZCS_type tzcs = new module.TZCS_type();
            // Only the first station with a matching number is used. If no station matches,
            // including when stationID is empty, tzcs keeps its default flags and the list
            // has only station number, station name, data time and supply voltage.
            for (int i = 0; i < module.Tznumber; i++)
            {
                // Station numbers are compared as strings with ordinal equality, so " 01" and "01"
                // are different stations.
                if (module.Tzcs[i].站号 == stationID)
                {
                    // Entries in module.Tzcs are objects (they are checked against null elsewhere
                    // in this file), so tzcs refers to the shared entry and the flags read below
                    // are those current at call time.
                    tzcs = module.Tzcs[i];
                    break;
                }
            }

            // The three identity columns always come first. Every group below adds its columns
            // with a trailing comma, and the fixed last column closes the list.
            String strSQL = "select [站号],[站名],[数据时间],";
            // Direction columns depend on s风向, but the directions of extreme and maximum wind also
            // need the matching speed flag. Example: s风向 = 1, s风速 = 0 and s风速2 = 1 add the three
            // basic directions plus [极大风速2风向] and [最大风速2风向], and skip the speed-1 direction pair.
            if (tzcs.s风向 == 1)
            {
                strSQL += "[瞬时风向],";
                // Aliases rename stored columns in the result. A caller that reads the returned
                // table or the dictionary from getNewestDataFromDB_Dictionary must use the alias,
                // here [2分钟平均风向], not the stored name [二分钟平均风向]. getNewestDataFromDB selects * and
                // therefore sees the stored names instead.
                strSQL += "[二分钟平均风向] as [2分钟平均风向] ,";
                strSQL += "[十分钟平均风向] as [10分钟平均风向] , ";
                if (tzcs.s风速 == 1)
                {
                    strSQL += "[极大风速风向] as [极大风向] ,";
                    strSQL += "[最大风速风向],";
                }
                if (tzcs.s风速2 == 1)
                {
                    strSQL += "[极大风速2风向],";
                    strSQL += "[最大风速2风向],";
                }
            }
            // Speed columns depend only on their own flag. A station with s风速 = 1 and s风向 = 0 gets
            // the seven speed columns and no direction columns at all.
            if (tzcs.s风速 == 1)
            {
                strSQL += "[瞬时风速],";
                strSQL += "[二分钟平均风速] as [2分钟平均风速] ,";
                strSQL += "[十分钟平均风速] as [10分钟平均风速] ,";
                strSQL += "[极大风速],";
                strSQL += "[极大风速出现时间],";
                strSQL += "[最大风速],";
                strSQL += "[最大风速出现时间],";
            }
            if (tzcs.s风速2 == 1)
            {
                strSQL += "[瞬时风速2],";
                strSQL += "[二分钟平均风速2] as [2分钟平均风速2] ,";
                strSQL += "[十分钟平均风速2] as [10分钟平均风速2] ,";
                strSQL += "[极大风速2],";
                strSQL += "[极大风速2出现时间],";
                strSQL += "[最大风速2],";
                strSQL += "[最大风速2出现时间],";
            }
            if (tzcs.s总辐射 == 1)
            {
                // Radiation aliases carry the unit inside the column name, for example
                // [总辐射辐照度（W/m2）], written with full-width parentheses. Any code that looks these
                // columns up by name must match those exact characters.
                strSQL += "[总辐射辐照度] as [总辐射辐照度（W/m2）] ,";
                strSQL += "[总辐射辐照度最大] as [总辐射最大辐照度（W/m2）] ,";
                strSQL += "[总辐射辐照度最大时间] as [总辐射最大辐照度出现时间] ,";
                strSQL += "[总辐射小时曝辐量] as [总辐射小时曝辐量（KJ/m2）] ,";
                strSQL += "[总辐射日曝辐量] as [总辐射日曝辐量（MJ/m2）], ";
            }

            if (tzcs.s二氧化碳 == 1)
            {
                strSQL += " [CO2浓度] as [CO2浓度（ppm）],";
                strSQL += " [最高CO2浓度] as [最高CO2浓度（ppm）],";
                strSQL += "[最高CO2浓度时间],";
                strSQL += "[最低CO2浓度] as [最低CO2浓度（ppm）],";
                strSQL += "[最低CO2浓度时间], ";
            }
            if (tzcs.s雨量 == 1)
            {
                // Rain adds a single hourly column, with no extreme or time-of-occurrence columns.
                strSQL += "[小时雨量], ";
            }
            if (tzcs.s气压 == 1)
            {
                strSQL += "[气压]  as [气压（hPa）],";
                strSQL += "[气压最大] as [气压最大（hPa）],";
                strSQL += "[气压最大时间],";
                strSQL += "[气压最小] as [气压最小（hPa）],";
                strSQL += "[气压最小时间], ";
            }
            if (tzcs.s光合 == 1)
            {
                // The three photosynthetic blocks L1 to L3 that follow use the same five-column
                // pattern as this one: value, maximum, time of maximum, hourly total and daily
                // total, each with its unit in the alias.
                strSQL += "[光合有效辐照度]  as [光合有效辐照度（µmol/(m2·s)）] ,";
                strSQL += "[光合有效辐照度最大] as [光合有效辐照度最大（µmol/(m2·s)）] ,";
                strSQL += "[光合有效辐照度最大时间],";
                strSQL += "[光合有效小时曝辐量] as [光合有效小时曝辐量（mol/m2）] ,";
                strSQL += "[光合有效日曝辐量] as [光合有效日曝辐量（mol/m2）], ";
            }
            if (tzcs.s光合L1 == 1)
            {
                strSQL += "[光合有效L1] as [光合有效L1（µmol/(m2·s)）],";
                strSQL += "[光合有效L1最大] as [光合有效L1最大（µmol/(m2·s)）] ,";
                strSQL += "[光合有效L1最大时间],";
                strSQL += "[光合有效L1小时曝辐量] as [光合有效L1小时曝辐量（mol/m2）] ,";
                strSQL += "[光合有效L1日曝辐量] as [光合有效L1日曝辐量（mol/m2）], ";
            }
            if (tzcs.s光合L2 == 1)
            {
                strSQL += "[光合有效L2] as [光合有效L2（µmol/(m2·s)）] ,";
                strSQL += "[光合有效L2最大] as [光合有效L2最大（µmol/(m2·s)）] ,";
                strSQL += "[光合有效L2最大时间],";
                strSQL += "[光合有效L2小时曝辐量] as [光合有效L2小时曝辐量（mol/m2）],";
                strSQL += "[光合有效L2日曝辐量] as [光合有效L2日曝辐量（mol/m2）], ";
            }
            if (tzcs.s光合L3 == 1)
            {
                strSQL += "[光合有效L3] as [光合有效L3（µmol/(m2·s)）],";
                strSQL += "[光合有效L3最大] as [光合有效L3最大（µmol/(m2·s)）] ,";
                strSQL += "[光合有效L3最大时间],";
                strSQL += "[光合有效L3小时曝辐量] as [光合有效L3小时曝辐量（mol/m2）],";
                strSQL += "[光合有效L3日曝辐量] as [光合有效L3日曝辐量（mol/m2）], ";
            }

            // The main, second and third air-temperature sensors keep their stored column names.
            // The L1 to L3 blocks below alias 最大/最小 to 最高/最低, so one result can show the same kind
            // of column under two naming styles.
            if (tzcs.s气温 == 1)
            {
                strSQL += "[气温],";
                strSQL += "[最高气温],";
                strSQL += "[最高气温出现时间],";
                strSQL += "[最低气温],";
                strSQL += "[最低气温出现时间], ";
            }
            if (tzcs.s气温2 == 1)
            {
                strSQL += "[气温2],";
                strSQL += "[最高气温2],";
                strSQL += "[最高气温2出现时间],";
                strSQL += "[最低气温2],";
                strSQL += "[最低气温2出现时间], ";
            }
            if (tzcs.s气温3 == 1)
            {
                strSQL += "[气温3],";
                strSQL += "[最高气温3],";
                strSQL += "[最高气温3出现时间],";
                strSQL += "[最低气温3],";
                strSQL += "[最低气温3出现时间], ";
            }
            if (tzcs.s气温L1 == 1)
            {
                strSQL += "[气温L1],";
                strSQL += "[气温L1最大] as [气温L1最高],";
                strSQL += "[气温L1最大时间] as [气温L1最高时间],";
                strSQL += "[气温L1最小] as [气温L1最低],";
                strSQL += "[气温L1最小时间] as [气温L1最低时间], ";
            }
            if (tzcs.s气温L2 == 1)
            {
                strSQL += "[气温L2],";
                strSQL += "[气温L2最大] as [气温L2最高],";
                strSQL += "[气温L2最大时间] as [气温L2最高时间],";
                strSQL += "[气温L2最小] as [气温L2最低],";
                strSQL += "[气温L2最小时间] as [气温L2最低时间], ";
            }
            if (tzcs.s气温L3 == 1)
            {
                strSQL += "[气温L3],";
                strSQL += "[气温L3最大] as [气温L3最高],";
                strSQL += "[气温L3最大时间] as [气温L3最高时间],";
                strSQL += "[气温L3最小] as [气温L3最低],";
                strSQL += "[气温L3最小时间] as [气温L3最低时间], ";
            }
            if (tzcs.s表层土壤温度 == 1)
            {
                // Surface and shallow soil temperatures are renamed 地温1 to 地温3, so together with
                // the stored 地温4 and 地温5 the result shows one numbered 地温 series. Only the surface
                // sensor brings its extremes. For 地温4 and 地温5, Save_TzData_db also writes
                // extremes, but only the current value is selected here.
                strSQL += "[表层土壤温度] as [地温1] ,";
                strSQL += "[最高表层土壤温度] as [最高地温1] ,";
                strSQL += "[最高表层土壤温度出现时间] as [最高地温1出现时间] ,";
                strSQL += "[最低表层土壤温度] as [最低地温1] ,";
                strSQL += "[最低表层土壤温度出现时间] as [最低地温1出现时间] , ";
            }
            if (tzcs.s浅层土壤温度1 == 1)
            {
                strSQL += "[浅层土壤温度1] as [地温2] , ";
            }
            if (tzcs.s浅层土壤温度2 == 1)
            {
                strSQL += "[浅层土壤温度2] as [地温3] , ";
            }
            if (tzcs.s地温4 == 1)
            {
                strSQL += "[地温4],";
            }
            if (tzcs.s地温5 == 1)
            {
                strSQL += "[地温5],";
            }
            if (tzcs.s湿度 == 1)
            {
                // Humidity groups select only the minimum and the time it occurred. Save_TzData_db
                // writes no maximum humidity columns either.
                strSQL += "[湿度],";
                strSQL += "[最小湿度],";
                strSQL += "[最小湿度出现时间], ";
            }
            if (tzcs.s湿度2 == 1)
            {
                strSQL += "[湿度2],";
                strSQL += "[最小湿度2],";
                strSQL += "[最小湿度2出现时间], ";
            }
            if (tzcs.s湿度L1 == 1)
            {
                strSQL += "[湿度L1],";
                strSQL += "[湿度L1最小],";
                strSQL += "[湿度L1最小时间], ";
            }
            if (tzcs.s湿度L2 == 1)
            {
                strSQL += "[湿度L2],";
                strSQL += "[湿度L2最小],";
                strSQL += "[湿度L2最小时间], ";
            }
            if (tzcs.s湿度L3 == 1)
            {
                strSQL += "[湿度L3],";
                strSQL += "[湿度L3最小],";
                strSQL += "[湿度L3最小时间], ";
            }
            if (tzcs.s土壤水分1 == 1)
            {
                // Each soil-moisture group selects eight columns: the current and hourly-average
                // forms of four quantities. The stored [电压n] and [小时平均电压n] columns are not part of
                // this list.
                strSQL += "[体积含水率1],";
                strSQL += "[重量含水率1],";
                strSQL += "[相对湿度1],";
                strSQL += "[水分贮存量1],";
                strSQL += "[小时平均体积含水率1],";
                strSQL += "[小时平均重量含水率1],";
                strSQL += "[小时平均相对湿度1],";
                strSQL += "[小时平均水分贮存量1],";
            }
            if (tzcs.s土壤水分2 == 1)
            {
                strSQL += "[体积含水率2],";
                strSQL += "[重量含水率2],";
                strSQL += "[相对湿度2],";
                strSQL += "[水分贮存量2],";
                strSQL += "[小时平均体积含水率2],";
                strSQL += "[小时平均重量含水率2],";
                strSQL += "[小时平均相对湿度2],";
                strSQL += "[小时平均水分贮存量2],";
            }
            if (tzcs.s土壤水分3 == 1)
            {
                strSQL += "[体积含水率3],";
                strSQL += "[重量含水率3],";
                strSQL += "[相对湿度3],";
                strSQL += "[水分贮存量3],";
                strSQL += "[小时平均体积含水率3],";
                strSQL += "[小时平均重量含水率3],";
                strSQL += "[小时平均相对湿度3],";
                strSQL += "[小时平均水分贮存量3],";
            }
            if (tzcs.s土壤水分4 == 1)
            {
                strSQL += "[体积含水率4],";
                strSQL += "[重量含水率4],";
                strSQL += "[相对湿度4],";
                strSQL += "[水分贮存量4],";
                strSQL += "[小时平均体积含水率4],";
                strSQL += "[小时平均重量含水率4],";
                strSQL += "[小时平均相对湿度4],";
                strSQL += "[小时平均水分贮存量4],";
            }
            if (tzcs.s土壤水分5 == 1)
            {
                strSQL += "[体积含水率5],";
                strSQL += "[重量含水率5],";
                strSQL += "[相对湿度5],";
                strSQL += "[水分贮存量5],";
                strSQL += "[小时平均体积含水率5],";
                strSQL += "[小时平均重量含水率5],";
                strSQL += "[小时平均相对湿度5],";
                strSQL += "[小时平均水分贮存量5],";
            }
            // Appended unconditionally and without a comma, so the list stays valid even when
            // every flag is off. In that case the result holds only station number, name, time and
            // supply voltage.
            strSQL += "[电源电压]";
            return strSQL;
        }
        /// <summary>
        /// 获取数据库里这个站的最新数据，不是遥测界面那个新。
        /// </summary>
        /// <param name="stationID"></param>
        /// <returns></returns>
        public static Dictionary<string, string> getNewestDataFromDB_Dictionary(string stationID)
        {
            // The column list comes from this station's current flags, so the keys of the returned
            // dictionary change whenever those flags change.
            String strSQL = getSqlBySensors(stationID);
            strSQL += "from  [" + module.XTCS.Database + "].[dbo].[minute_ntz2] where ";
            strSQL += "(站号 = @stationID) and ";
            // The subquery finds the station's latest 数据时间, and the outer filter keeps rows at
            // that time. If several rows share that time, all are fetched but only the first is
            // used below. Both uses of @stationID bind to the one parameter added below.
            strSQL += "(数据时间 = (select max(数据时间) from [" + module.XTCS.Database + "].[dbo].[minute_ntz2] where (站号 = @stationID))) ";

            // The connection is opened before Fill. Because Fill leaves an already open connection
            // open, it is closed explicitly once the data set holds the rows.
            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            SqlDataAdapter da = new SqlDataAdapter(strSQL, cnn);
            // A null stationID becomes an empty string. getSqlBySensors has already treated that
            // as no matching station, and here it matches only rows whose 站号 is empty.
            da.SelectCommand.Parameters.AddWithValue("@stationID", stationID ?? "");
            DataSet ds = new DataSet("Test");
            da.Fill(ds, "minute_ntz2");
            cnn.Close();
            Dictionary<string, string> rt = new Dictionary<string, string>();
            // When no row exists at that time, the result is an empty dictionary, not null, so
            // callers check Count before reading keys.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return rt;
            }
            DataTable dt = ds.Tables[0];
            DataRow dr = dt.Rows[0];
            // Keys are the result column names, that is, the aliases from getSqlBySensors. Values
            // are the cell text from ToString. A NULL cell becomes an empty string because DBNull
            // prints as empty, and dates and numbers are formatted in the current culture.
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                rt.Add(dt.Columns[j].ColumnName, dr[j].ToString());
            }
            cnn = null;
            return rt;
        }



        /// <summary>
        /// 保存一个台站的数据到数据库中
        /// </summary>
        /// <param name="dt"></param>
        public static void Save_TzData_db(module.datatype_DZZ3 dt)
        {
            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            // The column list and the values appended below match purely by position: the nth
            // placeholder in VALUES feeds the nth column here. Adding, removing or reordering a
            // column here needs the same change in the addValue sequence. Otherwise values land in
            // the wrong columns, or the counts differ and the insert fails.
            String mSql =
                @" INSERT INTO [dbo].[minute_ntz2]([站号]
      ,[站名]
      ,[数据时间],[瞬时风向],[瞬时风速],[瞬时风速2],[二分钟平均风向],[二分钟平均风速]
      ,[二分钟平均风速2],[十分钟平均风向],[十分钟平均风速],[十分钟平均风速2],[极大风速风向],[极大风速],[极大风速出现时间],[极大风速2风向],[极大风速2],[极大风速2出现时间],[最大风速风向],[最大风速],[最大风速出现时间],[最大风速2风向],[最大风速2],[最大风速2出现时间],
      [气温],[最高气温],[最高气温出现时间],[最低气温],[最低气温出现时间],
      [气温2],[最高气温2],[最高气温2出现时间],[最低气温2],[最低气温2出现时间],
      [湿度],[湿度2],[最小湿度],[最小湿度出现时间],[最小湿度2],[最小湿度2出现时间],[小时雨量],
      [总辐射辐照度],[总辐射辐照度最大],[总辐射辐照度最大时间],[总辐射小时曝辐量]
      ,[总辐射日曝辐量],[光合有效辐照度],[光合有效辐照度最大],[光合有效辐照度最大时间]
      ,[光合有效小时曝辐量],[光合有效日曝辐量],[地温4],[最高地温4]
      ,[最高地温4出现时间],[最低地温4],[最低地温4出现时间],[地温5],[最高地温5]
      ,[最高地温5出现时间],[最低地温5],[最低地温5出现时间],[CO2浓度],[最高CO2浓度],[最高CO2浓度时间],
      [最低CO2浓度],[最低CO2浓度时间],[表层土壤温度],[最高表层土壤温度],[最高表层土壤温度出现时间]
     ,[最低表层土壤温度],[最低表层土壤温度出现时间],[浅层土壤温度1],[浅层土壤温度2],[电压1],[体积含水率1],[重量含水率1]
      ,[相对湿度1],[水分贮存量1],[电压2],[体积含水率2],[重量含水率2]
      ,[相对湿度2],[水分贮存量2],[电压3],[体积含水率3],[重量含水率3]
      ,[相对湿度3],[水分贮存量3],[电压4],[体积含水率4],[重量含水率4]
      ,[相对湿度4],[水分贮存量4],[电压5],[体积含水率5],[重量含水率5]
      ,[相对湿度5],[水分贮存量5],[小时平均电压1],[小时平均体积含水率1],[小时平均重量含水率1]
      ,[小时平均相对湿度1],[小时平均水分贮存量1],[小时平均电压2],[小时平均体积含水率2],[小时平均重量含水率2]
      ,[小时平均相对湿度2],[小时平均水分贮存量2],[小时平均电压3],[小时平均体积含水率3],[小时平均重量含水率3]
      ,[小时平均相对湿度3],[小时平均水分贮存量3],[小时平均电压4],[小时平均体积含水率4],[小时平均重量含水率4]
      ,[小时平均相对湿度4],[小时平均水分贮存量4],[小时平均电压5],[小时平均体积含水率5],[小时平均重量含水率5]
      ,[小时平均相对湿度5],[小时平均水分贮存量5],[电源电压],[气温3],[最高气温3],[最高气温3出现时间],[最低气温3],[最低气温3出现时间]
      ,[气压],[气压最大],[气压最大时间],[气压最小],[气压最小时间]
      ,[气温L1 ] ,[气温L1最大],[气温L1最大时间],[气温L1最小],[气温L1最小时间]
      ,[气温L2],[气温L2最大],[气温L2最大时间],[气温L2最小],[气温L2最小时间]
      ,[气温L3],[气温L3最大],[气温L3最大时间],[气温L3最小],[气温L3最小时间]
      ,[湿度L1],[湿度L1最小],[湿度L1最小时间]
      ,[湿度L2],[湿度L2最小],[湿度L2最小时间]
      ,[湿度L3],[湿度L3最小],[湿度L3最小时间]
      ,[光合有效L1],[光合有效L1最大],[光合有效L1最大时间],[光合有效L1小时曝辐量]
      ,[光合有效L1日曝辐量],[光合有效L2],[光合有效L2最大],[光合有效L2最大时间]
      ,[光合有效L2小时曝辐量],[光合有效L2日曝辐量],[光合有效L3],[光合有效L3最大],[光合有效L3最大时间]
      ,[光合有效L3小时曝辐量],[光合有效L3日曝辐量]
      ) VALUES ";

            // The command is created before its text so that addValue can register each parameter
            // while the text is being assembled.
            SqlCommand cmd = cnn.CreateCommand();
            mSql += "(";
            // @stationID and @stationName appear in the text now, but they are added as parameters
            // only after all the positional ones.
            mSql += "@stationID,";   //站号
            mSql += "@stationName,";   //站名
            // addValue names each parameter from the current parameter count, and the two station
            // parameters are not added yet. So 数据时间 becomes @p0, 瞬时风向 @p1, 瞬时风速1 @p2, and so on in
            // call order.
            mSql += addValue(cmd, dt.数据时间) + ",";   //数据时间
            mSql += addValue(cmd, dt.瞬时风向) + ",";   //瞬时风向
            mSql += addValue(cmd, dt.瞬时风速1) + ",";   //瞬时风速1
            mSql += addValue(cmd, dt.瞬时风速2) + ",";   //瞬时风速2
            mSql += addValue(cmd, dt.二分钟平均风向) + ",";   //二分钟平均风向
            mSql += addValue(cmd, dt.二分钟平均风速1) + ",";   //二分钟平均风速1
            mSql += addValue(cmd, dt.二分钟平均风速2) + ",";   //二分钟平均风速2
            mSql += addValue(cmd, dt.十分钟平均风向) + ",";   //十分钟平均风向
            mSql += addValue(cmd, dt.十分钟平均风速1) + ",";   //十分钟平均风速1
            mSql += addValue(cmd, dt.十分钟平均风速2) + ",";   //十分钟平均风速2
            mSql += addValue(cmd, dt.极大风速1风向) + ",";   //极大风速1风向
            mSql += addValue(cmd, dt.极大风速1) + ",";   //极大风速1
            mSql += addValue(cmd, dt.极大风速1出现时间) + ",";   //极大风速1出现时间
            mSql += addValue(cmd, dt.极大风速2风向) + ",";   //极大风速2风向
            mSql += addValue(cmd, dt.极大风速2) + ",";   //极大风速2
            mSql += addValue(cmd, dt.极大风速2出现时间) + ",";   //极大风速2出现时间
            mSql += addValue(cmd, dt.最大风速1风向) + ",";   //最大风速1风向
            mSql += addValue(cmd, dt.最大风速1) + ",";   //最大风速1
            mSql += addValue(cmd, dt.最大风速1出现时间) + ",";   //最大风速1出现时间
            mSql += addValue(cmd, dt.最大风速2风向) + ",";   //最大风速2风向
            mSql += addValue(cmd, dt.最大风速2) + ",";   //最大风速2
            mSql += addValue(cmd, dt.最大风速2出现时间) + ",";   //最大风速2出现时间
            mSql += addValue(cmd, dt.气温1) + ",";   //气温1
            mSql += addValue(cmd, dt.最高气温1) + ",";   //最高气温1
            mSql += addValue(cmd, dt.最高气温1出现时间) + ",";   //最高气温1出现时间
            mSql += addValue(cmd, dt.最低气温1) + ",";   //最低气温1
            mSql += addValue(cmd, dt.最低气温1出现时间) + ",";   //最低气温1出现时间
            mSql += addValue(cmd, dt.气温2) + ",";   //气温2
            mSql += addValue(cmd, dt.最高气温2) + ",";   //最高气温2
            mSql += addValue(cmd, dt.最高气温2出现时间) + ",";   //最高气温2出现时间
            mSql += addValue(cmd, dt.最低气温2) + ",";   //最低气温2
            mSql += addValue(cmd, dt.最低气温2出现时间) + ",";   //最低气温2出现时间
            mSql += addValue(cmd, dt.湿度1) + ",";   //湿度1
            mSql += addValue(cmd, dt.湿度2) + ",";   //湿度2
            mSql += addValue(cmd, dt.最小湿度1) + ",";   //最小湿度1
            mSql += addValue(cmd, dt.最小湿度1出现时间) + ",";   //最小湿度1出现时间
            mSql += addValue(cmd, dt.最小湿度2) + ",";   //最小湿度2
            mSql += addValue(cmd, dt.最小湿度2出现时间) + ",";   //最小湿度2出现时间
            mSql += addValue(cmd, dt.小时雨量) + ",";   //小时雨量
            mSql += addValue(cmd, dt.总辐射辐照度) + ",";   //总辐射辐照度
            mSql += addValue(cmd, dt.总辐射辐照度最大) + ",";   //总辐射辐照度最大
            mSql += addValue(cmd, dt.总辐射辐照度最大时间) + ",";   //总辐射辐照度最大时间
            mSql += addValue(cmd, dt.总辐射小时曝辐量) + ",";   //总辐射小时曝辐量
            mSql += addValue(cmd, dt.总辐射日曝辐量) + ",";   //总辐射日曝辐量
            mSql += addValue(cmd, dt.光合有效辐照度) + ",";   //光合有效辐照度
            mSql += addValue(cmd, dt.光合有效辐照度最大) + ",";   //光合有效辐照度最大
            mSql += addValue(cmd, dt.光合有效辐照度最大时间) + ",";   //光合有效辐照度最大时间
            mSql += addValue(cmd, dt.光合有效小时曝辐量) + ",";   //光合有效小时曝辐量
            mSql += addValue(cmd, dt.光合有效日曝辐量) + ",";   //光合有效日曝辐量
            mSql += addValue(cmd, dt.地温4) + ",";   //地温4
            mSql += addValue(cmd, dt.最高地温4) + ",";   //最高地温4
            mSql += addValue(cmd, dt.最高地温4出现时间) + ",";   //最高地温4出现时间
            mSql += addValue(cmd, dt.最低地温4) + ",";   //最低地温4
            mSql += addValue(cmd, dt.最低地温4出现时间) + ",";   //最低地温4出现时间
            mSql += addValue(cmd, dt.地温5) + ",";   //地温5
            mSql += addValue(cmd, dt.最高地温5) + ",";   //最高地温5
            mSql += addValue(cmd, dt.最高地温5出现时间) + ",";   //最高地温5出现时间
            mSql += addValue(cmd, dt.最低地温5) + ",";   //最低地温5
            mSql += addValue(cmd, dt.最低地温5出现时间) + ",";   //最低地温5出现时间
            mSql += addValue(cmd, dt.CO2浓度) + ",";   //CO2浓度
            mSql += addValue(cmd, dt.最高CO2浓度) + ",";   //最高CO2浓度
            mSql += addValue(cmd, dt.最高CO2浓度时间) + ",";   //最高CO2浓度时间
            mSql += addValue(cmd, dt.最低CO2浓度) + ",";   //最低CO2浓度
            mSql += addValue(cmd, dt.最低CO2浓度时间) + ",";   //最低CO2浓度时间
            mSql += addValue(cmd, dt.表层土壤温度) + ",";   //表层土壤温度
            mSql += addValue(cmd, dt.最高表层土壤温度) + ",";   //最高表层土壤温度
            mSql += addValue(cmd, dt.最高表层土壤温度出现时间) + ",";   //最高表层土壤温度出现时间
            mSql += addValue(cmd, dt.最低表层土壤温度) + ",";   //最低表层土壤温度
            mSql += addValue(cmd, dt.最低表层土壤温度出现时间) + ",";   //最低表层土壤温度出现时间
            mSql += addValue(cmd, dt.浅层土壤温度1) + ",";   //浅层土壤温度1
            mSql += addValue(cmd, dt.浅层土壤温度2) + ",";   //浅层土壤温度2
            // Five sensors of five values each give 25 placeholders. They are interleaved per
            // sensor (电压1, 体积含水率1 … 水分贮存量1, then 电压2 …), exactly as in the column list. Each of
            // these arrays in the record needs at least five elements.
            for (int i = 0; i < 5; i++)
            {
                mSql += addValue(cmd, dt.当前平均电压[i]) + ",";   //当前平均电压
                mSql += addValue(cmd, dt.当前体积含水率[i]) + ",";   //当前体积含水率
                mSql += addValue(cmd, dt.当前重量含水率[i]) + ",";   //当前重量含水率
                mSql += addValue(cmd, dt.当前相对湿度[i]) + ",";   //当前相对湿度
                mSql += addValue(cmd, dt.当前水分贮存量[i]) + ",";   //当前水分贮存量
            }
            // Hourly averages use the same per-sensor interleaving and match the columns [小时平均电压1]
            // through [小时平均水分贮存量5].
            for (int i = 0; i < 5; i++)
            {
                mSql += addValue(cmd, dt.小时平均电压[i]) + ",";   //小时平均电压
                mSql += addValue(cmd, dt.小时体积含水率[i]) + ",";   //小时体积含水率
                mSql += addValue(cmd, dt.小时重量含水率[i]) + ",";   //小时重量含水率
                mSql += addValue(cmd, dt.小时相对湿度[i]) + ",";   //小时相对湿度
                mSql += addValue(cmd, dt.小时水分贮存量[i]) + ",";   //小时水分贮存量
            }
            // After the soil-moisture blocks, the order switches to supply voltage, then 气温3, then
            // pressure. This follows the tail of the insert's column list, not the block order of
            // getSqlBySensors.
            mSql += addValue(cmd, dt.电源电压) + ",";   //电源电压
            mSql += addValue(cmd, dt.气温3) + ",";   //气温3
            mSql += addValue(cmd, dt.气温3最大) + ",";   //气温3最大
            mSql += addValue(cmd, dt.气温3最大时间) + ",";   //气温3最大时间
            mSql += addValue(cmd, dt.气温3最小) + ",";   //气温3最小
            mSql += addValue(cmd, dt.气温3最小时间) + ",";   //气温3最小时间
            mSql += addValue(cmd, dt.气压) + ",";   //气压
            mSql += addValue(cmd, dt.气压最大) + ",";   //气压最大
            mSql += addValue(cmd, dt.气压最大时间) + ",";   //气压最大时间
            mSql += addValue(cmd, dt.气压最小) + ",";   //气压最小
            mSql += addValue(cmd, dt.气压最小时间) + ",";   //气压最小时间
            mSql += addValue(cmd, dt.气温L1) + ",";   //气温L1
            mSql += addValue(cmd, dt.气温L1最大) + ",";   //气温L1最大
            mSql += addValue(cmd, dt.气温L1最大时间) + ",";   //气温L1最大时间
            mSql += addValue(cmd, dt.气温L1最小) + ",";   //气温L1最小
            mSql += addValue(cmd, dt.气温L1最小时间) + ",";   //气温L1最小时间
            mSql += addValue(cmd, dt.气温L2) + ",";   //气温L2
            mSql += addValue(cmd, dt.气温L2最大) + ",";   //气温L2最大
            mSql += addValue(cmd, dt.气温L2最大时间) + ",";   //气温L2最大时间
            mSql += addValue(cmd, dt.气温L2最小) + ",";   //气温L2最小
            mSql += addValue(cmd, dt.气温L2最小时间) + ",";   //气温L2最小时间
            mSql += addValue(cmd, dt.气温L3) + ",";   //气温L3
            mSql += addValue(cmd, dt.气温L3最大) + ",";   //气温L3最大
            mSql += addValue(cmd, dt.气温L3最大时间) + ",";   //气温L3最大时间
            mSql += addValue(cmd, dt.气温L3最小) + ",";   //气温L3最小
            mSql += addValue(cmd, dt.气温L3最小时间) + ",";   //气温L3最小时间
            mSql += addValue(cmd, dt.湿度L1) + ",";   //湿度L1
            mSql += addValue(cmd, dt.湿度L1最小) + ",";   //湿度L1最小
            mSql += addValue(cmd, dt.湿度L1最小时间) + ",";   //湿度L1最小时间
            mSql += addValue(cmd, dt.湿度L2) + ",";   //湿度L2
            mSql += addValue(cmd, dt.湿度L2最小) + ",";   //湿度L2最小
            mSql += addValue(cmd, dt.湿度L2最小时间) + ",";   //湿度L2最小时间
            mSql += addValue(cmd, dt.湿度L3) + ",";   //湿度L3
            mSql += addValue(cmd, dt.湿度L3最小) + ",";   //湿度L3最小
            mSql += addValue(cmd, dt.湿度L3最小时间) + ",";   //湿度L3最小时间
            mSql += addValue(cmd, dt.光合有效L1) + ",";   //光合有效L1
            mSql += addValue(cmd, dt.光合有效L1最大) + ",";   //光合有效L1最大
            mSql += addValue(cmd, dt.光合有效L1最大时间) + ",";   //光合有效L1最大时间
            mSql += addValue(cmd, dt.光合有效L1小时曝辐量) + ",";   //光合有效L1小时曝辐量
            mSql += addValue(cmd, dt.光合有效L1日曝辐量) + ",";   //光合有效L1日曝辐量
            mSql += addValue(cmd, dt.光合有效L2) + ",";   //光合有效L2
            mSql += addValue(cmd, dt.光合有效L2最大) + ",";   //光合有效L2最大
            mSql += addValue(cmd, dt.光合有效L2最大时间) + ",";   //光合有效L2最大时间
            mSql += addValue(cmd, dt.光合有效L2小时曝辐量) + ",";   //光合有效L2小时曝辐量
            mSql += addValue(cmd, dt.光合有效L2日曝辐量) + ",";   //光合有效L2日曝辐量
            mSql += addValue(cmd, dt.光合有效L3) + ",";   //光合有效L3
            mSql += addValue(cmd, dt.光合有效L3最大) + ",";   //光合有效L3最大
            mSql += addValue(cmd, dt.光合有效L3最大时间) + ",";   //光合有效L3最大时间
            mSql += addValue(cmd, dt.光合有效L3小时曝辐量) + ",";   //光合有效L3小时曝辐量
            // The last placeholder has no comma before the closing parenthesis.
            mSql += addValue(cmd, dt.光合有效L3日曝辐量);   //光合有效L3日曝辐量
            mSql += ")";

            cmd.CommandText = mSql;
            // Station number and name are sent as strings, and a null number or name becomes an
            // empty string. Their names cannot clash with the @pN names above.
            cmd.Parameters.AddWithValue("@stationID", Convert.ToString(dt.站号) ?? "");
            cmd.Parameters.AddWithValue("@stationName", Convert.ToString(dt.站名) ?? "");
            // The finally closes the connection whether the insert succeeds or throws, for example
            // on a type conversion. The exception still reaches the caller.
            try { cmd.ExecuteNonQuery(); }
            finally { cnn.Close(); }
            cnn = null;
        }

        private static string addValue(SqlCommand cmd, object value)
        {
            string name = "@p" + cmd.Parameters.Count;
            cmd.Parameters.AddWithValue(name, Convert.ToString(value) ?? "");
            return name;
        }

        /// <summary>
        /// 从数据库取两个时间点之间的记录数
        /// </summary>
        /// <param name="timer1"></param>
        /// <param name="timer2"></param>
        /// <param name="stationID"></param>
        /// <param name="取整点数据"></param>
        /// <returns></returns>
        public static int getDatasCountBetween(DateTime timer1, DateTime timer2, string stationID, bool 取整点数据)
        {
            // With the flag at 0, the method returns 0 without querying, which is the same value
            // as an empty range.
            if (Database_Connection == 0)
            {
                return 0;
            }
            String strSQL1;
            strSQL1 = "select count(*) as number from  [" + module.XTCS.Database + "].[dbo].[minute_ntz2] where ";
            // Bounds are written field by field without zero padding, so 7:04:09 on day 5 of month
            // 3 becomes "…-3-5 7:4:9". Milliseconds are dropped, and SQL Server parses the text
            // back into a date. Both bounds are inclusive.
            String strTime1 = timer1.Year + "-" + timer1.Month + "-" + timer1.Day + " " + timer1.Hour + ":" + timer1.Minute + ":" + timer1.Second;
            String strTime2 = timer2.Year + "-" + timer2.Month + "-" + timer2.Day + " " + timer2.Hour + ":" + timer2.Minute + ":" + timer2.Second;
            strSQL1 += "( 数据时间 >= '" + strTime1 + "') ";
            strSQL1 += " AND ( 数据时间 <= '" + strTime2 + "')";
            if (取整点数据)
            {
                // datepart(mi, …) = 0 keeps only records whose minute is zero, the hourly records.
                // Seconds are not checked.
                strSQL1 += " AND datepart(mi,数据时间) = 0";
            }
            // stationID must not be null, because its Length is read; an empty string counts
            // records of all stations. The parameter is still added below when this filter is
            // absent, and then the query simply does not refer to it.
            if (stationID.Length > 0)
                strSQL1 = strSQL1 + " AND ( 站号 = @stationID)";  //有台站参数

            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            SqlCommand cmd = new SqlCommand(strSQL1, cnn);
            cmd.Parameters.AddWithValue("@stationID", stationID);
            SqlDataReader myReader = cmd.ExecuteReader();
            int rt = 0;
            if (myReader.Read())
            {
                // The count is read as text and converted to a 32-bit integer.
                rt = Convert.ToInt32(myReader["number"].ToString());
            }
            myReader.Close();
            cnn.Close();
            return rt;
        }

        /// <summary>
        /// 从数据库取某个时间点的记录数
        /// </summary>
        /// <param name="timer"></param>
        /// <param name="stationID"></param>
        /// <returns></returns>
        public static int getDatasCountAt(DateTime timer, string stationID)
        {
            // Same check as getDatasCountBetween: a flag of 0 returns 0 without running a query.
            if (Database_Connection == 0)
            {
                return 0;
            }
            String strSQL1;
            strSQL1 = "select count(*) as number from  [" + module.XTCS.Database + "].[dbo].[minute_ntz2] where ";
            // Unlike getDatasCountBetween, this time comes from DateTime.ToString(), the current
            // culture's short date and long time, which drops milliseconds. Matching is exact
            // equality, so a record counts only if it lies on that exact second. SQL Server must
            // also be able to parse that culture's text.
            strSQL1 += "( 数据时间 = '" + timer.ToString() + "') ";

            // As above, stationID must be non-null, and an empty string counts records of every
            // station at that time.
            if (stationID.Length > 0)
                strSQL1 = strSQL1 + " AND ( 站号 = @stationID)";

            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            SqlCommand cmd = new SqlCommand(strSQL1, cnn);
            cmd.Parameters.AddWithValue("@stationID", stationID);
            SqlDataReader myReader = cmd.ExecuteReader();
            int rt = 0;
            if (myReader.Read())
            {
                rt = Convert.ToInt32(myReader["number"].ToString());
            }
            myReader.Close();
            cnn.Close();
            return rt;
        }

        /// <summary>
        /// 取两个时间点之间数据库中已有数据的时间列表（升序）
        /// </summary>
        /// <param name="timer1"></param>
        /// <param name="timer2"></param>
        /// <param name="stationID"></param>
        /// <param name="取整点数据"></param>
        /// <returns></returns>
        public static List<DateTime> getDataTimeListBetween(DateTime timer1, DateTime timer2, string stationID, bool 取整点数据)
        {
            // No flag check here: the query runs whatever Database_Connection holds. Only 数据时间 is
            // selected.
            string strSQL = "select [数据时间]";
            strSQL += "from  [" + module.XTCS.Database + "].[dbo].[minute_ntz2] where ";
            // Bounds use DateTime.ToString(), so both are inclusive to the second and SQL Server
            // parses them from the current culture's text.
            strSQL += "( 数据时间 >= '" + timer1.ToString() + "') ";
            strSQL += " AND ( 数据时间 <= '" + timer2.ToString() + "')";
            if (取整点数据)
            {
                // With the whole-hour switch on, only minute-zero records are listed.
                // getDataTimeListMissIn uses the same switch when it steps by 60 minutes.
                strSQL += " AND datepart(mi,数据时间) = 0";
            }
            // With an empty stationID the list covers all stations, so one time can appear once
            // for each station that has it.
            if (stationID.Length > 0)
                strSQL = strSQL + " AND ( 站号 = @stationID)";
            //升序
            strSQL += " order by [数据时间]";

            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            SqlCommand cmd = new SqlCommand(strSQL, cnn);
            cmd.Parameters.AddWithValue("@stationID", stationID);
            SqlDataReader myReader = cmd.ExecuteReader();
            DataTable d = new DataTable();
            // Load reads every row into memory before the reader and connection are closed, so
            // memory use grows with the number of rows in the range.
            d.Load(myReader);
            myReader.Close();
            cnn.Close();
            List<DateTime> rt = new List<DateTime>();

            // Each time passes through ToString and Convert.ToDateTime in the current culture, so
            // any fraction of a second is lost. The listed times therefore carry whole seconds
            // only.
            for (int i = 0; i < d.Rows.Count; i++)
                rt.Add(Convert.ToDateTime(d.Rows[i].ItemArray[0].ToString()));
            return rt;
        }

        /// <summary>
        /// 这个时间段，这个台站，存在2点之间的哪些数据不存在
        /// </summary>
        /// <param name="fromDatetime"></param>
        /// <param name="toDatetime"></param>
        /// <param name="stationID"></param>
        /// <param name="取整点数据"></param>
        /// <returns></returns>
        public static List<DateTime> getDataTimeListMissIn(DateTime fromDatetime, DateTime toDatetime, string stationID, bool 取整点数据)
        {
            // The times present are fetched with the same range, station and whole-hour filter as
            // the gap search, so both lists cover the same set of candidate times.
            List<DateTime> nowHaved = getDataTimeListBetween(fromDatetime, toDatetime, stationID, 取整点数据);


            // Collects every expected time that has no stored record. The order is ascending
            // because the loop below walks forward in time.
            List<DateTime> should = new List<DateTime>();
            // These start at DateTime's default value and are filled through the ref arguments of
            // the helper chosen below.
            DateTime firstDataTime = new DateTime();
            DateTime lastDataTime = new DateTime();
            int count = 0;
            // 整点数据按小时，其他按分钟
            int step = 取整点数据 ? 60 : 1;
            // The whole-hour switch selects which helper sets the bounds, matching the 60- or
            // 1-minute step chosen above.
            if (取整点数据)
                supplyData.getTimesCount_Hour(fromDatetime, toDatetime, ref firstDataTime, ref lastDataTime, ref count);
            else
                supplyData.getTimesCount_Minute(fromDatetime, toDatetime, ref firstDataTime, ref lastDataTime, ref count);
            // The expected times run in steps of one minute (one hour for whole-hour data) between
            // the bounds that getTimesCount_Minute or getTimesCount_Hour returns through its ref
            // arguments, not between the raw arguments.
            for (DateTime timer = firstDataTime; timer <= lastDataTime; timer = timer.AddMinutes(step))
            {
                // Contains scans nowHaved linearly for each expected time, so the work grows with
                // the range length times the number of stored rows. Matching is exact DateTime
                // equality, seconds included.
                if (nowHaved.Contains(timer))
                {

                }
                else
                {
                    should.Add(timer);
                }
            }

            //问题是，should这里面有可能对于一个连续缺少的数据，还致使里面有其他一些不连续的，奇数性缺失的数据。
            //需要把should重新核查，把那些不连续的清理掉。
            List<DateTime> shouldA = new List<DateTime>();
            // Each missing minute (hour) is widened to itself and its two neighbours, so a gap also
            // brings in the present minute just before and just after it. The order of shouldA
            // follows the ascending order of should, and the Contains checks stop overlapping
            // neighbours from being added twice. Example: missing 10:05 and 10:07 give [10:04,
            // 10:05, 10:06, 10:07, 10:08], and the present 10:06 between them is absorbed into one
            // run.
            for (int i = 0; i < should.Count; i++)
            {
                // Neighbours use the same step, so for hourly data they are the hours before and
                // after. The first neighbour of the first gap and the last neighbour of the last
                // gap can lie one step outside firstDataTime..lastDataTime.
                DateTime t1 = should[i].AddMinutes(-step);
                DateTime t2 = should[i];
                DateTime t3 = should[i].AddMinutes(+step);

                if (!shouldA.Contains(t1))
                {
                    shouldA.Add(t1);
                }
                if (!shouldA.Contains(t2))
                {
                    shouldA.Add(t2);
                }
                if (!shouldA.Contains(t3))
                {
                    shouldA.Add(t3);
                }
            }
            // shouldB keeps the first and last elements, plus every element whose distance to its
            // predecessor differs from its distance to its successor. That leaves the two ends of
            // each evenly spaced run. Example: missing 10:05 and 10:20 give shouldA [10:04, 10:05,
            // 10:06, 10:19, 10:20, 10:21]. The spacings 1, 1, 13, 1, 1 keep 10:04, 10:06, 10:19
            // and 10:21, which read as the pairs 10:04–10:06 and 10:19–10:21.
            List<DateTime> shouldB = new List<DateTime>();
            for (int i = 0; i < shouldA.Count; i++)
            {
                if (i == 0 || i == shouldA.Count - 1)
                {
                    shouldB.Add(shouldA[i]);
                }
                else
                {
                    TimeSpan ts1 = shouldA[i] - shouldA[i - 1];
                    TimeSpan ts2 = shouldA[i + 1] - shouldA[i];
                    if (ts1.TotalMinutes == ts2.TotalMinutes)
                    {
                    }
                    else
                    {
                        shouldB.Add(shouldA[i]);
                    }
                }
            }
            // Each run in shouldA has at least three elements and runs are separated by more than
            // one step, so the result always has an even length. It holds start/end pairs, each
            // pair including one present neighbour on both sides. No missing times gives an empty
            // list, and one run gives two times.
            return shouldB;
        }

        /// <summary>
        /// Returns the rows stored at exactly one time, with columns following this station's
        /// flags. The default empty stationID selects rows of all stations, and through
        /// getSqlBySensors it also reduces the columns to the four fixed ones.
        /// </summary>
        public static DataTable getDataTableAt(DateTime timer, string stationID = "")
        {
            String strSQL = getSqlBySensors(stationID);
            strSQL += "from  [" + module.XTCS.Database + "].[dbo].[minute_ntz2] where ";
            // The time is matched as DateTime.ToString() text, so matching is exact to the second.
            strSQL += "( 数据时间 = '" + timer.ToString() + "') ";

            if (stationID.Length > 0)
                strSQL = strSQL + " AND ( 站号 = @stationID)";

            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            SqlCommand cmd = new SqlCommand(strSQL, cnn);
            cmd.Parameters.AddWithValue("@stationID", stationID);
            SqlDataReader myReader = cmd.ExecuteReader();
            DataTable d = new DataTable();
            d.Load(myReader);
            myReader.Close();
            cnn.Close();
            return d;
        }

        /// <summary>
        /// Returns rows between two inclusive times, using the station's column list. The optional
        /// switches restrict the result to whole-hour records and reverse the order. An empty
        /// stationID again means all stations but only the four fixed columns.
        /// </summary>
        public static DataTable getDataTableBetween(DateTime timer1, DateTime timer2, string stationID = "", bool 取整点数据 = false, bool 反向排序 = false)
        {
            String strSQL = getSqlBySensors(stationID);

            strSQL += "from  [" + module.XTCS.Database + "].[dbo].[minute_ntz2] where ";
            strSQL += "( 数据时间 >= '" + timer1.ToString() + "') ";
            strSQL += " AND ( 数据时间 <= '" + timer2.ToString() + "')";
            if (取整点数据)
            {
                strSQL += " AND datepart(mi,数据时间) = 0";
            }
            if (stationID.Length > 0)
                strSQL = strSQL + " AND ( 站号 = @stationID)";

            // Rows are sorted by 数据时间 only, ascending unless 反向排序 adds desc. Rows of different
            // stations at the same time come in no defined order.
            strSQL += " order by 数据时间 ";
            if (反向排序)
            {
                strSQL += " desc ";
            }


            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            SqlCommand cmd = new SqlCommand(strSQL, cnn);
            cmd.Parameters.AddWithValue("@stationID", stationID);
            SqlDataReader myReader = cmd.ExecuteReader();
            DataTable d = new DataTable();
            d.Load(myReader);
            myReader.Close();
            cnn.Close();
            return d;
        }
        /// <summary>
        /// 测试数据库连接，成功则保存连接字符串
        /// </summary>
        /// <param name="strConn"></param>
        /// <returns></returns>
        public static bool Test_database_connect(String strConn)
        {
            // An empty argument retests the stored connection string, which is saved back
            // unchanged on success.
            if (strConn.Length == 0)
            {
                strConn = db.strDestCnn;
            }

            try
            {
                SqlConnection cnn = new SqlConnection(strConn);
                cnn.Open();
                // A count on Station_Common in the configured database shows that the server, the
                // database named in module.XTCS.Database and that table are all reachable.
                // ExecuteNonQuery discards the count itself.
                String strSQL = "select count(*) FROM [" + module.XTCS.Database + "].[dbo].[Station_Common]";
                SqlCommand cmd = new SqlCommand(strSQL, cnn);
                cmd.ExecuteNonQuery();
                cnn.Close();
                // The string is stored only after the probe has succeeded, so a failed test leaves
                // the previous connection string in place.
                db.strDestCnn = strConn;
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, whether in opening the connection or in the query, shows the full
                // exception text in a message box and returns false. The caller receives no
                // exception.
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 删除数据库
        /// </summary>
        /// <param name="hour0_minute1">0为删除小时数据，1为删除分钟数据</param>
        /// <param name="days">beyond这么多天以前的数据</param>
        public static void deleteDB_minuteOrDay(int hour0_minute1, int days)
        {
            // A days value of 0 deletes nothing.
            if (days == 0)
            {
                return;
            }
            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            String strSQL = " delete FROM [" + module.XTCS.Database + "].[dbo].[minute_ntz2]  where ";
            DateTime dtNow = DateTime.Now;
            // datediff(day, …) counts calendar-day boundaries between each record and now, and abs
            // makes records dated after now count as well. Example: with days = 30, a record 31
            // boundaries away is deleted and one 30 away is kept. The limit is written as a quoted
            // string, which SQL Server converts to a number for the comparison.
            strSQL += "abs(datediff( day, [数据时间],'" + dtNow.Year + "-" + dtNow.Month + "-" + dtNow.Day + " " + dtNow.Hour + ":" + dtNow.Minute + ":00')) > '" + days + "'";
            // A value of 1 limits deletion to records off the whole hour, and 0 limits it to
            // whole-hour records. Any other value deletes every old record regardless of its
            // minute.
            if (hour0_minute1 == 1)
            {
                strSQL += " AND datepart(mi, 数据时间) <> 0 ";
            }
            else if (hour0_minute1 == 0)
            {
                strSQL += " AND datepart(mi, 数据时间) = 0 ";
            }
            SqlCommand cmd = new SqlCommand(strSQL, cnn);
            cmd.ExecuteNonQuery();
            cnn.Close();
            cnn = null;
        }

        /// <summary>
        /// 清空台站参数表
        /// </summary>
        public static void delete_Tz_Databases()
        {
            // Removes every row of Station_Common. Unlike the minute_ntz2 statements, the table
            // name has no database prefix, so it acts on the default database of the connection
            // string.
            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            String mSql = " Delete From Station_Common ";
            SqlCommand cmd = new SqlCommand(mSql, cnn);
            cmd.ExecuteNonQuery();
            cnn.Close();
            cnn = null;
        }

        /// <summary>
        /// 删除某个台站的参数
        /// </summary>
        public static void delete_Tz_Database(string stationID)
        {
            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            // Deletes only the rows whose station_ID equals the argument; a null argument becomes
            // an empty string. The table is again resolved in the connection's default database.
            String mSql = " Delete From Station_Common where station_ID = @stationID";
            SqlCommand cmd = new SqlCommand(mSql, cnn);
            cmd.Parameters.AddWithValue("@stationID", stationID ?? "");
            cmd.ExecuteNonQuery();
            cnn.Close();
            cnn = null;
        }
        /// <summary>
        /// 判断这个时间点是否已入库
        /// </summary>
        /// <param name="staNo"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool isThisTimeInDB(int staNo, DateTime dt)
        {
            // staNo is an index into module.Tzcs, not a station number. The station number used in
            // the filter is read from that entry.
            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            String mSql = "select count(*) from  [" + module.XTCS.Database + "].[dbo].[minute_ntz2] where ";
            mSql += "(站号 = @stationID) and ";
            // The time is matched as DateTime.ToString() text, so matching is exact to the second.
            mSql += "(数据时间 = '" + dt.ToString() + "')";

            SqlCommand cmd = new SqlCommand(mSql, cnn);
            cmd.Parameters.AddWithValue("@stationID", module.Tzcs[staNo].站号.ToString());
            SqlDataReader myreader = cmd.ExecuteReader();
            // count(*) always returns one row, so the result is true exactly when at least one
            // record of that station exists at that time.
            bool found = myreader.Read() && Convert.ToInt32(myreader[0]) > 0;
            myreader.Close();
            cnn.Close();
            if (found)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断一条数据是否已入库
        /// </summary>
        /// <param name="newData"></param>
        /// <returns></returns>
        public static bool isThisDataInDB(module.datatype_DZZ3 newData)
        {
            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            // Takes the station number from the record itself and tests for any matching row with
            // HasRows instead of counting.
            String mSql = "select 站号 from  [" + module.XTCS.Database + "].[dbo].[minute_ntz2] where ";
            mSql += "(站号 = @stationID) and ";
            mSql += "(数据时间 = '" + newData.数据时间.ToString() + "')";

            SqlCommand cmd = new SqlCommand(mSql, cnn);
            cmd.Parameters.AddWithValue("@stationID", newData.站号.ToString());
            SqlDataReader myreader = cmd.ExecuteReader();
            bool found = myreader.HasRows;
            myreader.Close();
            cnn.Close();
            if (found)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 写到TXT中，这个文档之所以靠add……而不是靠open ，就是为了外部的sql定期入库，加上此文档格式没有统一，也不是一个表集，必须靠这种方式添加。
        /// </summary>
        /// <param name="stationNo"></param>
        /// <param name="str"></param>
        public static void save_TzData_txt(int stationNo, string str)
        {
            // The folder is the station's 存盘目录 when one is set; otherwise it is
            // FILEPATH\data\<站号>\. A null and an empty 存盘目录 both lead to the default.
            String strFilename = "";
            if ((module.Tzcs[stationNo].存盘目录 == null) || (module.Tzcs[stationNo].存盘目录.Length == 0))
            {
                strFilename = module.FILEPATH + "\\data\\" + module.Tzcs[stationNo].站号 + "\\";
            }
            else
            {
                strFilename = module.Tzcs[stationNo].存盘目录 + "\\";
            }
            // Each station gets one file per day, named "<站号> - yyyyMMdd.txt" from the current
            // local date rather than from the data time. A record written just after midnight
            // therefore goes into the new day's file.
            strFilename += String.Format(module.Tzcs[stationNo].站号 + " - {0:yyyyMMdd}.txt", DateTime.Now);
            // AppendAllText creates the file when it is absent and appends otherwise, adding CRLF
            // after each record. It does not create the folder, so a missing folder throws
            // DirectoryNotFoundException. The text is written in the system's default encoding.
            System.IO.File.AppendAllText(strFilename, str + "\r\n", Encoding.Default);
        }

        /// <summary>
        /// 储存台站编码To数据库
        /// </summary>
        public static void save_tzcs_db(int i)
        {
            // With the flag at 0, nothing is written.
            if (Database_Connection == 0)
            {
                return;
            }
            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            // The adapter reads this station's existing rows only to get the table schema and a
            // select from which the command builder derives the insert. Those rows are never
            // changed, so each call appends one more row for the station unless the table rejects
            // it.
            SqlDataAdapter da = new SqlDataAdapter("Select * From Station_Common where station_ID = @stationID", cnn);
            da.SelectCommand.Parameters.AddWithValue("@stationID", module.Tzcs[i].站号 ?? "");
            DataSet ds = new DataSet("Test");
            da.Fill(ds, "Station_Common");
            DataTable dt = ds.Tables["Station_Common"];
            DataRow newRow = dt.NewRow();

            newRow["station_id"] = module.Tzcs[i].站号;
            newRow["staname"] = module.Tzcs[i].站名;
            newRow["station_style"] = module.Tzcs[i].类型;
            newRow["Longitude"] = module.Tzcs[i].经度_度分秒;
            newRow["Latitude"] = module.Tzcs[i].纬度_度分秒;
            // A constant 9999 is stored in place of the station's 海拔, so read_tzcs_db loads 海拔 as
            // "9999" for any row written here.
            newRow["Altitude"] = 9999;
            newRow["Station_used"] = module.Tzcs[i].使用情况;
            newRow["Identifier"] = module.Tzcs[i].标识符;
            newRow["telephone"] = module.Tzcs[i].电话号码;
            newRow["Txt_filepath"] = module.Tzcs[i].存盘目录;
            // The per-layer arrays are read at indexes 0 to 7, so each needs at least eight
            // elements. s使用标识 needs nine, because index 8 is stored further down.
            newRow["Embedded_depth_1"] = module.Tzcs[i].深度[0];
            newRow["Embedded_depth_2"] = module.Tzcs[i].深度[1];
            newRow["Embedded_depth_3"] = module.Tzcs[i].深度[2];
            newRow["Embedded_depth_4"] = module.Tzcs[i].深度[3];
            newRow["Embedded_depth_5"] = module.Tzcs[i].深度[4];
            newRow["Embedded_depth_6"] = module.Tzcs[i].深度[5];
            newRow["Embedded_depth_7"] = module.Tzcs[i].深度[6];
            newRow["Embedded_depth_8"] = module.Tzcs[i].深度[7];
            newRow["Sensor_used_1"] = module.Tzcs[i].s使用标识[0];
            newRow["Sensor_used_2"] = module.Tzcs[i].s使用标识[1];
            newRow["Sensor_used_3"] = module.Tzcs[i].s使用标识[2];
            newRow["Sensor_used_4"] = module.Tzcs[i].s使用标识[3];
            newRow["Sensor_used_5"] = module.Tzcs[i].s使用标识[4];
            newRow["Sensor_used_6"] = module.Tzcs[i].s使用标识[5];
            newRow["Sensor_used_7"] = module.Tzcs[i].s使用标识[6];
            newRow["Sensor_used_8"] = module.Tzcs[i].s使用标识[7];
            newRow["Correction_value_1"] = module.Tzcs[i].订正值[0];
            newRow["Correction_value_2"] = module.Tzcs[i].订正值[1];
            newRow["Correction_value_3"] = module.Tzcs[i].订正值[2];
            newRow["Correction_value_4"] = module.Tzcs[i].订正值[3];
            newRow["Correction_value_5"] = module.Tzcs[i].订正值[4];
            newRow["Correction_value_6"] = module.Tzcs[i].订正值[5];
            newRow["Correction_value_7"] = module.Tzcs[i].订正值[6];
            newRow["Correction_value_8"] = module.Tzcs[i].订正值[7];
            newRow["User_defined_curve_1"] = module.Tzcs[i].土壤曲线字符串[0];
            newRow["User_defined_curve_2"] = module.Tzcs[i].土壤曲线字符串[1];
            newRow["User_defined_curve_3"] = module.Tzcs[i].土壤曲线字符串[2];
            newRow["User_defined_curve_4"] = module.Tzcs[i].土壤曲线字符串[3];
            newRow["User_defined_curve_5"] = module.Tzcs[i].土壤曲线字符串[4];
            newRow["User_defined_curve_6"] = module.Tzcs[i].土壤曲线字符串[5];
            newRow["User_defined_curve_7"] = module.Tzcs[i].土壤曲线字符串[6];
            newRow["User_defined_curve_8"] = module.Tzcs[i].土壤曲线字符串[7];
            newRow["Soil_texture_1"] = module.Tzcs[i].土壤类型[0];
            newRow["Soil_texture_2"] = module.Tzcs[i].土壤类型[1];
            newRow["Soil_texture_3"] = module.Tzcs[i].土壤类型[2];
            newRow["Soil_texture_4"] = module.Tzcs[i].土壤类型[3];
            newRow["Soil_texture_5"] = module.Tzcs[i].土壤类型[4];
            newRow["Soil_texture_6"] = module.Tzcs[i].土壤类型[5];
            newRow["Soil_texture_7"] = module.Tzcs[i].土壤类型[6];
            newRow["Soil_texture_8"] = module.Tzcs[i].土壤类型[7];
            newRow["Soil_bulk_denslty_1"] = module.Tzcs[i].土壤容重[0];
            newRow["Soil_bulk_denslty_2"] = module.Tzcs[i].土壤容重[1];
            newRow["Soil_bulk_denslty_3"] = module.Tzcs[i].土壤容重[2];
            newRow["Soil_bulk_denslty_4"] = module.Tzcs[i].土壤容重[3];
            newRow["Soil_bulk_denslty_5"] = module.Tzcs[i].土壤容重[4];
            newRow["Soil_bulk_denslty_6"] = module.Tzcs[i].土壤容重[5];
            newRow["Soil_bulk_denslty_7"] = module.Tzcs[i].土壤容重[6];
            newRow["Soil_bulk_denslty_8"] = module.Tzcs[i].土壤容重[7];
            newRow["field_capacity_1"] = module.Tzcs[i].田间持水量[0];
            newRow["field_capacity_2"] = module.Tzcs[i].田间持水量[1];
            newRow["field_capacity_3"] = module.Tzcs[i].田间持水量[2];
            newRow["field_capacity_4"] = module.Tzcs[i].田间持水量[3];
            newRow["field_capacity_5"] = module.Tzcs[i].田间持水量[4];
            newRow["field_capacity_6"] = module.Tzcs[i].田间持水量[5];
            newRow["field_capacity_7"] = module.Tzcs[i].田间持水量[6];
            newRow["field_capacity_8"] = module.Tzcs[i].田间持水量[7];
            newRow["Fade_Moisture_1"] = module.Tzcs[i].凋萎湿度[0];
            newRow["Fade_Moisture_2"] = module.Tzcs[i].凋萎湿度[1];
            newRow["Fade_Moisture_3"] = module.Tzcs[i].凋萎湿度[2];
            newRow["Fade_Moisture_4"] = module.Tzcs[i].凋萎湿度[3];
            newRow["Fade_Moisture_5"] = module.Tzcs[i].凋萎湿度[4];
            newRow["Fade_Moisture_6"] = module.Tzcs[i].凋萎湿度[5];
            newRow["Fade_Moisture_7"] = module.Tzcs[i].凋萎湿度[6];
            newRow["Fade_Moisture_8"] = module.Tzcs[i].凋萎湿度[7];
            newRow["Sensor_used_9"] = module.Tzcs[i].s使用标识[8];
            newRow["Gr_parameter"] = module.Tzcs[i].GR_Xs;
            newRow["Pr_parameter"] = module.Tzcs[i].PR_Xs;
            newRow["Co2_parameter"] = module.Tzcs[i].CO2_Xs;
            newRow["CanopyTemp_MC0"] = module.Tzcs[i].Hw_MC0;
            newRow["CanopyTemp_MC1"] = module.Tzcs[i].Hw_MC1;
            newRow["CanopyTemp_MC2"] = module.Tzcs[i].Hw_MC2;
            newRow["CanopyTemp_BC0"] = module.Tzcs[i].Hw_BC0;
            newRow["CanopyTemp_BC1"] = module.Tzcs[i].Hw_BC1;
            newRow["CanopyTemp_BC2"] = module.Tzcs[i].Hw_BC2;
            // Each sensor flag is stored exactly as it is; getSqlBySensors later treats only the
            // value 1 as on.
            newRow["WDirection_used"] = module.Tzcs[i].s风向;
            newRow["WSpeed1_used"] = module.Tzcs[i].s风速;
            newRow["WSpeed2_used"] = module.Tzcs[i].s风速2;
            newRow["GR_used"] = module.Tzcs[i].s总辐射;
            newRow["Co2_used"] = module.Tzcs[i].s二氧化碳;
            newRow["Rain_used"] = module.Tzcs[i].s雨量;
            newRow["AirPressure_used"] = module.Tzcs[i].s气压;
            newRow["PR_used"] = module.Tzcs[i].s光合;
            newRow["PRL1_used"] = module.Tzcs[i].s光合L1;
            newRow["PRL2_used"] = module.Tzcs[i].s光合L2;
            newRow["PRL3_used"] = module.Tzcs[i].s光合L3;
            newRow["Temperature1_used"] = module.Tzcs[i].s气温;
            newRow["Temperature2_used"] = module.Tzcs[i].s气温2;
            newRow["Temperature3_used"] = module.Tzcs[i].s气温3;
            newRow["TemperatureL1_used"] = module.Tzcs[i].s气温L1;
            newRow["TemperatureL2_used"] = module.Tzcs[i].s气温L2;
            newRow["TemperatureL3_used"] = module.Tzcs[i].s气温L3;
            newRow["SurTemp_used"] = module.Tzcs[i].s表层土壤温度;
            newRow["GTemp1_used"] = module.Tzcs[i].s浅层土壤温度1;
            newRow["GTemp2_used"] = module.Tzcs[i].s浅层土壤温度2;
            newRow["WaterTemp_used"] = module.Tzcs[i].s地温4;
            newRow["CanopyTemp_used"] = module.Tzcs[i].s地温5;
            newRow["Hum1_used"] = module.Tzcs[i].s湿度;
            newRow["Hum2_used"] = module.Tzcs[i].s湿度2;
            newRow["HumL1_used"] = module.Tzcs[i].s湿度L1;
            newRow["HumL2_used"] = module.Tzcs[i].s湿度L2;
            newRow["HumL3_used"] = module.Tzcs[i].s湿度L3;
            newRow["SoilWater1_used"] = module.Tzcs[i].s土壤水分1;
            newRow["SoilWater2_used"] = module.Tzcs[i].s土壤水分2;
            newRow["SoilWater3_used"] = module.Tzcs[i].s土壤水分3;
            newRow["SoilWater4_used"] = module.Tzcs[i].s土壤水分4;
            newRow["SoilWater5_used"] = module.Tzcs[i].s土壤水分5;
            dt.Rows.Add(newRow);
            // The builder supplies the INSERT for the added row from the adapter's select text.
            // Update then sends only that one new row.
            SqlCommandBuilder builder = new SqlCommandBuilder(da);
            da.Update(ds, "Station_Common");
            cnn.Close();
            cnn = null;
        }
        /// <summary>
        /// 读取台站编码从数据库     
        /// </summary>
        public static bool read_tzcs_db()
        {
            /************* 读取通讯和台站配置 ******************/
            SqlConnection cnn = new SqlConnection(strDestCnn);
            // There is no flag check here. The method either loads every row and returns true, or
            // it throws.
            cnn.Open();
            SqlDataAdapter da = new SqlDataAdapter("Select * From Station_Common", cnn);
            DataSet ds = new DataSet("Test");
            da.Fill(ds, "Station_Common");
            DataTable dt = ds.Tables[0];
            // Tznumber is set from the row count before the loop, so module.Tzcs must have at
            // least that many slots. Entries beyond the count keep their old content, but loops
            // bounded by Tznumber ignore them.
            module.Tznumber = dt.Rows.Count;
            module.writeLog(" 从数据库中读取了 " + module.Tznumber + "个台站的参数");
            for (int s = 0; s < module.Tznumber; s++)
            {
                DataRow dr = dt.Rows[s];
                // Existing entries are reused, so fields this method does not load, such as 地段,
                // 通讯网络, 通讯方式 and BAK2 to BAK5, keep whatever values they had before.
                if (module.Tzcs[s] == null)
                {
                    module.Tzcs[s] = new module.TZCS_type();
                }
                //台站参数
                module.Tzcs[s].站号 = dr["station_id"].ToString();
                module.Tzcs[s].站名 = dr["staname"].ToString();
                module.Tzcs[s].类型 = dr["station_style"].ToString();
                module.Tzcs[s].经度_度分秒 = dr["Longitude"].ToString();
                module.Tzcs[s].纬度_度分秒 = dr["Latitude"].ToString();
                module.Tzcs[s].海拔 = dr["Altitude"].ToString();
                // Convert.ToInt16 and Convert.ToSingle throw on a NULL cell. One NULL numeric
                // column therefore stops the load partway, with earlier stations already
                // overwritten and Tznumber already changed.
                module.Tzcs[s].使用情况 = Convert.ToInt16(dr["Station_used"]);
                module.Tzcs[s].标识符 = dr["Identifier"].ToString();
                module.Tzcs[s].电话号码 = dr["telephone"].ToString();

                // A missing Txt_filepath column makes the indexer throw. The catch turns that into
                // an empty folder, which save_TzData_txt treats as "use the default folder".
                try
                {
                    module.Tzcs[s].存盘目录 = dr["Txt_filepath"].ToString();
                }
                catch (Exception)
                {
                    module.Tzcs[s].存盘目录 = "";
                }
                //TZCS.deepth
                module.Tzcs[s].深度[0] = Convert.ToInt16(dr["Embedded_depth_1"]);
                module.Tzcs[s].深度[1] = Convert.ToInt16(dr["Embedded_depth_2"]);
                module.Tzcs[s].深度[2] = Convert.ToInt16(dr["Embedded_depth_3"]);
                module.Tzcs[s].深度[3] = Convert.ToInt16(dr["Embedded_depth_4"]);
                module.Tzcs[s].深度[4] = Convert.ToInt16(dr["Embedded_depth_5"]);
                module.Tzcs[s].深度[5] = Convert.ToInt16(dr["Embedded_depth_6"]);
                module.Tzcs[s].深度[6] = Convert.ToInt16(dr["Embedded_depth_7"]);
                module.Tzcs[s].深度[7] = Convert.ToInt16(dr["Embedded_depth_8"]);
                //TZCS.SensorType
                module.Tzcs[s].s使用标识[0] = Convert.ToInt16(dr["Sensor_used_1"]);
                module.Tzcs[s].s使用标识[1] = Convert.ToInt16(dr["Sensor_used_2"]);
                module.Tzcs[s].s使用标识[2] = Convert.ToInt16(dr["Sensor_used_3"]);
                module.Tzcs[s].s使用标识[3] = Convert.ToInt16(dr["Sensor_used_4"]);
                module.Tzcs[s].s使用标识[4] = Convert.ToInt16(dr["Sensor_used_5"]);
                module.Tzcs[s].s使用标识[5] = Convert.ToInt16(dr["Sensor_used_6"]);
                module.Tzcs[s].s使用标识[6] = Convert.ToInt16(dr["Sensor_used_7"]);
                module.Tzcs[s].s使用标识[7] = Convert.ToInt16(dr["Sensor_used_8"]);
                //TZCS.Amend
                module.Tzcs[s].订正值[0] = Convert.ToSingle(dr["Correction_value_1"]);
                module.Tzcs[s].订正值[1] = Convert.ToSingle(dr["Correction_value_2"]);
                module.Tzcs[s].订正值[2] = Convert.ToSingle(dr["Correction_value_3"]);
                module.Tzcs[s].订正值[3] = Convert.ToSingle(dr["Correction_value_4"]);
                module.Tzcs[s].订正值[4] = Convert.ToSingle(dr["Correction_value_5"]);
                module.Tzcs[s].订正值[5] = Convert.ToSingle(dr["Correction_value_6"]);
                module.Tzcs[s].订正值[6] = Convert.ToSingle(dr["Correction_value_7"]);
                module.Tzcs[s].订正值[7] = Convert.ToSingle(dr["Correction_value_8"]);
                //TZCS.SoillGZCurve
                module.Tzcs[s].土壤曲线字符串[0] = dr["User_defined_curve_1"].ToString();
                module.Tzcs[s].土壤曲线字符串[1] = dr["User_defined_curve_2"].ToString();
                module.Tzcs[s].土壤曲线字符串[2] = dr["User_defined_curve_3"].ToString();
                module.Tzcs[s].土壤曲线字符串[3] = dr["User_defined_curve_4"].ToString();
                module.Tzcs[s].土壤曲线字符串[4] = dr["User_defined_curve_5"].ToString();
                module.Tzcs[s].土壤曲线字符串[5] = dr["User_defined_curve_6"].ToString();
                module.Tzcs[s].土壤曲线字符串[6] = dr["User_defined_curve_7"].ToString();
                module.Tzcs[s].土壤曲线字符串[7] = dr["User_defined_curve_8"].ToString();
                //TZCS.SoilType
                module.Tzcs[s].土壤类型[0] = dr["Soil_texture_1"].ToString();
                module.Tzcs[s].土壤类型[1] = dr["Soil_texture_2"].ToString();
                module.Tzcs[s].土壤类型[2] = dr["Soil_texture_3"].ToString();
                module.Tzcs[s].土壤类型[3] = dr["Soil_texture_4"].ToString();
                module.Tzcs[s].土壤类型[4] = dr["Soil_texture_5"].ToString();
                module.Tzcs[s].土壤类型[5] = dr["Soil_texture_6"].ToString();
                module.Tzcs[s].土壤类型[6] = dr["Soil_texture_7"].ToString();
                module.Tzcs[s].土壤类型[7] = dr["Soil_texture_8"].ToString();
                //TZCS.SoilDensity
                module.Tzcs[s].土壤容重[0] = Convert.ToSingle(dr["Soil_bulk_denslty_1"]);
                module.Tzcs[s].土壤容重[1] = Convert.ToSingle(dr["Soil_bulk_denslty_2"]);
                module.Tzcs[s].土壤容重[2] = Convert.ToSingle(dr["Soil_bulk_denslty_3"]);
                module.Tzcs[s].土壤容重[3] = Convert.ToSingle(dr["Soil_bulk_denslty_4"]);
                module.Tzcs[s].土壤容重[4] = Convert.ToSingle(dr["Soil_bulk_denslty_5"]);
                module.Tzcs[s].土壤容重[5] = Convert.ToSingle(dr["Soil_bulk_denslty_6"]);
                module.Tzcs[s].土壤容重[6] = Convert.ToSingle(dr["Soil_bulk_denslty_7"]);
                module.Tzcs[s].土壤容重[7] = Convert.ToSingle(dr["Soil_bulk_denslty_8"]);
                //TZCS.FieldCapacity
                module.Tzcs[s].田间持水量[0] = Convert.ToSingle(dr["field_capacity_1"]);
                module.Tzcs[s].田间持水量[1] = Convert.ToSingle(dr["field_capacity_2"]);
                module.Tzcs[s].田间持水量[2] = Convert.ToSingle(dr["field_capacity_3"]);
                module.Tzcs[s].田间持水量[3] = Convert.ToSingle(dr["field_capacity_4"]);
                module.Tzcs[s].田间持水量[4] = Convert.ToSingle(dr["field_capacity_5"]);
                module.Tzcs[s].田间持水量[5] = Convert.ToSingle(dr["field_capacity_6"]);
                module.Tzcs[s].田间持水量[6] = Convert.ToSingle(dr["field_capacity_7"]);
                module.Tzcs[s].田间持水量[7] = Convert.ToSingle(dr["field_capacity_8"]);
                //TZCS.FadeMoisture
                module.Tzcs[s].凋萎湿度[0] = Convert.ToSingle(dr["Fade_Moisture_1"]);
                module.Tzcs[s].凋萎湿度[1] = Convert.ToSingle(dr["Fade_Moisture_2"]);
                module.Tzcs[s].凋萎湿度[2] = Convert.ToSingle(dr["Fade_Moisture_3"]);
                module.Tzcs[s].凋萎湿度[3] = Convert.ToSingle(dr["Fade_Moisture_4"]);
                module.Tzcs[s].凋萎湿度[4] = Convert.ToSingle(dr["Fade_Moisture_5"]);
                module.Tzcs[s].凋萎湿度[5] = Convert.ToSingle(dr["Fade_Moisture_6"]);
                module.Tzcs[s].凋萎湿度[6] = Convert.ToSingle(dr["Fade_Moisture_7"]);
                module.Tzcs[s].凋萎湿度[7] = Convert.ToSingle(dr["Fade_Moisture_8"]);
                //TZCS.SensorType
                module.Tzcs[s].s使用标识[8] = Convert.ToInt16(dr["Sensor_used_9"]);
                //TZCS.GrXs,TZCS.PrXs,TZCS.CO2Xs
                module.Tzcs[s].GR_Xs = Convert.ToSingle(dr["Gr_parameter"]);
                module.Tzcs[s].PR_Xs = Convert.ToSingle(dr["Pr_parameter"]);
                module.Tzcs[s].CO2_Xs = Convert.ToSingle(dr["Co2_parameter"]);
                //TZCS.InsectTemp
                module.Tzcs[s].Hw_MC0 = Convert.ToSingle(dr["CanopyTemp_MC0"]);
                module.Tzcs[s].Hw_MC1 = Convert.ToSingle(dr["CanopyTemp_MC1"]);
                module.Tzcs[s].Hw_MC2 = Convert.ToSingle(dr["CanopyTemp_MC2"]);
                module.Tzcs[s].Hw_BC0 = Convert.ToSingle(dr["CanopyTemp_BC0"]);
                module.Tzcs[s].Hw_BC1 = Convert.ToSingle(dr["CanopyTemp_BC1"]);
                module.Tzcs[s].Hw_BC2 = Convert.ToSingle(dr["CanopyTemp_BC2"]);

                //TZCS.Run
                module.Tzcs[s].s风向 = Convert.ToInt16(dr["WDirection_used"]);
                module.Tzcs[s].s风速 = Convert.ToInt16(dr["WSpeed1_used"]);
                module.Tzcs[s].s风速2 = Convert.ToInt16(dr["WSpeed2_used"]);
                module.Tzcs[s].s总辐射 = Convert.ToInt16(dr["GR_used"]);
                module.Tzcs[s].s二氧化碳 = Convert.ToInt16(dr["Co2_used"]);
                module.Tzcs[s].s雨量 = Convert.ToInt16(dr["Rain_used"]);
                module.Tzcs[s].s气压 = Convert.ToInt16(dr["AirPressure_used"]);
                module.Tzcs[s].s光合 = Convert.ToInt16(dr["PR_used"]);
                module.Tzcs[s].s光合L1 = Convert.ToInt16(dr["PRL1_used"]);
                module.Tzcs[s].s光合L2 = Convert.ToInt16(dr["PRL2_used"]);
                module.Tzcs[s].s光合L3 = Convert.ToInt16(dr["PRL3_used"]);
                module.Tzcs[s].s气温 = Convert.ToInt16(dr["Temperature1_used"]);
                module.Tzcs[s].s气温2 = Convert.ToInt16(dr["Temperature2_used"]);
                module.Tzcs[s].s气温3 = Convert.ToInt16(dr["Temperature3_used"]);
                module.Tzcs[s].s气温L1 = Convert.ToInt16(dr["TemperatureL1_used"]);
                module.Tzcs[s].s气温L2 = Convert.ToInt16(dr["TemperatureL2_used"]);
                module.Tzcs[s].s气温L3 = Convert.ToInt16(dr["TemperatureL3_used"]);
                module.Tzcs[s].s表层土壤温度 = Convert.ToInt16(dr["SurTemp_used"]);
                module.Tzcs[s].s浅层土壤温度1 = Convert.ToInt16(dr["GTemp1_used"]);
                module.Tzcs[s].s浅层土壤温度2 = Convert.ToInt16(dr["GTemp2_used"]);
                module.Tzcs[s].s地温4 = Convert.ToInt16(dr["WaterTemp_used"]);
                module.Tzcs[s].s地温5 = Convert.ToInt16(dr["CanopyTemp_used"]);
                module.Tzcs[s].s湿度 = Convert.ToInt16(dr["Hum1_used"]);
                module.Tzcs[s].s湿度2 = Convert.ToInt16(dr["Hum2_used"]);
                module.Tzcs[s].s湿度L1 = Convert.ToInt16(dr["HumL1_used"]);
                module.Tzcs[s].s湿度L2 = Convert.ToInt16(dr["HumL2_used"]);
                module.Tzcs[s].s湿度L3 = Convert.ToInt16(dr["HumL3_used"]);
                module.Tzcs[s].s土壤水分1 = Convert.ToInt16(dr["SoilWater1_used"]);
                module.Tzcs[s].s土壤水分2 = Convert.ToInt16(dr["SoilWater2_used"]);
                module.Tzcs[s].s土壤水分3 = Convert.ToInt16(dr["SoilWater3_used"]);
                module.Tzcs[s].s土壤水分4 = Convert.ToInt16(dr["SoilWater4_used"]);
                module.Tzcs[s].s土壤水分5 = Convert.ToInt16(dr["SoilWater5_used"]);

                // Both calls come after every field of the entry has been set, so they work on the
                // freshly loaded values.
                module.Tzcs[s].Part_Trqx();
                module.Tzcs[s].Get_Station_Jwd();
            }
            cnn.Close();
            cnn = null;
            return true;
        }

        /// <summary>
        /// 保存台站编码To文本
        /// </summary>
        public static void save_tzcs_txt()
        {
            // FileMode.Create replaces any existing TZCS.DAT, so the file always holds exactly the
            // current Tznumber stations.
            string dirpath = module.FILEPATH + "\\config\\TZCS.DAT";
            FileStream fs = new FileStream(dirpath, FileMode.Create);
            StreamWriter sw = new StreamWriter(fs);
            // The first line is the station count, which read_tzcs_txt parses as a 16-bit integer.
            sw.WriteLine(module.Tznumber);
            // Each station takes 35 lines in a fixed order: 13 single-value lines, one line of 32
            // flags, one line of 9 coefficients, seven lines of eight per-layer values, eight
            // curve lines and five reserve lines. read_tzcs_txt reads them back purely by
            // position.
            for (int i = 0; i < module.Tznumber; i++)
            {
                sw.WriteLine(module.Tzcs[i].站号);
                sw.WriteLine(module.Tzcs[i].类型);
                sw.WriteLine(module.Tzcs[i].站名);
                sw.WriteLine(module.Tzcs[i].经度_度分秒);
                sw.WriteLine(module.Tzcs[i].纬度_度分秒);
                sw.WriteLine(module.Tzcs[i].海拔);
                sw.WriteLine(module.Tzcs[i].地段);
                sw.WriteLine(module.Tzcs[i].使用情况);
                sw.WriteLine(module.Tzcs[i].通讯网络);
                sw.WriteLine(module.Tzcs[i].通讯方式);
                sw.WriteLine(module.Tzcs[i].标识符);
                sw.WriteLine(module.Tzcs[i].电话号码);
                // 存盘目录 and the other text fields must not contain line breaks, because each is
                // read back as exactly one line.
                sw.WriteLine(module.Tzcs[i].存盘目录);
                //32个
                sw.Write(module.Tzcs[i].s风向); sw.Write(",");
                sw.Write(module.Tzcs[i].s风速); sw.Write(",");
                sw.Write(module.Tzcs[i].s风速2); sw.Write(",");
                sw.Write(module.Tzcs[i].s总辐射); sw.Write(",");
                sw.Write(module.Tzcs[i].s二氧化碳); sw.Write(",");
                sw.Write(module.Tzcs[i].s雨量); sw.Write(",");
                sw.Write(module.Tzcs[i].s气压); sw.Write(",");
                sw.Write(module.Tzcs[i].s光合); sw.Write(",");
                sw.Write(module.Tzcs[i].s光合L1); sw.Write(",");
                sw.Write(module.Tzcs[i].s光合L2); sw.Write(",");
                sw.Write(module.Tzcs[i].s光合L3); sw.Write(",");
                sw.Write(module.Tzcs[i].s气温); sw.Write(",");
                sw.Write(module.Tzcs[i].s气温2); sw.Write(",");
                sw.Write(module.Tzcs[i].s气温3); sw.Write(",");
                sw.Write(module.Tzcs[i].s气温L1); sw.Write(",");
                sw.Write(module.Tzcs[i].s气温L2); sw.Write(",");
                sw.Write(module.Tzcs[i].s气温L3); sw.Write(",");
                sw.Write(module.Tzcs[i].s表层土壤温度); sw.Write(",");
                sw.Write(module.Tzcs[i].s浅层土壤温度1); sw.Write(",");
                sw.Write(module.Tzcs[i].s浅层土壤温度2); sw.Write(",");
                sw.Write(module.Tzcs[i].s地温4); sw.Write(",");
                sw.Write(module.Tzcs[i].s地温5); sw.Write(",");
                sw.Write(module.Tzcs[i].s湿度); sw.Write(",");
                sw.Write(module.Tzcs[i].s湿度2); sw.Write(",");
                sw.Write(module.Tzcs[i].s湿度L1); sw.Write(",");
                sw.Write(module.Tzcs[i].s湿度L2); sw.Write(",");
                sw.Write(module.Tzcs[i].s湿度L3); sw.Write(",");
                sw.Write(module.Tzcs[i].s土壤水分1); sw.Write(",");
                sw.Write(module.Tzcs[i].s土壤水分2); sw.Write(",");
                sw.Write(module.Tzcs[i].s土壤水分3); sw.Write(",");
                sw.Write(module.Tzcs[i].s土壤水分4); sw.Write(",");
                // The flag order here is the buf index order in read_tzcs_txt: buf[0] for 风向
                // through buf[31] for 土壤水分5.
                sw.WriteLine(module.Tzcs[i].s土壤水分5);
                //9个
                sw.Write(module.Tzcs[i].GR_Xs); sw.Write(",");
                sw.Write(module.Tzcs[i].PR_Xs); sw.Write(",");
                sw.Write(module.Tzcs[i].CO2_Xs); sw.Write(",");
                sw.Write(module.Tzcs[i].Hw_MC0); sw.Write(",");
                sw.Write(module.Tzcs[i].Hw_MC1); sw.Write(",");
                sw.Write(module.Tzcs[i].Hw_MC2); sw.Write(",");
                sw.Write(module.Tzcs[i].Hw_BC0); sw.Write(",");
                sw.Write(module.Tzcs[i].Hw_BC1); sw.Write(",");
                // Coefficients are written in the current culture and read back with
                // Convert.ToSingle in the current culture, and the line is split on commas. This
                // works only where the decimal separator is not a comma.
                sw.WriteLine(module.Tzcs[i].Hw_BC2);
                //8个
                for (int j = 0; j <= 7; j++)
                {
                    // Each value is followed by a comma, so the line ends with one and splits into
                    // nine parts, of which the reader uses only the first eight. Text values such
                    // as 土壤类型 must not contain commas.
                    sw.Write(module.Tzcs[i].s使用标识[j]); sw.Write(",");
                }
                sw.WriteLine("");
                for (int j = 0; j <= 7; j++)
                {
                    sw.Write(module.Tzcs[i].土壤类型[j]); sw.Write(",");
                }
                sw.WriteLine("");
                for (int j = 0; j <= 7; j++)
                {
                    sw.Write(module.Tzcs[i].土壤容重[j]); sw.Write(",");
                }
                sw.WriteLine("");
                for (int j = 0; j <= 7; j++)
                {
                    sw.Write(module.Tzcs[i].田间持水量[j]); sw.Write(",");
                }
                sw.WriteLine("");
                for (int j = 0; j <= 7; j++)
                {
                    sw.Write(module.Tzcs[i].凋萎湿度[j]); sw.Write(",");
                }
                sw.WriteLine("");
                for (int j = 0; j <= 7; j++)
                {
                    sw.Write(module.Tzcs[i].深度[j]); sw.Write(",");
                }
                sw.WriteLine("");
                for (int j = 0; j <= 7; j++)
                {
                    sw.Write(module.Tzcs[i].订正值[j]); sw.Write(",");
                }
                sw.WriteLine("");

                // Each curve string takes one line, so it must not contain a line break.
                sw.WriteLine(module.Tzcs[i].土壤曲线字符串[0]);
                sw.WriteLine(module.Tzcs[i].土壤曲线字符串[1]);
                sw.WriteLine(module.Tzcs[i].土壤曲线字符串[2]);
                sw.WriteLine(module.Tzcs[i].土壤曲线字符串[3]);
                sw.WriteLine(module.Tzcs[i].土壤曲线字符串[4]);
                sw.WriteLine(module.Tzcs[i].土壤曲线字符串[5]);
                sw.WriteLine(module.Tzcs[i].土壤曲线字符串[6]);
                sw.WriteLine(module.Tzcs[i].土壤曲线字符串[7]);


                //预留参数
                sw.WriteLine(module.Tzcs[i].s使用标识[8]);
                sw.WriteLine(module.Tzcs[i].BAK2);
                sw.WriteLine(module.Tzcs[i].BAK3);
                sw.WriteLine(module.Tzcs[i].BAK4);
                sw.WriteLine(module.Tzcs[i].BAK5);
            }
            // StreamWriter defaults to UTF-8 without a byte order mark, which the UTF-8 reader in
            // read_tzcs_txt reads back correctly.
            sw.Flush();
            sw.Close();
            fs.Close();
        }



        /// <summary>
        /// 读取台站编码
        /// </summary>
        public static void read_tzcs_txt()
        {
            string file_addr;
            string line;

            //读取台站信息
            file_addr = module.FILEPATH + "\\config\\TZCS.DAT";
            // Without the file nothing is loaded: a console message is printed and module state
            // stays as it was.
            if (System.IO.File.Exists(file_addr))
            {
                FileStream fs = new FileStream(file_addr, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs, Encoding.UTF8);

                line = sr.ReadLine();
                // An empty file gives a null line, which Convert.ToInt16 turns into 0, so no
                // station is read.
                module.Tznumber = Convert.ToInt16(line);
                int i = 0;
                // line holds the last line read for the previous station (its BAK5 line), so the
                // loop also stops when that read had already passed the end of the file.
                while (i < module.Tznumber && line != null)
                {
                    if (module.Tzcs[i] == null)
                    {
                        module.Tzcs[i] = new module.TZCS_type();
                    }
                    // Each line is read in the exact order save_tzcs_txt writes it. Any change to
                    // one side needs the same change on the other.
                    line = sr.ReadLine(); module.Tzcs[i].站号 = line;         //台站站号
                    line = sr.ReadLine(); module.Tzcs[i].类型 = line;         //台站类型
                    line = sr.ReadLine(); module.Tzcs[i].站名 = line;         //台站站名
                    line = sr.ReadLine(); module.Tzcs[i].经度_度分秒 = line;         //台站经度_度分秒
                    line = sr.ReadLine(); module.Tzcs[i].纬度_度分秒 = line;         //台站纬度_度分秒
                    line = sr.ReadLine(); module.Tzcs[i].海拔 = line;         //台站海拔
                    line = sr.ReadLine(); module.Tzcs[i].地段 = line;         //台站地段
                    line = sr.ReadLine(); module.Tzcs[i].使用情况 = Convert.ToInt16(line); //台站使用情况
                    line = sr.ReadLine(); module.Tzcs[i].通讯网络 = Convert.ToInt16(line); //台站通讯网络
                    line = sr.ReadLine(); module.Tzcs[i].通讯方式 = Convert.ToInt16(line); //台站通讯方式
                    line = sr.ReadLine(); module.Tzcs[i].标识符 = line;          //台站标识符
                    line = sr.ReadLine(); module.Tzcs[i].电话号码 = line;          //台站电话号码
                    line = sr.ReadLine(); module.Tzcs[i].存盘目录 = line;          //台站存盘目录
                    // 数据类型  
                    {
                        line = sr.ReadLine();
                        // The flag line must split into at least 32 parts, or the index throws. A
                        // missing line leaves line null, and Split then throws.
                        string[] buf = line.Split(',');
                        module.Tzcs[i].s风向 = Convert.ToInt16(buf[0]); //台站风向
                        module.Tzcs[i].s风速 = Convert.ToInt16(buf[1]); //台站风速
                        module.Tzcs[i].s风速2 = Convert.ToInt16(buf[2]);//台站风速2
                        module.Tzcs[i].s总辐射 = Convert.ToInt16(buf[3]);//台站总辐射
                        module.Tzcs[i].s二氧化碳 = Convert.ToInt16(buf[4]);//台站    二氧化碳
                        module.Tzcs[i].s雨量 = Convert.ToInt16(buf[5]);    //台站    雨量
                        module.Tzcs[i].s气压 = Convert.ToInt16(buf[6]);    //台站    气压
                        module.Tzcs[i].s光合 = Convert.ToInt16(buf[7]);    //台站    光合
                        module.Tzcs[i].s光合L1 = Convert.ToInt16(buf[8]);   //台站    光合L1
                        module.Tzcs[i].s光合L2 = Convert.ToInt16(buf[9]);   //台站    光合L2
                        module.Tzcs[i].s光合L3 = Convert.ToInt16(buf[10]);  //台站    光合L3
                        module.Tzcs[i].s气温 = Convert.ToInt16(buf[11]);   //台站    气温
                        module.Tzcs[i].s气温2 = Convert.ToInt16(buf[12]);  //台站    气温2
                        module.Tzcs[i].s气温3 = Convert.ToInt16(buf[13]);  //台站    气温3
                        module.Tzcs[i].s气温L1 = Convert.ToInt16(buf[14]);  //台站    气温L1
                        module.Tzcs[i].s气温L2 = Convert.ToInt16(buf[15]);  //台站    气温L2
                        module.Tzcs[i].s气温L3 = Convert.ToInt16(buf[16]);  //台站    气温L3
                        module.Tzcs[i].s表层土壤温度 = Convert.ToInt16(buf[17]);//台站    表层土壤温度
                        module.Tzcs[i].s浅层土壤温度1 = Convert.ToInt16(buf[18]);//台站    浅层土壤温度1
                        module.Tzcs[i].s浅层土壤温度2 = Convert.ToInt16(buf[19]);//台站    浅层土壤温度2
                        module.Tzcs[i].s地温4 = Convert.ToInt16(buf[20]);   //台站    地温4
                        module.Tzcs[i].s地温5 = Convert.ToInt16(buf[21]);   //台站    地温5
                        module.Tzcs[i].s湿度 = Convert.ToInt16(buf[22]);   //台站    湿度
                        module.Tzcs[i].s湿度2 = Convert.ToInt16(buf[23]);  //台站    湿度2
                        module.Tzcs[i].s湿度L1 = Convert.ToInt16(buf[24]);  //台站    湿度L1
                        module.Tzcs[i].s湿度L2 = Convert.ToInt16(buf[25]);  //台站    湿度L2
                        module.Tzcs[i].s湿度L3 = Convert.ToInt16(buf[26]);  //台站    湿度L3
                        module.Tzcs[i].s土壤水分1 = Convert.ToInt16(buf[27]);//台站    土壤含水率
                        module.Tzcs[i].s土壤水分2 = Convert.ToInt16(buf[28]);//台站    土壤含水率
                        module.Tzcs[i].s土壤水分3 = Convert.ToInt16(buf[29]);//台站    土壤含水率
                        module.Tzcs[i].s土壤水分4 = Convert.ToInt16(buf[30]);//台站    土壤含水率
                        module.Tzcs[i].s土壤水分5 = Convert.ToInt16(buf[31]);//台站    土壤含水率
                    }

                    //敏感度
                    {
                        line = sr.ReadLine();
                        string[] buf = line.Split(',');
                        // Coefficients are parsed with Convert.ToSingle in the current culture,
                        // the same culture used when they were written.
                        module.Tzcs[i].GR_Xs = Convert.ToSingle(buf[0]); //台站 GR_Xs
                        module.Tzcs[i].PR_Xs = Convert.ToSingle(buf[1]); //台站 PR_Xs
                        module.Tzcs[i].CO2_Xs = Convert.ToSingle(buf[2]);//台站 CO2_Xs
                        module.Tzcs[i].Hw_MC0 = Convert.ToSingle(buf[3]);//台站    Hw_MC0
                        module.Tzcs[i].Hw_MC1 = Convert.ToSingle(buf[4]);//台站    Hw_MC1
                        module.Tzcs[i].Hw_MC2 = Convert.ToSingle(buf[5]);//台站    Hw_MC2
                        module.Tzcs[i].Hw_BC0 = Convert.ToSingle(buf[6]);//台站    Hw_BC0
                        module.Tzcs[i].Hw_BC1 = Convert.ToSingle(buf[7]);//台站    Hw_BC1
                        module.Tzcs[i].Hw_BC2 = Convert.ToSingle(buf[8]);//台站    Hw_BC2
                    }
                   

                    //Sensor 传感器使用信息
                    {
                        line = sr.ReadLine();
                        string[] buf = line.Split(',');
                        // Only the first eight parts are read; the empty ninth part after the
                        // trailing comma is ignored.
                        for (int j = 0; j <= 7; ++j)
                        {
                            module.Tzcs[i].s使用标识[j] = Convert.ToInt16(buf[j]);
                        }
                    }
                    //各层土壤质地
                    {
                        line = sr.ReadLine();
                        string[] buf = line.Split(',');
                        for (int j = 0; j <= 7; ++j)
                        {
                            module.Tzcs[i].土壤类型[j] = buf[j];
                        }
                    }
                    //各层土壤容重
                    {
                        line = sr.ReadLine();
                        string[] buf = line.Split(',');
                        for (int j = 0; j <= 7; ++j)
                        {
                            // float.Parse uses the current culture, and an empty field throws
                            // FormatException.
                            module.Tzcs[i].土壤容重[j] = float.Parse(buf[j]);
                        }
                    }
                    //各层土壤田间持水量
                    {
                        line = sr.ReadLine();
                        string[] buf = line.Split(',');
                        for (int j = 0; j <= 7; ++j)
                        {
                            module.Tzcs[i].田间持水量[j] = float.Parse(buf[j]);
                        }
                    }
                    //各层土壤田间凋萎湿度
                    {
                        line = sr.ReadLine();
                        string[] buf = line.Split(',');
                        for (int j = 0; j <= 7; ++j)
                        {
                            module.Tzcs[i].凋萎湿度[j] = float.Parse(buf[j]);
                        }
                    }
                    //各层土壤深度
                    {
                        line = sr.ReadLine();
                        string[] buf = line.Split(',');
                        for (int j = 0; j <= 7; ++j)
                        {
                            module.Tzcs[i].深度[j] = Convert.ToInt16(buf[j]);
                        }
                    }
                    //各层土壤水分订正值
                    {
                        line = sr.ReadLine();
                        string[] buf = line.Split(',');
                        for (int j = 0; j <= 7; ++j)
                        {
                            module.Tzcs[i].订正值[j] = float.Parse(buf[j]);
                        }
                    }

                    {
                        for (int j = 0; j <= 7; j++)
                        {
                            line = sr.ReadLine();               //各层土壤水分动态曲线
                            module.Tzcs[i].土壤曲线字符串[j] = line;
                        }
                    }
                    //预留信息
                    {
                        // The first reserve line carries the ninth sensor-used flag; the other
                        // four lines are kept as raw text.
                        line = sr.ReadLine(); module.Tzcs[i].s使用标识[8] = Convert.ToInt16(line);
                        line = sr.ReadLine(); module.Tzcs[i].BAK2 = line;
                        line = sr.ReadLine(); module.Tzcs[i].BAK3 = line;
                        line = sr.ReadLine(); module.Tzcs[i].BAK4 = line;
                        line = sr.ReadLine(); module.Tzcs[i].BAK5 = line;
                    }

                    // Only this text path sets each loaded station's power status to 1;
                    // read_tzcs_db leaves TZSTATUS untouched. module.TZSTATUS therefore needs at
                    // least Tznumber entries.
                    module.TZSTATUS[i].Powerstatus = 1;         //台站状态全部置为1 正常状态
                    // Same two calls as in read_tzcs_db, made after the entry is complete.
                    module.Tzcs[i].Part_Trqx();
                    module.Tzcs[i].Get_Station_Jwd();
                    i++;
                }
                // Closing the reader also closes the FileStream it wraps.
                sr.Close();
            }
            else
            {
                Console.WriteLine("系统初次运行,请设置台站参数和系统参数!");
            }

        }

        /// <summary>
        /// 从数据库获取某站的最新数据
        /// </summary>
        /// <param name="stationID"></param>
        /// <returns></returns>
        public static module.datatype_DZZ3 getNewestDataFromDB(string stationID)
        {
            // select * returns the stored column names, not the aliases from getSqlBySensors, so
            // every field below is read by its table name. The station's sensor flags play no part
            // here.
            String strSQL = " select * ";
            strSQL += "from  [" + module.XTCS.Database + "].[dbo].[minute_ntz2] where ";
            strSQL += "(站号 = @stationID) and ";
            // The subquery picks the station's latest 数据时间. If several rows share it, only the
            // first is read.
            strSQL += "(数据时间 = (select max(数据时间) from [" + module.XTCS.Database + "].[dbo].[minute_ntz2] where (站号 = @stationID))) ";

            SqlConnection cnn = new SqlConnection(strDestCnn);
            cnn.Open();
            SqlDataAdapter da = new SqlDataAdapter(strSQL, cnn);
            // A null stationID becomes an empty string, which matches only rows whose 站号 is empty.
            da.SelectCommand.Parameters.AddWithValue("@stationID", stationID ?? "");
            DataSet ds = new DataSet("Test");
            da.Fill(ds, "minute_ntz2");
            cnn.Close();
            module.datatype_DZZ3 rt = new module.datatype_DZZ3();
            // With no row, a default record is returned. Callers can tell it from a real one only
            // by its default values.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return rt;
            }
            DataTable dt = ds.Tables[0];
            DataRow dr = dt.Rows[0];

            // Numeric cells pass through ToString and Convert. A NULL cell prints as an empty
            // string, and Convert.ToSingle or Convert.ToInt16 then throws FormatException, so
            // every column read here must be non-null in the latest row.
            rt.数据时间 = Convert.ToDateTime(dr["数据时间"].ToString());              //数据时间
            rt.瞬时风向 = Convert.ToInt16(dr["瞬时风向"].ToString());              //瞬时风向
            rt.瞬时风速1 = Convert.ToSingle(dr["瞬时风速"].ToString());              //瞬时风速1
            rt.瞬时风速2 = Convert.ToSingle(dr["瞬时风速2"].ToString());              //瞬时风速2
            rt.二分钟平均风向 = Convert.ToInt16(dr["二分钟平均风向"].ToString());         //二分钟平均风向
            rt.二分钟平均风速1 = Convert.ToSingle(dr["二分钟平均风速"].ToString());         //二分钟平均风速1
            rt.二分钟平均风速2 = Convert.ToSingle(dr["二分钟平均风速2"].ToString());         //二分钟平均风速2
            rt.十分钟平均风向 = Convert.ToInt16(dr["十分钟平均风向"].ToString());         //十分钟平均风向
            rt.十分钟平均风速1 = Convert.ToSingle(dr["十分钟平均风速"].ToString());         //十分钟平均风速1
            rt.十分钟平均风速2 = Convert.ToSingle(dr["十分钟平均风速2"].ToString());         //十分钟平均风速2
            rt.极大风速1风向 = Convert.ToInt16(dr["极大风速风向"].ToString());         //极大风速1风向
            rt.极大风速1 = Convert.ToSingle(dr["极大风速"].ToString());              //极大风速1
            // Time-of-occurrence fields are kept as trimmed text and are not parsed.
            rt.极大风速1出现时间 = dr["极大风速出现时间"].ToString().Trim();               //极大风速1出现时间
            rt.极大风速2风向 = Convert.ToInt16(dr["极大风速2风向"].ToString());         //极大风速2风向
            rt.极大风速2 = Convert.ToSingle(dr["极大风速2"].ToString());              //极大风速2
            rt.极大风速2出现时间 = dr["极大风速2出现时间"].ToString().Trim();             //极大风速2出现时间
            rt.最大风速1风向 = Convert.ToInt16(dr["最大风速风向"].ToString());         //最大风速1风向
            rt.最大风速1 = Convert.ToSingle(dr["最大风速"].ToString());              //最大风速1
            rt.最大风速1出现时间 = dr["最大风速出现时间"].ToString().Trim();             //最大风速1出现时间
            rt.最大风速2风向 = Convert.ToInt16(dr["最大风速2风向"].ToString());         //最大风速2风向
            rt.最大风速2 = Convert.ToSingle(dr["最大风速2"].ToString());              //最大风速2
            rt.最大风速2出现时间 = dr["最大风速2出现时间"].ToString().Trim();               //最大风速2出现时间
            rt.气温1 = Convert.ToSingle(dr["气温"].ToString());              //气温1
            rt.最高气温1 = Convert.ToSingle(dr["最高气温"].ToString());          //最高气温1
            rt.最高气温1出现时间 = dr["最高气温出现时间"].ToString().Trim();             //最高气温1出现时间
            rt.最低气温1 = Convert.ToSingle(dr["最低气温"].ToString());          //最低气温1
            rt.最低气温1出现时间 = dr["最低气温出现时间"].ToString().Trim();             //最低气温1出现时间
            rt.气温2 = Convert.ToSingle(dr["气温2"].ToString());              //气温2
            rt.最高气温2 = Convert.ToSingle(dr["最高气温2"].ToString());          //最高气温2
            rt.最高气温2出现时间 = dr["最高气温2出现时间"].ToString().Trim();             //最高气温2出现时间
            rt.最低气温2 = Convert.ToSingle(dr["最低气温2"].ToString());          //最低气温2
            rt.最低气温2出现时间 = dr["最低气温2出现时间"].ToString().Trim();             //最低气温2出现时间
            rt.湿度1 = Convert.ToSingle(dr["湿度"].ToString());              //湿度1
            rt.湿度2 = Convert.ToSingle(dr["湿度2"].ToString());              //湿度2
            rt.最小湿度1 = Convert.ToSingle(dr["最小湿度"].ToString());          //最小湿度1
            rt.最小湿度1出现时间 = dr["最小湿度出现时间"].ToString().Trim();             //最小湿度1出现时间
            rt.最小湿度2 = Convert.ToSingle(dr["最小湿度2"].ToString());          //最小湿度2
            rt.最小湿度2出现时间 = dr["最小湿度2出现时间"].ToString().Trim();             //最小湿度2出现时间
            rt.小时雨量 = Convert.ToSingle(dr["小时雨量"].ToString());            //小时雨量
            rt.总辐射辐照度 = Convert.ToSingle(dr["总辐射辐照度"].ToString());         //总辐射辐照度
            rt.总辐射辐照度最大 = Convert.ToSingle(dr["总辐射辐照度最大"].ToString());     //总辐射辐照度最大
            rt.总辐射辐照度最大时间 = dr["总辐射辐照度最大时间"].ToString().Trim();           //总辐射辐照度最大时间
            rt.总辐射小时曝辐量 = Convert.ToSingle(dr["总辐射小时曝辐量"].ToString());     //总辐射小时曝辐量
            rt.总辐射日曝辐量 = Convert.ToSingle(dr["总辐射日曝辐量"].ToString());        //总辐射日曝辐量
            rt.光合有效辐照度 = Convert.ToSingle(dr["光合有效辐照度"].ToString());       //光合有效辐照度
            rt.光合有效辐照度最大 = Convert.ToSingle(dr["光合有效辐照度最大"].ToString());   //光合有效辐照度最大
            rt.光合有效辐照度最大时间 = dr["光合有效辐照度最大时间"].ToString().Trim();         //光合有效辐照度最大时间
            rt.光合有效小时曝辐量 = Convert.ToSingle(dr["光合有效小时曝辐量"].ToString());   //光合有效小时曝辐量
            rt.光合有效日曝辐量 = Convert.ToSingle(dr["光合有效日曝辐量"].ToString());      //光合有效日曝辐量
            rt.地温4 = Convert.ToSingle(dr["地温4"].ToString());              //地温4
            rt.最高地温4 = Convert.ToSingle(dr["最高地温4"].ToString());          //最高地温4
            rt.最高地温4出现时间 = dr["最高地温4出现时间"].ToString().Trim();             //最高地温4出现时间
            rt.最低地温4 = Convert.ToSingle(dr["最低地温4"].ToString());          //最低地温4
            rt.最低地温4出现时间 = dr["最低地温4出现时间"].ToString().Trim();             //最低地温4出现时间
            rt.地温5 = Convert.ToSingle(dr["地温5"].ToString());              //地温5
            rt.最高地温5 = Convert.ToSingle(dr["最高地温5"].ToString());          //最高地温5
            rt.最高地温5出现时间 = dr["最高地温5出现时间"].ToString().Trim();             //最高地温5出现时间
            rt.最低地温5 = Convert.ToSingle(dr["最低地温5"].ToString());          //最低地温5
            rt.最低地温5出现时间 = dr["最低地温5出现时间"].ToString().Trim();             //最低地温5出现时间
            rt.CO2浓度 = Convert.ToSingle(dr["CO2浓度"].ToString());            //CO2浓度
            rt.最高CO2浓度 = Convert.ToSingle(dr["最高CO2浓度"].ToString());        //最高CO2浓度
            rt.最高CO2浓度时间 = dr["最高CO2浓度时间"].ToString().Trim();              //最高CO2浓度时间
            rt.最低CO2浓度 = Convert.ToSingle(dr["最低CO2浓度"].ToString());        //最低CO2浓度
            rt.最低CO2浓度时间 = dr["最低CO2浓度时间"].ToString().Trim();              //最低CO2浓度时间
            rt.表层土壤温度 = Convert.ToSingle(dr["表层土壤温度"].ToString());        //表层土壤温度
            rt.最高表层土壤温度 = Convert.ToSingle(dr["最高表层土壤温度"].ToString());    //最高表层土壤温度
            rt.最高表层土壤温度出现时间 = dr["最高表层土壤温度出现时间"].ToString().Trim();    //最高表层土壤温度出现时间
            rt.最低表层土壤温度 = Convert.ToSingle(dr["最低表层土壤温度"].ToString());    //最低表层土壤温度
            rt.最低表层土壤温度出现时间 = dr["最低表层土壤温度出现时间"].ToString().Trim();    //最低表层土壤温度出现时间
            rt.浅层土壤温度1 = Convert.ToSingle(dr["浅层土壤温度1"].ToString());      //浅层土壤温度1
            rt.浅层土壤温度2 = Convert.ToSingle(dr["浅层土壤温度2"].ToString());      //浅层土壤温度2
            // From the five soil-moisture groups, only the current and hourly voltages are loaded.
            // The volumetric, gravimetric and other moisture values keep their defaults in the
            // returned record.
            rt.当前平均电压[0] = Convert.ToSingle(dr["电压1"].ToString());            //电压1
            rt.当前平均电压[1] = Convert.ToSingle(dr["电压2"].ToString());            //电压2
            rt.当前平均电压[2] = Convert.ToSingle(dr["电压3"].ToString());            //电压3
            rt.当前平均电压[3] = Convert.ToSingle(dr["电压4"].ToString());            //电压4
            rt.当前平均电压[4] = Convert.ToSingle(dr["电压5"].ToString());            //电压5
            rt.小时平均电压[0] = Convert.ToSingle(dr["小时平均电压1"].ToString());        //小时平均电压1
            rt.小时平均电压[1] = Convert.ToSingle(dr["小时平均电压2"].ToString());        //小时平均电压2
            rt.小时平均电压[2] = Convert.ToSingle(dr["小时平均电压3"].ToString());        //小时平均电压3
            rt.小时平均电压[3] = Convert.ToSingle(dr["小时平均电压4"].ToString());        //小时平均电压4
            rt.小时平均电压[4] = Convert.ToSingle(dr["小时平均电压5"].ToString());        //小时平均电压5
            rt.电源电压 = Convert.ToSingle(dr["电源电压"].ToString());           //电源电压
            //备用用途
            rt.气温3 = Convert.ToSingle(dr["气温3"].ToString());              //气温3
            // The record's 气温3最大 and 气温3最小 fields come from the table columns named 最高气温3 and
            // 最低气温3, while L1 to L3 use 最大/最小 on both sides.
            rt.气温3最大 = Convert.ToSingle(dr["最高气温3"].ToString());          //气温3最大
            rt.气温3最大时间 = dr["最高气温3出现时间"].ToString().Trim();                       //气温3最大时间
            rt.气温3最小 = Convert.ToSingle(dr["最低气温3"].ToString());          //气温3最小
            rt.气温3最小时间 = dr["最低气温3出现时间"].ToString().Trim();                       //气温3最小时间
            rt.气压 = Convert.ToSingle(dr["气压"].ToString());               //气压
            rt.气压最大 = Convert.ToSingle(dr["气压最大"].ToString());           //气压最大
            rt.气压最大时间 = dr["气压最大时间"].ToString().Trim();                    //气压最大时间
            rt.气压最小 = Convert.ToSingle(dr["气压最小"].ToString());           //气压最小
            rt.气压最小时间 = dr["气压最小时间"].ToString().Trim();                    //气压最小时间
            rt.气温L1 = Convert.ToSingle(dr["气温L1"].ToString());            //气温L1
            rt.气温L1最大 = Convert.ToSingle(dr["气温L1最大"].ToString());        //气温L1最大
            rt.气温L1最大时间 = dr["气温L1最大时间"].ToString().Trim();                 //气温L1最大时间
            rt.气温L1最小 = Convert.ToSingle(dr["气温L1最小"].ToString());        //气温L1最小
            rt.气温L1最小时间 = dr["气温L1最小时间"].ToString().Trim();                 //气温L1最小时间
            rt.气温L2 = Convert.ToSingle(dr["气温L2"].ToString());            //气温L2
            rt.气温L2最大 = Convert.ToSingle(dr["气温L2最大"].ToString());        //气温L2最大
            rt.气温L2最大时间 = dr["气温L2最大时间"].ToString().Trim();                 //气温L2最大时间
            rt.气温L2最小 = Convert.ToSingle(dr["气温L2最小"].ToString());        //气温L2最小
            rt.气温L2最小时间 = dr["气温L2最小时间"].ToString().Trim();                 //气温L2最小时间
            rt.气温L3 = Convert.ToSingle(dr["气温L3"].ToString());            //气温L3
            rt.气温L3最大 = Convert.ToSingle(dr["气温L3最大"].ToString());        //气温L3最大
            rt.气温L3最大时间 = dr["气温L3最大时间"].ToString().Trim();                 //气温L3最大时间
            rt.气温L3最小 = Convert.ToSingle(dr["气温L3最小"].ToString());        //气温L3最小
            rt.气温L3最小时间 = dr["气温L3最小时间"].ToString().Trim();                 //气温L3最小时间
            rt.湿度L1 = Convert.ToSingle(dr["湿度L1"].ToString());            //湿度L1
            rt.湿度L1最小 = Convert.ToSingle(dr["湿度L1最小"].ToString());        //湿度L1最小
            rt.湿度L1最小时间 = dr["湿度L1最小时间"].ToString().Trim();                 //湿度L1最小时间
            rt.湿度L2 = Convert.ToSingle(dr["湿度L2"].ToString());            //湿度L2
            rt.湿度L2最小 = Convert.ToSingle(dr["湿度L2最小"].ToString());        //湿度L2最小
            rt.湿度L2最小时间 = dr["湿度L2最小时间"].ToString().Trim();                 //湿度L2最小时间
            rt.湿度L3 = Convert.ToSingle(dr["湿度L3"].ToString());            //湿度L3
            rt.湿度L3最小 = Convert.ToSingle(dr["湿度L3最小"].ToString());        //湿度L3最小
            rt.湿度L3最小时间 = dr["湿度L3最小时间"].ToString().Trim();                 //湿度L3最小时间
            rt.光合有效L1 = Convert.ToSingle(dr["光合有效L1"].ToString());       //光合有效L1
            rt.光合有效L1最大 = Convert.ToSingle(dr["光合有效L1最大"].ToString());   //光合有效L1最大
            rt.光合有效L1最大时间 = dr["光合有效L1最大时间"].ToString().Trim();            //光合有效L1最大时间
            rt.光合有效L1小时曝辐量 = Convert.ToSingle(dr["光合有效L1小时曝辐量"].ToString()); //光合有效L1小时曝辐量
            rt.光合有效L1日曝辐量 = Convert.ToSingle(dr["光合有效L1日曝辐量"].ToString());  //光合有效L1日曝辐量
            rt.光合有效L2 = Convert.ToSingle(dr["光合有效L2"].ToString());       //光合有效L2
            rt.光合有效L2最大 = Convert.ToSingle(dr["光合有效L2最大"].ToString());   //光合有效L2最大
            rt.光合有效L2最大时间 = dr["光合有效L2最大时间"].ToString().Trim();            //光合有效L2最大时间
            rt.光合有效L2小时曝辐量 = Convert.ToSingle(dr["光合有效L2小时曝辐量"].ToString()); //光合有效L2小时曝辐量
            rt.光合有效L2日曝辐量 = Convert.ToSingle(dr["光合有效L2日曝辐量"].ToString());  //光合有效L2日曝辐量
            rt.光合有效L3 = Convert.ToSingle(dr["光合有效L3"].ToString());       //光合有效L3
            rt.光合有效L3最大 = Convert.ToSingle(dr["光合有效L3最大"].ToString());   //光合有效L3最大
            rt.光合有效L3最大时间 = dr["光合有效L3最大时间"].ToString().Trim();            //光合有效L3最大时间
            rt.光合有效L3小时曝辐量 = Convert.ToSingle(dr["光合有效L3小时曝辐量"].ToString()); //光合有效L3小时曝辐量
            rt.光合有效L3日曝辐量 = Convert.ToSingle(dr["光合有效L3日曝辐量"].ToString());  //光合有效L3日曝辐量

            cnn = null;
            return rt;
        }
    }
}
