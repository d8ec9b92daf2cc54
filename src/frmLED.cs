/*
 * Reads the newest automatic weather station record and the latest forecast text from SQL Server
 * on a timer, and sends them as hex frames to an LED screen over a serial port or over TCP
 * connections that the screen opens. frmLED_Load fills the port, baud and interval lists and
 * checks the database. In the TCP mode, which it picks when isTesting is false, it starts a
 * listener whose accept thread stores each socket in collector.dicSockets and starts one receive
 * thread per connection. A receive thread records the screen's endpoint in strLedREP when a
 * register message names module.XTCS.ledID, and sendCommand later looks that endpoint up to send.
 * timer1_Tick runs the two queries, fills the text boxes and calls btn_sendDatas_Click, which
 * turns the boxes into a frame through LedCommand; the other buttons send fixed frames or typed
 * hex.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace brirarel
{
    public partial class frmLED : Form
    {
        public frmLED()
        {
            InitializeComponent();
           
        }

        /// <summary>
        /// Remote endpoint text ("address:port") of the socket that sent the screen's register
        /// message. A receive thread writes it and sendCommand reads it on the UI thread as the key
        /// into collector.dicSockets; it stays empty until the screen registers.
        /// </summary>
        private string strLedREP = "";


        /// <summary>
        /// Order matters here: the lists are filled first, then the parameters and the database are
        /// checked, then the mode and the interval are chosen, and only then does the listener
        /// start.
        /// </summary>
        private void frmLED_Load(object sender, EventArgs e)
        {
            this .Text  ="发送气象数据到LED大屏幕v" + FrmMain.softVersion;

            toolTip1.IsBalloon = true;
            toolTip1.SetToolTip(tb_weatherStationID, "这里用来填写自动气象站的台站号，以便从数据库中查询该台站的最新气象数据");

            // The accept and receive threads write to tb_showcase through showcase(), which hands
            // the text to the form's thread.
            CheckForIllegalCrossThreadCalls = false;

            // GetPortNames order is not fixed, so the names are sorted; with no ports the combo
            // gets index -1 and its Text stays empty, which makes SerialPort.Open fail later.
            String[] portNames = System.IO.Ports.SerialPort.GetPortNames();
            System.Array.Sort(portNames);
            cbo_portNo.Items.AddRange(portNames);
            cbo_portNo.SelectedIndex = cbo_portNo.Items.Count > 0 ? 0 : -1;



            // This pick is temporary: the isTesting branch below selects "1" or "5".
            cbo_timerInterval.SelectedIndex = cbo_timerInterval.Items.Count > 0 ? 0 : -1;
            // 57600 is already in the designer list; it is added only when missing.
            if (!cbo_baudRate.Items.Contains("57600"))
                cbo_baudRate.Items.Add("57600");
            cbo_baudRate.SelectedIndex = cbo_baudRate.Items.IndexOf("57600");

            // These settings are on the comm field, not on the port that sendCommand creates.
            comm.NewLine = "\r\n";
            comm.RtsEnable = true;//允许流控制



            try
            {
                // A return inside the try leaves frmLED_Load entirely, so when
                // FrmMain.readParameters fails, the interval, the mode and the listener below are
                // never set up.
                if (!FrmMain.readParameters()) return;

                readParameters_config();
              


            }
            catch (Exception ex)
            {
                module.writeLog(ex.ToString());
            }

            if (isTesting)//测试阶段，先使用232口连接
            {
                cbo_timerInterval.SelectedIndex = cbo_timerInterval.Items.IndexOf("1");
                tc_commMode.SelectedIndex = 0;

            }

            else
            {
                cbo_timerInterval.SelectedIndex = cbo_timerInterval.Items.IndexOf("5");
                tc_commMode.SelectedIndex = 1;
            }
            // Minutes to milliseconds: "5" gives 60000 * 5 = 300000 ms, and "1" gives 60000 ms.
            // This replaces the designer's 6000 ms.
            timer1.Interval = 60000 * Convert.ToInt16(cbo_timerInterval.Text);

            // Index 1 is the GPRS tab; only this mode listens for the screen, and the serial mode
            // hides the GPRS status label.
            if (tc_commMode.SelectedIndex == 1)
            {
                beginListen();
                tb_showcase.Text = DateTime.Now + " ，开始监听，本机IP：" + module.localIP + " ，端口：" + module.XTCS.port + "\r\n";//如果执行到这里出错，可能是数据库配置参数问题
                tb_showcase.AppendText(" led大屏幕的标识符： " + module.XTCS.ledID + "\r\n");
            }
            else
                lbl_gprsState.Visible = false;

          
        }

        /// <summary>
        /// Binds a TCP listener to the first IPv4 address of this host on module.XTCS.port and
        /// hands the socket to a background accept thread, so the form never blocks on Accept.
        /// </summary>
        private void beginListen()
        {
            //此方法是做到服务器端的，
            foreach (System.Net.IPAddress ip in System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList)
            {
                // "InterNetwork" is the AddressFamily name for IPv4; the loop stops at the first
                // such address, which is also stored in module.localIP for the status text.
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    module.localIP = ip.ToString();
                    break;
                }
            }
            System.Net.IPEndPoint point = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(module.localIP), module.XTCS.port);

            System.Net.Sockets.Socket socketWatch = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork,
           System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            socketWatch.Bind(point);

            // Up to 10 connections can wait in the queue before Accept takes them.
            socketWatch.Listen(10);
            System.Threading.Thread thrWatch = new System.Threading.Thread(AcceptInfo);
            // Background threads do not keep the process alive once the foreground threads end.
            thrWatch.IsBackground = true;
            thrWatch.Start(socketWatch);

        }

        /// <summary>
        /// Runs until the process ends: each Accept blocks until a client connects, and each socket
        /// then gets its own receive thread.
        /// </summary>
        private void AcceptInfo(object o)
        {
            System.Net.Sockets.Socket socketWatch = o as System.Net.Sockets.Socket;
            while (true)
            {
                System.Net.Sockets.Socket socketConnection = socketWatch.Accept();
               
                // The key is the remote "address:port" text, the same format that ReceiveMsging
                // later copies into strLedREP, so the lookup in sendCommand finds this socket.
                string str = socketConnection.RemoteEndPoint.ToString();
                showcase(str + "连接成功！");
                module.writeLog(DateTime.Now.ToString() + str + "连接成功！");
             
                // Dictionary.Add throws ArgumentException when this endpoint text is already a
                // key; this line is outside the try below.
                collector.dicSockets.Add(str, socketConnection);


                try
                {
                    System.Threading.Thread thrReceive = new System.Threading.Thread(ReceiveMsg);
                    thrReceive.IsBackground = true;
                    thrReceive.Start(socketConnection);
                }
                catch (Exception ex)
                {
                    module.writeLog(" 创建自动接收消息的线程 出错  " + ex.ToString());
                }

            }
        }

        // 接收线程不能直接改文本框，交给窗体的线程
        private void showcase(string str)
        {
            // Invoke runs AppendText on the thread that owns tb_showcase and blocks the calling
            // thread until it has finished.
            tb_showcase.Invoke(new Action<string>(tb_showcase.AppendText), str);
        }

        /// <summary>
        /// Thread entry: it casts the parameter back to a Socket and runs the receive loop, logging
        /// anything that escapes it, such as an exception from Shutdown in the loop's error path.
        /// </summary>
        private void ReceiveMsg(object o)
        {
            System.Net.Sockets.Socket serverSocket = o as System.Net.Sockets.Socket;
            try
            {
                if (serverSocket != null && serverSocket.Connected == true)
                {
                    ReceiveMsging(serverSocket);
                }

            }
            catch
                (Exception ex)
            {
                module.writeLog("");
                module.writeLog("");
                module.writeLog("");
                module.writeLog(" 可能是网络出错 \r\n " + ex.ToString());

            }

        }

        /// <summary>
        /// Loops until the peer closes, a read fails or no data arrives for 100 s, and closes the
        /// socket on each of those exits. Each Receive result is decoded and tested on its own.
        /// </summary>
        private void ReceiveMsging(System.Net.Sockets.Socket serverSocket)
        {
            while (true)
            {
                byte[] buffer = new byte[2048];
                int length = 0;
                // 100000 ms: if the screen sends nothing for 100 s, Receive throws and the catch
                // below drops the connection.
                serverSocket.ReceiveTimeout = 100000;


               
                try
                {
                    length = serverSocket.Receive(buffer);

                }
                catch (Exception ex)
                {
                    showcase("         " + DateTime.Now + " 大屏幕连接断开....\r\n\r\n");
                    module.writeLog(" ----- serverSocket.Receive 出错： " + ex.ToString());
                    // Close sits in finally so the socket is closed even when Shutdown throws;
                    // that exception then goes up to ReceiveMsg's catch.
                    try { serverSocket.Shutdown(System.Net.Sockets.SocketShutdown.Both); }
                    finally { serverSocket.Close(); }
                    return;


                }

                // Receive returning 0 means the peer closed the connection normally.
                if (length == 0)
                {
                    showcase("         " + DateTime.Now + " 大屏幕连接断开....\r\n\r\n");
                    serverSocket.Close();
                    return;
                }

                string str = Encoding.UTF8.GetString(buffer, 0, length);
                module.writeLog("str : " + str);
                // A chunk containing "DZZ3" is the register message; a chunk containing "Heart" is
                // accepted and ignored; anything else is only logged.
                if (str.Contains("DZZ3"))
                {            
                    // The empty check matters because every string contains "": without it, any
                    // register message would be taken as this screen's.
                    if (module.XTCS.ledID != "" && str.Contains(module.XTCS.ledID))
                    {
                        string s = DateTime.Now + "  大屏幕连接成功 \r\n";
                        module.writeLog(s);
                        showcase(s);
                        strLedREP = serverSocket.RemoteEndPoint.ToString(); 
                        
                    }

                }
                else if (str.Contains("Heart"))
                {
                }


            }

        }

        /// <summary>
        /// Tests the database connection once and stores the result in db.Database_Connection (1
        /// connected, 0 not), which also sets the status label and the log line.
        /// </summary>
        private void readParameters_config()
        {
            if (!db.Test_database_connect(""))
            {
                db.Database_Connection = 0;
                lbl_dbConnection.Text = module.XTCS.Database+"数据库无法连接!!！";
                lbl_dbConnection.BackColor = Color.Red;

                string s = DateTime.Now + "  数据库无法正常连接";
                module.writeLog(s);

            }
            else
            {
               
                db.Database_Connection = 1;
              
                lbl_dbConnection.Text = module.XTCS.Database+"数据库连接成功！";
                string s = DateTime.Now + "  数据库连接成功";
                module.writeLog(s);
            }


        }
        #region  timer1

        /// <summary>
        /// Each tick checks the database, reads the nearest station record and the newest forecast,
        /// and sends them only when both queries return rows; a failed connection test ends the
        /// tick before any query.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

            module.writeLog(DateTime.Now.ToString() + " ， timer_tick ");
            if (db.Test_database_connect(""))
            {
                lbl_dbConnection.Text = module.XTCS.Database + "数据库连接正常";
               
                module.writeLog("数据库连接正常");
               

            }
            else
            {
                lbl_dbConnection.Text = module.XTCS.Database + "数据库连接不上";
                module.writeLog("数据库连接失败，退出");
                return;
            }

            #region 获取气象数据，填充到textBox



            string station_num;
            // An empty station box falls back to the screen identifier module.XTCS.ledID as the
            // station number.
            if (tb_weatherStationID.Text.Length > 0)
                station_num = tb_weatherStationID.Text;
            else
                station_num = module.XTCS.ledID;
            DateTime now = DateTime.Now;
            string strSQL = "";

            // The time string is built from unpadded parts with seconds fixed at 00, so 9:05
            // becomes "9:5:00". Sorting by the absolute seconds difference puts the record nearest
            // to the current minute, earlier or later, first.
            strSQL = "select  abs(datediff( second, [FDate],'" + now.Year + "-" + now.Month + "-" + now.Day + " " + now.Hour + ":" + now.Minute + ":00')) as 与当前时间差, [StaId],[StaName],[FDate] as 数据时间 ,[DWDirection] as 风向 ,[DWSpeed] as 风速,[Temperature]  as 气温,[ComHum]  as 湿度,[StaPres]  as 气压,[MinuteRain]  as 雨量 ";
            // The database name is pasted into the SQL text; only the station number goes in as
            // the @StaId parameter.
            strSQL = strSQL + "from  [" + module.XTCS.Database + "].[dbo].[Minute_Zdz] where (StaId = @StaId) order by 与当前时间差 ";

            // One connection serves both queries. Each path closes it: a failed Fill closes it and
            // rethrows, and an empty result closes it before returning.
            SqlConnection con = new SqlConnection(db.strDestCnn);
            con.Open();
            SqlDataAdapter dataAdapter_1 = new SqlDataAdapter(strSQL, con);
            dataAdapter_1.SelectCommand.Parameters.AddWithValue("@StaId", station_num);
            DataSet dataSet_1 = new DataSet("Test");
            // 查询出错时也关上连接
            try { dataAdapter_1.Fill(dataSet_1, "Minute_Zdz"); }
            catch { con.Close(); throw; }



            // Keys are the column aliases of both queries, such as "气温" and "天气预报"; the text boxes
            // below read them by these names.
            Dictionary<string, string> dict_weather = new Dictionary<string, string>();

            if (dataSet_1.Tables[0].Rows.Count == 0)
            {
                lbl_dbConnection.Text = module.XTCS.Database + "数据库连接正常，但没有查询到数据";
                lbl_dbConnection.BackColor = Color.Red;

                module.writeLog(module.XTCS.Database + "数据库连接正常，但没有查询到数据");
                con.Close();

            }
            else
            {
                lbl_dbConnection.BackColor = Color.Green;
               
                #region 正常读取数据

                DataTable myDataTable = dataSet_1.Tables[0];
                // Only the first row, the record nearest in time, is used.
                DataRow myDataRow = myDataTable.Rows[0];
                for (int i = 0; i < myDataTable.Columns.Count; i++)
                {
                    // Add throws on a duplicate key, so the aliases of the two queries must all
                    // differ.
                    dict_weather.Add(myDataTable.Columns[i].ColumnName, myDataRow[i].ToString());

                }

                #endregion 



                #region 获取天气预报

                // The forecast comes from database pxqx, table news, text column n_content,
                // ordered by column n_data; isTesting swaps in names from the weather database.
                String str_pxqx = "pxqx";
                String str_news = "news";
                String str_content = "n_content";
                String str_data = "n_data";

                if (isTesting)//测试
                {
                    str_pxqx = module.XTCS.Database + "";
                    str_news = "Station_Common";
                    str_content = "Longitude";
                    str_data = "station_id";
                }

                strSQL = "select  [" + str_content + "] as 天气预报 ";
                strSQL = strSQL + "from  [" + str_pxqx + "].[dbo].[" + str_news + "] where ";
                strSQL = strSQL + "(" + str_data + " = (select max(" + str_data + ") from [" + str_pxqx + "].[dbo].[" + str_news + "] )) ";
  
                dataAdapter_1 = new SqlDataAdapter(strSQL, con);
                dataSet_1 = new DataSet("Test");
                try { dataAdapter_1.Fill(dataSet_1, "news"); }
                catch { con.Close(); throw; }


                if (dataSet_1.Tables[0].Rows.Count == 0)
                {
                    lbl_dbConnection.Text = str_pxqx + "数据库连接正常，但没有查询到数据";
                    lbl_dbConnection.BackColor = Color.Red;

                    module.writeLog(str_pxqx + "数据库连接正常，但没有查询到数据");
                    con.Close();

                }
                else
                {
                    lbl_dbConnection.BackColor = Color.Green;

                    #region 正常读取数据
                    myDataTable = dataSet_1.Tables[0];
                    myDataRow = myDataTable.Rows[0];
                    for (int i = 0; i < myDataTable.Columns.Count; i++)
                    {
                        dict_weather.Add(myDataTable.Columns[i].ColumnName, myDataRow[i].ToString());

                    }
                    #endregion 

                    con.Close();
                    con = null;

                    // The indexer throws KeyNotFoundException if an alias in the query text
                    // changes and no longer matches these keys.
                    tb_airTemp.Text = dict_weather["气温"];
                    tb_humidity.Text = dict_weather["湿度"];
                    tb_airPressure.Text = dict_weather["气压"];
                    tb_dataTime.Text = dict_weather["数据时间"];
                    tb_windDirection.Text = dict_weather["风向"];
                    tb_windSpeed.Text = dict_weather["风速"];
                    tb_rainFall.Text = dict_weather["雨量"];


                    tb_chinese.Text = dict_weather["天气预报"];

                    // The send reuses the button handler, so its try also catches and logs send
                    // errors raised during a tick.
                    btn_sendDatas_Click(sender, e);//自动发送
                }
                #endregion 
            }
            #endregion 




        }

        #endregion


        /// <summary>
        /// Chooses the transport from the selected tab: index 0 writes buf to the serial port, and
        /// index 1 sends it to the socket of the registered screen.
        /// </summary>
        public void sendCommand(List<byte> buf)
        {


            if (tc_commMode.SelectedIndex == 0)//串口通讯模式
            {
                // A new port is opened and closed for each command. The field comm set up in
                // frmLED_Load is not used here. Open throws if the port is busy or the name is
                // empty.
                System.IO.Ports.SerialPort comm = new System.IO.Ports.SerialPort();
                comm.PortName = cbo_portNo.Text;
                // int.Parse throws if the baud text is not a whole number.
                comm.BaudRate = int.Parse(cbo_baudRate.Text);
                comm.Open();
                try { comm.Write(buf.ToArray(), 0, buf.Count); }
                finally { comm.Close(); }
            }
            else if (tc_commMode.SelectedIndex == 1)//基于gprs数据模式
            {
                
                // A text shorter than 10 characters, including the empty starting value, is taken
                // to mean the screen has not registered yet.
                if (strLedREP.Length < 10 )
                {
                    MessageBox.Show("LED大屏幕尚未连接上，请稍候再发送信息");
                    module.writeLog("LED大屏幕尚未连接上，不能发送信息");
                }
                else
                {

                    try
                    {
                        // The indexer throws KeyNotFoundException when no socket has this key, and
                        // Send throws on a closed socket; the catch below handles both and turns
                        // the label red.
                        collector.dicSockets[strLedREP].Send(buf.ToArray(), buf.Count, System.Net.Sockets.SocketFlags.None);
                        lbl_gprsState.Text = "大屏幕gprs连接成功";
                        lbl_gprsState.BackColor = Color.Green;
                        module.writeLog("向大屏幕发送命令 成功");
                    }
                    catch (Exception ex)
                    {
                        module.writeLog( ex.ToString());
                        lbl_gprsState.Text = "大屏幕gprs连接不成功";
                        lbl_gprsState.BackColor = Color.Red;
                        module.writeLog("向大屏幕发送命令 失败");
                    }
                }
            }


        }

        #region 发送气象数据

        /// <summary>
        /// Builds the weather frame from the current text boxes and sends it. Every exception,
        /// including a date that Convert.ToDateTime cannot parse, is logged, and nothing is sent.
        /// </summary>
        private void btn_sendDatas_Click(object sender, EventArgs e)
        {
            try
            {
                LedCommand ledCommand = new LedCommand();
                #region get16bitString

                // The last argument is empty here, while btn_sendNews_Click passes tb_16bit's text
                // in the same position.
                string str16bitSource1 = ledCommand.get16bitString(
                                tb_airTemp.Text,
                                tb_humidity.Text,
                                tb_airPressure.Text,
                                Convert.ToDateTime(tb_dataTime.Text)
                                , tb_windDirection.Text,
                                tb_windSpeed.Text,
                                tb_rainFall.Text,
                                tb_chinese.Text, "");

            

                #endregion 
                // The hex text from get16bitString becomes bytes through the same getWeatherList
                // conversion that every button in this form uses.
                List<byte> buf = ledCommand.getWeatherList(str16bitSource1);

                sendCommand(buf);
              

            }
            catch (Exception ex)
            {
                module.writeLog(ex.ToString());
            }
        }

        #endregion


        

        /// <summary>
        /// Sends two fixed frames in order through whichever transport is active.
        /// </summary>
        private void btn_initLedScreen_Click(object sender, EventArgs e)
        {

            LedCommand ledCommand = new LedCommand();

            string str16bitSource1 = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 0E 00 A1 05 01 00 00 01 43 30 30 30 2E 00 00 00 BC 7B 5A";

          

            List<byte> buf = ledCommand.getWeatherList(str16bitSource1);
            sendCommand(buf);

            // Waits 200 ms between the two frames; this blocks the UI thread for that time.
            System.Threading.Thread.Sleep(200);


            str16bitSource1 = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 40 00 A1 06 01 00 00 43 30 30 30 01 00 00 2E 00 00 00 00 00 01 43 30 30 30 2E 00 00 00 4C 45 44 30 30 30 30 31 01 00 02 C0 " +
                "00 90 00 01 00 01 00 00 00 0C 00 00 05 00 00 00 00 00 00 00 00 00 00 6F A2 7E A4 5A";
            buf = ledCommand.getWeatherList(str16bitSource1);
            sendCommand(buf);




        }

        /// <summary>
        /// Recomputes the tick interval in minutes from the combo text, for example "10" gives
        /// 600000 ms.
        /// </summary>
        private void cbo_timerInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            timer1.Interval = 60000 * Convert.ToInt16(cbo_timerInterval.Text);
        }

        private void btn_dbConfig_Click(object sender, EventArgs e)
        {
            // Show is non-modal and returns at once.
            frmSystemParameters frm = new frmSystemParameters();
            frm.Show();
        }

        /// <summary>
        /// Converts the hex in tb_16bit to text in tb_chinese; btn_chineseTo16bit_Click does the
        /// opposite.
        /// </summary>
        private void btn_16bitToChinese_Click(object sender, EventArgs e)
        {
            LedCommand ledCommand = new LedCommand();
            tb_chinese.Text = ledCommand.chineseFrom16bit(tb_16bit.Text);
        }

        /// <summary>
        /// Same as btn_sendDatas_Click but passes tb_16bit as the final argument and has no try, so
        /// a date that cannot be parsed throws out of this handler.
        /// </summary>
        private void btn_sendNews_Click(object sender, EventArgs e)
        {
            LedCommand ledCommand = new LedCommand();
            #region get16bitString

            string str16bitSource1 = ledCommand.get16bitString(
                            tb_airTemp.Text,
                            tb_humidity.Text,
                            tb_airPressure.Text,
                            Convert.ToDateTime(tb_dataTime.Text)
                            , tb_windDirection.Text,
                            tb_windSpeed.Text,
                            tb_rainFall.Text,
                            tb_chinese.Text, tb_16bit.Text);

          


            #endregion 

            List<byte> buf = ledCommand.getWeatherList(str16bitSource1);
            sendCommand(buf);

        }

        /// <summary>
        /// Sends the typed hex as it stands, with no framing added here.
        /// </summary>
        private void btn_sendAll_Click(object sender, EventArgs e)
        {
            String strAll = tb_16bit.Text;
            LedCommand ledCommand = new LedCommand();

            List<byte> buf = ledCommand.getWeatherList(strAll);
          
            sendCommand(buf);
        }

        private void btn_chineseTo16bit_Click(object sender, EventArgs e)
        {
            LedCommand ledCommand = new LedCommand();
            tb_16bit.Text = ledCommand.chineseTo16bit(tb_chinese.Text);
        }

        /// <summary>
        /// deframe may rewrite str through ref before its bytes are checksummed. The message shows
        /// the low byte first: c = 0x1234 gives high "12" and low "34", so the box reads "34 12".
        /// </summary>
        private void btn_CRC_Click(object sender, EventArgs e)
        {
            String str = tb_16bit.Text;
            LedCommand ledCommand = new LedCommand();

            ledCommand.deframe(ref   str);

            byte[] bytes = ledCommand.getBytes(str);

           int c =  ledCommand.crc16(bytes);

           string str_high = ((c >> 8) & 255).ToString("X2");
           string str_low = (c & 255).ToString("X2");
           MessageBox.Show(str_low + " " + str_high);


        }

        /// <summary>
        /// Each of the 16 choices selects one fixed frame; any other text leaves str empty, and
        /// that empty string still goes to getWeatherList and sendCommand.
        /// </summary>
        private void cbo_screenLight_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            String str = "";
            if (cbo_screenLight.Text == "1")
            {
                str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 00 26 28 5A ";
            }
            else if (cbo_screenLight.Text == "2")
            {
                str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 01 E7 E8 5A ";
            }
              else if (cbo_screenLight.Text == "3")
            {
                str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 02 A7 E9 5A ";
            }
              else if (cbo_screenLight.Text == "4")
              {
                  str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 03 66 29 5A ";
              }
              else if (cbo_screenLight.Text == "5")
              {
                  str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 04 27 EB 5A ";
              }
              else if (cbo_screenLight.Text == "6")
              {
                  str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 05 E6 2B 5A ";
              }
              else if (cbo_screenLight.Text == "7")
              {
                  str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 06 A6 01 2A 5A ";
              }
              else if (cbo_screenLight.Text == "8")
              {
                  str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 07 67 EA 5A ";
              }
              else if (cbo_screenLight.Text == "9")
              {
                  str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 08 27 EE 5A ";
              }
                else if (cbo_screenLight.Text == "10")
                {
                    str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 09 E6 2E 5A ";
                }
                else if (cbo_screenLight.Text == "11")
                {
                    str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 0A A6 01 2F 5A ";
                }
                else if (cbo_screenLight.Text == "12")
                {
                    str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 0B 67 EF 5A ";
                }
                else if (cbo_screenLight.Text == "13")
                {
                    str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 0C 26 2D 5A ";
                }
                else if (cbo_screenLight.Text == "14")
                {
                    str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 0D E7 ED 5A ";
                }
                else if (cbo_screenLight.Text == "15")
                {
                    str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 0E A7 EC 5A ";
                }
                else if (cbo_screenLight.Text == "16")
                {
                    str = "A5 A5 A5 A5 A5 A5 A5 A5 01 00 00 80 00 00 00 00 00 00 FE 02 07 00 A3 02 01 02 00 01 0F 66 2C 5A ";
                }

            LedCommand ledCommand = new LedCommand();
            List<byte> buf = ledCommand.getWeatherList(str);

            sendCommand(buf);
        }


        #region design generated code
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal of the components container, which owns timer1 and
            // toolTip1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbl_dbConnection = new System.Windows.Forms.Label();
            this.tb_dataTime = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btn_initLedScreen = new System.Windows.Forms.Button();
            this.tb_windSpeed = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tb_windDirection = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_rainFall = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_airPressure = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_humidity = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_airTemp = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_sendDatas = new System.Windows.Forms.Button();
            this.tc_commMode = new System.Windows.Forms.TabControl();
            this.tp_rs232 = new System.Windows.Forms.TabPage();
            this.cbo_baudRate = new System.Windows.Forms.ComboBox();
            this.lbl_baudRate = new System.Windows.Forms.Label();
            this.lbl_portNo = new System.Windows.Forms.Label();
            this.cbo_portNo = new System.Windows.Forms.ComboBox();
            this.tp_gprs = new System.Windows.Forms.TabPage();
            this.tb_showcase = new System.Windows.Forms.TextBox();
            this.tb_weatherStationID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cbo_timerInterval = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lbl_gprsState = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_chinese = new System.Windows.Forms.TextBox();
            this.tb_16bit = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btn_dbConfig = new System.Windows.Forms.Button();
            this.btn_16bitToChinese = new System.Windows.Forms.Button();
            this.btn_sendNews = new System.Windows.Forms.Button();
            this.btn_sendAll = new System.Windows.Forms.Button();
            this.btn_chineseTo16bit = new System.Windows.Forms.Button();
            this.btn_CRC = new System.Windows.Forms.Button();
            this.cbo_screenLight = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tc_commMode.SuspendLayout();
            this.tp_rs232.SuspendLayout();
            this.tp_gprs.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 6000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lbl_dbConnection
            // 
            this.lbl_dbConnection.AutoSize = true;
            this.lbl_dbConnection.Location = new System.Drawing.Point(55, 21);
            this.lbl_dbConnection.Name = "lbl_dbConnection";
            this.lbl_dbConnection.Size = new System.Drawing.Size(89, 12);
            this.lbl_dbConnection.TabIndex = 16;
            this.lbl_dbConnection.Text = "数据库连接状态";
            // 
            // tb_dataTime
            // 
            this.tb_dataTime.Location = new System.Drawing.Point(113, 300);
            this.tb_dataTime.Name = "tb_dataTime";
            this.tb_dataTime.Size = new System.Drawing.Size(143, 21);
            this.tb_dataTime.TabIndex = 68;
            this.tb_dataTime.Text = "2017-07-03 06:42:30";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(54, 303);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 67;
            this.label10.Text = "数据时间";
            // 
            // btn_initLedScreen
            // 
            this.btn_initLedScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_initLedScreen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_initLedScreen.Font = new System.Drawing.Font("宋体", 9F);
            this.btn_initLedScreen.ForeColor = System.Drawing.Color.Black;
            this.btn_initLedScreen.Location = new System.Drawing.Point(319, 557);
            this.btn_initLedScreen.Name = "btn_initLedScreen";
            this.btn_initLedScreen.Size = new System.Drawing.Size(156, 63);
            this.btn_initLedScreen.TabIndex = 48;
            this.btn_initLedScreen.Text = "大屏幕初始化";
            this.btn_initLedScreen.UseVisualStyleBackColor = true;
            this.btn_initLedScreen.Click += new System.EventHandler(this.btn_initLedScreen_Click);
            // 
            // tb_windSpeed
            // 
            this.tb_windSpeed.Location = new System.Drawing.Point(332, 339);
            this.tb_windSpeed.Name = "tb_windSpeed";
            this.tb_windSpeed.Size = new System.Drawing.Size(72, 21);
            this.tb_windSpeed.TabIndex = 61;
            this.tb_windSpeed.Text = "43.21";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(290, 342);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 60;
            this.label7.Text = "风速";
            // 
            // tb_windDirection
            // 
            this.tb_windDirection.Location = new System.Drawing.Point(458, 336);
            this.tb_windDirection.Name = "tb_windDirection";
            this.tb_windDirection.Size = new System.Drawing.Size(62, 21);
            this.tb_windDirection.TabIndex = 59;
            this.tb_windDirection.Text = "65";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(415, 339);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 58;
            this.label8.Text = "风向";
            // 
            // tb_rainFall
            // 
            this.tb_rainFall.Location = new System.Drawing.Point(204, 342);
            this.tb_rainFall.Name = "tb_rainFall";
            this.tb_rainFall.Size = new System.Drawing.Size(54, 21);
            this.tb_rainFall.TabIndex = 57;
            this.tb_rainFall.Text = "98.7";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(162, 345);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 56;
            this.label5.Text = "雨量";
            // 
            // tb_airPressure
            // 
            this.tb_airPressure.Location = new System.Drawing.Point(458, 300);
            this.tb_airPressure.Name = "tb_airPressure";
            this.tb_airPressure.Size = new System.Drawing.Size(62, 21);
            this.tb_airPressure.TabIndex = 55;
            this.tb_airPressure.Text = "6789.0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(423, 303);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 54;
            this.label6.Text = "气压";
            // 
            // tb_humidity
            // 
            this.tb_humidity.Location = new System.Drawing.Point(75, 342);
            this.tb_humidity.Name = "tb_humidity";
            this.tb_humidity.Size = new System.Drawing.Size(52, 21);
            this.tb_humidity.TabIndex = 53;
            this.tb_humidity.Text = "45";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(41, 345);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 52;
            this.label4.Text = "湿度";
            // 
            // tb_airTemp
            // 
            this.tb_airTemp.Location = new System.Drawing.Point(332, 300);
            this.tb_airTemp.Name = "tb_airTemp";
            this.tb_airTemp.Size = new System.Drawing.Size(72, 21);
            this.tb_airTemp.TabIndex = 51;
            this.tb_airTemp.Text = "12.3";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(297, 303);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 50;
            this.label3.Text = "气温";
            // 
            // btn_sendDatas
            // 
            this.btn_sendDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_sendDatas.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_sendDatas.Font = new System.Drawing.Font("宋体", 9F);
            this.btn_sendDatas.ForeColor = System.Drawing.Color.Black;
            this.btn_sendDatas.Location = new System.Drawing.Point(63, 557);
            this.btn_sendDatas.Name = "btn_sendDatas";
            this.btn_sendDatas.Size = new System.Drawing.Size(234, 63);
            this.btn_sendDatas.TabIndex = 49;
            this.btn_sendDatas.Text = "发送到大屏幕";
            this.btn_sendDatas.UseVisualStyleBackColor = true;
            this.btn_sendDatas.Click += new System.EventHandler(this.btn_sendDatas_Click);
            // 
            // tc_commMode
            // 
            this.tc_commMode.Controls.Add(this.tp_rs232);
            this.tc_commMode.Controls.Add(this.tp_gprs);
            this.tc_commMode.Location = new System.Drawing.Point(43, 94);
            this.tc_commMode.Name = "tc_commMode";
            this.tc_commMode.SelectedIndex = 0;
            this.tc_commMode.Size = new System.Drawing.Size(569, 183);
            this.tc_commMode.TabIndex = 76;
            // 
            // tp_rs232
            // 
            this.tp_rs232.Controls.Add(this.cbo_baudRate);
            this.tp_rs232.Controls.Add(this.lbl_baudRate);
            this.tp_rs232.Controls.Add(this.lbl_portNo);
            this.tp_rs232.Controls.Add(this.cbo_portNo);
            this.tp_rs232.Location = new System.Drawing.Point(4, 22);
            this.tp_rs232.Name = "tp_rs232";
            this.tp_rs232.Padding = new System.Windows.Forms.Padding(3);
            this.tp_rs232.Size = new System.Drawing.Size(561, 157);
            this.tp_rs232.TabIndex = 0;
            this.tp_rs232.Text = "RS232直连";
            this.tp_rs232.UseVisualStyleBackColor = true;
            // 
            // cbo_baudRate
            // 
            this.cbo_baudRate.BackColor = System.Drawing.Color.White;
            this.cbo_baudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_baudRate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbo_baudRate.FormattingEnabled = true;
            this.cbo_baudRate.Items.AddRange(new object[] {
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cbo_baudRate.Location = new System.Drawing.Point(76, 77);
            this.cbo_baudRate.Name = "cbo_baudRate";
            this.cbo_baudRate.Size = new System.Drawing.Size(121, 20);
            this.cbo_baudRate.TabIndex = 71;
            // 
            // lbl_baudRate
            // 
            this.lbl_baudRate.AutoSize = true;
            this.lbl_baudRate.Location = new System.Drawing.Point(27, 80);
            this.lbl_baudRate.Name = "lbl_baudRate";
            this.lbl_baudRate.Size = new System.Drawing.Size(41, 12);
            this.lbl_baudRate.TabIndex = 69;
            this.lbl_baudRate.Text = "波特率";
            // 
            // lbl_portNo
            // 
            this.lbl_portNo.AutoSize = true;
            this.lbl_portNo.Location = new System.Drawing.Point(27, 32);
            this.lbl_portNo.Name = "lbl_portNo";
            this.lbl_portNo.Size = new System.Drawing.Size(41, 12);
            this.lbl_portNo.TabIndex = 68;
            this.lbl_portNo.Text = "端口号";
            // 
            // cbo_portNo
            // 
            this.cbo_portNo.BackColor = System.Drawing.Color.White;
            this.cbo_portNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_portNo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbo_portNo.FormattingEnabled = true;
            this.cbo_portNo.Location = new System.Drawing.Point(74, 28);
            this.cbo_portNo.Name = "cbo_portNo";
            this.cbo_portNo.Size = new System.Drawing.Size(121, 20);
            this.cbo_portNo.TabIndex = 70;
            // 
            // tp_gprs
            // 
            this.tp_gprs.Controls.Add(this.tb_showcase);
            this.tp_gprs.Location = new System.Drawing.Point(4, 22);
            this.tp_gprs.Name = "tp_gprs";
            this.tp_gprs.Padding = new System.Windows.Forms.Padding(3);
            this.tp_gprs.Size = new System.Drawing.Size(561, 157);
            this.tp_gprs.TabIndex = 1;
            this.tp_gprs.Text = "GPRS通讯";
            this.tp_gprs.UseVisualStyleBackColor = true;
            // 
            // tb_showcase
            // 
            this.tb_showcase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_showcase.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_showcase.Location = new System.Drawing.Point(10, 6);
            this.tb_showcase.Multiline = true;
            this.tb_showcase.Name = "tb_showcase";
            this.tb_showcase.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tb_showcase.Size = new System.Drawing.Size(545, 165);
            this.tb_showcase.TabIndex = 79;
            // 
            // tb_weatherStationID
            // 
            this.tb_weatherStationID.Location = new System.Drawing.Point(314, 54);
            this.tb_weatherStationID.Name = "tb_weatherStationID";
            this.tb_weatherStationID.Size = new System.Drawing.Size(48, 21);
            this.tb_weatherStationID.TabIndex = 78;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(231, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 77;
            this.label2.Text = "气象台站站号";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(472, 42);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(0, 12);
            this.label9.TabIndex = 79;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(398, 58);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(101, 12);
            this.label11.TabIndex = 80;
            this.label11.Text = "刷新频率（分钟）";
            // 
            // cbo_timerInterval
            // 
            this.cbo_timerInterval.FormattingEnabled = true;
            this.cbo_timerInterval.Items.AddRange(new object[] {
            "1",
            "2",
            "5",
            "10"});
            this.cbo_timerInterval.Location = new System.Drawing.Point(496, 54);
            this.cbo_timerInterval.Name = "cbo_timerInterval";
            this.cbo_timerInterval.Size = new System.Drawing.Size(38, 20);
            this.cbo_timerInterval.TabIndex = 81;
            this.cbo_timerInterval.SelectedIndexChanged += new System.EventHandler(this.cbo_timerInterval_SelectedIndexChanged);
            // 
            // lbl_gprsState
            // 
            this.lbl_gprsState.AutoSize = true;
            this.lbl_gprsState.Font = new System.Drawing.Font("宋体", 12F);
            this.lbl_gprsState.Location = new System.Drawing.Point(316, 21);
            this.lbl_gprsState.Name = "lbl_gprsState";
            this.lbl_gprsState.Size = new System.Drawing.Size(104, 16);
            this.lbl_gprsState.TabIndex = 82;
            this.lbl_gprsState.Text = "gprs发送状态";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 477);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 83;
            this.label1.Text = "文字内容";
            // 
            // tb_chinese
            // 
            this.tb_chinese.Location = new System.Drawing.Point(81, 463);
            this.tb_chinese.Multiline = true;
            this.tb_chinese.Name = "tb_chinese";
            this.tb_chinese.Size = new System.Drawing.Size(573, 56);
            this.tb_chinese.TabIndex = 84;
            this.tb_chinese.Text = "程序测试中，请勿当真。今天的天气很好，蓝天白云，风和日丽，气温20~30度，湿度45%，适合户外活动。示例山区气象站2017年7月12日";
            // 
            // tb_16bit
            // 
            this.tb_16bit.Location = new System.Drawing.Point(76, 417);
            this.tb_16bit.Name = "tb_16bit";
            this.tb_16bit.Size = new System.Drawing.Size(478, 21);
            this.tb_16bit.TabIndex = 86;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(34, 420);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 85;
            this.label12.Text = "16进制";
            // 
            // btn_dbConfig
            // 
            this.btn_dbConfig.Location = new System.Drawing.Point(43, 44);
            this.btn_dbConfig.Name = "btn_dbConfig";
            this.btn_dbConfig.Size = new System.Drawing.Size(136, 32);
            this.btn_dbConfig.TabIndex = 91;
            this.btn_dbConfig.Text = "数据库及gprs端口配置";
            this.btn_dbConfig.UseVisualStyleBackColor = true;
            this.btn_dbConfig.Click += new System.EventHandler(this.btn_dbConfig_Click);
            // 
            // btn_16bitToChinese
            // 
            this.btn_16bitToChinese.Location = new System.Drawing.Point(563, 417);
            this.btn_16bitToChinese.Name = "btn_16bitToChinese";
            this.btn_16bitToChinese.Size = new System.Drawing.Size(91, 24);
            this.btn_16bitToChinese.TabIndex = 92;
            this.btn_16bitToChinese.Text = "转中文";
            this.btn_16bitToChinese.UseVisualStyleBackColor = true;
            this.btn_16bitToChinese.Click += new System.EventHandler(this.btn_16bitToChinese_Click);
            // 
            // btn_sendNews
            // 
            this.btn_sendNews.Location = new System.Drawing.Point(563, 363);
            this.btn_sendNews.Name = "btn_sendNews";
            this.btn_sendNews.Size = new System.Drawing.Size(87, 29);
            this.btn_sendNews.TabIndex = 93;
            this.btn_sendNews.Text = "作为新闻发送";
            this.btn_sendNews.UseVisualStyleBackColor = true;
            this.btn_sendNews.Click += new System.EventHandler(this.btn_sendNews_Click);
            // 
            // btn_sendAll
            // 
            this.btn_sendAll.Location = new System.Drawing.Point(563, 311);
            this.btn_sendAll.Name = "btn_sendAll";
            this.btn_sendAll.Size = new System.Drawing.Size(87, 33);
            this.btn_sendAll.TabIndex = 94;
            this.btn_sendAll.Text = "作为全文发送";
            this.btn_sendAll.UseVisualStyleBackColor = true;
            this.btn_sendAll.Click += new System.EventHandler(this.btn_sendAll_Click);
            // 
            // btn_chineseTo16bit
            // 
            this.btn_chineseTo16bit.Location = new System.Drawing.Point(12, 495);
            this.btn_chineseTo16bit.Name = "btn_chineseTo16bit";
            this.btn_chineseTo16bit.Size = new System.Drawing.Size(62, 24);
            this.btn_chineseTo16bit.TabIndex = 95;
            this.btn_chineseTo16bit.Text = "转16进制";
            this.btn_chineseTo16bit.UseVisualStyleBackColor = true;
            this.btn_chineseTo16bit.Click += new System.EventHandler(this.btn_chineseTo16bit_Click);
            // 
            // btn_CRC
            // 
            this.btn_CRC.Location = new System.Drawing.Point(458, 382);
            this.btn_CRC.Name = "btn_CRC";
            this.btn_CRC.Size = new System.Drawing.Size(87, 29);
            this.btn_CRC.TabIndex = 96;
            this.btn_CRC.Text = "计算校验码";
            this.btn_CRC.UseVisualStyleBackColor = true;
            this.btn_CRC.Click += new System.EventHandler(this.btn_CRC_Click);
            // 
            // cbo_screenLight
            // 
            this.cbo_screenLight.FormattingEnabled = true;
            this.cbo_screenLight.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.cbo_screenLight.Location = new System.Drawing.Point(632, 54);
            this.cbo_screenLight.Name = "cbo_screenLight";
            this.cbo_screenLight.Size = new System.Drawing.Size(54, 20);
            this.cbo_screenLight.TabIndex = 98;
            this.cbo_screenLight.SelectedIndexChanged += new System.EventHandler(this.cbo_screenLight_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(573, 58);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 97;
            this.label13.Text = "大屏亮度";
            // 
            // frmLED
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(698, 648);
            this.Controls.Add(this.cbo_screenLight);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.btn_CRC);
            this.Controls.Add(this.btn_chineseTo16bit);
            this.Controls.Add(this.btn_sendAll);
            this.Controls.Add(this.btn_sendNews);
            this.Controls.Add(this.btn_16bitToChinese);
            this.Controls.Add(this.btn_dbConfig);
            this.Controls.Add(this.tb_16bit);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tb_chinese);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbl_gprsState);
            this.Controls.Add(this.cbo_timerInterval);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.tb_weatherStationID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tc_commMode);
            this.Controls.Add(this.tb_dataTime);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.btn_initLedScreen);
            this.Controls.Add(this.tb_windSpeed);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tb_windDirection);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tb_rainFall);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tb_airPressure);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tb_humidity);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tb_airTemp);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_sendDatas);
            this.Controls.Add(this.lbl_dbConnection);
            this.Name = "frmLED";
            this.Load += new System.EventHandler(this.frmLED_Load);
            this.tc_commMode.ResumeLayout(false);
            this.tp_rs232.ResumeLayout(false);
            this.tp_rs232.PerformLayout();
            this.tp_gprs.ResumeLayout(false);
            this.tp_gprs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion

        private Timer timer1;
        private Label lbl_dbConnection;

        /// <summary>
        /// Chooses serial mode with a 1-minute interval when true, or GPRS mode with a 5-minute
        /// interval when false; it also switches the forecast table names in timer1_Tick.
        /// </summary>
        private bool isTesting = false;//測試阶段，先使用232口连接
        /// <summary>
        /// Configured in frmLED_Load; sendCommand opens a local SerialPort of the same name instead
        /// of this one.
        /// </summary>
        private System.IO.Ports.SerialPort comm = new System.IO.Ports.SerialPort();
        private TextBox tb_dataTime;
        private Label label10;
        private Button btn_initLedScreen;
        private TextBox tb_windSpeed;
        private Label label7;
        private TextBox tb_windDirection;
        private Label label8;
        private TextBox tb_rainFall;
        private Label label5;
        private TextBox tb_airPressure;
        private Label label6;
        private TextBox tb_humidity;
        private Label label4;
        private TextBox tb_airTemp;
        private Label label3;
        private Button btn_sendDatas;
        private TabControl tc_commMode;
        private TabPage tp_rs232;
        private ComboBox cbo_baudRate;
        private Label lbl_baudRate;
        private Label lbl_portNo;
        private ComboBox cbo_portNo;
        private TabPage tp_gprs;
        private TextBox tb_showcase;
        private TextBox tb_weatherStationID;
        private Label label2;
        private Label label9;
        private Label label11;
        private ComboBox cbo_timerInterval;
        private ToolTip toolTip1;
        private Label lbl_gprsState;
        private Label label1;
        private TextBox tb_chinese;
        private TextBox tb_16bit;
        private Label label12;
        private Button btn_dbConfig;
        private Button btn_16bitToChinese;
        private Button btn_sendNews;
        private Button btn_sendAll;
        private Button btn_chineseTo16bit;
        private Button btn_CRC;
        private ComboBox cbo_screenLight;
        private Label label13;
    }


}
