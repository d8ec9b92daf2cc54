/*
 * Builds a display command as a string of space-separated hex byte tokens, and turns such token
 * strings into bytes. get16bitString fills constant template segments with fixed-width reading
 * fields, the date twice and a padded GB2312 news text. It then unescapes the body, appends its
 * CRC-16 low byte first, escapes the whole body, and adds the trailing 5A token and the prefix of
 * eight A5 tokens. getWeatherList converts that string into a byte list. The numeric helpers write
 * each digit as its ASCII hex token, and the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Text;
using System.Data;

// 导入dataProtocol中的类
using brirarel.dataProtocol;

namespace brirarel
{
    /// <summary>
    /// Has no fields; each method works only on its arguments, so a result never depends on earlier
    /// calls.
    /// </summary>
    class LedCommand
    {
        
        /// <summary>
        /// Appends strInput multiplyNumber times; zero or a negative count returns an empty
        /// string.
        /// </summary>
        public string strMultiply(string strInput, int multiplyNumber)
        {
            string strOutput = "";

            for (int i = 0; i < multiplyNumber; i++)
            {
                strOutput = strOutput + strInput;
            }

            return strOutput;
        }
        /// <summary>
        /// Works on token strings where each byte takes three characters ("xx "). A longer input is
        /// cut to fixedLength characters. A shorter one gains (fixedLength - length) / 3 space
        /// tokens "20 ", rounded down. Example: "41 42 " (6 characters) with 432 gets 142 padding
        /// tokens, for 432 characters in all. A zero length returns an empty string before the
        /// input is looked at.
        /// </summary>
        public string fixedLength(string strInput, int fixedLength)
        {
            if (fixedLength == 0)
            {
                return "";
            }
            string strOutput = strInput;
            int length = strOutput.Length;
            if (length > fixedLength)
            {
                strOutput = strOutput.Substring(0, fixedLength);
            }
            else
            {
                int padCount = (fixedLength - length) / 3;
                for (int i = 0; i < padCount; i++)
                {
                    strOutput += "20 ";
                }
            }
            return strOutput;
        }

        /// <summary>
        /// 将汉字转换为Hexhou返回
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string GetHexFromChs(string s)
        {
            // An odd character count gets one trailing space before encoding. Each byte is written
            // as uppercase hex with no zero padding and no separator, so "A" becomes "A " and then
            // "4120", while a byte below 0x10 gives a single digit.
            if (s.Length % 2 != 0)
            {
                s = s + " ";
            }
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding("gb2312");
            byte[] bytes = chs.GetBytes(s);
            string str = "";
            for (int i = 0; i < bytes.Length; i++)
            {
                str += string.Format("{0:X}", bytes[i]);
            }
            return str;
        }

        /// <summary>
        /// 将汉字转换为16进制，用于显示屏发送
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string chineseTo16bit(string s)
        {
            // Only the trimmed text is tested; non-blank input is encoded with its leading and
            // trailing spaces kept. Hex letters come out lowercase, so a byte 0xAB gives "ab ".
            if (s.Trim().Length == 0)
            {
                return "";
            }

            string result = string.Empty;
            byte[] data = System.Text.Encoding.GetEncoding("GB2312").GetBytes(s);

            //将返回的字符串进行十六进制的存储
            for (int i = 0; i < data.Length; i++)
            {
                // Every byte is two hex digits followed by a space, which is the token form that
                // fixedLength, frame and deframe expect.
                result = result + Convert.ToString(data[i], 16).PadLeft(2, '0') + " ";
            }

            return result;
        }
        /// <summary>
        /// 将16进制字符串转换为汉字
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string chineseFrom16bit(string s)
        {
            // Spaces are removed so that each pair of characters is one byte. Decoding uses
            // GB2312, the encoding chineseTo16bit writes.
            s = s.Replace(" ", "");
            string result = string.Empty;
            // Each remaining pair of characters becomes one byte, so "41 42 " yields two bytes and
            // decodes to "AB".
            byte[] d = new byte[s.Length / 2];
            int i = 0;
            for (int x = 0; x < s.Length; x += 2)
            {
                d[i++] = Convert.ToByte(s.Substring(x, 2), 16);
            }

            //将数组内容进行解码
            result = Encoding.GetEncoding("GB2312").GetString(d);

            return result;
        }

        /// <summary>
        /// 16进制字符串转换为byte类型数组
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        public byte[] getBytes(string hexString)
        {
            //16进制之间的空格
            hexString = hexString.Replace(" ", "");

            //判断如果不是偶数，那么补空格变成偶数
            if (hexString.Length % 2 != 0)
            {
                hexString = hexString + " ";
            }

            // Two hex digits make one byte, so "A5 01 " gives { 0xA5, 0x01 }.
            byte[] returnBytes = new byte[hexString.Length / 2];

            for (int i = 0; i < returnBytes.Length; i++)
            {
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }

            return returnBytes;
        }

        /// <summary>
        ///  用于求出crc16的值
        /// </summary>
        /// <param name="data"></param>
        public int crc16(byte[] data)
        {
            int crc = 0x00;          // initial value
            int polynomial = 0xA001; // generator polynomial
            byte nData;
            int i = 0;
            int j = 0;

            if (data == null)
            {
                return 0;
            }

            // Reflected bitwise CRC-16: each byte is XORed into the low end, then shifted right
            // eight times, with 0xA001 XORed in whenever the bit shifted out is 1. The value never
            // exceeds 0xFFFF. An empty array returns 0 like null, since the loop never runs.
            for (j = 0; j < data.Length; j++)
            {
                nData = data[j];
                crc = nData ^ crc;
                for (i = 0; i < 8; i++)
                {
                    if ((crc & 0x0001) == 0x0001)
                    {
                        crc = (crc >> 1) ^ polynomial;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
            }
            return crc;
        }

        #region 天气
        /// <summary>
        /// Returns the decimal digit at place n, with n = 1 for units, 2 for tens, 3 for hundreds
        /// and 4 for thousands. The value is first cut toward zero (floor above zero, ceiling
        /// below) and the sign is dropped. Example: 1013.6 with n = 2 gives temp 1013, k 100, (1013
        /// - 1000) * 10 / 100 = 1. Callers get tenths by passing the value times 10 with n = 1.
        /// </summary>
        private int FindNum(float nums, int n)   //查找一个数中某一位上的数字
        {
            int temp = Convert.ToInt32(Math.Floor(nums));
            if (nums < 0)
            {
                temp = Convert.ToInt32(Math.Ceiling(nums));
            }
            int k = (int)Math.Pow(10, n);
            int value = (temp - (temp / k) * k) * 10 / k;
            return Math.Abs(value);
        }

        /// <summary>
        /// Three tokens. Each digit d is written as the text of 30 + d, which is the hex code of
        /// the ASCII digit (7 gives "37 "). The hundreds place becomes a space "20 " when zero, and
        /// the tens place too when both are zero. So 45 gives "20 34 35 " and 7 gives "20 20 37 ".
        /// Only the lowest three digits of a larger value appear.
        /// </summary>
        private string getByte3(int dat)   //200 255 256（0~999）  固定三个字符
        {
            string[] str = new string[3];
            int chr = FindNum(dat, 3);
            if (chr == 0)
            {
                str[0] = "20 ";
            }
            else
            {
                str[0] = Convert.ToString(30 + chr) + " ";
            }
            int chr1 = FindNum(dat, 2);
            if ((chr1 == 0) && (chr == 0))
            {
                str[1] = "20 ";
            }
            else
            {
                str[1] = Convert.ToString(30 + chr1) + " ";
            }
            chr1 = FindNum(dat, 1);
            str[2] = Convert.ToString(30 + chr1) + " ";
            string val = str[0];

            for (int i = 1; i <= 2; i++)
            {
                val = val + str[i];
            }
            return val;
        }
        /// <summary>
        /// Two tokens, with the tens place blank when it is zero: 6 gives "20 36 " and 12 gives "31
        /// 32 ". The callers pass month, day, hour, minute and second, which all stay below 100.
        /// </summary>
        private string getByte2(float tt)
        {
            string[] str = new string[2];
            int chr1 = FindNum(tt, 2);
            if (chr1 == 0)
            {
                str[0] = "20 ";
            }
            else
            {
                str[0] = Convert.ToString(30 + chr1) + " ";
            }
            chr1 = FindNum(tt, 1);
            str[1] = Convert.ToString(30 + chr1) + " ";
            string val = str[0] + str[1];
            return val;
        }
        /// <summary>
        /// Four digit tokens with no blanking, so 2017 gives "32 30 31 37 ".
        /// </summary>
        private string getByteYear(DateTime dt)
        {
            string[] str = new string[4];
            float tt = Convert.ToSingle(dt.Year);
            int chr1 = FindNum(tt, 4);
            str[0] = Convert.ToString(30 + chr1) + " ";
            chr1 = FindNum(tt, 3);
            str[1] = Convert.ToString(30 + chr1) + " ";
            chr1 = FindNum(tt, 2);
            str[2] = Convert.ToString(30 + chr1) + " ";
            chr1 = FindNum(tt, 1);
            str[3] = Convert.ToString(30 + chr1) + " ";
            string val = str[0];
            for (int i = 1; i <= 3; i++)
            {
                val = val + str[i];
            }
            return val;
        }

        /// <summary>
        /// Six tokens: four integer digits with none blanked, then a point "2E " and the tenths
        /// digit. A zero tenths digit turns both the point and the digit into spaces, so the width
        /// stays six. For example, 1013.6 gives "31 30 31 33 2E 36 " and 1013.0 gives "31 30 31 33
        /// 20 20 ".
        /// </summary>
        private string getByte41(float airPressure)
        {
            string[] str = new string[6];
            int chr1 = FindNum(airPressure, 4);
            str[0] = Convert.ToString(30 + chr1) + " ";
            chr1 = FindNum(airPressure, 3);
            str[1] = Convert.ToString(30 + chr1) + " ";
            chr1 = FindNum(airPressure, 2);
            str[2] = Convert.ToString(30 + chr1) + " ";
            chr1 = FindNum(airPressure, 1);
            str[3] = Convert.ToString(30 + chr1) + " ";
            str[4] = "2E ";
            chr1 = FindNum(airPressure * 10, 1);
            if (chr1 == 0)
            {
                str[4] = "20 ";
                str[5] = "20 ";
            }
            else
            {
                str[5] = Convert.ToString(30 + chr1) + " ";
            }
            string val = str[0];
            for (int i = 1; i <= 5; i++)
            {
                val = val + str[i];
            }
            return val;
        }

        /// <summary>
        /// Fixed width of five tokens: a sign (space when 0 or above, "2D" otherwise), two integer
        /// digits, a point and tenths. For example, 23.5 becomes "20 32 33 2E 35 ".
        /// </summary>
        private string getByte31(float dat)
        {
            string[] str = new string[5];
            if (dat >= 0)
                str[0] = "20 ";
            else
                str[0] = "2D ";
            // The sign token comes from dat, while the digits come from its magnitude, and a zero
            // tens digit is blanked. So -3.4 gives "2D 20 33 2E 34 ".
            int chr1 = FindNum(dat, 2);
            if (chr1 == 0)
            {
                str[1] = "20 ";
            }
            else
            {
                str[1] = Convert.ToString(30 + chr1) + " ";
            }
            chr1 = FindNum(dat, 1);
            str[2] = Convert.ToString(30 + chr1) + " ";
            str[3] = "2E ";
            // Tenths are the units digit of dat * 10. A zero there blanks both the point and the
            // tenths token, so 23.0 gives "20 32 33 20 20 ".
            chr1 = FindNum(dat * 10, 1);
            if (chr1 == 0)
            {
                str[3] = "20 ";
                str[4] = "20 ";
            }
            else
            {
                str[4] = Convert.ToString(30 + chr1) + " ";
            }
            string val = str[0];
            for (int i = 1; i <= 4; i++)
            {
                val = val + str[i];
            }
            return val;
        }

        /// <summary>
        /// Four tokens: tens (blank when zero), units, point and tenths, with the zero-tenths rule
        /// of getByte31. For example, 3.2 gives "20 33 2E 32 " and 12.0 gives "31 32 20 20 ".
        /// </summary>
        private string getByte21(float dat)
        {
            string[] str = new string[4];
            int chr1 = FindNum(dat, 2);
            if (chr1 == 0)
            {
                str[0] = "20 ";
            }
            else
            {
                str[0] = Convert.ToString(30 + chr1) + " ";
            }
            chr1 = FindNum(dat, 1);
            str[1] = Convert.ToString(30 + chr1) + " ";
            str[2] = "2E ";
            chr1 = FindNum(dat * 10, 1);
            if (chr1 == 0)
            {
                str[2] = "20 ";
                str[3] = "20 ";
            }
            else
            {
                str[3] = Convert.ToString(30 + chr1) + " ";
            }

            string val = str[0];
            for (int i = 1; i <= 3; i++)
            {
                val = val + str[i];
            }
            return val;
        }

        //去除指定字符串
        private string stringReplace(string str, string toRep, string strRep)
        {
            // Replaces every occurrence of toRep with strRep, scanning left to right. After each
            // match the search restarts past the matched text in the source, so inserted text is
            // never searched again; this is why replacing "A6 " with "A6 01 " ends. toRep must not
            // be empty, because an empty match never moves start forward.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int start = 0;
            int temp = 0;
            while (true)
            {
                string strTemp = str.Substring(start);
                temp = strTemp.IndexOf(toRep);
                if (temp == -1)
                {
                    sb.Append(strTemp);
                    break;
                }
                sb.Append(strTemp.Substring(0, temp)).Append(strRep);
                start = start + temp + toRep.Length;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 反转义
        /// </summary>
        /// <param name="strHex"></param>
        public void deframe(ref string strHex)
        {
            // Order matters: A6 02 is folded to A5 before A6 01 becomes A6. So an escaped A6
            // followed by a raw 02 byte ("A6 01 02 ") ends as "A6 02 " and is not turned into A5.
            // The lowercase copies cover tokens written in lowercase, as chineseTo16bit produces
            // and some template segments contain.
            strHex = stringReplace(strHex, "A6 02 ", "A5 ");
            strHex = stringReplace(strHex, "A6 01 ", "A6 ");
            strHex = stringReplace(strHex, "5B 02 ", "5A ");
            strHex = stringReplace(strHex, "5B 01 ", "5B ");

            strHex = stringReplace(strHex, "a6 02 ", "a5 ");
            strHex = stringReplace(strHex, "a6 01 ", "a6 ");
            strHex = stringReplace(strHex, "5b 02 ", "5a ");
            strHex = stringReplace(strHex, "5b 01 ", "5b ");
        }

        /// <summary>
        /// 转义
        /// </summary>
        /// <param name="strHex"></param>
        void frame(ref string strHex)
        {
            // A6 is escaped before A5, so the A6 inserted for A5 ("A6 02 ") is not escaped a
            // second time; 5B goes before 5A for the same reason. Afterwards no bare A5 or 5A
            // token, in either case, remains in the string.
            strHex = stringReplace(strHex, "A6 ", "A6 01 ");
            strHex = stringReplace(strHex, "A5 ", "A6 02 ");
            strHex = stringReplace(strHex, "5B ", "5B 01 ");
            strHex = stringReplace(strHex, "5A ", "5B 02 ");

            strHex = stringReplace(strHex, "a6 ", "a6 01 ");
            strHex = stringReplace(strHex, "a5 ", "a6 02 ");
            strHex = stringReplace(strHex, "5b ", "5b 01 ");
            strHex = stringReplace(strHex, "5a ", "5b 02 ");
        }
        #endregion

        /// <summary>
        /// Empty reading strings are replaced by "0" before conversion. Humidity and wind direction
        /// go through Convert.ToInt16, so they must be whole numbers in its range or the call
        /// throws.
        /// </summary>
        public string get16bitString(string strAirTemp, string strHumidity, string strAirPressure, DateTime dataTime, string strWindDirection, string strWindSpeed, string strRainFall, string strNews_chinese, string strNews_16bit="")
        {
            #region 帧格式
            string frame_fix = "A5 A5 A5 A5 A5 A5 A5 A5 ";
            string frame_head = "01 00 00 80 00 00 00 00 00 00 FE 02 94 02 A3 06 01 8F 02 00 01 8B 02 00 00 00 00 00 18 00 90 00 00 00 00 0A 00 00 00 00 02 02 02 00 00 14 70 02 00 00 20 20 20 C9 FA CC AC BC E0 B2 E2 D5 BE CA B5 BF F6 D0 C5 CF A2 20 20 20 20 CE C2 B6 C8 3A 20 20 20 20 20 20 20 20 20 20 ";
            string tempvalue = getByte31(Convert.ToSingle((strAirTemp.Length > 0) ? strAirTemp : "0"));
            string frame = "A1 E6 20 20 CA AA B6 C8 3A 20 20 20 20 20 20 20 20 20 20 20 ";
            string humidityvalue = getByte3(Convert.ToInt16((strHumidity.Length > 0) ? strHumidity : "0"));
            string frame1 = "25 52 48 20 20 C6 F8 D1 B9 3A 20 20 20 20 20 20 20 20 ";
            string airPressurevalue = getByte41(Convert.ToSingle((strAirPressure.Length > 0) ? strAirPressure : "0"));
            string frame2 = "68 70 61 20 20 B8 BA C0 EB D7 D3 B5 C8 BC B6 3A d3 c5 a3 ac d7 d4 c8 bb d1 f5 b0 c9 20 20 ";
            string yearvalue = getByteYear(dataTime);
            string frame3 = "20 20 C4 EA 20 ";
            string monthvalue = getByte2(dataTime.Month);
            string frame4 = "20 D4 C2 20 ";
            string datevalue = getByte2(dataTime.Day);
            string frame5 = "20 C8 D5 20 20 20 20 20 ";
            string hourvalue = getByte2(dataTime.Hour);
            string frame6 = "20 CA B1 20 20 ";
            string minutevalue = getByte2(dataTime.Minute);
            string frame7 = "20 B7 D6 20 20 ";
            string secondvalue = getByte2(dataTime.Second);
            string frame8 = "C3 EB 20 20 20 20 20 20 CE E4 20 B9 A6 01 20 C9 BD 20 C6 F8 20 CF F3 20 D5 BE 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 C9 FA CC AC BC E0 B2 E2 D5 BE CA B5 BF F6 D0 C5 CF A2 20 20 20 20 B7 E7 CF F2 3A 20 20 20 20 20 20 20 20 20 20 20 20 ";
            string WD_Number = getByte3(Convert.ToInt16((strWindDirection.Length > 0) ? strWindDirection : "0"));
            string frameA1 = "A1 E3 20 20 B7 E7 CB D9 3A 20 20 20 20 20 20 20 20 20 20 ";
            string WS_Number = getByte21(Convert.ToSingle((strWindSpeed.Length > 0) ? strWindSpeed : "0"));
            string frameA2 = "6D 2F 73 20 20 D3 EA C1 BF 3A 20 20 20 20 20 20 20 20 20 20 20 ";
            float prevalue = Convert.ToSingle((strRainFall.Length > 0) ? strRainFall : "0");
            string preString = getByte21(prevalue);
            string frameA3 = "6D 6D 20 20 B8 BA C0 EB D7 D3 B5 C8 BC B6 3A d3 c5 a3 ac d7 d4 c8 bb d1 f5 b0 c9 20 20 ";
            string yearvalue1 = getByteYear(dataTime);
            string frame9 = "20 20 C4 EA 20 ";
            string monthvalue1 = getByte2(dataTime.Month);
            string frame10 = "20 D4 C2 20 ";
            string datevalue1 = getByte2(dataTime.Day);
            string frame11 = "20 C8 D5 20 20 20 20 20 ";
            string hourvalue1 = getByte2(dataTime.Hour);
            string frame12 = "20 CA B1 20 20 ";
            string minutevalue1 = getByte2(dataTime.Minute);
            string frame13 = "20 B7 D6 20 20 ";
            string secondvalue1 = getByte2(dataTime.Second);
            string frameA5 = "C3 EB 20 20 20 20 20 20 CE E4 20 B9 A6 01 20 C9 BD 20 C6 F8 20 CF F3 20 D5 BE 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 20 C9 FA CC AC BC E0 B2 E2 D5 BE CA B5 BF F6 D0 C5 CF A2 ";
            
            string toSendString16bit = chineseTo16bit(strNews_chinese);
            // The news text always ends up as exactly 144 byte tokens. chineseTo16bit gives three
            // characters per byte, and fixedLength cuts or pads with space tokens to 432
            // characters. Blank text gives 144 space tokens.
            strNews_chinese = fixedLength(toSendString16bit, 432);
            string frame14 = "20 20 20 " + strNews_chinese + "20 20 20 ";

            string frameA4 = "CE E4 20 B9 A6 01 20 C9 BD 20 C6 F8 20 CF F3 20 D5 BE 20 20 20 20  ";        //结束语
            #endregion

            string str = frame_head + tempvalue + frame + humidityvalue + frame1 + airPressurevalue +
                        frame2 + yearvalue + frame3 + monthvalue + frame4 + datevalue + frame5 +
                        hourvalue + frame6 + minutevalue + frame7 + secondvalue + frame8 + WD_Number + frameA1 +
                        WS_Number + frameA2 + preString + frameA3 + yearvalue1 + frame9 + monthvalue1 + frame10 +
                        datevalue1 + frame11 + hourvalue1 + frame12 + minutevalue1 + frame13 + secondvalue1 + 
                         frameA5 + frame14 + frameA4;
            // Template segments hold already-escaped sequences such as "A6 01". Unescaping the
            // assembled body first means the CRC is taken over raw bytes and frame below escapes
            // everything once, not twice.
            deframe(ref str);

            #region 得到crc16数据
            // getBytes drops the spaces and reads each two-digit token as one byte.
            byte[] data = this.getBytes(str);
            int crc = this.crc16(data);
            // The CRC is split into a high byte (str_c1) and a low byte (str_c2), each as two
            // uppercase hex digits; the low byte is appended first.
            string str_c1 = ((crc >> 8) & 0xFF).ToString("X2");
            string str_c2 = (crc & 0xFF).ToString("X2");
            #endregion

            //注意转义是放在crc16校验之后的
            str = str + str_c2 + " ";
            str = str + str_c1 + " ";
            this.frame(ref str);

            //帧尾
            str += "5A";
            // The eight A5 tokens and the final 5A are added after escaping, so they stay bare,
            // while every A5 or 5A inside the body has been escaped.
            string strReturn = frame_fix + str;

            return strReturn;
        }

        /// <summary>
        /// 获得天气LED显示所需的命令
        /// </summary>
        /// <param name="strCommand"></param>
        /// <returns></returns>
        public List<byte> getWeatherList(string strCommand)
        {
            List<byte> listWeather = new List<byte>();

            // Each two-digit token becomes one list entry, in order. A get16bitString result thus
            // starts with eight 0xA5 bytes and ends with 0x5A.
            byte[] commandByte = getBytes(strCommand);

            foreach (byte item in commandByte)
            {
                listWeather.Add(item);
            }

            return listWeather;
        }
    }

}
