/*
 * Holds the shared state for up to 200 field weather and soil-moisture stations, along with the
 * routines that work on that state. Station settings live in the static Tzcs array, and
 * checkDatabase treats its first Tznumber entries as the ones in use. PART_One_StringC slices one
 * fixed-width text record into a datatype_DZZ3. Through calculateSomeParameters it then turns five
 * soil-layer voltages into moisture figures, using a calibration table that Part_Trqx must have
 * built first. checkDatabase compares the clock with the times in the static XTCS settings; on a
 * match it starts background back-fill threads, sets station clocks or prunes the database, and
 * writeLog serialises appends to a per-day log file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;


namespace brirarel
{
    /// <summary>
    /// Every member is static or a nested type, so the whole process shares one copy of the station
    /// tables, the schedule settings and the log lock.
    /// </summary>
    public class module
    {
        /// <summary>
        /// ClearMemory passes -1 for both sizes, which asks Windows to trim the process working set
        /// as far as it can.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        //===========用于对界面性的一些全局参数=== 开始
        public static double frmMainFactorX = 0;
        public static double frmMainFactorY = 0;
        public static int shpToBorderX = 0;
        public static int shpToBorderY = 0;
        //===========用于对界面性的一些全局参数=== 结束

        public class TZCS_type                                //台站参数
        {
            public string strLong;

            public DateTime 连接上系统的时间;

            public DateTime 上次收到心跳符的时间;
            public DateTime 最新数据时间;

            public DateTime 上次收到气象数据的时间;


            public bool 补要过程中;

            /// <summary>
            /// These four are static, so a single value is shared by every station's TZCS_type,
            /// unlike the instance fields around them.
            /// </summary>
            public static int 整点数据查询缺口;
            public static int 整点数据补要累计;
            public static bool 在补要过程中;
            public static DateTime 上次补要时间;


            //  “DD 表示字节个数
            public float 电源电压;
            public DateTime 数据时间;
            public string 采集器状态;
            public int 数据缺测;
            //  DZ 气象站台站参数文件
            public string 站号;
            public string 类型;
            public string 站名;
            public string 经度_度分秒;          //  F (7)  7      经度
            public string 纬度_度分秒;          //  F (7)  7+ 7   纬度
            public string longiDegree;                        //经度度
            public string longiMinute;                        //经度分
            public string longiSecond;                        //经度秒
            public string latiDegree;                        //纬度度
            public string latiMinute;                        //纬度分
            public string latiSecond;                        //纬度秒
            /// <summary>
            /// Decimal degrees written by Get_Station_Jwd from the packed degree-minute-second
            /// strings; it stays 0 until that method runs.
            /// </summary>
            public float longitude;                           //经度  
            public float latitude;                            //纬度  
            public string 海拔;                                      //  N (5)  14+ 7  海拔高度
            public string 地段;                                 //  C (30) 19+ 5  地段
            public int 使用情况;                               //  N (1)  49+30  使用情况 1 正常，0 不正常
            public int 通讯网络;                               //  N (1)  50+ 1  使用情况 1 使用省级网，0 使用自备网
            public int 通讯方式;                             //  N (1)  51+ 1  0 无线/ 1 PSTN/ 2 电转网/ 3 专线
            public string 标识符;                             //  C (6)  52+ 1  编号联系 大于0 为系统采集 0 为采集器采集
            public string 电话号码;                           //  C (13) 58+ 6  电话
            public string 存盘目录;                           //  C (30) 71+13  气象数据存盘目录
            public string ScML;
            public int ScJG;
            public int SfSC;

            public string Data_ip;
            public string Data_interval;
            public string Data_Port;
            public string Data_UserName;
            public string Data_PassWord;
            public string Data_sPath;

            public string Net_ip;
            public string Net_interval;
            public string Net_Port;
            public string Net_UserName;
            public string Net_PassWord;
            public string Net_sPath;

            public string TxFs_comm;
            public string ComNum;

            public float GR_Xs;
            public float PR_Xs;
            public float CO2_Xs;
            public float Hw_MC0;
            public float Hw_MC1;
            public float Hw_MC2;
            public float Hw_BC0;
            public float Hw_BC1;
            public float Hw_BC2;
            public int Check_station;

            public string BAK1;
            public string BAK2;
            public string BAK3;
            public string BAK4;
            public string BAK5;           

            

            /// <summary>
            /// These eight-element arrays are indexed by soil layer 0–7, matching rows 0–7 of 土壤曲线,
            /// but calculateSomeParameters only reads layers 0–4.
            /// </summary>
            public string[] 土壤类型 = new string[8];                 //  C (4)   0+  4  对应土层名称
            /// <summary>
            /// Divisor in 计算重量含水率 and multiplier in 计算水分贮存量; a value of 0 makes the gravimetric
            /// result, and so the storage result, 0.
            /// </summary>
            public float[] 土壤容重 = new float[8];            //  F (5)   4+  5  对应土层
            /// <summary>
            /// Divisor in 计算相对湿度; a value of 0 gives a relative value of 0 instead of a division by
            /// zero.
            /// </summary>
            public float[] 田间持水量 = new float[8];                //  F (7)   9+  7  对应土层各土层的田间持
            /// <summary>
            /// Subtracted from the gravimetric content in 计算水分贮存量, so storage is 0 whenever the
            /// content is at or below this value.
            /// </summary>
            public float[] 凋萎湿度 = new float[8];                  //  F (5)  16+  5  对应土层 凋萎湿度
            public int[] 深度 = new int[8];                          //  N (03) 21+  3  土层深度
            
            public float[] 订正值 = new float[8];                    //  F (5)  24+  5  对应土层 订正值
            /// <summary>
            /// Comma-separated breakpoints for one layer; Part_Trqx parses each string into the
            /// matching row of 土壤曲线, one value per column.
            /// </summary>
            public string[] 土壤曲线字符串 = new string[8];           //  C (20) 29+100  土壤曲线含水率与电压值id,//AD 转化为体积含水量的对应数值
            /// <summary>
            /// Rows 0–7 hold each layer's breakpoints, which are compared with the measured
            /// voltage. Row 8 holds the fixed output scale that 计算体积含水率 interpolates onto. Of the
            /// 21 columns, the interpolation reads only 0–13.
            /// </summary>
            public float[,] 土壤曲线 = new float[9, 21];       //  F (100)



            /// <summary>
            /// Builds the table that 计算体积含水率 reads, so it must run before any record is parsed for
            /// this station. Otherwise rows 0–7 stay zero and every volumetric content comes out 0.
            /// Row 8 is rewritten on every call.
            /// </summary>
            public void Part_Trqx()
            {
                //电压
                土壤曲线[8, 0] = 0;
                土壤曲线[8, 1] = 5;
                土壤曲线[8, 2] = 10;
                土壤曲线[8, 3] = 15;
                土壤曲线[8, 4] = 20;
                土壤曲线[8, 5] = 25;
                土壤曲线[8, 6] = 30;
                土壤曲线[8, 7] = 35;
                土壤曲线[8, 8] = 40;
                土壤曲线[8, 9] = 45;
                土壤曲线[8, 10] = 50;
                土壤曲线[8, 11] = 55;
                土壤曲线[8, 12] = 60;
                土壤曲线[8, 13] = 65;
                土壤曲线[8, 14] = 70;
                土壤曲线[8, 15] = 75;
                土壤曲线[8, 16] = 80;
                土壤曲线[8, 17] = 85;
                土壤曲线[8, 18] = 90;
                土壤曲线[8, 19] = 95;
                土壤曲线[8, 20] = 100;
                
                // Trim is called before the null test, so all eight strings must be assigned; an
                // empty or blank string leaves its row as it was.
                for (int i = 0; i <= 7; i++)
                {

                    string StrLx = 土壤曲线字符串[i].Trim();
                    if ((StrLx != null) && (StrLx.Length > 0))
                    {
                        string[] StrDSZ;
                        StrDSZ = StrLx.Split(new char[] { ',' });
                        int id = 0;
                        // An empty item, as in "100,,300", leaves its column at its previous value
                        // but still advances id, so later values keep their column positions. More
                        // than 21 items would run past the last column and throw. A non-numeric
                        // item throws FormatException from Convert.ToSingle, which parses with the
                        // current culture.
                        foreach (string StrV in StrDSZ)
                        {
                            if (StrV.Length > 0)
                            {
                                土壤曲线[i, id] = Convert.ToSingle(StrV);
                            }
                            id++;
                        }
                    }                    
                }
            }
            /// <summary>
            /// Starts as an empty string, while the other string fields of this class start as
            /// null.
            /// </summary>
            public string RemoteEndPoint="";

            public string showData = "";



            public int s风向 = 0;
            public int s风速 = 0;
            public int s风速2 = 0;
            public int s总辐射 = 0;
            public int s二氧化碳 = 0;
            public int s雨量 = 0;
            public int s气压 = 0;
            public int s光合 = 0;
            public int s光合L1 = 0;
            public int s光合L2 = 0;
            public int s光合L3 = 0;
            public int s气温 = 0;
            public int s气温2 = 0;
            public int s气温3 = 0;
            public int s气温L1 = 0;
            public int s气温L2 = 0;
            public int s气温L3 = 0;
            public int s表层土壤温度 = 0;
            public int s浅层土壤温度1 = 0;
            public int s浅层土壤温度2 = 0;
            public int s地温4 = 0;
            public int s地温5 = 0;
            public int s湿度 = 0;
            public int s湿度2 = 0;
            public int s湿度L1 = 0;
            public int s湿度L2 = 0;
            public int s湿度L3 = 0;
            public int s土壤水分1 = 0;
            public int s土壤水分2 = 0;
            public int s土壤水分3 = 0;
            public int s土壤水分4 = 0;
            public int s土壤水分5 = 0;

            public int[] s使用标识 = new int[9];
            public int sensor地温传感器使用 = 0;

            /// <summary>
            /// The last four characters are two-digit minutes and seconds, and everything before
            /// them is the degree part. For example, "1163025" gives 116 + 30/60 + 25/3600 ≈
            /// 116.5069. An empty string leaves the previous value; a non-empty one needs at least
            /// five characters, or Substring or Convert.ToSingle throws. A null string throws on
            /// Length.
            /// </summary>
            public void Get_Station_Jwd()                            //  转换台站经度和纬度
            {
                //  F (7)   7  经度临时变量
                //  F (7)   7  纬度临时变量
                if (经度_度分秒.Length > 0)
                    longitude = Convert.ToSingle(经度_度分秒.Substring(0, 经度_度分秒.Length - 4)) + Convert.ToSingle(经度_度分秒.Substring(经度_度分秒.Length - 4, 2)) / 60 + Convert.ToSingle(经度_度分秒.Substring(经度_度分秒.Length - 2, 2)) / 3600;
                // Same layout for latitude: "394530" gives 39 + 45/60 + 30/3600 ≈ 39.7583.
                if (纬度_度分秒.Length > 0)
                    latitude = Convert.ToSingle(纬度_度分秒.Substring(0, 纬度_度分秒.Length - 4)) + Convert.ToSingle(纬度_度分秒.Substring(纬度_度分秒.Length - 4, 2)) / 60 + Convert.ToSingle(纬度_度分秒.Substring(纬度_度分秒.Length - 2, 2)) / 3600;
            }
        }      //台站参数

        /// <summary>
        /// Captured when module's static fields are initialised, not on each read.
        /// </summary>
        public static DateTime 软件开始运行的时间 = DateTime.Now;

        public static int impossibleValue = 9999;

        public static string localIP = string.Empty;

        /// <summary>
        /// Base folder for writeLog, which appends to its 日志文件 subfolder; that subfolder must
        /// already exist, since File.AppendAllText creates files but not directories.
        /// </summary>
        public static string FILEPATH = "";

        public static string SavePath = "";

        /// <summary>
        /// Count of leading Tzcs slots in use. checkDatabase loops over indexes 0 to Tznumber - 1,
        /// so each of those slots must hold an instance, and the count must not exceed 200.
        /// </summary>
        public static int Tznumber = 0;

        public static int TRTZNUMBER = 0;

        /// <summary>
        /// Array slots start as null; each station in use needs its own TZCS_type instance assigned
        /// here.
        /// </summary>
        public static TZCS_type[] Tzcs = new TZCS_type[200];//存储台站协议、参数

        /// <summary>
        /// Slots start as null; PART_One_StringC returns a new datatype_DZZ3 rather than filling
        /// one of these.
        /// </summary>
        public static datatype_DZZ3[] Tzsj = new datatype_DZZ3[200];//存储对应 台站 结构中参数 DZZ-3的协议数据

        public struct READ_TYPE
        {
            public int TzNum;
            public int ONTIME;
            public int STYLE;
            public int COMMAND;
            public int DELAYTIME;
            public int READTIME;
            public int ERRCOUNTER;
            public int SAVEFLAG;
        }

        /// <summary>
        /// System settings held in the static XTCS. checkDatabase reads only the time-of-day parts
        /// of the dt_ fields and the two retention counts.
        /// </summary>
        public struct XTCS_TYPE
        {
            public string Jyw_ml;
            public int port;
            public string CPml;
            public string Computer;
            public string Server;
            public string Uid;
            public string Pwd;
            public string Database;
            public int db_ClearTime_Minute;
            public int db_ClearTime_Hour;
            /// <summary>
            /// For these four schedule times only Hour, Minute and Second are compared, and the
            /// date part is ignored. For dt_clearDB and dt_setTime the default 00:00:00 is a real
            /// run time (midnight). For the two supply times it is the value that switches the task
            /// off.
            /// </summary>
            public DateTime dt_clearDB;
            public DateTime dt_supplyData24h;
            public DateTime dt_supplyData01h;
            public DateTime dt_setTime;
            public string ledID;
            public string bak1;
            public string bak2;
            public string bak3;
            public string bak4;
            public string bak5;
            public string bak6;
            public string bak7;
            public string bak8;
            public string bak9;
        }
        /// <summary>
        /// Forces a full collection and waits for finalizers, so objects they release can be
        /// reclaimed. Then, on Windows NT-family systems, it asks the OS to trim the working set;
        /// on other platforms only the collection runs.
        /// </summary>
        public static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        /// <summary>
        /// One decoded station record, created and filled by PART_One_StringC; the comment blocks
        /// below list the field widths of the text record.
        /// </summary>
        public class datatype_DZZ3                                //气象数据存盘文件
        {
            //  C (4)   4  台站号         A0
            public DateTime Read_jyw_date;

            public string 站号;               //"I" (4)  4+  4  台站号
            public string 站名;

            //  C (12) 16+  12            YYYYMMDDHHmmss
            public DateTime 数据时间;
            //*C(4) 20+ 4  瞬时风向 单位 0
            //*C(5) 25+ 5  瞬时风速 m/s 单位 0
            //*C(4) 29+ 4  2分钟平均风向 单位 0
            //*C(5) 34+ 5  2分钟平均风速 m/s 单位 0
            //*C(4) 38+ 4  10分钟平均风向 单位 0
            //*C(5) 43+ 5  10分钟平均风速 m/s 单位 0       //*表为十进制数
            //C(4) 48+  4  极大风速1风向 单位 0,*C(5) 52+ 5  极大风速1 m/s 单位 0,C(5) 57+ 5  极大风速出现时间
            //C(4) 62+  4  极大风速2风向 单位 0,C(5) 66+ 5  极大风速2 m/s 单位 0,C(5) 71+ 5  极大风速出现时间
            //C(4) 76+  4  最大风速1风向 单位 0,C(5) 80+ 5  最大风速1 m/s 单位 0,C(5) 85+ 5  最大风速出现时间
            //C(4) 90+  4  最大风速2风向 单位 0,C(5) 94+ 5  最大风速2 m/s 单位 0,C(5) 99+ 5  最大风速出现时间
            public int 瞬时风向;              //"I" (4)   0  瞬时风向
            public float 瞬时风速1;             //"Y" (8)   0  瞬时风速1
            public float 瞬时风速2;             //"Y" (8)   0  瞬时风速2
            public int 二分钟平均风向;         //"I" (4)   0  二分钟平均风向
            public float 二分钟平均风速1;        //"Y" (8)   0  二分钟平均风速1
            public float 二分钟平均风速2;        //"Y" (8)   0  二分钟平均风速2
            public int 十分钟平均风向;         //"I" (4)   0  十分钟平均风向
            public float 十分钟平均风速1;        //"Y" (8)   0  十分钟平均风速1
            public float 十分钟平均风速2;        //"Y" (8)   0  十分钟平均风速2
            public int 极大风速1风向;          //"I" (4)   0  极大风速1风向(度)
            public float 极大风速1;             //"Y" (8)   0  极大风速1
            public string 极大风速1出现时间;    //"C (5)   0  极大风速1出现时间
            public int 极大风速2风向;          //"I" (4)   0  极大风速2风向(度)
            public float 极大风速2;             //"Y" (8)   0  极大风速2
            public string 极大风速2出现时间;    //"C (5)   0  极大风速2出现时间
            public int 最大风速1风向;          //"I" (4)   0  最大风速1风向(度)
            public float 最大风速1;             //"Y" (8)   0  最大风速1
            public string 最大风速1出现时间;    //"C (5)   0  最大风速1出现时间
            public int 最大风速2风向;          //"I" (4)   0  最大风速2风向(度)
            public float 最大风速2;             //"Y" (8)   0  最大风速2
            public string 最大风速2出现时间;    //"C (5)   0  最大风速2出现时间
            //*C(5) 104+ 5  气温1 单位 ℃
            //*C(4) 109+ 5  气温2 单位 ℃
            //*C(5) 113+ 5  最高气温1 单位 ℃,C(5) 118+ 5  最高气温1出现时间
            //*C(5) 123+ 5  最高气温2 单位 ℃,C(5) 128+ 5  最高气温2出现时间
            //*C(5) 133+ 5  最低气温1 单位 ℃,C(5) 138+ 5  最低气温1出现时间
            //*C(5) 143+ 5  最低气温2 单位 ℃,C(5) 148+ 5  最低气温2出现时间
            //*N(3) 153+ 3  湿度1 单位 % 
            //*N(3) 156+ 3  湿度2 单位 % 
            //*N(3) 159+ 3  最小湿度1 单位 %,C(5) 162+ 5  最小湿度1出现时间
            //*N(3) 167+ 3  最小湿度2 单位 %,C(5) 170+ 5  最小湿度2出现时间
            //*N(3) 175+ 3  小时内雨量 0为微量 单位0.1mm
            //N(4) 178+ 4  瞬时总辐射辐照度  单位
            //N(4) 182+ 4  总辐射辐照度最大  单位,C(5) 186+ 5  总辐射辐照度最大时间
            //N(4) 190+ 4  总辐射小时曝辐量  单位
            //N(4) 194+ 4  总辐射日曝辐量  单位
            //N(4) 198+ 4  瞬时光合有效辐照度  单位
            //N(4) 202+ 4  光合有效辐照度最大  单位,C(5) 206+ 5  光合有效辐照度最大时间
            //N(4) 210+ 4  光合有效小时曝辐量  单位
            //N(4) 214+ 4  光合有效日曝辐量  单位
            //N(4) 218+ 4  地温4cm 单位
            //N(4) 222+ 4  地温4cm最高 单位,C(5) 226+ 5  地温4cm最高时间
            //N(4) 230+ 4  地温4cm最低 单位,C(5) 234+ 5  地温4cm最低时间
            //N(4) 238+ 4  地温5cm 单位
            //N(4) 242+ 4  地温5cm最高 单位,C(5) 246+ 5  地温5cm最高时间
            //N(4) 250+ 4  地温5cm最低 单位,C(5) 254+ 5  地温5cm最低时间
            //N(4) 258+ 4  气体浓度  单位
            //N(4) 262+ 4  气体浓度最高 单位,C(5) 266+ 5  气体浓度最高时间
            //N(4) 270+ 4  气体浓度最低 单位,C(5) 274+ 5  气体浓度最低时间
            //C(5) 278+ 5  表层土壤温度1 单位 ℃
            //C(4) 283+ 5  表层土壤温度最大 单位 ℃,C(5) 288+ 5  表层土壤温度最大出现时间
            //C(5) 293+ 5  表层土壤温度最小 单位 ℃,C(5) 298+ 5  表层土壤温度最小出现时间 
            //C(5) 303+ 5  浅层土壤温度1 单位 ℃
            //C(5) 308+ 5  浅层土壤温度2 单位 ℃
            //FMT_SZW(C(6)) 313+6  当前平均电压Dy 单位V：24个字符。U1=0.01V	

            public float 气温1;               //"Y" (8)   0  气温1
            public float 气温2;               //"Y" (8)   0  气温2
            public float 最高气温1;            //"Y" (8)   0  最高气温1
            public string 最高气温1出现时间;    //"C (5)   0  最高气温1出现时间
            public float 最高气温2;            //"Y" (8)   0  最高气温2
            public string 最高气温2出现时间;    //"C (5)   0  最高气温2出现时间
            public float 最低气温1;            //"Y" (8)   0  最低气温1
            public string 最低气温1出现时间;    //"C (5)   0  最低气温1出现时间
            public float 最低气温2;            //"Y" (8)   0  最低气温2
            public string 最低气温2出现时间;    //"C (5)   0  最低气温2出现时间
            public float 湿度1;               //"I" (4)   0  湿度1
            public float 湿度2;               //"I" (4)   0  湿度2
            public float 最小湿度1;            //"I" (4)   0  最小湿度1
            public string 最小湿度1出现时间;    //"C (5)   0  最小湿度1出现时间
            public float 最小湿度2;            //"I" (4)   0  最小湿度2
            public string 最小湿度2出现时间;    //"C (5)   0  最小湿度2出现时间
            /// <summary>
            /// Sum of the sixty per-minute values in yl divided by 10, capped at 100; see
            /// PART_One_StringC.
            /// </summary>
            public float 小时雨量;             //"I" (4)   0  小时内雨量
            public float 总辐射辐照度;         //"I" (8)   0  瞬时总辐射辐照度
            public float 总辐射辐照度最大;     //"I" (8)   0  总辐射辐照度最大
            public string 总辐射辐照度最大时间; // C (5)   0  总辐射辐照度最大时间
            public float 总辐射小时曝辐量;     //"I" (8)   0  总辐射小时曝辐量
            public float 总辐射日曝辐量;       //"I" (8)   0  总辐射日曝辐量
            public float 光合有效辐照度;       //"I" (8)   0  瞬时光合有效辐照度
            public float 光合有效辐照度最大;   //"I" (8)   0  光合有效辐照度最大
            public string 光合有效辐照度最大时间; // C (5)   0  光合有效辐照度最大时间
            public float 光合有效小时曝辐量;   //"I" (8)   0  光合有效小时曝辐量
            public float 光合有效日曝辐量;     //"I" (8)   0  光合有效日曝辐量
            public float 地温4;               //"Y" (8)   0  地温4cm
            public float 最高地温4;            //"Y" (8)   0  地温4cm最高
            public string 最高地温4出现时间;    //"C (5)   0  地温4cm最高时间
            public float 最低地温4;            //"Y" (8)   0  地温4cm最低
            public string 最低地温4出现时间;    //"C (5)   0  地温4cm最低时间
            public float 地温5;               //"Y" (8)   0  地温5cm
            public float 最高地温5;            //"Y" (8)   0  地温5cm最高
            public string 最高地温5出现时间;    //"C (5)   0  地温5cm最高时间
            public float 最低地温5;            //"Y" (8)   0  地温5cm最低
            public string 最低地温5出现时间;    //"C (5)   0  地温5cm最低时间
            public float CO2浓度;              //"I" (8)   0  气体浓度
            public float 最高CO2浓度;          //"I" (8)   0  气体浓度最高
            public string 最高CO2浓度时间;      // C (5)   0  气体浓度最高时间
            public float 最低CO2浓度;          //"I" (8)   0  气体浓度最低
            public string 最低CO2浓度时间;      // C (5)   0  气体浓度最低时间
            public float 表层土壤温度;         //"Y" (8)   0  表层土壤温度1
            public float 最高表层土壤温度;     //"Y" (8)   0  表层土壤温度最大
            public string 最高表层土壤温度出现时间; // C (5) 0  表层土壤温度最大出现时间
            public float 最低表层土壤温度;     //"Y" (8)   0  表层土壤温度最小
            public string 最低表层土壤温度出现时间; // C (5) 0  表层土壤温度最小出现时间
            public float 浅层土壤温度1;         //"Y" (8)   0  浅层土壤温度1
            public float 浅层土壤温度2;         //"Y" (8)   0  浅层土壤温度2

            //*C(6) 319+ 6  电源电压。单位V    U1=0.1V
            //*C(5) 325+ 5  气温3 单位。单位℃ U1=0.1℃
            //*C(5) 330+ 5  气温3最大。单位℃ U1=0.1℃,*C(5) 335+5  气温3最大出现时间
            //*C(5) 340+ 5  气温3最小。单位℃ U1=0.1℃,*C(5) 345+ 5  气温3最小出现时间
            //*C(7) 350+ 7  气压。单位0.1kPa U1=0.1kPa
            //*C(7) 357+ 7  气压最大。单位0.1kPa,C(5) 364+ 5  气压最大出现时间
            //*C(7) 369+ 7  气压最小。单位0.1kPa,C(5) 376+ 5  气压最小出现时间
            //*C(6) 381+ 6  距地1.5m气温L1 单位0.1 U1=0.1℃
            //*C(5) 387+ 5  距地1.5m气温L1最大 单位℃ U1=0.1℃,C(5) 392+ 5  距地1.5m气温L1最大出现时间
            //*C(5) 397+ 5  距地1.5m气温L1最小 单位℃ U1=0.1℃,C(5) 402+ 5  距地1.5m气温L1最小出现时间
            //*C(6) 407+ 6  冠层气温L2 单位0.1 U1=0.1℃
            //*C(5) 413+ 5  冠层气温L2最大 单位℃,C(5) 418+ 5  冠层气温L2最大时间
            //*C(5) 423+ 5  冠层气温L2最小 单位℃,C(5) 428+ 5  冠层气温L2最小时间
            //*C(6) 433+ 6  15cm气温L3 单位0.1 U1=0.1℃
            //*C(5) 439+ 5  15cm气温L3最大 单位℃,C(5) 444+ 5  15cm气温L3最大时间气温L3最小时间 
            //*C(5) 449+ 5  15cm气温L3最小 单位℃,C(5) 454+ 5  15cm
            //*C(4) 459+ 4  距地1.5m湿度湿度L1 单位% 
            //*C(4) 463+ 4  距地1.5m湿度L1最小 单位%,C(5) 467+ 5  距地1.5m湿度L1最小时间 
            //*C(4) 472+ 4  冠层湿度湿度L2 单位%
            //*C(4) 476+4  冠层湿度L2最小 单位%,C(5) 480+ 5  冠层湿度L2最小时间 
            //*C(4) 485+ 4  15cm湿度湿度L3 单位%
            //*C(4) 489+ 4  15cm湿度L3最小 单位%,C(5) 493+ 5   15cm湿度L3最小时间
            //*C(4) 498+ 4  光合有效L1 单位μmol/(㎡•s)
            //*C(4) 502+ 4  光合有效L1最大 单位μmol/(㎡•s),C(5) 506+ 5  光合有效L1最大时间 
            //*C(6) 511+ 6  光合有效L1小时曝辐量 单位MJ/㎡U1=0.0001
            //*C(6) 517+ 6  光合有效L1日曝辐量 单位MJ/㎡
            //*C(4) 523+ 4  光合有效L2 单位μmol/(㎡•s)
            //*C(4) 527+ 4  光合有效L2最大 单位μmol/(㎡•s),C(5) 531+ 5  光合有效L2最大时间 
            //*C(6) 536+ 6  光合有效小时曝辐量 单位MJ/㎡
            //*C(6) 542+ 6   光合有效L2日曝辐量 单位MJ/㎡
            //*C(4) 548+ 4  光合有效L3 单位μmol/(㎡•s)
            //*C(4) 552+ 4  光合有效L3最大 单位μmol/(㎡•s),C(5) 556+ 5  光合有效L3最大时间 
            //*C(6) 561+ 6  光合有效L3小时曝辐量 单位MJ/㎡
            //*C(6) 567+ 6  光合有效L3日曝辐量 单位MJ/㎡
            //*N(2) 573+ 2  采集器状态


            public float 电源电压;           //"Y" (8)   0  电源电压。单位V
            public float 气温3;               //"Y" (8)   0  气温3
            public float 气温3最大;           //"Y" (8)   0  气温3最大
            public string 气温3最大时间;       //"C (5)   0 气温3最大时间
            public float 气温3最小;           //"Y" (8)   0  气温3最小
            public string 气温3最小时间;       // C (5)   0  气温3最小时间

            public float 气压;                //"Y" (8)   0  气压
            public float 气压最大;            //"Y" (8)   0  气压最大
            public string 气压最大时间;        //"C (5)   0  气压最大时间
            public float 气压最小;            //"Y" (8)   0  气压最小
            public string 气压最小时间;        //"C (5)   0  气压最小时间
            public float 气温L1;              //"Y" (8)   0  距地1.5m气温L1
            public float 气温L1最大;          //"Y" (8)   0  距地1.5m气温L1最大
            public string 气温L1最大时间;      //"C (5)   0  距地1.5m气温L1最大时间
            public float 气温L1最小;          //"Y" (8)   0  距地1.5m气温L1最小
            public string 气温L1最小时间;      //"C (5)   0  距地1.5m气温L1最小时间
            public float 气温L2;              //"Y" (8)   0  冠层气温L2
            public float 气温L2最大;          //"Y" (8)   0  冠层气温L2最大
            public string 气温L2最大时间;      //"C (5)   0  冠层气温L2最大时间
            public float 气温L2最小;          //"Y" (8)   0  冠层气温L2最小
            public string 气温L2最小时间;      //"C (5)   0  冠层气温L2最小时间
            public float 气温L3;              //"Y" (8)   0  15cm气温L3
            public float 气温L3最大;          //"Y" (8)   0  15cm气温L3最大
            public string 气温L3最大时间;      //"C (5)   0 15cm气温L3最大时间
            public float 气温L3最小;          //"Y" (8)   0  15cm气温L3最小
            public string 气温L3最小时间;      //"C (5)   0  15cm气温L3最小时间
            public float 湿度L1;              //"Y" (8)   0  距地1.5m湿度湿度L1
            public float 湿度L1最小;          //"Y" (8)   0  距地1.5m湿度L1最小
            public string 湿度L1最小时间;      //"C (5)   0  距地1.5m湿度L1最小时间
            public float 湿度L2;              //"Y" (8)   0  冠层湿度湿度L2
            public float 湿度L2最小;          //"Y" (8)   0  冠层湿度L2最小
            public string 湿度L2最小时间;      //"C (5)   0  冠层湿度L2最小时间
            public float 湿度L3;              //"Y" (8)   0  15cm湿度湿度L3
            public float 湿度L3最小;          //"Y" (8)   0  15cm湿度L3最小
            public string 湿度L3最小时间;      //"C (5)   0  15cm湿度L3最小时间
            public float 光合有效L1;          //"Y" (8)   0  光合有效L1
            public float 光合有效L1最大;       //"Y" (8)   0  光合有效L1最大
            public string 光合有效L1最大时间;   //"C (5)   0  光合有效L1最大时间
            public float 光合有效L1小时曝辐量; //"Y" (8)   0  光合有效L1小时曝辐量
            public float 光合有效L1日曝辐量;   //"Y" (8)   0  光合有效L1日曝辐量
            public float 光合有效L2;           //"Y" (8)   0  光合有效L2
            public float 光合有效L2最大;       //"Y" (8)   0  光合有效L2最大
            public string 光合有效L2最大时间;   //"C (5)   0  光合有效L2最大时间
            public float 光合有效L2小时曝辐量; //"Y" (8)   0  光合有效小时曝辐量
            public float 光合有效L2日曝辐量;   //"Y" (8)   0   光合有效L2日曝辐量
            public float 光合有效L3;           //"Y" (8)   0  光合有效L3
            public float 光合有效L3最大;       //Y" (8)   0  光合有效L3最大
            public string 光合有效L3最大时间;   //"C (5)   0  光合有效L3最大时间
            public float 光合有效L3小时曝辐量; //"Y" (8)   0  光合有效L3小时曝辐量
            public float 光合有效L3日曝辐量;   //"Y" (8)   0  光合有效L3日曝辐量
            public int Cgqzt;                 //"I" (4)   0  采集器状态

            public int Cjqzt;                 //"I" (4)   0  传感器状态

            /// <summary>
            /// Not allocated here and not set by PART_One_StringC, so it is null unless something
            /// assigns it; the same holds for Cgq_gz below.
            /// </summary>
            public int[] Dw_Cgqzt;            //*N(2) 576+2 电压传感器状态

            public int[] Cgq_gz;              //  冗余12 584+24 土壤水分观测仪2工作状态

            //  I   4   反相调制解调器，无线调制解调器采集用      593+ 0

            public int fxtb;                  //"I" (4)   0  风向同步标志，
            //1：风向系统吹东南时风向为零，
            //0：风向系统吹正南时风向为零，
            //2：风向系统吹西南时风向为零
            public int dfgj;                  //"I" (4)   0  定风量标志，
            //0：定风量，
            //1：不定风量
            public long ssnjd;                //"I" (4)  瞬时能见度 
            public long zxnjd;                //"I" (4)  最小能见度 
            public DateTime zxnjdsj;       //"C (5)   0  能见度出现时间
            public long XSnjd;               //"I" (4)  小时能见度 
            public string njds;            //"C( 5)   0  能见度描述 
            public float fzyl;                //"Y" (8)  辅助雨量
            /// <summary>
            /// Raw 120-character block of sixty two-digit per-minute values from which 小时雨量 is
            /// summed.
            /// </summary>
            public string yl;                //"C(120)   0  一分钟雨量

            #region 土壤墒情部分
            public float tyl;                 //"Y" (8)   0  土壤水分累计降雨量
            public float Cm_wd;                //地表温度      单位：度
            public float Cm_zgwd;              //地表温度最高   
            public DateTime Cm_zgwd_sj;        //地表温度最高时间
            public float Cm_zdwd;              //地表温度最低   
            public DateTime Cm_zdwd_sj;        //地表温度最低时间
            public float Dm_wd;                //地下温度      单位：度      //空气最小温度
            public float Dw_1;                 //单位：毫米    //单点降雨量
            public float Dw_5;                 //单位：毫米
            public float Dw_15;
            public float Dw_40;
            public float Dw_80;
            public float Dw_160;
            public float Dw_320;
            /// <summary>
            /// PART_One_StringC sets this to SQY evaluated at the dew point ldwd, not at the air
            /// temperature. By the definition of dew point, that is the vapour pressure the air
            /// actually holds.
            /// </summary>
            public float SQY;                  //饱和水气压，单位：百帕
            /// <summary>
            /// Dew point computed by ld from 湿度1 and 气温1; it is 0 when either input is outside ld's
            /// accepted range.
            /// </summary>
            public float ldwd;                  //露点温度，单位：度
            public float qy;                   //气压，单位：百帕
            public float zdqy;                 //最低气压
            public DateTime zdqysj;            //最低气压出现时间
            public float zxqy;                 //最高气压
            public DateTime zxqysj;            //最高气压出现时间
            /// <summary>
            /// Only slots 0–4 are filled from a record; slots 5–7 stay 0. The same applies to
            /// 小时平均电压 below.
            /// </summary>
            public float[] 当前平均电压 = new float[8];
            //  N (3)   7  当前体积含水率
            //  F (3)  10  当前重量含水率
            //  N (3)  13  当前水分贮存量
            //  N (3)  16  小时体积含水率
            //  N (3)  19  小时重量含水率
            //  N (3)  22  小时水分贮存量

            public float[] 小时平均电压 = new float[8];
            /// <summary>
            /// calculateSomeParameters fills layers 0–4 of these eight derived arrays from the two
            /// voltage arrays above, through its four-step chain.
            /// </summary>
            public float[] 当前体积含水率 = new float[8];
            public float[] 当前相对湿度 = new float[8];
            public float[] 当前重量含水率 = new float[8];
            public float[] 当前水分贮存量 = new float[8];
            public float[] 小时体积含水率 = new float[8];
            public float[] 小时相对湿度 = new float[8];
            public float[] 小时重量含水率 = new float[8];
            public float[] 小时水分贮存量 = new float[8];
            #endregion

            /// <summary>
            /// Writes zero to slots 0–6 of each soil array; new float arrays already start at zero,
            /// so a fresh record has all eight slots at zero in any case.
            /// </summary>
            public datatype_DZZ3()
            {
                //初始化
                for (int i = 0; i < 7; i++)
                {
                    当前平均电压[i] = 0;
                    小时平均电压[i] = 0;
                    当前体积含水率[i] = 0;
                    当前重量含水率[i] = 0;
                    当前相对湿度[i] = 0;
                    当前水分贮存量[i] = 0;
                    小时水分贮存量[i] = 0;
                    小时体积含水率[i] = 0;
                    小时相对湿度[i] = 0;
                    小时重量含水率[i] = 0;
                }
            }

        }



        public struct ylzSJ
        {
            public float zdxsyl;
            public DateTime zdxsylsj;
            public int nodate;
        }

        public struct Human_type
        {
            public string zh;
            public DateTime SjSj;
            public float S_Xdsd;
            public float S_Zlhsl;
        }
        public struct SCWJ_set_TYPE //设置上传文件参数
        {
            public string ZMDM;
            public string FTP_ip;
            public string FTP_username;
            public string FTP_password;
            public string FTP_savepath;
            public string Scbkwj_savepath;

            public string ZDSC;     //自定义时长
            public string Yl_all;
            public string Zdz_all;
            public string Yl_single;
            public string Zdz_single;
        }
        public struct SCWJ_TYPE //读取上传文件配置文件状态参数
        {
            public DateTime ZDSJSJ;
            public string ZDSJ;
            public DateTime FZSJSJ;
            public string FZSJ;

        }

        public struct tzstatus_type
        {
            public int READNOW;
            public int READTIME;
            public int MODEMERR;
            public int Socknum;
            public int Netonline;
            public int Powerstatus;
            public int datalost;
        }

        /// <summary>
        /// 按程序名找进程。Mono 下别的托管程序的进程名都是 mono-sgen，还要看 /proc 下 mono 进程的命令行里有没有 name.exe
        /// </summary>
        public static Process[] getProcessesByName(string name)
        {
            // Starts with the runtime's own lookup by process name. On any platform reported as
            // other than Unix, that list is the whole result.
            List<Process> ps = new List<Process>(Process.GetProcessesByName(name));
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                return ps.ToArray();
            }
            // The calling process is skipped in the /proc scan, but it can still appear in the
            // first list if its own name matches.
            int self = Process.GetCurrentProcess().Id;
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                // Only numeric directory names under /proc are process IDs; any other entry is
                // skipped.
                if (!int.TryParse(Path.GetFileName(dir), out pid) || pid == self)
                {
                    continue;
                }
                // A process can exit or deny access between listing and reading, and
                // GetProcessById can fail for the same reason. Any such error just drops that
                // entry.
                try
                {
                    // cmdline holds the arguments separated by NUL characters, so splitting on
                    // '\0' yields argv plus an empty last item. A match needs a first argument
                    // whose file name starts with mono, and some argument whose file name equals
                    // name + ".exe", compared case-sensitively.
                    string[] args = File.ReadAllText(dir + "/cmdline").Split('\0');
                    if (Path.GetFileName(args[0]).StartsWith("mono") && Array.Exists(args, a => Path.GetFileName(a) == name + ".exe"))
                    {
                        ps.Add(Process.GetProcessById(pid));
                    }
                }
                catch (Exception)
                {
                }
            }
            return ps.ToArray();
        }

        /// <summary>
        /// One lock for all log writes, so concurrent callers append one whole entry at a time
        /// instead of interleaving.
        /// </summary>
        private static ReaderWriterLockSlim LogWriteLock = new ReaderWriterLockSlim();
        /// <summary>
        /// 写本地Log文件
        /// </summary>
        /// <param name="str">写入内容</param>
        public static void writeLog(string str)
        {
            try
            {
                LogWriteLock.EnterWriteLock();
                // The path is rebuilt on every call from the current date, so the first write
                // after midnight goes to a new LOG-yyyyMMdd.TXT file. Backslashes are hard-coded
                // as the separator.
                string logDir = FILEPATH + "\\日志文件\\LOG-" + string.Format("{0:yyyyMMdd}", DateTime.Now) + ".TXT";
                // Each entry gets CRLF appended and is written with Encoding.Default, whose code
                // page depends on the runtime and system.
                System.IO.File.AppendAllText(logDir, str + "\r\n", System.Text.Encoding.Default);
            }
            catch (Exception ex)
            {
                // Any write failure, such as a missing folder, reaches the caller, and the finally
                // block releases the lock first.
                throw ex;
            }
            finally
            {
                LogWriteLock.ExitWriteLock();
            }

        }


        /// <summary>
        /// 补要数据，检查数据库内容是否全面
        /// </summary>
        public static void checkDatabase()
        {
            // Each block compares the clock with a schedule time to the second, so a task runs
            // only on a call that lands in that exact second. A second with no call skips the task
            // for that period, and two calls within one second run it twice. dtNow is read once,
            // so all four checks and the back-fill windows use the same instant.
            DateTime dtNow = DateTime.Now;

            // An hourly time with minute and second both 0 turns hourly back-fill off. Otherwise
            // it runs every hour at that minute and second, whatever the hour part holds.
            if (XTCS.dt_supplyData01h.Minute == 0 && XTCS.dt_supplyData01h.Second == 0)
            { }
            else if (dtNow.Minute == XTCS.dt_supplyData01h.Minute & dtNow.Second == XTCS.dt_supplyData01h.Second)
            {

                #region supplyData 小时
                try
                {
                    // Form.ActiveForm is null when no form of the application has focus; the
                    // resulting exception is only logged, so the title hint is best effort.
                    Form.ActiveForm.Text = "当前在自动补要过程中，请稍候......";
                }
                catch (Exception ex)
                {
                    writeLog(" FrmMain.ActiveForm.Text = 当前在自动补要过程中，请稍候......出问题");

                }

                for (int i = 0; i < Tznumber; i++)
                {
                    writeLog("   对于 " + Tzcs[i].站名);
                    // Number of minute records stored for the previous hour; anything under 60
                    // means at least one minute has no record.
                    int num = searchData.getLastHour60mDatas(Tzcs[i].站号, dtNow);
                    if (num < 60)
                    {
                        writeLog(" 其上一个小时的分钟数据 只有 " + num + " 个，需要补要 ");
                        // The window runs from hh:59:00 two hours back to hh:59:00 one hour back.
                        // For example, at 14:05:30 it is 12:59:00 to 13:59:00.
                        DateTime dtLastHour_K = dtNow.AddHours(-2);
                        DateTime dtLastHour_Start = new DateTime(dtLastHour_K.Year, dtLastHour_K.Month, dtLastHour_K.Day, dtLastHour_K.Hour, 59, 0);
                        DateTime dtLastHour_M = dtNow.AddHours(-1);
                        DateTime dtLastHour_End = new DateTime(dtLastHour_M.Year, dtLastHour_M.Month, dtLastHour_M.Day, dtLastHour_M.Hour, 59, 0);
                        // A station that is not connected right now is not back-filled for this
                        // hour, and it is not tried again until the next scheduled second.
                        if (collector.isConnected(Tzcs[i].站号))
                        {
                            // The times with no record in the window go to a new supplyData worker
                            // on its own thread. The loop does not wait, so several stations can
                            // back-fill at once.
                            List<DateTime> timeListMissed = db.getDataTimeListMissIn(dtLastHour_Start, dtLastHour_End, Tzcs[i].站号, false);

                            supplyData sp = new supplyData();
                            sp.stationID = Tzcs[i].站号;
                            sp.timeListMissing = timeListMissed;

                            // A new Thread is a foreground thread by default, so a back-fill still
                            // running keeps the process alive at shutdown.
                            Thread spt = new Thread(sp.supplyData_byHand);
                            spt.Start();
                        }
                    }
                    else
                    {
                        writeLog(" 其上一个小时的分钟数据 全，不需要补要 ");
                    }
                }

                try
                {
                    // The title is cleared as soon as the threads are started, not when they
                    // finish.
                    Form.ActiveForm.Text = "";
                }
                catch (Exception ex)
                {
                    writeLog(" FrmMain.ActiveForm 出错： " + ex.ToString());
                }
                #endregion

            }

            // Daily back-fill is off only when hour, minute and second are all zero, which means
            // 00:00:00 itself cannot be chosen as its run time.
            if (XTCS.dt_supplyData24h.Hour == 0 && XTCS.dt_supplyData24h.Minute == 0 && XTCS.dt_supplyData24h.Second == 0)
            { }
            else if (dtNow.Hour == XTCS.dt_supplyData24h.Hour && dtNow.Minute == XTCS.dt_supplyData24h.Minute && dtNow.Second == XTCS.dt_supplyData24h.Second)
            {
                #region supplyData 天
                try
                {
                    Form.ActiveForm.Text = "当前在自动补要过程中，请稍候......";
                }
                catch (Exception ex) { }

                for (int i = 0; i < Tznumber; i++)
                {
                    // The window runs from 23:59:00 two days back to 00:00:00 today. Run at
                    // 01:30:00 on day D, it covers day D-2 at 23:59 to day D at 00:00, about 24
                    // hours and one minute. Unlike the hourly block, there is no count check
                    // first: every connected station is queried.
                    DateTime dtLastHour_K = dtNow.AddDays(-2);
                    DateTime dtLastHour_Start = new DateTime(dtLastHour_K.Year, dtLastHour_K.Month, dtLastHour_K.Day, 23, 59, 0);
                    DateTime dtLastHour_End = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 0, 0, 0);
                    if (collector.isConnected(Tzcs[i].站号))
                    {
                        List<DateTime> timeListMissed = db.getDataTimeListMissIn(dtLastHour_Start, dtLastHour_End, Tzcs[i].站号, false);

                        supplyData sp = new supplyData();
                        sp.stationID = Tzcs[i].站号;
                        sp.timeListMissing = timeListMissed;

                        Thread spt = new Thread(sp.supplyData_byHand);
                        spt.Start();
                    }
                }

                try
                {
                    Form.ActiveForm.Text = "";
                }
                catch (Exception ex) { }
                #endregion
            }




            // Clock setting has no off value, so an unset XTCS makes it fire at midnight.
            // collector.对时 runs for each station in turn on the calling thread, so a slow station
            // delays the rest and the database check after it.
            if (dtNow.Hour == XTCS.dt_setTime.Hour && dtNow.Minute == XTCS.dt_setTime.Minute && dtNow.Second == XTCS.dt_setTime.Second)
            {
                #region 对时
                writeLog(dtNow.ToString() + " 自动对时 开始 ");
                for (int i = 0; i < Tznumber; i++)
                {
                    collector.对时(Tzcs[i].站号);
                }
                writeLog(dtNow.ToString() + " 自动对时 结束 ");
                #endregion
            }

            // Database pruning also has no disabled value. The first argument selects the rows (1
            // minute data, 0 hourly data), and a retention of 0 or less skips that kind.
            if (dtNow.Hour == XTCS.dt_clearDB.Hour && dtNow.Minute == XTCS.dt_clearDB.Minute && dtNow.Second == XTCS.dt_clearDB.Second)
            {
                #region 检查数据库
                writeLog(dtNow.ToString() + " 检查数据库 开始 ");
                if (XTCS.db_ClearTime_Minute > 0)
                {
                    db.deleteDB_minuteOrDay(1, XTCS.db_ClearTime_Minute);
                }
                if (XTCS.db_ClearTime_Hour > 0)
                {
                    db.deleteDB_minuteOrDay(0, XTCS.db_ClearTime_Hour);
                }
                writeLog(dtNow.ToString() + " 检查数据库 结束 ");
                #endregion
            }
        }

        #region 处理与基于电站参数变量相关的公共functions
        /// <summary>
        /// Returns starttime when the station's file for that time exists, or when the station type
        /// matches neither case below. Returns DateTime's default value when starttime is after
        /// endtime or the file is absent. endtime is used only in the order check, and J must index
        /// a non-null Tzcs entry.
        /// </summary>
        public static DateTime GETZdzsJ(int J, DateTime starttime, DateTime endtime)
        {
            //没有找到时返回 DateTime 的缺省值
            DateTime ZdzsJ = new DateTime();
            string FilePath;
            FilePath = Tzcs[J].存盘目录;

            // Checked before any file access, so a reversed range never touches the disk.
            if (starttime > endtime)
            {
                return ZdzsJ;
            }
            DateTime XH_DateTime;
            XH_DateTime = starttime;
            // Type names must match exactly; any other value, null included, skips the file check
            // and falls through to return starttime.
            switch (Tzcs[J].类型)
            {
                case "DZZ-3农田小气候自动气象站":
                    // The file name is 存盘目录\C + 站号 + "-" + (starttime plus three hours) + ".txt".
                    // The time is formatted by DateTime.ToString() under the current culture. The
                    // second case uses an S prefix instead.
                    if (!File.Exists(FilePath + "\\" + "C" + Tzcs[J].站号 + "-" + XH_DateTime.AddHours(3) + ".txt"))
                        return ZdzsJ;
                    break;
               case "DZN1型自动土壤水分观测仪":
                    if (!File.Exists(FilePath + "\\" + "S" + Tzcs[J].站号 + "-" + XH_DateTime.AddHours(3) + ".txt"))
                        return ZdzsJ;
                    break;
            }
            ZdzsJ = XH_DateTime;
            return ZdzsJ;
        }
        #endregion


        //  地温编码       Read_Jyw_DWBM->sensor地温传感器使用
        //                第1位  第2位  第3位  第4位  第5位  第6位  第7位  第8位
        //第1字节  20cm    W_5   W_4    W_3    W_2    W_1    O_2   0_1    W_0
        public static void showcase_Trqx(int DisplayI)
        {
            // Prints all nine rows of the station's table, but only columns 0–13, the same columns
            // 计算体积含水率 can reach.
            Console.WriteLine(Tzcs[DisplayI].站名 + " 的土壤曲线");
            for (int i = 0; i <= 8; i++)
            {
                for (int j = 0; j <= 13; j++)
                {
                    Console.Write(Tzcs[DisplayI].土壤曲线[i, j]);
                    Console.Write(" , ");
                }
                Console.WriteLine();
            }
        }
        /// <summary>
        /// For soil layers 0–4 it turns each voltage into volumetric content, then gravimetric
        /// content, then relative humidity and water storage, first for current values and then for
        /// hourly ones. The order matters because each step reads an array filled just before it.
        /// Layers 5–7 are never touched and stay 0.
        /// </summary>
        public static void calculateSomeParameters(ref datatype_DZZ3 dt, TZCS_type tzcs)
        {
            for (int i = 0; i <= 4; i++)
            {
                dt.当前体积含水率[i] = 计算体积含水率(dt.当前平均电压[i], i, tzcs);
                dt.当前重量含水率[i] = 计算重量含水率(dt.当前体积含水率[i], i, tzcs);
                dt.当前相对湿度[i] = 计算相对湿度(dt.当前重量含水率[i], i, tzcs);
                dt.当前水分贮存量[i] = 计算水分贮存量(dt.当前重量含水率[i], i, tzcs);
            }
            for (int j = 0; j <= 4; j++)
            {
                dt.小时体积含水率[j] = 计算体积含水率(dt.小时平均电压[j], j, tzcs);
                dt.小时重量含水率[j] = 计算重量含水率(dt.小时体积含水率[j], j, tzcs);
                dt.小时相对湿度[j] = 计算相对湿度(dt.小时重量含水率[j], j, tzcs);
                dt.小时水分贮存量[j] = 计算水分贮存量(dt.小时重量含水率[j], j, tzcs);

            }
        }
        /// <summary>
        /// Decodes one fixed-width record into a new datatype_DZZ3 by cutting fixed character
        /// positions, then derives dew point, vapour pressure and soil moisture. The Tzcs entry for
        /// stationNo must exist and have its table built. After the optional prefix the string must
        /// hold at least 680 characters. Nothing is caught, so one short or non-numeric field
        /// aborts the whole parse.
        /// </summary>
        public static datatype_DZZ3 PART_One_StringC(string ins, int stationNo)      //分解
        {
            datatype_DZZ3 dt = new datatype_DZZ3();
            // The offsets below count from a one-character marker at position 0. A record starting
            // with } already has it; any other record gets an s in front, which shifts every field
            // one place right. An empty string throws here.
            if (ins.Substring(0, 1) == "}") { }
            else
            { ins = "s" + ins; }

            // Every / becomes 0, so fields sent as slashes decode as zeros instead of failing to
            // parse.
            ins = ins.Replace("/", "0");

            // Characters 8–21 are the timestamp as yyyyMMddHHmmss; characters 0–7 are not read.
            dt.数据时间 = new DateTime(Convert.ToInt16(ins.Substring(8, 4)), Convert.ToInt16(ins.Substring(12, 2)), Convert.ToInt16(ins.Substring(14, 2)), Convert.ToInt16(ins.Substring(16, 2)), Convert.ToInt16(ins.Substring(18, 2)), Convert.ToInt16(ins.Substring(20, 2)));
            // Convert.ToInt16 accepts surrounding spaces and a leading sign, so " 45" parses as 45
            // and "-12" as -12; any other character throws FormatException.
            dt.瞬时风向 = Convert.ToInt16(ins.Substring(22, 3));                           //C(4) 20+  4  瞬时风向 单位 0
            // Speeds are two integer digits plus one tenths digit: "045" gives 4 + 5/10 = 4.5.
            dt.瞬时风速1 = Convert.ToInt16(ins.Substring(25, 2)) + (Convert.ToSingle(ins.Substring(27, 1)) / 10);
            dt.瞬时风速2 = Convert.ToInt16(ins.Substring(28, 2)) + (Convert.ToSingle(ins.Substring(30, 1)) / 10);
            dt.二分钟平均风向 = Convert.ToInt16(ins.Substring(31, 3));
            dt.二分钟平均风速1 = Convert.ToInt16(ins.Substring(34, 2)) + (Convert.ToSingle(ins.Substring(36, 1)) / 10);
            dt.二分钟平均风速2 = Convert.ToInt16(ins.Substring(37, 2)) + (Convert.ToSingle(ins.Substring(39, 1)) / 10);
            dt.十分钟平均风向 = Convert.ToInt16(ins.Substring(40, 3));
            dt.十分钟平均风速1 = Convert.ToInt16(ins.Substring(43, 2)) + (Convert.ToSingle(ins.Substring(45, 1)) / 10);
            dt.十分钟平均风速2 = Convert.ToInt16(ins.Substring(46, 2)) + (Convert.ToSingle(ins.Substring(48, 1)) / 10);
            dt.极大风速1风向 = Convert.ToInt16(ins.Substring(49, 3));
            dt.极大风速1 = Convert.ToInt16(ins.Substring(52, 2)) + (Convert.ToSingle(ins.Substring(54, 1)) / 10);
            // Occurrence times are four digits HHmm reshaped to HH:mm, so 1432 becomes 14:32. They
            // are kept as text and not checked.
            dt.极大风速1出现时间 = ins.Substring(55, 2) + ":" + ins.Substring(57, 2);
            dt.极大风速2风向 = Convert.ToInt16(ins.Substring(59, 3));
            dt.极大风速2 = Convert.ToInt16(ins.Substring(62, 2)) + (Convert.ToSingle(ins.Substring(64, 1)) / 10);
            dt.极大风速2出现时间 = ins.Substring(65, 2) + ":" + ins.Substring(67, 2);
            dt.最大风速1风向 = Convert.ToInt16(ins.Substring(69, 3));
            dt.最大风速1 = Convert.ToInt16(ins.Substring(72, 2)) + (Convert.ToSingle(ins.Substring(74, 1)) / 10);
            dt.最大风速1出现时间 = ins.Substring(75, 2) + ":" + ins.Substring(77, 2);
            dt.最大风速2风向 = Convert.ToInt16(ins.Substring(79, 3));
            dt.最大风速2 = Convert.ToInt16(ins.Substring(82, 2)) + (Convert.ToSingle(ins.Substring(84, 1)) / 10);                //C (5)104+ 5  最大风速2 m/s   0.1
            dt.最大风速2出现时间 = ins.Substring(85, 2) + ":" + ins.Substring(87, 2);
            //  C (5)109+  5  气温1 单位 ℃ (正负)
            dt.气温1 = Convert.ToInt16(ins.Substring(90, 2)) + (Convert.ToSingle(ins.Substring(92, 1)) / 10);
            // The character before the digits is the sign, and only - negates: "-123" at 89–92
            // gives 12.3 and then -12.3. A space or + leaves the value positive, and every signed
            // temperature below follows this pattern.
            if (ins.Substring(89, 1) == "-")
                dt.气温1 = -dt.气温1;
            dt.气温2 = Convert.ToInt16(ins.Substring(94, 2)) + (Convert.ToSingle(ins.Substring(96, 1)) / 10);
            if (ins.Substring(93, 1) == "-")
                dt.气温2 = -dt.气温2;
            dt.最高气温1 = Convert.ToInt16(ins.Substring(98, 2)) + (Convert.ToSingle(ins.Substring(100, 1)) / 10);
            if (ins.Substring(97, 1) == "-")
                dt.最高气温1 = -dt.最高气温1;
            dt.最高气温1出现时间 = ins.Substring(101, 2) + ":" + ins.Substring(103, 2);
            dt.最高气温2 = Convert.ToInt16(ins.Substring(106, 2)) + (Convert.ToSingle(ins.Substring(108, 1)) / 10);
            if (ins.Substring(105, 1) == "-")
                dt.最高气温2 = -dt.最高气温2;
            dt.最高气温2出现时间 = ins.Substring(109, 2) + ":" + ins.Substring(111, 2);
            dt.最低气温1 = Convert.ToInt16(ins.Substring(114, 2)) + (Convert.ToSingle(ins.Substring(116, 1)) / 10);
            if (ins.Substring(113, 1) == "-")
                dt.最低气温1 = -dt.最低气温1;
            dt.最低气温1出现时间 = ins.Substring(117, 2) + ":" + ins.Substring(119, 2);
            dt.最低气温2 = Convert.ToInt16(ins.Substring(122, 2)) + (Convert.ToSingle(ins.Substring(124, 1)) / 10);
            if (ins.Substring(121, 1) == "-")
                dt.最低气温2 = -dt.最低气温2;
            dt.最低气温2出现时间 = ins.Substring(125, 2) + ":" + ins.Substring(127, 2);
            // Humidities are three-digit whole percentages.
            dt.湿度1 = Convert.ToInt16(ins.Substring(129, 3));
            dt.湿度2 = Convert.ToInt16(ins.Substring(132, 3));
            dt.最小湿度1 = Convert.ToInt16(ins.Substring(135, 3));
            dt.最小湿度1出现时间 = ins.Substring(138, 2) + ":" + ins.Substring(140, 2);
            dt.最小湿度2 = Convert.ToInt16(ins.Substring(142, 3));
            dt.最小湿度2出现时间 = ins.Substring(145, 2) + ":" + ins.Substring(147, 2);
            // The 120 characters hold sixty two-digit per-minute values, which are summed and
            // divided by 10. Three minutes of 05 and the rest 00 give 15 / 10 = 1.5; totals of 100
            // or more are stored as 100.
            dt.yl = ins.Substring(149, 120);
            dt.小时雨量 = 0;
            for (int i = 0; i < 60; i++)
                dt.小时雨量 += Convert.ToSingle(dt.yl.Substring(i * 2, 2));
            dt.小时雨量 = (dt.小时雨量) / 10;
            if (dt.小时雨量 >= 100) dt.小时雨量 = 100;

            // Dew point comes from the first humidity and temperature, and then SQY is taken at
            // that dew point. A humidity of 0, or a temperature outside -60 to 90, makes ld return
            // 0, and SQY(0) is about 6.11.
            dt.ldwd = Convert.ToSingle(ld(dt.湿度1, dt.气温1));
            dt.SQY = Convert.ToSingle(SQY(dt.ldwd));


            // Irradiances here, and the CO2 values further on, are plain four-digit integers.
            dt.总辐射辐照度 = Convert.ToInt16(ins.Substring(269, 4)); ;                //N(4)269+  4  瞬时总辐射辐照度  单位    1
            dt.总辐射辐照度最大 = Convert.ToInt16(ins.Substring(273, 4));             //N(4)273+  4  总辐射辐照度最大  单位    1
            dt.总辐射辐照度最大时间 = ins.Substring(277, 2) + ":" + ins.Substring(279, 2);//C(5)277+  5  总辐射辐照度最大时间
            dt.总辐射小时曝辐量 = Convert.ToInt16(ins.Substring(281, 4));             //N(4)281+  4  总辐射小时曝辐量  单位    1
            // Two integer digits plus two hundredths: "1234" gives 12 + 34/100 = 12.34.
            dt.总辐射日曝辐量 = Convert.ToInt16(ins.Substring(285, 2)) + Convert.ToSingle(ins.Substring(287, 2)) / 100;        //C(4)285+  4  总辐射日曝辐量  单位	0.01
            dt.光合有效辐照度 = Convert.ToInt16(ins.Substring(289, 4));             //N(4)289+  4  瞬时光合有效辐照度  单位1
            dt.光合有效辐照度最大 = Convert.ToInt16(ins.Substring(293, 4));        //N(4)293+  4  光合有效辐照度最大  单位   1
            dt.光合有效辐照度最大时间 = ins.Substring(297, 2) + ":" + ins.Substring(299, 2); //C(5)297+  5  光合有效辐照度最大时间
            // Two integer digits plus four digits divided by 10000, so "012500" gives 1 +
            // 2500/10000 = 1.25. The daily value after it uses three plus three digits over 1000,
            // so "012500" there gives 12 + 500/1000 = 12.5.
            dt.光合有效小时曝辐量 = Convert.ToInt16(ins.Substring(301, 2)) + Convert.ToSingle(ins.Substring(303, 4)) / 10000;    //N(4)301+  4  光合有效小时曝辐量 单位  0.0001
            dt.光合有效日曝辐量 = Convert.ToInt16(ins.Substring(307, 3)) + Convert.ToSingle(ins.Substring(310, 3)) / 1000;    //N(4)307+  4  光合有效日曝辐量  单位    0.001
            dt.地温4 = Convert.ToInt16(ins.Substring(314, 2)) + (Convert.ToSingle(ins.Substring(316, 1)) / 10);            //  C (5)311+  5  地温4cm 单位℃ (正负) 0.1
            if (ins.Substring(313, 1) == "-")
                dt.地温4 = -dt.地温4;
            dt.最高地温4 = Convert.ToInt16(ins.Substring(318, 2)) + Convert.ToSingle(ins.Substring(320, 1)) / 10;       //  C (4)316+ 4  地温4cm最高 单位℃ (正负)
            if (ins.Substring(317, 1) == "-")
                dt.最高地温4 = -dt.最高地温4;
            dt.最高地温4出现时间 = ins.Substring(321, 2) + ":" + ins.Substring(323, 2);
            dt.最低地温4 = Convert.ToInt16(ins.Substring(326, 2)) + Convert.ToSingle(ins.Substring(328, 1)) / 10;
            if (ins.Substring(325, 1) == "-")
                dt.最低地温4 = -dt.最低地温4;
            dt.最低地温4出现时间 = ins.Substring(329, 2) + ":" + ins.Substring(331, 2);
            dt.地温5 = Convert.ToInt16(ins.Substring(334, 2)) + Convert.ToSingle(ins.Substring(336, 1)) / 10;
            if (ins.Substring(333, 1) == "-")
                dt.地温5 = -dt.地温5;
            dt.最高地温5 = Convert.ToInt16(ins.Substring(338, 2)) + Convert.ToSingle(ins.Substring(340, 1)) / 10;
            if (ins.Substring(337, 1) == "-")
                dt.最高地温5 = -dt.最高地温5;
            dt.最高地温5出现时间 = ins.Substring(341, 2) + ":" + ins.Substring(343, 2);
            dt.最低地温5 = Convert.ToInt16(ins.Substring(346, 2)) + Convert.ToSingle(ins.Substring(348, 1)) / 10;
            if (ins.Substring(345, 1) == "-")
                dt.最低地温5 = -dt.最低地温5;
            dt.最低地温5出现时间 = ins.Substring(349, 2) + ":" + ins.Substring(351, 2);

            dt.CO2浓度 = Convert.ToInt16(ins.Substring(353, 4));                                                            //N(4)353+  4  气体浓度  单位 ppm 1
            dt.最高CO2浓度 = Convert.ToInt16(ins.Substring(357, 4));
            dt.最高CO2浓度时间 = ins.Substring(361, 2) + ":" + ins.Substring(363, 2);
            dt.最低CO2浓度 = Convert.ToInt16(ins.Substring(365, 4));
            dt.最低CO2浓度时间 = ins.Substring(369, 2) + ":" + ins.Substring(371, 2);
            dt.表层土壤温度 = Convert.ToInt16(ins.Substring(374, 2)) + Convert.ToSingle(ins.Substring(376, 1)) / 10;           //C (5)374+  5  表层土壤温度1 单位 ℃ 0.1
            if (ins.Substring(373, 1) == "-")
                dt.表层土壤温度 = -dt.表层土壤温度;
            dt.最高表层土壤温度 = Convert.ToInt16(ins.Substring(378, 2)) + Convert.ToSingle(ins.Substring(380, 1)) / 10;      //C (4)379+ 4  表层土壤温度最大 单位 ℃
            if (ins.Substring(377, 1) == "-")
                dt.最高表层土壤温度 = -dt.最高表层土壤温度;
            dt.最高表层土壤温度出现时间 = ins.Substring(381, 2) + ":" + ins.Substring(383, 2);
            dt.最低表层土壤温度 = Convert.ToInt16(ins.Substring(386, 2)) + Convert.ToSingle(ins.Substring(388, 1)) / 10;
            if (ins.Substring(385, 1) == "-")
                dt.最低表层土壤温度 = -dt.最低表层土壤温度;
            dt.最低表层土壤温度出现时间 = ins.Substring(389, 2) + ":" + ins.Substring(391, 2);

            dt.浅层土壤温度1 = Convert.ToInt16(ins.Substring(394, 2)) + Convert.ToSingle(ins.Substring(396, 1)) / 10;          //C (5)398+  5  浅层土壤温度1 单位 ℃ 0.1
            if (ins.Substring(393, 1) == "-")
                dt.浅层土壤温度1 = -dt.浅层土壤温度1;
            dt.浅层土壤温度2 = Convert.ToInt16(ins.Substring(398, 2)) + Convert.ToSingle(ins.Substring(400, 1)) / 10;          //C (5)403+  5  浅层土壤温度2 单位 ℃ 0.1
            if (ins.Substring(397, 1) == "-")
                dt.浅层土壤温度2 = -dt.浅层土壤温度2;


            // Five four-digit voltage readings, one per soil layer: 401–420 hold current values
            // and 421–440 hold hourly ones.
            for (int i = 0; i <= 4; i++)
            {
                dt.当前平均电压[i] = Convert.ToInt16(ins.Substring(401 + i * 4, 4));
            }
            for (int i = 0; i <= 4; i++)
            {
                dt.小时平均电压[i] = Convert.ToInt16(ins.Substring(421 + i * 4, 4));
            }

            // Soil conversion runs once all ten voltages are stored. It uses the station's table,
            // bulk density, field capacity and wilting values.
            calculateSomeParameters(ref dt, Tzcs[stationNo]);

            // Supply voltage is two digits plus a tenth at 441–443; characters 444–446 are not
            // read.
            dt.电源电压 = Convert.ToInt16(ins.Substring(441, 2)) + (Convert.ToSingle(ins.Substring(443, 1)) / 10);     //C (6)319+  6  电源电压。单位V
            dt.气温3 = Convert.ToInt16(ins.Substring(448, 2)) + (Convert.ToSingle(ins.Substring(450, 1)) / 10);  //C (5)325+  5  气温3 单位。单位℃
            if (ins.Substring(447, 1) == "-")
                dt.气温3 = -dt.气温3;
            dt.气温3最大 = Convert.ToInt16(ins.Substring(452, 2)) + (Convert.ToSingle(ins.Substring(454, 1)) / 10);//C (5)330+  5  气温3最大。单位℃
            if (ins.Substring(451, 1) == "-")
                dt.气温3最大 = -dt.气温3最大;
            dt.气温3最大时间 = ins.Substring(455, 2) + ":" + ins.Substring(457, 2);
            dt.气温3最小 = Convert.ToInt16(ins.Substring(460, 2)) + (Convert.ToSingle(ins.Substring(462, 1)) / 10);//C (5)340+  5  气温3最小。单位℃
            if (ins.Substring(459, 1) == "-")
                dt.气温3最小 = -dt.气温3最小;
            dt.气温3最小时间 = ins.Substring(463, 2) + ":" + ins.Substring(465, 2);
            // Pressures are four integer digits plus a tenth: "10132" gives 1013 + 2/10 = 1013.2.
            dt.气压 = Convert.ToInt16(ins.Substring(467, 4)) + (Convert.ToSingle(ins.Substring(471, 1)) / 10);//C (7)350+  7  气压。单位0.1kPa
            dt.气压最大 = Convert.ToInt16(ins.Substring(472, 4)) + (Convert.ToSingle(ins.Substring(476, 1)) / 10);//C (7)357+  7  气压最大。单位0.1kPa
            dt.气压最大时间 = ins.Substring(477, 2) + ":" + ins.Substring(479, 2);
            dt.气压最小 = Convert.ToInt16(ins.Substring(481, 4)) + (Convert.ToSingle(ins.Substring(485, 1)) / 10);//C (7)369+  7  气压最小。单位0.1kPa
            dt.气压最小时间 = ins.Substring(486, 2) + ":" + ins.Substring(488, 2);
            // Characters 490–517, between the minimum-pressure time and this sign character, are
            // not read.
            dt.气温L1 = Convert.ToInt16(ins.Substring(519, 2)) + (Convert.ToSingle(ins.Substring(521, 1)) / 10);//C (6)381+  6  距地1.5m气温L1 单位0.1 (正负)
            if (ins.Substring(518, 1) == "-")
                dt.气温L1 = -dt.气温L1;
            dt.气温L1最大 = Convert.ToInt16(ins.Substring(523, 2)) + (Convert.ToSingle(ins.Substring(525, 1)) / 10);//C (5)387+  5  距地1.5m气温L1最大 单位℃
            if (ins.Substring(522, 1) == "-")
                dt.气温L1最大 = -dt.气温L1最大;
            dt.气温L1最大时间 = ins.Substring(526, 2) + ":" + ins.Substring(528, 2);
            dt.气温L1最小 = Convert.ToInt16(ins.Substring(531, 2)) + (Convert.ToSingle(ins.Substring(533, 1)) / 10);//C (5)397+  5  距地1.5m气温L1最小 单位℃
            if (ins.Substring(530, 1) == "-")
                dt.气温L1最小 = -dt.气温L1最小;
            dt.气温L1最小时间 = ins.Substring(534, 2) + ":" + ins.Substring(536, 2);
            dt.气温L2 = Convert.ToInt16(ins.Substring(539, 2)) + (Convert.ToSingle(ins.Substring(541, 1)) / 10);//C (6)407+  6  冠层气温L2 单位0.1 (正负)
            if (ins.Substring(538, 1) == "-")
                dt.气温L2 = -dt.气温L2;
            dt.气温L2最大 = Convert.ToInt16(ins.Substring(543, 2)) + (Convert.ToSingle(ins.Substring(545, 1)) / 10);//C (5)413+  5  冠层气温L2最大 单位℃
            if (ins.Substring(542, 1) == "-")
                dt.气温L2最大 = -dt.气温L2最大;
            dt.气温L2最大时间 = ins.Substring(546, 2) + ":" + ins.Substring(548, 2);
            dt.气温L2最小 = Convert.ToInt16(ins.Substring(551, 2)) + (Convert.ToSingle(ins.Substring(553, 1)) / 10);//C (5)423+  5  冠层气温L2最小 单位℃
            if (ins.Substring(550, 1) == "-")
                dt.气温L2最小 = -dt.气温L2最小;
            dt.气温L2最小时间 = ins.Substring(554, 2) + ":" + ins.Substring(556, 2);
            dt.气温L3 = Convert.ToInt16(ins.Substring(559, 2)) + (Convert.ToSingle(ins.Substring(561, 1)) / 10);//C (6)433+  6  15cm气温L3 单位0.1 (正负)
            if (ins.Substring(558, 1) == "-")
                dt.气温L3 = -dt.气温L3;
            dt.气温L3最大 = Convert.ToInt16(ins.Substring(563, 2)) + (Convert.ToSingle(ins.Substring(565, 1)) / 10);//C (5)439+  5  15cm气温L3最大 单位℃
            if (ins.Substring(562, 1) == "-")
                dt.气温L3最大 = -dt.气温L3最大;
            dt.气温L3最大时间 = ins.Substring(566, 2) + ":" + ins.Substring(568, 2);
            dt.气温L3最小 = Convert.ToInt16(ins.Substring(571, 2)) + (Convert.ToSingle(ins.Substring(573, 1)) / 10);//C (5)449+  5  15cm气温L3最小 单位℃
            if (ins.Substring(570, 1) == "-")
                dt.气温L3最小 = -dt.气温L3最小;
            dt.气温L3最小时间 = ins.Substring(574, 2) + ":" + ins.Substring(576, 2);
            // Layered humidities are three-digit percentages, like 湿度1; each layer has a minimum
            // and its time but no maximum.
            dt.湿度L1 = Convert.ToInt16(ins.Substring(578, 3));//C (4)459+  4  距地1.5m湿度湿度L1 单位% 
            dt.湿度L1最小 = Convert.ToInt16(ins.Substring(581, 3));//C (4)463+  4  距地1.5m湿度L1最小 单位%
            dt.湿度L1最小时间 = ins.Substring(584, 2) + ":" + ins.Substring(586, 2);//C (5)467+  5  距地1.5m湿度L1最小时间
            dt.湿度L2 = Convert.ToInt16(ins.Substring(588, 3));//C (4)472+  4  冠层湿度湿度L2 单位% 
            dt.湿度L2最小 = Convert.ToInt16(ins.Substring(591, 3));//C (4)476+ 4  冠层湿度L2最小 单位%
            dt.湿度L2最小时间 = ins.Substring(594, 2) + ":" + ins.Substring(596, 2);//C (5)480+  5  冠层湿度L2最小时间
            dt.湿度L3 = Convert.ToInt16(ins.Substring(598, 3));//C (4)485+  4  15cm湿度湿度L3 单位% 
            dt.湿度L3最小 = Convert.ToInt16(ins.Substring(601, 3));//C (4)489+  4  15cm湿度L3最小 单位%
            dt.湿度L3最小时间 = ins.Substring(604, 2) + ":" + ins.Substring(606, 2);//C (5)493+  5   15cm湿度L3最小时间
            dt.光合有效L1 = Convert.ToInt16(ins.Substring(608, 4));//C (4)498+  4  光合有效L1 单位μmol/(㎡•s)
            dt.光合有效L1最大 = Convert.ToInt16(ins.Substring(612, 4));//C (4)502+  4  光合有效L1最大 单位μmol/(㎡•s)
            dt.光合有效L1最大时间 = ins.Substring(616, 2) + ":" + ins.Substring(618, 2);//C (5)506+  5  光合有效L1最大时间
            // Same split as the first hourly and daily exposures (2 + 4 digits over 10000, then 3
            // + 3 over 1000), repeated for L2 and L3.
            dt.光合有效L1小时曝辐量 = Convert.ToInt16(ins.Substring(620, 2)) + Convert.ToSingle(ins.Substring(622, 4)) / 10000;//C (6)511+  6  光合有效L1小时曝辐量 单位MJ/㎡
            dt.光合有效L1日曝辐量 = Convert.ToInt16(ins.Substring(626, 3)) + Convert.ToSingle(ins.Substring(629, 3)) / 1000;//C (6)517+  6  光合有效L1日曝辐量 单位MJ/㎡
            dt.光合有效L2 = Convert.ToInt16(ins.Substring(632, 4));//C (4)523+  4  光合有效L2 单位μmol/(㎡•s)
            dt.光合有效L2最大 = Convert.ToInt16(ins.Substring(636, 4));//C (4)527+  4  光合有效L2最大 单位μmol/(㎡•s)
            dt.光合有效L2最大时间 = ins.Substring(640, 2) + ":" + ins.Substring(642, 2);//C (5)531+  5  光合有效L2最大时间
            dt.光合有效L2小时曝辐量 = Convert.ToInt16(ins.Substring(644, 2)) + Convert.ToSingle(ins.Substring(646, 4)) / 10000;//C (6)536+  6  光合有效小时曝辐量 单位MJ/㎡
            dt.光合有效L2日曝辐量 = Convert.ToInt16(ins.Substring(650, 3)) + Convert.ToSingle(ins.Substring(653, 3)) / 1000;//C (6)542+  6   光合有效L2日曝辐量 单位MJ/㎡
            dt.光合有效L3 = Convert.ToInt16(ins.Substring(656, 4));//C (4)548+  4  光合有效L3 单位μmol/(㎡•s)
            dt.光合有效L3最大 = Convert.ToInt16(ins.Substring(660, 4));//C (4)552+  4  光合有效L3最大 单位μmol/(㎡•s)
            dt.光合有效L3最大时间 = ins.Substring(664, 2) + ":" + ins.Substring(666, 2);//C (5)556+  5  光合有效L3最大时间
            dt.光合有效L3小时曝辐量 = Convert.ToInt16(ins.Substring(668, 2)) + Convert.ToSingle(ins.Substring(670, 4)) / 10000;//C (6)561+  6  光合有效L3小时曝辐量 单位MJ/㎡
            dt.光合有效L3日曝辐量 = Convert.ToInt16(ins.Substring(674, 3)) + Convert.ToSingle(ins.Substring(677, 3)) / 1000;//C (6)567+  6  光合有效L3日曝辐量 单位MJ/㎡

            return dt;
        }

        /// <summary>
        /// Linear interpolation on the station's table. It finds the first column i from 1 to 13
        /// where row Cn brackets Dy, lower bound inclusive and upper exclusive, and maps Dy onto
        /// the same span of row 8. With row Cn starting 0, 200 and Dy = 150, i is 1 and the result
        /// is 150/200 × 5 = 3.75, rounded to 3.8. If no rising span in columns 0–13 brackets Dy,
        /// the result is 0.
        /// </summary>
        public static float 计算体积含水率(float Dy, int Cn, TZCS_type Tzcs)
        {
            float Hsl = 0;
            for (int i = 1; i <= 13; i++)
            {
                if (Dy >= Tzcs.土壤曲线[Cn, i - 1] && Dy < Tzcs.土壤曲线[Cn, i])
                {
                    Hsl = (Dy - Tzcs.土壤曲线[Cn, i - 1]) / (Tzcs.土壤曲线[Cn, i] - Tzcs.土壤曲线[Cn, i - 1]) * (Tzcs.土壤曲线[8, i] - Tzcs.土壤曲线[8, i - 1]) + Tzcs.土壤曲线[8, i - 1];
                    break;
                }
            }
            // Clamping to 0–100 before rounding keeps Convert.ToInt16 from overflowing here.
            if (Hsl > 100 ) Hsl = 100;
            if (Hsl < 0) Hsl = 0;

            // Rounds to one decimal: ×10, then Convert.ToInt16 rounds to the nearest integer with
            // halves going to the even one, then ÷10. So 37.5 becomes 38 (3.8), while 36.5 becomes
            // 36 (3.6).
            Hsl = Convert.ToSingle(Convert.ToInt16(Hsl * 10)) / 10;

            return Hsl;
        }
        /// <summary>
        /// Volumetric content divided by the layer's bulk density, for example 30.0 / 1.5 = 20.0. A
        /// density of 0 gives 0, and results are capped at 100 and then rounded to one decimal as
        /// above.
        /// </summary>
        public static float 计算重量含水率(float TjHsl, int J, TZCS_type Tzcs)
        {
            float Hsl = 0;
            if (Tzcs.土壤容重[J] != 0)
            {
                Hsl = TjHsl / Tzcs.土壤容重[J];
            }
            else
            {
                Hsl = 0;
            }
            if (Hsl > 100) Hsl = 100;

            Hsl = Convert.ToSingle(Convert.ToInt16(Hsl * 10)) / 10;

            return Hsl;
        }
        /// <summary>
        /// Gravimetric content as a percentage of the layer's field capacity: 20.0 / 25 × 100 =
        /// 80.0. A capacity of 0 gives 0, and results above 100 are capped.
        /// </summary>
        public static float 计算相对湿度(float ZLHSL, int J, TZCS_type Tzcs)
        {
            float Hsl = 0;
            if (Tzcs.田间持水量[J] != 0)
            {
                Hsl = ZLHSL / Tzcs.田间持水量[J] * 100;
            }
            else
            {
                Hsl = 0;
            }
            if (Hsl > 100) Hsl = 100;

            Hsl = Convert.ToSingle(Convert.ToInt16(Hsl * 10)) / 10;

            return Hsl;
        }
        /// <summary>
        /// Bulk density times the gravimetric content above the wilting value: 1.5 × (20.0 − 8) =
        /// 18.0. Below the wilting value the result is floored at 0. There is no upper cap, so a
        /// result above about 3276.7 makes Convert.ToInt16 throw OverflowException.
        /// </summary>
        public static float 计算水分贮存量(float ZLHSL, int J, TZCS_type Tzcs)
        {
            float Hsl = 0;
            Hsl = Convert.ToSingle(Tzcs.土壤容重[J] * (ZLHSL - Tzcs.凋萎湿度[J]));
            if (Hsl < 0) Hsl = 0;

            Hsl = Convert.ToSingle(Convert.ToInt16(Hsl * 10)) / 10;

            return Hsl;
        }

        //  地温编码       Read_Jyw_DWBM->sensor地温传感器使用
        //第1字节  20cm    W_5   W_4    W_3    W_2    W_1    O_2   0_1    W_0

        private static double SQY(float T)  //饱和水汽压
        {
            // Exponential saturation pressure of temperature T, defined for -60 < T < 90; outside
            // that range it returns the fixed value 10. At T = 0 it gives exp(19.4311 −
            // 4277.48/242.742) ≈ exp(1.8096) ≈ 6.11.
            double Q = 0;
            if (T > -60 && T < 90)
            {
                Q = Math.Exp(19.4311 - (4277.48 / (242.742 + T)));
            }
            else { Q = 10; }
            return Q;
        }

        /// <summary>
        /// Inverts the SQY formula. It finds the temperature whose saturation pressure equals r% of
        /// SQY(T). Log(Exp(1)) is 1, so the division leaves the log unchanged. Inputs outside the
        /// range, or r of 0 or less or above 100, give 0.
        /// </summary>
        private static double ld(float r, float T)  //露点温度
        {
            double tls = 0;
            if (T > -60 && T < 90 && r > 0 && r <= 100)
            {
                // With r = 100 and T = 20 the log term equals 19.4311 − 4277.48/262.742, so the
                // result is 262.742 − 242.74 ≈ 20.0: saturated air returns its own temperature.
                tls = 4277.48 / (19.4311 - Math.Log(r * SQY(T) / 100) / Math.Log(Math.Exp(1))) - 242.74;
            }
            else { tls = 0; }
            return tls;
        }

        /// <summary>
        /// Two hundred struct slots; until filled, each has null strings, zero numbers and default
        /// times.
        /// </summary>
        public static Human_type[] Human_Sj = new Human_type[200];

        public static SCWJ_set_TYPE SCWJ;
        public static SCWJ_TYPE SCWJSJ;
        /// <summary>
        /// XTCS is a struct, so editing a copy of it does not change the settings; changes must be
        /// written to XTCS itself. Until it is assigned, every field has its default value, and
        /// checkDatabase reads it on every call.
        /// </summary>
        public static XTCS_TYPE XTCS;

        /// <summary>
        /// Sized to the same 200 slots as Tzcs; each entry starts with all counters at 0.
        /// </summary>
        public static tzstatus_type[] TZSTATUS = new tzstatus_type[200];
    }
}
