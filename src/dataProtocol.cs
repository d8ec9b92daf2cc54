using System;
using System.Collections.Generic;
using System.Reflection;

namespace brirarel.dataProtocol
{
    /// <summary>
    /// 各种数据协议的解析，结果为 名称 → 数值 的对照表。
    /// 字符串被截短时，只返回已经读到的部分。
    /// </summary>
    class protocolTools
    {
        /// <summary>
        /// 空格分隔的报文：先按 headNames 取头部各段，再把其后的数值依次对应到 valueNames，
        /// 最后剩下的一段（如有）记为 tailName
        /// </summary>
        public static Dictionary<string, string> getBySpace(string str, string[] headNames, string[] valueNames, string tailName)
        {
            Dictionary<string, string> rt = new Dictionary<string, string>();
            string[] parts = str.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int p = 0;
            foreach (string name in headNames)
            {
                if (p >= parts.Length) { return rt; }
                // 日期和时间是两段，合成一个 数据时间
                if (name == "数据时间" && p + 1 < parts.Length)
                {
                    rt.Add(name, parts[p] + " " + parts[p + 1]);
                    p += 2;
                    continue;
                }
                rt.Add(name, parts[p]);
                p++;
            }
            foreach (string name in valueNames)
            {
                if (p >= parts.Length) { return rt; }
                rt.Add(name, parts[p]);
                p++;
            }
            if (tailName.Length > 0 && p < parts.Length)
            {
                rt.Add(tailName, parts[p]);
            }
            return rt;
        }
    }

    /// <summary>
    /// DZZ3 的地面观测报文 DMGD、DMRD（同一格式，数值位数不同）和 DMOD
    /// </summary>
    public class DZZ3
    {
        static string[] headNames_DMGD = { "数据类型", "站号", "数据时间", "要素标识", "质量控制" };
        static string[] valueNames_DMGD = { "二分钟平均风向", "二分钟平均风速", "十分钟平均风向", "十分钟平均风速",
                                            "最大风速风向", "最大风速", "最大风速出现时间",
                                            "瞬时风向", "瞬时风速", "极大风速风向", "极大风速", "极大风速出现时间",
                                            "分钟雨量", "小时雨量",
                                            "气温", "最高气温", "最高气温出现时间", "最低气温", "最低气温出现时间" };
        static string[] headNames_DMOD = { "数据类型", "数据时间", "要素标识", "质量控制" };
        static string[] valueNames_DMOD = { "气温L1", "气温L2", "气温L3", "湿度L1", "湿度L2", "湿度L3",
                                            "光合有效L1", "光合有效L2", "光合有效L3", "要素10", "要素11" };

        public static Dictionary<string, string> getDatas_DMGD(string str)
        {
            return protocolTools.getBySpace(str, headNames_DMGD, valueNames_DMGD, "设备状态");
        }
        public static Dictionary<string, string> getDatas_DMRD(string str)
        {
            return protocolTools.getBySpace(str, headNames_DMGD, valueNames_DMGD, "设备状态");
        }
        public static Dictionary<string, string> getDatas_DMOD(string str)
        {
            return protocolTools.getBySpace(str, headNames_DMOD, valueNames_DMOD, "");
        }
    }

    /// <summary>
    /// DSD25 的十六进制帧：EB 90，数据类型（01 分钟，00 小时），站号两字节，
    /// 年月日时分各一字节，两个双字节数值，累加和一字节，0D 0A
    /// </summary>
    public class DSD25
    {
        public static Dictionary<string, string> getMinuteData(string str)
        {
            return getData(str);
        }
        public static Dictionary<string, string> getHourData(string str)
        {
            return getData(str);
        }

        private static Dictionary<string, string> getData(string str)
        {
            Dictionary<string, string> rt = new Dictionary<string, string>();
            string[] hex = str.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] b = new byte[hex.Length];
            for (int i = 0; i < hex.Length; i++)
            {
                b[i] = Convert.ToByte(hex[i], 16);
            }
            if (b.Length < 4) { return rt; }
            rt.Add("数据类型", b[3] == 1 ? "分钟" : "小时");
            if (b.Length < 6) { return rt; }
            rt.Add("站号", ((b[4] << 8) + b[5]).ToString());
            if (b.Length < 11) { return rt; }
            rt.Add("数据时间", string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}", 2000 + b[6], b[7], b[8], b[9], b[10]));
            if (b.Length < 13) { return rt; }
            rt.Add("雨量", (((b[11] << 8) + b[12]) / 10.0).ToString());
            if (b.Length < 15) { return rt; }
            rt.Add("累计雨量", (((b[13] << 8) + b[14]) / 10.0).ToString());
            if (b.Length < 16) { return rt; }
            int sum = 0;
            for (int i = 0; i < 15; i++)
            {
                sum += b[i];
            }
            rt.Add("校验", b[15].ToString("X2") + ((sum & 0xFF) == b[15] ? " 正确" : " 错误"));
            return rt;
        }
    }

    /// <summary>
    /// DZZ2 的分钟数据：[D 站号(5) 时间(14) 气温 最高气温+时间 最低气温+时间 湿度 最小湿度+时间 …… 电源电压(3)]
    /// </summary>
    public class DZZ2
    {
        public static Dictionary<string, string> getData(string str)
        {
            Dictionary<string, string> rt = new Dictionary<string, string>();
            string s = str.Trim().TrimStart('[').TrimEnd(']');
            // 每一项：名称，起点，长度，小数位（-1 为原样，-2 为时间 hh:mm）
            object[,] fields = {
                { "站号", 1, 5, -1 }, { "数据时间", 6, 14, -1 },
                { "气温", 20, 4, 1 }, { "最高气温", 24, 4, 1 }, { "最高气温出现时间", 28, 4, -2 },
                { "最低气温", 32, 4, 1 }, { "最低气温出现时间", 36, 4, -2 },
                { "湿度", 40, 3, 0 }, { "最小湿度", 43, 3, 0 }, { "最小湿度出现时间", 46, 4, -2 } };
            for (int i = 0; i < fields.GetLength(0); i++)
            {
                int start = (int)fields[i, 1];
                int length = (int)fields[i, 2];
                if (start + length > s.Length) { return rt; }
                string v = s.Substring(start, length);
                int digits = (int)fields[i, 3];
                if (digits == -2)
                {
                    v = v.Substring(0, 2) + ":" + v.Substring(2, 2);
                }
                else if (digits >= 0)
                {
                    v = (Convert.ToInt32(v) / Math.Pow(10, digits)).ToString();
                }
                rt.Add((string)fields[i, 0], v);
            }
            if (str.Trim().EndsWith("]") && s.Length >= 53)
            {
                rt.Add("电源电压", (Convert.ToInt32(s.Substring(s.Length - 3)) / 10.0).ToString());
            }
            return rt;
        }
    }

    /// <summary>
    /// 农田站的记录，就是 module.PART_One_StringC 所解析的那种
    /// </summary>
    public class Agriculture
    {
        public static Dictionary<string, string> getDatas(string str)
        {
            Dictionary<string, string> rt = new Dictionary<string, string>();
            // 按记录里的站号找台站参数（土壤曲线）；找不到就用一个空参数的台站
            int stationNo = module.Tznumber;
            for (int i = 0; i < module.Tznumber; i++)
            {
                if (str.Length > 7 && module.Tzcs[i].站号 == str.Substring(2, 5))
                {
                    stationNo = i;
                    break;
                }
            }
            if (stationNo == module.Tznumber)
            {
                module.Tzcs[stationNo] = new module.TZCS_type();
            }

            module.datatype_DZZ3 dt;
            try
            {
                dt = module.PART_One_StringC(str, stationNo);
            }
            catch (Exception)
            {
                return rt;
            }

            foreach (FieldInfo f in typeof(module.datatype_DZZ3).GetFields())
            {
                object v = f.GetValue(dt);
                if (v == null) { continue; }
                if (v is float[])
                {
                    float[] a = (float[])v;
                    for (int i = 0; i < 5; i++)
                    {
                        rt.Add(f.Name + (i + 1), a[i].ToString());
                    }
                }
                else if (!(v is Array))
                {
                    rt.Add(f.Name, v.ToString());
                }
            }
            return rt;
        }
    }

    /// <summary>
    /// 公路交通站 RWIS 的一个要素：fullName 为要素代码（头部各段为其名称），key 为数值，
    /// state 以数值为键，给出该要素的质量控制码
    /// </summary>
    public class dataType_RWIS
    {
        public string key;
        public string fullName;
        public Dictionary<string, string> state = new Dictionary<string, string>();
    }

    /// <summary>
    /// RWIS：BG,站号,版本,设备类型,设备号,时间,帧标识,观测要素数,状态要素数,
    /// 代码,值……,质量控制码串,状态代码,值……,校验码,ED
    /// </summary>
    public class dataProtocol_RWIS
    {
        static string[] headNames = { "起始符", "站号", "版本", "设备类型", "设备号", "数据时间", "帧标识", "观测要素数", "状态要素数" };

        public static List<dataType_RWIS> getDatas(string str)
        {
            List<dataType_RWIS> rt = new List<dataType_RWIS>();
            string[] parts = str.Trim().Split(',');
            int p = 0;
            for (; p < headNames.Length && p < parts.Length; p++)
            {
                rt.Add(new dataType_RWIS { fullName = headNames[p], key = parts[p] });
            }
            if (p < headNames.Length) { return rt; }

            int observed = Convert.ToInt32(parts[7]);
            int states = Convert.ToInt32(parts[8]);
            List<dataType_RWIS> observedList = new List<dataType_RWIS>();
            for (int i = 0; i < observed && p + 1 < parts.Length; i++, p += 2)
            {
                observedList.Add(new dataType_RWIS { fullName = parts[p], key = parts[p + 1] });
            }
            rt.AddRange(observedList);
            if (observedList.Count < observed || p >= parts.Length) { return rt; }

            string quality = parts[p++];
            for (int i = 0; i < observedList.Count && i < quality.Length; i++)
            {
                observedList[i].state[observedList[i].key] = quality.Substring(i, 1);
            }
            for (int i = 0; i < states && p + 1 < parts.Length; i++, p += 2)
            {
                rt.Add(new dataType_RWIS { fullName = parts[p], key = parts[p + 1] });
            }
            if (p + 1 < parts.Length)
            {
                rt.Add(new dataType_RWIS { fullName = "校验码", key = parts[p] });
                rt.Add(new dataType_RWIS { fullName = "结束符", key = parts[p + 1] });
            }
            return rt;
        }
    }
}
