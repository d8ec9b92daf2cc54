/*
 * Runs the main monitoring window for a set of field weather stations. On load it reads the text
 * configuration, tests the database, fills the shared station table module.Tzcs and draws the map,
 * and only then starts a TCP listener. One background thread accepts connections and starts a
 * receive thread for each station socket. Each receive thread identifies its station from a
 * registration message, records heartbeats, and collects data fragments in the station's strLong
 * until supplyData.getTotalString yields a complete record; that record is parsed, checked for
 * duplicates, saved to text and database, and shown. Receive threads reach the UI through Invoke
 * or BeginInvoke helpers, while two UI timers refresh the clock, the database state, the status
 * grid and the map values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace brirarel
{
    public partial class FrmMain : changableForm
    {
        /// <summary>
        /// Holds the watchDog process started by timer_checkStatus_Tick. It is static and is
        /// overwritten each time a new watchDog is launched.
        /// </summary>
        private static Process p;
        public static string softVersion = "2.0.1.8";
        /// <summary>
        /// Maps the display items listed in cbo_currentData to the keys of the dictionary returned
        /// by db.getNewestDataFromDB_Dictionary. It is filled once by mapDataDicAddItems, and its
        /// insertion order becomes the order of the combo items.
        /// </summary>
        private Dictionary<string, string> mapData2DB = new Dictionary<string, string>();
        /// <summary>
        /// Window title that timer_checkStatus_Tick restores on every tick. Any status text a
        /// receive thread has placed in the title lasts only until the next tick.
        /// </summary>
        private string strSoftwareName = "农田小气候自动气象站_" + softVersion + "------welremex";
        /// <summary>
        /// Set by readParameters_config from whether config\nodog.txt exists. When true, the status
        /// timer never launches watchDog.exe.
        /// </summary>
        private bool noWatchDog = false;

       

        [STAThread]
        static void Main()
        {
            // Refuses a second instance. The running process is counted itself, so the limit is
            // "more than one" process named weatherStations.
            if (module.getProcessesByName("weatherStations").Length > 1)
            {
                MessageBox.Show("程序已经在运行了");
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
            
        }
        /// <summary>
        /// Handed to frmSystemParameters as a delegate01 callback, so the settings form can resume
        /// both timers that turnOffTimer stopped.
        /// </summary>
        private void turnOnTimer()
        {
            timer_checkStatus.Enabled = true;
            timer_showDateTime.Enabled = true;
           
        }
        
        private void turnOffTimer()
        {
            // Stopping this timer keeps its tick from retesting the database and rewriting
            // db.Database_Connection and the title while system parameters are being edited.
            timer_checkStatus.Enabled = false;//特别需要
            timer_showDateTime.Enabled = false;
        }

        public FrmMain()
        {
            InitializeComponent();
        }


        private int getStationNo(Socket serverSocket)
        {
            for (int i = 0; i < module.Tznumber; i++)
            {
                if (module.Tzcs[i].RemoteEndPoint == serverSocket.RemoteEndPoint.ToString())
                {
                    return i;
                }
            }
            return module.impossibleValue;
        }

        /// <summary>
        /// Uses Dictionary.Add, so a second call would throw on the duplicate keys; FrmMain_Load
        /// calls it once. The last two entries map to empty column names because
        /// showDatas_onMap_new computes those items itself instead of reading them from the data
        /// dictionary.
        /// </summary>
        private void mapDataDicAddItems()
        {
            mapData2DB.Add("气温","气温");
            mapData2DB.Add("湿度","湿度");
            mapData2DB.Add("总辐射", "总辐射辐照度（W/m2）");
            mapData2DB.Add("地表温度", "地温1");
            mapData2DB.Add("5cm地温", "地温2");
            mapData2DB.Add("10cm地温", "地温3");
            mapData2DB.Add("15cm地温", "地温4");
            mapData2DB.Add("20cm地温", "地温5");
            mapData2DB.Add("10CM体积含水率", "体积含水率1");
            mapData2DB.Add("10CM重量含水率", "重量含水率1");
            mapData2DB.Add("10CM相对湿度", "相对湿度1");
            mapData2DB.Add("10CM水分贮存量", "水分贮存量1");
            mapData2DB.Add("20CM体积含水率", "体积含水率2");
            mapData2DB.Add("20CM重量含水率", "重量含水率2");
            mapData2DB.Add("20CM相对湿度", "相对湿度2");
            mapData2DB.Add("20CM水分贮存量", "水分贮存量2");
            mapData2DB.Add("30CM体积含水率", "体积含水率3");
            mapData2DB.Add("30CM重量含水率", "重量含水率3");
            mapData2DB.Add("30CM相对湿度", "相对湿度3");
            mapData2DB.Add("30CM水分贮存量", "水分贮存量3");
            mapData2DB.Add("40CM体积含水率", "体积含水率4");
            mapData2DB.Add("40CM重量含水率", "重量含水率4");
            mapData2DB.Add("40CM相对湿度", "相对湿度4");
            mapData2DB.Add("40CM水分贮存量", "水分贮存量4");
            mapData2DB.Add("50CM体积含水率", "体积含水率5");
            mapData2DB.Add("50CM重量含水率", "重量含水率5");
            mapData2DB.Add("50CM相对湿度", "相对湿度5");
            mapData2DB.Add("50CM水分贮存量", "水分贮存量5");
            mapData2DB.Add("电源电压", "电源电压");
            mapData2DB.Add("最新数据时间", "数据时间");
            mapData2DB.Add("网络状态", "");
            mapData2DB.Add("数据缺测", "");
        }
        //接受数据转为气象数据格式
        private bool ReceiveMsg_weatherData(string str, int stationNo)
        {
            // Parses a complete record, stamps it with the configured station, checks it against
            // the database, then saves it. Returns true only when the record reached
            // Save_TzData_db, even if that save then threw. Parse errors, duplicates and a missing
            // database connection all return false.
            string tempStr;
            module.datatype_DZZ3 md = new module.datatype_DZZ3();
            string tpStr = "";

            try
            {
                 // Any exception from parsing or from the station lookups below drops the record
                 // after logging the raw string.
                 md = module.PART_One_StringC(str, stationNo);

                // Station number and name come from the configured table, not from the message
                // text.
                md.站号 = module.Tzcs[stationNo].站号;
                md.站名 = module.Tzcs[stationNo].站名;

                module.Tzcs[stationNo].上次收到气象数据的时间 = System.DateTime.Now;

                // "<" marks a live record, and only live records update the voltage and
                // latest-data time shown in the status grid. "[" marks a supplemented history
                // record. Any other record keeps an empty type label in the log.
                if (str.Contains("<") == true)
                {
                    tpStr = "实时";
                    module.Tzcs[stationNo].电源电压 = md.电源电压;
                    module.Tzcs[stationNo].最新数据时间 = md.数据时间;
                }
                else if (str.Contains("[") == true)
                {
                    tpStr = "历史";
                }

                tempStr = System.DateTime.Now + "  " + module.Tzcs[stationNo].站名 + " 站，接收到 " + tpStr + "  数据，数据时间：" + md.数据时间;
                module.writeLog(tempStr);
            }
            catch (Exception e)
            {
                tempStr = System.DateTime.Now + " PART_One_StringC 出错： " + str;
                tempStr += e.ToString();
                module.writeLog(tempStr);
                return false;//数据转换出错,这个数据不要了
            }

            // The duplicate check runs only while the database is connected. A duplicate history
            // record is counted in 补要数量_重复数据, and any duplicate is dropped before the text save.
            if ((db.Database_Connection == 1) && (db.isThisDataInDB (md)))
            {
                tempStr = "       该数据在数据库中已经存在，不需要保存";
                module.writeLog(tempStr);
                if (tpStr == "历史")
                {
                    supplyData.补要数量_重复数据++;
                }
                return false;//数据重复了，不要了
            }
            if (tpStr == "历史" )
            {
                // Counts history records that passed the duplicate check as valid supplemented
                // data.
                supplyData.补要数量_有效数据++;
            }

          

            //保存txt文件
            if (str.Substring(0, 1) == "}")
            {
                // Removes a leading "}" so the text file receives the record body only.
                str = str.Substring(1, str.Length - 1);
            }

            // Only on-the-hour records go to the text file. For example, a 14:00 record is written
            // and a 14:05 record is not.
            if (md.数据时间.Minute == 0)
            {
                try
                {
                    db.save_TzData_txt(stationNo, str);
                }
                catch (Exception ee)
                {
                    tempStr = " 气象数据保存到文本文件失败，原因： " + ee.ToString();
                    module.writeLog(tempStr);
                }
            }
            
            // Without a database the method stops here, after any text save has already happened.
            if (db.Database_Connection == 0 ) { return false; }

            //保存数据库
            try
            {
                // A failed insert logs the raw record and the exception but still falls through to
                // return true.
                db.Save_TzData_db(md);
                module.writeLog("   存入数据库");
            }
            catch (Exception e)
            {
                module.writeLog (str);
                tempStr = "  存入数据库失败：" + e.ToString();
                module.writeLog(tempStr);
            }
            return true ;

        }
        private void showDatas_inTable(int stationNo)
        {
            // Called from receive threads, so it re-enters itself on the UI thread through Invoke.
            // It shows the station's newest row from the database, not the record just received.
            if (InvokeRequired) { Invoke(new Action<int>(showDatas_inTable), stationNo); return; }
            dgv_datas.TopLeftHeaderCell.Value = module.Tzcs[stationNo].站名; 
            dgv_datas.Invalidate();
            Dictionary<string, string> dicSingleStation = db.getNewestDataFromDB_Dictionary(module.Tzcs[stationNo].站号);
            // No stored data for this station clears the grid and shows dashes in the header.
            if (dicSingleStation.Count == 0)
            {
                dgv_datas.Columns[0].HeaderText = "  最新数据时间:  ----";
                dgv_datas.Rows.Clear();
                return;
            }
            else
            {
                dgv_datas.Columns[0].HeaderText = "最新数据时间:" + dicSingleStation ["数据时间"];
                // Three keys (站号, 站名, 数据时间) never become rows, hence the +3. For example, 30 keys
                // give 27 rows; if the grid already has 27 rows, values are overwritten in place
                // in dictionary order instead of clearing and rebuilding the grid.
                if (dicSingleStation.Count != (dgv_datas.Rows.Count+3))
                {
                    dgv_datas.Rows.Clear();
                    int rowIndex = 0;
                    foreach (KeyValuePair<string, string> kvp in dicSingleStation)
                    {
                        if (kvp.Key == "站号" || kvp.Key == "站名" || kvp.Key == "数据时间") { continue; }

                        rowIndex = dgv_datas.Rows.Add();
                        dgv_datas.Rows[rowIndex].HeaderCell.Value = kvp.Key.Trim();
                        dgv_datas.Rows[rowIndex].Cells[0].Value = kvp.Value.Trim();
                    }
                }
                else
                {
                    int rowIndex = 0;
                    foreach (KeyValuePair<string, string> kvp in dicSingleStation)
                    {
                        if (kvp.Key == "站号" || kvp.Key == "站名" || kvp.Key == "数据时间") { continue; }
                        dgv_datas.Rows[rowIndex].HeaderCell.Value = kvp.Key.Trim(); //抬头其实可以不用修改
                        dgv_datas.Rows[rowIndex].Cells[0].Value = kvp.Value.Trim();
                        rowIndex++;
                    }
                }
            }
         
        }
        //根据数据 和当地显示项目（气温）提取数据
        private void showDatas_onMap_new( int stationNo , Dictionary <string , string  >dicNew )
        {
            
            // Sets the station's showData text for the selected display item. Network state comes
            // from collector.checkStationNet rather than from the data dictionary.
            if (cbo_currentData.Text == "网络状态")
            {
                if (collector.checkStationNet(stationNo))
                {
                    module.Tzcs[stationNo].showData = "通";
                }
                else
                {
                    module.Tzcs[stationNo].showData = "---";
                }
                return;
            }

            if (cbo_currentData.Text == "数据缺测")
            {
                // Missing-data display uses the one-day minute integrity text from searchData.
                module.Tzcs[stationNo].showData = searchData.checkDatasIntegrity_minute(stationNo);
                return;
            }
    
            // Finds the mapData2DB entry whose key equals the combo text and reads the mapped
            // column. A missing column, such as when the dictionary is empty because there is no
            // data, throws KeyNotFoundException and shows "---". A combo text that matches no key
            // leaves showData unchanged.
            try
            {            
                foreach (KeyValuePair<string, string> kvp in mapData2DB)
                {
                    if (kvp.Key == cbo_currentData.Text)
                    {
                         module.Tzcs[stationNo].showData = dicNew[kvp.Value];
                         break;
                    }
                }
            }
            catch (Exception)
            {
                module.Tzcs[stationNo].showData = "---";
            }

           
        }

        /// <summary>
        /// Registration handling. The first station whose non-empty 标识符 occurs in the message gets
        /// this socket's endpoint recorded, which is what lets getStationNo route later messages.
        /// With no match, stationName becomes the endpoint string, stationID is left as passed in,
        /// and nothing is recorded, so later data from that socket is ignored.
        /// </summary>
        private void ReceiveMsg_getStationID(string str, Socket serverSocket , ref string stationName , ref string stationID )
        {
            //取第一个尖括号里面的数据，得到台站名称;
            string tempString;
           

            for (int i = 0; i < module.Tznumber; i++)
            {
                if (module.Tzcs[i].标识符 != "" && str.Contains(module.Tzcs[i].标识符))
                {
                    module.Tzcs[i].RemoteEndPoint = serverSocket.RemoteEndPoint.ToString();
                    module.Tzcs[i].连接上系统的时间 = System.DateTime.Now;
                    tempString = System.DateTime.Now + "  " + module.Tzcs[i].站名 + " 连接成功 ";
                    module.writeLog(tempString);
                    stationName = module.Tzcs[i].站名;
                    stationID = module.Tzcs[i].站号;
                    return;
                }
            }

            stationName = serverSocket.RemoteEndPoint.ToString();
            tempString = System.DateTime.Now + " 出错了：ReceiveMsg_stationTag 没有找到台站 " + str;
            module.writeLog(tempString);
        }

        // 接收线程不能直接改窗体，交给窗体的线程
        private static void changeFormText(Form frm, string str)
        {
            // BeginInvoke queues the title change on the form's own thread without blocking the
            // receive thread.
            frm.BeginInvoke(new MethodInvoker(delegate { frm.Text = str; }));
        }

        // 收到的数据 显示在接受区；
        private void showMsg(string str)
        {
            // Invoke blocks the calling receive thread until the UI thread has appended the text.
            // Checking chB_keepBlank suppresses all echo output.
            if (InvokeRequired) { Invoke(new Action<string>(showMsg), str); return; }
            if (chB_keepBlank.Checked == false)
            {
                tb_receive.AppendText(str + "\r\n");
            }
        }


        /// <summary>
        /// Keeps dgv_status rows in line with module.Tzcs, with the station number in the row
        /// header and the name in the first cell. Whenever the grid has fewer than Tznumber + 1
        /// rows, it is rebuilt from scratch in station-table order, and other code relies on that
        /// order.
        /// </summary>
        public void loadTzStatus()
        {
            if (dgv_status.Rows.Count < (module.Tznumber + 1))
            {
                dgv_status.Rows.Clear();
                for (int i = 0; i < module.Tznumber; i++)
                {
                    dgv_status.Rows.Add();
                    dgv_status.Rows[i].HeaderCell.Value = module.Tzcs[i].站号;
                    dgv_status.Rows[i].Cells[0].Value = module.Tzcs[i].站名;
                }

            }
            else if (dgv_status.Rows.Count == module.Tznumber)
            {
                return;
            }
            else if (dgv_status.Rows.Count > module.Tznumber)
            {
                // With more rows than stations, any row whose header is null or is not a
                // configured station number is removed. After a removal, i and j both step back,
                // so the row that shifted into position j is examined next against the shrunken
                // count. For example, with 5 rows and row 1 stale: row 1 is removed, j returns to
                // 1 and i becomes 4.
                for (int i = dgv_status.Rows.Count, j = 0; j < i; j++)
                {
                    bool tempBool = false;
                    for (int k = 0; k < module.Tznumber; k++)
                    {
                        if (dgv_status.Rows[j].HeaderCell.Value != null && dgv_status.Rows[j].HeaderCell.Value.ToString() == module.Tzcs[k].站号)
                        {

                            tempBool = true;
                            break;
                        }

                    }
                    if (tempBool == false)
                    {
                        dgv_status.Rows.Remove(dgv_status.Rows[j]);
                        i--;
                        j--;
                    }

                }
            }

        }


        /// <summary>
        /// The command texts added here must match the strings tested in
        /// cbo_command_SelectedIndexChanged exactly. Display items are taken from mapData2DB, so
        /// mapDataDicAddItems has to run first.
        /// </summary>
        private void cbosItemsAdd()
        {
            cbo_stationType.Items.Add("DZZ-3农田小气候自动气象站");
            cbo_stationType.Items.Add("DZN1型自动土壤水分观测仪");
            cbo_command.Items.Add ("向前查询三小时(小时数据)");
            cbo_command.Items.Add ("向前查询三天(小时数据)");
            cbo_command.Items.Add("查询实时数据");
            cbo_command.Items.Add("读取通讯间隔");
            cbo_command.Items.Add("设置通讯间隔");
            cbo_command.Items.Add("对时");

            foreach (KeyValuePair <string , string >kvp in mapData2DB )
            {
                cbo_currentData.Items.Add(kvp.Key);
            }
        }

        /// <summary>
        /// Startup order matters. Text parameters are read first, then the UI lists are built, then
        /// the station table is loaded, and listening starts last. A false return from
        /// readParameters leaves the form open but with no stations and no listener. Exceptions
        /// inside the try are logged, and loading continues with whatever was read.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            string tempString;

            //主程序启动
            try
            {

                if (readParameters() == false)
                {
                    module.writeLog("读取文本文件参数失败");
                    return ;
                }
                module.writeLog("读取文本文件参数成功");

                recordOriginalXY();
                // Must precede cbosItemsAdd, which copies the dictionary keys into
                // cbo_currentData.
                mapDataDicAddItems();

                Dgv_datas_setup();
                Dgv_status_setup();

                cbosItemsAdd();

                this.Text = strSoftwareName;
                module.软件开始运行的时间 = System.DateTime.Now;

                // The map file path is relative to the current directory, which readParameters
                // also used for FILEPATH.
                myPictureBox.openShpFile("地图数据\\地图.shp", pictureBox1);
                pictureBox1.Refresh();
                // This call fills module.Tzcs and module.Tznumber, so every station loop after it
                // depends on it running here.
                readParameters_config();

                // An empty or nonexistent storage directory falls back to FILEPATH\data\<station
                // number>.
                for (int i = 0; i < module.Tznumber; i++)
                {
                    if (module.Tzcs[i].存盘目录.Length == 0)
                    {
                        module.Tzcs[i].存盘目录 = module.FILEPATH + "\\data\\" + module.Tzcs[i].站号;
                    }

                    string str = module.Tzcs[i].存盘目录;
                    if (!Directory.Exists(str))
                    {
                        module.Tzcs[i].存盘目录 = module.FILEPATH + "\\data\\" + module.Tzcs[i].站号;

                    }
                }
            }
            catch (Exception ee)
            {
                module.writeLog(" FrmMain_Load readParameters 读取参数出错 ：" + ee.ToString());
            }

            tc_pages.SelectedTab = tc_pages.TabPages[0];

            // With no stations configured, the user is warned and the listener is never started.
            if (module.Tznumber == 0)
            {
                module.writeLog(" 当前没有台站 ");
                MessageBox.Show("系统没有添加台站!请设置台站参数！");
            }
            else
            {
                module.writeLog (" 当前有" + module.Tznumber + "个台站 ");
                for (int i = 0; i < module.Tznumber; i++)
                {
                    //建立台站各自的数据存放位置
                    string str = module.FILEPATH + "\\data\\" + module.Tzcs[i].站号;
                    // File.Exists returns false for a directory, so CreateDirectory is called
                    // every time. It succeeds when the directory already exists.
                    if (!File.Exists(str))
                    {
                       Directory.CreateDirectory(str);
                    }
                }

                // Labels the row-header column that loadTzStatus fills with station numbers.
                dgv_status.TopLeftHeaderCell.Value = "站号";

                //控件数据初始化
                loadTzStatus();


                for (int i = 0; i < module.Tznumber; i++)
                {
                    cbo_stationID.Items.Add(module.Tzcs[i].站号);
                    cbo_stationName.Items.Add(module.Tzcs[i].站名);
                }
                //智能搜索
                AutoCompleteStringCollection scoll = new AutoCompleteStringCollection();
                // Suggestions include both numbers and names, matching tb_search_KeyUp, which
                // accepts either.
                for (int i = 0; i < module.Tznumber; i++)
                {
                    scoll.Add(module.Tzcs[i].站号);
                    scoll.Add(module.Tzcs[i].站名);
                }
                tb_search.AutoCompleteCustomSource = scoll;
                tb_search.AutoCompleteMode = AutoCompleteMode.Suggest;
                tb_search.AutoCompleteSource = AutoCompleteSource.CustomSource;

                // Setting the index raises SelectedIndexChanged, which immediately fills the map
                // values for the first display item.
                cbo_currentData.SelectedIndex = 0;
               

                if (module.SavePath == null)
                {
                    module.SavePath = module.FILEPATH + "\\data";
                }



                tempString = System.DateTime.Now + "  系统启动正常";
                module.writeLog(tempString);
                // Disables the cross-thread check, so receive threads that read controls directly,
                // such as cbo_stationName.Text, do not throw.
                CheckForIllegalCrossThreadCalls = false;

                // Started only after the station table and controls exist, because receive threads
                // index module.Tzcs and refresh the grids.
                beginListen();

                showMsg(System.DateTime.Now + "  服务器开始监听，本机IP：" + module.localIP +
                    " ，监听端口：" + module.XTCS.port + "\r\n");



            }
        }

       
        /// <summary>
        /// 监听台站，每个台站单独建立TCP连接
        /// </summary>
        private void beginListen()
        {
            //获取本机IP地址
            IPHostEntry ipHost = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());

            // Binds to the first IPv4 address of the host, so the listener serves that address
            // only, not every interface.
            foreach (IPAddress IpAddress in ipHost.AddressList)
            {
                if (IpAddress.AddressFamily.ToString() == "InterNetwork") 
                {
                    module.localIP = IpAddress.ToString();
                    break;
                }
            }

            //服务器IP地址
            IPAddress ip = IPAddress.Parse(module.localIP);
            
            //将IP地址和端口号绑定到网络节点endPoint上 
            IPEndPoint endPoint = new IPEndPoint(ip, module.XTCS.port);

            //创建socket，类型为流式
            Socket Skt = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            //Socket绑定终结点
            Skt.Bind(endPoint);

            //规定socket套接字队列的大小是为10 
            Skt.Listen(10);

            //创建线程实例，开辟新线程
            Thread th = new Thread(AcceptInfo);
            //设置线程类型为后台线程
            th.IsBackground = true;
            //开始运行线程
            th.Start(Skt);

        }
        /// <summary>
        /// 接受客户端数据
        /// </summary>
        /// <param name="o"></param>
        private void AcceptInfo(object o)
        {
            // Runs forever on a background thread. Every accepted socket is stored in
            // collector.dicSockets under its endpoint string, which must be new for Add to
            // succeed, and gets its own background receive thread.
            Socket tempSocket = o as Socket;
            while (true)
            {
                //调用socket的Accept方法，监听客户端的连接请求
                Socket serverSocket = tempSocket.Accept();
                //加入dicSocket集合 
                string strRemoteEndPoint = serverSocket.RemoteEndPoint.ToString();
                collector.dicSockets.Add(strRemoteEndPoint, serverSocket);
                Thread tt = new Thread(ReceiveMsg);
                //标识设置为后台线程
                tt.IsBackground = true;
                tt.Start(serverSocket);
            }
        }

        /// <summary>
        /// 接收并处理客户端发来的数据
        /// </summary>
        /// <param name="o"></param>
        private void ReceiveMsg(object o)  
        {
            // Any exception escaping the receive loop is logged here and ends that station's
            // thread.
            Socket serverSocket = o as Socket;
            try
            {
                if (serverSocket != null && serverSocket.Connected == true)
                {
                    ReceiveMsging(serverSocket);
                }
            }
            catch (Exception  ee)
            { 
                module.writeLog("");
                module.writeLog("");
                module.writeLog("");
                module.writeLog(" 可能是数据库连接或者是网络出错 \r\n " + ee.ToString());

                return;
            }
        }

        /// <summary>
        /// Per-connection loop. One Receive may carry part of a record, one record, or several
        /// records, which is why data is accumulated in the station's strLong before parsing.
        /// </summary>
        private void ReceiveMsging(Socket serverSocket)
        {
            while (true)
            {
                // A fresh 2048-byte buffer per read. Only the first len bytes are decoded.
                byte[] byteArr = new byte[2048];
                int len =0;

                // With a 100-second timeout, a station silent for longer than that raises an
                // exception, and its socket is shut down and closed, ending this thread.
                serverSocket.ReceiveTimeout = 1000 * 100;
                try
                {
                     len = serverSocket.Receive(byteArr);  
                }
                catch (Exception ee)
                {
                    module.writeLog( " ----- serverSocket.Receive 出错： " + ee.ToString()  );
                    try { serverSocket.Shutdown(SocketShutdown.Both); }
                    finally { serverSocket.Close(); }
                    return; 
                }
                //台站断开了连接
                if (len == 0)
                {
                    serverSocket.Close();
                    return;
                }
                string str = Encoding.UTF8.GetString(byteArr, 0, len);

                showMsg(str);


                module.writeLog(str);
                // Classification is by substring and in this order: "DZZ3" registration, "Heart"
                // heartbeat, otherwise data. A data chunk that contains "DZZ3" is therefore
                // treated as a registration.
                if (str.Contains("DZZ3") == true)
                {
                    string stationName = "";
                    string stationID = "";
                    ReceiveMsg_getStationID(str, serverSocket, ref stationName, ref stationID);
                    //\r\n 表示输出的时候自动加快回车换行
                    showMsg("【"+System.DateTime.Now+"】，台站 【 "+stationName+" 】 连接成功！"+"\r\n\r\n");

                    module.writeLog(stationName + "连接成功！");
                }
                else if (str.Contains("Heart") == true)
                {                
                    {
                        // Heartbeats from an unregistered socket are ignored. For registered ones,
                        // only the last-heartbeat time is recorded.
                        int stationNo = getStationNo(serverSocket);
                        if (stationNo == module.impossibleValue) { continue; }
                        module.Tzcs[stationNo].上次收到心跳符的时间 = System.DateTime.Now;

                        // Echoes only when no station is selected or the selected name matches
                        // this station.
                        if (module.Tzcs[stationNo].站名 == cbo_stationName.Text.Trim() || cbo_stationName.Text.Trim().Length == 0)
                        {
                            showMsg("【"+System.DateTime.Now+"】【" + module.Tzcs[stationNo].站名 + "】" + str + "\r\n\r\n");
                        }
                    }

                }
                else
                {


                    // Data from a socket that never registered is dropped without being buffered.
                    int stationNo = getStationNo(serverSocket);
                    if (stationNo == module.impossibleValue) { continue; }

                    //显示收到的数据。
                    if (module.Tzcs[stationNo].站名 == cbo_stationName.Text.Trim() || cbo_stationName.Text.Trim().Length == 0)
                    {                        
                        showMsg("【"+System.DateTime.Now + "】【"+module.Tzcs[stationNo].站名 + "】" + str + "\r\n\r\n");
                    }

                    //记录收到的数据
                    module.Tzcs[stationNo].strLong += str;

                    //缓冲区中的完整记录逐条取出处理
                    string finishedStr;
                    // getTotalString removes one complete record from strLong through the ref
                    // argument and returns it, or returns an empty string when none is complete,
                    // which ends the loop. Any non-empty finishMsg goes into the titles of this
                    // form and of whichever form is active.
                    do
                    {
                    string finishMsg = "";
                    finishedStr = supplyData.getTotalString(ref module.Tzcs[stationNo].strLong, ref finishMsg);
                    if (finishMsg.Length > 0 )
                    {
                        changeFormText(this, finishMsg);
                        try
                        {
                            changeFormText(Form.ActiveForm, finishMsg);
                        }
                        catch (Exception ee2)
                        {
                            module.writeLog("  frmSearchData.ActiveForm 出错： " + ee2.ToString());
                        }
                    }

                    // Records of 500 characters or fewer are not processed, but the loop still
                    // continues to drain the buffer.
                    if (finishedStr.Length > 500)  //不够500会认为没有数据
                {
                    //以下把接受到的完整字符串进行了处理
                    ReceiveMsg_weatherData(finishedStr, stationNo);
                    // The single-station grid is refreshed only for the selected station, or for
                    // any station when none is selected.
                    if (cbo_stationID.Text == module.Tzcs[stationNo].站号 || cbo_stationID.Text.Length == 0)
                    {
                        showDatas_inTable(stationNo);
                    }

                                        // The 12-character timestamp is taken starting 6
                                        // characters after the first "C". For example, with "C" at
                                        // index 10, characters 16 to 27 are used. The bounds check
                                        // keeps Substring from throwing on short records, and
                                        // checkFinishedDatas returns title text when supplementing
                                        // is complete.
                                        int Index = finishedStr.IndexOf("C") + 6;//计算出要截取的开始点
                    if (Index + 12 <= finishedStr.Length)
                    {
                    string strDT = finishedStr.Substring(Index, 12);
                    string strFinished = supplyData.checkFinishedDatas(strDT);
                    if (strFinished.Length > 0)
                    {
                        changeFormText(this, strFinished);
                    }
                    }
                 }
                    } while (finishedStr.Length > 0);
                }
                byteArr = null;
                // The status grid is refreshed after every chunk of any kind, via Invoke onto the
                // UI thread.
                showcaseEachStationsStatusInTable();

            }//循环接受数据
        } 


        //检查配置文件, 利用 module.Tzcs 实现对 jyw ， cp ，xtcs赋参数
        public static bool readParameters()
        {

            // All config, log and data paths below are built from the current directory.
            module.FILEPATH = Directory.GetCurrentDirectory();

            string stringPath1;
            stringPath1 = module.FILEPATH + "\\日志文件";

            // File.Exists on a directory path is false, so CreateDirectory always runs and is
            // harmless when the folder exists.
            if (!File.Exists(stringPath1))
            {
               Directory.CreateDirectory(stringPath1);
            }

            string tempString;
            module.writeLog("");
            module.writeLog("");
            module.writeLog("--------------------------------------------------------------");
            tempString = System.DateTime.Now + "  程序启动";
            module.writeLog(tempString);


            //读取系统参数
            string sComFile;

            // 当前路径
            stringPath1 = module.FILEPATH + "\\config\\xtcs.DAT";
            // xtcs.DAT is positional, one value per line: save folder, data folder, port,
            // computer, server, user, password, database, two clearing times, an optional full
            // connection string, four dates, the LED id, then nine spare values. The order must
            // match whatever writes this file.
            if (File.Exists(stringPath1))
            {
                //----将配置文件读取到数组中----
                using (StreamReader sr1 = File.OpenText(stringPath1))
                {
                sComFile = sr1.ReadLine();
                if (sComFile != null)
                {
                    module.XTCS.Jyw_ml = sComFile;
                }
                // Strips one trailing backslash so paths can be joined with "\\" later.
                if (module.XTCS.Jyw_ml.Length > 0 &&
                    module.XTCS.Jyw_ml.Substring(module.XTCS.Jyw_ml.Length - 1, 1) == "\\")
                {
                    module.XTCS.Jyw_ml = module.XTCS.Jyw_ml.Substring(0, module.XTCS.Jyw_ml.Length - 1);
                }//有一个往回退一个

                sComFile = sr1.ReadLine();
                if (sComFile == null)
                {
                    sComFile = module.FILEPATH + "\\data";
                }
                module.XTCS.CPml = sComFile.Trim();
                if (module.XTCS.CPml.Length > 0 &&
                    module.XTCS.CPml.Substring(module.XTCS.CPml.Length - 1, 1) == "\\")
                {
                    module.XTCS.CPml = module.XTCS.CPml.Substring(0, module.XTCS.CPml.Length - 1);
                }//有一个往回退一个


                sComFile = sr1.ReadLine();
                if (sComFile != null)
                {
                    // A non-numeric port line throws FormatException, which propagates to the
                    // catch in FrmMain_Load.
                    module.XTCS.port = Convert.ToInt32(sComFile);
                }


                //数据库连接
                sComFile = sr1.ReadLine();
                if (sComFile != null)
                {
                    module.XTCS.Computer = sComFile;
                }

                sComFile = sr1.ReadLine();
                if (sComFile != null)
                {
                    module.XTCS.Server = sComFile;
                }

                sComFile = sr1.ReadLine();
                if (sComFile != null)
                {
                    module.XTCS.Uid = sComFile;
                }

                sComFile = sr1.ReadLine();
                if (sComFile != null)
                {
                    module.XTCS.Pwd = sComFile;
                }

                sComFile = sr1.ReadLine();
                if (sComFile != null)
                {
                    module.XTCS.Database = sComFile;
                }

                //数据库保存时长
                sComFile = sr1.ReadLine();
                if (sComFile != null)
                {
                    module.XTCS.db_ClearTime_Minute = Convert.ToInt16(sComFile);
                }

                sComFile = sr1.ReadLine();
                if (sComFile != null)
                {
                    module.XTCS.db_ClearTime_Hour = Convert.ToInt16(sComFile);
                }
                // Builds the connection string from its parts. A non-null next line replaces it
                // entirely.
                db.strDestCnn = "Data Source=" + module.XTCS.Computer + "\\" + module.XTCS.Server + ";Initial Catalog="
                + module.XTCS.Database + ";Integrated Security=True;User ID = " + module.XTCS.Uid + ";Pwd=" + module.XTCS.Pwd;
                sComFile = sr1.ReadLine();
                if (sComFile != null)
                {
                    db.strDestCnn = sComFile;
                }

                sComFile = sr1.ReadLine();
                // From here on every line must exist, because Length is read without a null check.
                // Date lines of 10 characters or fewer keep their previous values.
                if (sComFile.Length > 10)
                {
                    module.XTCS.dt_setTime = Convert.ToDateTime(sComFile);
                }

                sComFile = sr1.ReadLine();
                if (sComFile.Length > 10)
                {
                    module.XTCS.dt_supplyData24h = Convert.ToDateTime(sComFile);
                }
                sComFile = sr1.ReadLine();
                if (sComFile.Length > 10)
                {
                    module.XTCS.dt_supplyData01h = Convert.ToDateTime(sComFile);
                }
                sComFile = sr1.ReadLine();
                if (sComFile.Length > 10)
                {
                    module.XTCS.dt_clearDB = Convert.ToDateTime(sComFile);
                }

                //LED屏幕的显示信息
                module.writeLog("15");
                sComFile = sr1.ReadLine();
                    module.XTCS.ledID = sComFile;
                sComFile = sr1.ReadLine();
                // Empty spare lines keep whatever value the field already had.
                if (sComFile.Length > 0)
                {
                    module.XTCS.bak1 = sComFile;
                }
                sComFile = sr1.ReadLine();
                if (sComFile.Length > 0)
                {
                    module.XTCS.bak2 = sComFile;
                }
                sComFile = sr1.ReadLine();
                if (sComFile.Length > 0)
                {
                    module.XTCS.bak3 = sComFile;
                }
                sComFile = sr1.ReadLine();
                if (sComFile.Length > 0)
                {
                    module.XTCS.bak4 = sComFile;
                }

                sComFile = sr1.ReadLine();
                if (sComFile.Length > 0)
                {
                    module.XTCS.bak5 = sComFile;
                }
                sComFile = sr1.ReadLine();
                if (sComFile.Length > 0)
                {
                    module.XTCS.bak6 = sComFile;
                }
                sComFile = sr1.ReadLine();
                if (sComFile.Length > 0)
                {
                    module.XTCS.bak7 = sComFile;
                }
                sComFile = sr1.ReadLine();
                if (sComFile.Length > 0)
                {
                    module.XTCS.bak8 = sComFile;
                }
                sComFile = sr1.ReadLine();
                if (sComFile.Length > 0)
                {
                    module.XTCS.bak9 = sComFile;
                }
                module.writeLog(" xtcs.DAT 文件读取完毕 4");


                sr1.Close();
                }
            }
            else
            {
                // Without xtcs.DAT, startup stops and the user is asked to set parameters first.
                MessageBox.Show("系统初次运行，请设置系统参数！1234");
                return false;
            }

            //读取场站文件
            stringPath1 = module.FILEPATH + "\\config\\SCWJ.DAT";
            // SCWJ.DAT is optional: six trimmed lines when present. The method returns true either
            // way.
            if (File.Exists(stringPath1))
            {
                StreamReader sr2 = File.OpenText(stringPath1);
                sComFile = sr2.ReadLine();
                module.SCWJ.ZMDM = sComFile.Trim();
                sComFile = sr2.ReadLine();
                module.SCWJ.FTP_ip = sComFile.Trim();
                sComFile = sr2.ReadLine();
                module.SCWJ.FTP_username = sComFile.Trim();
                sComFile = sr2.ReadLine();
                module.SCWJ.FTP_password = sComFile.Trim();
                sComFile = sr2.ReadLine();
                module.SCWJ.FTP_savepath = sComFile.Trim();
                sComFile = sr2.ReadLine();
                module.SCWJ.Scbkwj_savepath = sComFile.Trim();
                sr2.Close();
            }
            module.writeLog(("  SCWJ.DAT 文件 读取正常"));
            return true;
        }
        //检查设置，尤其是台站设置后及时刷新
        private void readParameters_config()
        {
            // Chooses where the station list comes from based on database availability, and keeps
            // the text and database copies in step.
            string str;

            str = module.FILEPATH + "\\config\\nodog.txt";

            if (File.Exists(str))
            {
                noWatchDog = true;
            }
            else
            {
                noWatchDog = false;
            }
            // With no database, stations are read from the text configuration, and all
            // database-dependent paths see Database_Connection == 0.
            if (db.Test_database_connect("") == false)
            {
                db.Database_Connection = 0;
                Lbl_dbConnection.Text = "数据库无法连接!!！";
                Lbl_dbConnection.BackColor = Color.Red;
                module.writeLog(System.DateTime.Now + "  数据库无法正常连接");
                db.read_tzcs_txt();//从txt配置文件中读取台站信息
            }
            else//数据库连接成功
            {
                db.Database_Connection = 1;
                Lbl_dbConnection.Text = module.XTCS.Database + "数据库连接成功！";
                string tempString = module.XTCS.Database + "数据库连接成功";
                module.writeLog(tempString);
                // A failed database read falls back to the text copy.
                if (!db.read_tzcs_db())
                {
                    module.writeLog("  数据库读取失败");
                    db.read_tzcs_txt();//从txt配置文件中读取台站信息
                }
                else
                {
                    tempString = "  数据库读取成功";
                    module.writeLog(tempString);

                    //台站信息读取完毕
                    if (module.Tznumber == 0)
                    {
                        module.writeLog("  数据库中没有台站数据，从文本文件中读取台站数据");
                        db.read_tzcs_txt();//从txt配置文件中读取台站信息
                        //txt中有台站配置文件，则要把台站配置文件写到数据库中
                        for (int i = 0; i < module.Tznumber; i++)
                        {
                            db.save_tzcs_db(i);
                        }
                    }
                    else
                    {
                        db.save_tzcs_txt();
                    }
                }

            }
        }


        /// <summary>
        /// Disabling the add-row keeps Rows.Count equal to the station rows, which the count
        /// comparisons in loadTzStatus rely on.
        /// </summary>
        private void Dgv_status_setup()
        {
            //居中显示
            this.dgv_status.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_status.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_status.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            //表格属性 
            this.dgv_status.AllowUserToAddRows = false;
        }
        /// <summary>
        /// With no add-row, the row count matches the data keys, which the +3 comparison in
        /// showDatas_inTable relies on.
        /// </summary>
        private void Dgv_datas_setup()
        {
            //居中显示
            dgv_datas.TopLeftHeaderCell.Style.ForeColor = Color.Green;
            dgv_datas.TopLeftHeaderCell.Style.BackColor = Color.Green;
            this.dgv_datas.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_datas.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgv_datas.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv_datas.RowHeadersWidth = 300;
            dgv_datas.ColumnHeadersHeight = 40;
            //表格属性 
            dgv_datas.AllowUserToAddRows = false;
        }


        /// <summary>
        /// A station must be chosen by name. The command text is sent to the station number
        /// currently shown in cbo_stationID.
        /// </summary>
        private void btn_command_Click(object sender, EventArgs e)
        {
            if (cbo_stationName.Text.Length == 0)
            {
                MessageBox.Show("请首先选择要把命令发送给哪个台站？");
                return;
            }

            
            {
                collector.sendCommand(tb_command.Text,cbo_stationID.Text );
            }
        }
        /// <summary>
        /// Runs every second: updates the clock label and calls module.checkDatabase.
        /// </summary>
        private void timer_show_Tick(object sender, EventArgs e)
        {
            lbl_time.Text = System.DateTime.Now.ToString();

            module.checkDatabase();
		}
       
        /// <summary>
        /// Hit test on the map. Each station's longitude and latitude are converted to picture
        /// coordinates, and the first station within distance 10 of the click is shown.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            PointF p2;
            p2 = new PointF();
            p2.X = e.X;
            p2.Y = e.Y;

            for (int i = 0; i < module.Tznumber; i++)
            {

                PointF p1 = myPictureBox.aGetPointFromGPS(module.Tzcs[i].longitude, module.Tzcs[i].latitude);

                if (FrmStationParameters.aDistanceBetween(p1, p2) < 10)//点与点之间的距离 10  
                {
                    showcaseStation(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Switches to the single-station tab, syncs both station combos, and refreshes both grids
        /// for station i.
        /// </summary>
        private void showcaseStation(int i)
        {
            //选择右侧窗口

            tc_pages.SelectedIndex = 1;

            gB_stationStatus.Text = module.Tzcs[i].站名 + " 运行状态";
            cbo_stationID.Text = module.Tzcs[i].站号;
            cbo_stationName.Text = module.Tzcs[i].站名;


            showDatas_inTable(i);
            showcaseEachStationsStatusInTable();
        }

        /// <summary>
        /// Changing the display item recomputes every station's map value from the database.
        /// </summary>
        private void cbo_currentData_SelectedIndexChanged(object sender, EventArgs e)
        {
            showcaseEachStationsNewestDataOnMap();

        }
        private void 系统参数设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the map's current scale and offsets into module before opening the station
        /// editor, so that form can use the same map geometry.
        /// </summary>
        private void 台站参数设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            
            module.frmMainFactorX = myPictureBox.factorX;
            module.frmMainFactorY = myPictureBox.factorY;
            module.shpToBorderX = myPictureBox.shpToBorderX;
            module.shpToBorderY = myPictureBox.shpToBorderY;

            Form frm = new FrmStationParameters();
            frm.Show();
            
        }
        /// <summary>
        /// Runs every 60 seconds. A failed connection test sets Database_Connection to 0, which
        /// makes the save and display paths skip the database until a later tick succeeds. On
        /// success it refreshes the grid and the map, clears the receive box once it exceeds 10000
        /// characters, and launches watchDog.exe if none is running, unless nodog is set.
        /// </summary>
        private void timer_checkStatus_Tick(object sender, EventArgs e)        
        {
            this.Text = strSoftwareName;

            if ( db.Test_database_connect("") == false)
            {
                db.Database_Connection = 0;
                this.Text = System.DateTime.Now + "数据库连接失败，无法继续" ;
                Lbl_dbConnection.Text = "数据库连接失败";
                Lbl_dbConnection.BackColor = Color.Red;
                module.writeLog(System.DateTime.Now + " ，数据库连接失败 ");
            }
            else
            {
                db.Database_Connection = 1;
                //更新状态在表格里
                showcaseEachStationsStatusInTable();
                showcaseEachStationsNewestDataOnMap();

                if (tb_receive.Text.Length > 10000)
                {
                    tb_receive.Clear(); //清空
                }

                if (noWatchDog == true)
                {
                    return;
                }

                
                if (module.getProcessesByName("watchDog").Length == 0)
			    {
                    p = new Process();
                    p.StartInfo.FileName = "watchDog.exe";
                    p.Start();
                }

                btn_restart.Visible = true;
                btn_debug.Visible = false;
            }
        }
        private void showcaseEachStationsNewestDataOnMap()
        {
            // Map values come only from the database, so they are left as they are without a
            // connection.
            if (db.Database_Connection == 0)
            {
                return;
            }

            for (int i = 0; i < module.Tznumber; i++)
            {
                //面向地图的信息显示,从数据字典中读取
                Dictionary<string, string> dicNewest = db.getNewestDataFromDB_Dictionary(module.Tzcs[i].站号);

                showDatas_onMap_new( i , dicNewest );
            }
            pictureBox1.Refresh();

        }

    

        /// <summary>
        /// 对状态框信息进行更改
        /// </summary>
        private void showcaseEachStationsStatusInTable()
        {
            // Runs on the UI thread via Invoke. For each station it finds the grid row whose
            // header equals its number; a null header ends the row scan for that station. Cells
            // hold, in order: network state, latest data time, voltage, three-day hourly
            // integrity, and one-day minute integrity.
            if (InvokeRequired) { Invoke(new Action(showcaseEachStationsStatusInTable)); return; }
            for (int i = 0; i < module.Tznumber; i++)
            {
                for (int u = 0; u < dgv_status.Rows.Count; u++)
                {

                    if (dgv_status.Rows[u].HeaderCell.Value == null)
                    {
                        break;
                    }

                    if (module.Tzcs[i].站号 == dgv_status.Rows[u].HeaderCell.Value.ToString())
                    {

                        if (collector.checkStationNet(i))
                        {
                            dgv_status.Rows[u].Cells[1].Value = "通";
                            dgv_status.Rows[u].Cells[1].Style.BackColor = Color.Green;
                        }
                        else
                        {
                            dgv_status.Rows[u].Cells[1].Value = "---";
                            dgv_status.Rows[u].Cells[1].Style.BackColor = Color.Red;
                        }
                        // A year of 2000 or earlier means no live record has set the time, since
                        // the default DateTime is year 1.
                        if (module.Tzcs[i].最新数据时间.Year > 2000)
                        {
                            dgv_status.Rows[u].Cells[2].Value = module.Tzcs[i].最新数据时间;
                        }
                        else
                        {
                            dgv_status.Rows[u].Cells[2].Value = "---";
                        }
                        // Voltage 12 or above shows normal and exactly 0 shows dashes. Any other
                        // value, such as 11.8, shows low.
                        if (module.Tzcs[i].电源电压 >= 12)
                        {
                            dgv_status.Rows[u].Cells[3].Value = "正常";
                        }
                        else if (module.Tzcs[i].电源电压 == 0)
                        {
                            dgv_status.Rows[u].Cells[3].Value = "---";
                        }
                        else
                        {
                            dgv_status.Rows[u].Cells[3].Value = "低";
                        }
                        //获得三天小时数据完整性
                        dgv_status.Rows[u].Cells[4].Value =
                            searchData.checkDatasIntegrity_hour(i);
                        //获得24小时分钟数据的完整性
                        dgv_status.Rows[u].Cells[5].Value =
                            searchData.checkDatasIntegrity_minute(i);

                        //具体单台站信息状态表
                        if (cbo_stationID.Text == module.Tzcs[i].站号)
                        {

                            // The single-station boxes copy from this row. The collector counts as
                            // normal only if weather data arrived within the last 60 seconds.
                            tb_netStatus.Text = dgv_status.Rows[u].Cells[1].Value.ToString();
                            TimeSpan ts1 = System.DateTime.Now.Subtract(module.Tzcs[i].上次收到气象数据的时间);
                            if (ts1.TotalSeconds > 60)
                            {
                                tb_collectorStatus.Text = "---";
                            }
                            else
                            {
                                tb_collectorStatus.Text = "正常";
                            }

                            tb_powerVoltage.Text = dgv_status.Rows[u].Cells[3].Value.ToString(); 
                            tb_dataLost.Text = dgv_status.Rows[u].Cells[5].Value.ToString();

                        }
                    }
                }
            }
        }
        private void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout frmShow = new frmAbout();
            frmShow.Show();

        }

        /// <summary>
        /// Keeps the name combo in step with the number. If no station matches, i stays 0 and
        /// station 0 is shown. On the remote tab (index 2) nothing is redisplayed, so choosing a
        /// command target does not switch pages.
        /// </summary>
        private void cbo_stationID_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = 0;
            for (int f = 0; f < module.Tznumber; f++)
            {
                if (module.Tzcs[f].站号 == cbo_stationID.Text)//也可以使用cbo.SelectedIndex，保持一致
                {
                    i = f;
                    cbo_stationName.Text = module.Tzcs[f].站名;
                    break;
                }
            }

            if (tc_pages.SelectedIndex == 2)
            {
            }
            else
            {
                showcaseStation(i);
            }
        }

        /// <summary>
        /// Mirror of the number handler. A name with no match also falls back to station 0.
        /// </summary>
        private void cbo_stationName_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = 0;
            for (int f = 0; f < module.Tznumber; f++)
            {
                if (module.Tzcs[f].站名 == cbo_stationName.Text)//也可以使用cbo.SelectedIndex，保持一致
                {
                    i = f;
                    cbo_stationID.Text = module.Tzcs[f].站号;
                    break;
                }
            }

            if (tc_pages.SelectedIndex == 2)
            {
            }
            else
            {
                showcaseStation(i);
            }
        }

        /// <summary>
        /// The search window needs the database, so it is refused while Database_Connection is 0.
        /// </summary>
        private void 查询及补要ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (db.Database_Connection == 0)
            {
                MessageBox.Show(" 当前与数据库没有连接，无法查询数据 ");
                return;
            }

            frmSearchData frm = new frmSearchData();
            frm.Show();
        }

        /// <summary>
        /// Kills only the first watchDog process found, then exits the whole process, including its
        /// background receive threads.
        /// </summary>
        private void btn_end_Click(object sender, EventArgs e)
        {

            Process[] ps = module.getProcessesByName("watchDog");
            for (int i = 0; i <= ps.Length - 1; i++)
            {
                	ps[i].Kill();
                    break;
            }
            Environment.Exit(0); 
        }

        private void btn_clearTB_Click(object sender, EventArgs e)
        {
            tb_receive.Text = "";
        }

        /// <summary>
        /// Reloads the map file and zeroes the pan offsets. The zoom factors are not set here.
        /// </summary>
        private void btn_origin_Click(object sender, EventArgs e)
        {
            myPictureBox.openShpFile("地图数据\\地图.shp", pictureBox1);
            myPictureBox.shpToBorderX = 0;
            myPictureBox.shpToBorderY = 0;
            pictureBox1.Refresh();
        }

        
        /// <summary>
        /// Fills tb_command with the protocol string for the chosen command. The three-day query
        /// asks for 24 * 3 + 1 = 73 hours back.
        /// </summary>
        private void cbo_command_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbo_command.Text == "向前查询三小时(小时数据)")
            {
                tb_command.Text = collector.按当前小时补要命令(3);

            }
            else if (cbo_command.Text == "向前查询一小时(分钟数据)")
            {
                tb_command.Text = collector.按分钟补要命令(System.DateTime.Now,60);

            }
            else if (cbo_command.Text == "向前查询三天(小时数据)")
            {
                tb_command.Text = collector.按当前小时补要命令(24 * 3 + 1);

            }
            else if (cbo_command.Text == "查询实时数据")
            {
                tb_command.Text = collector.读取上一条数据命令();
            }
            else if (cbo_command.Text == "读取通讯间隔")
            {
                tb_command.Text = collector.读取通讯间隔命令();
            }
            else if (cbo_command.Text == "设置通讯间隔")
            {
                tb_command.Text = collector.通讯间隔设置命令(1);
            }
            else if (cbo_command.Text == "读取辐射传感器系数")
            {
                tb_command.Text = collector.读取辐射传感器系数命令();
            }
            else if (cbo_command.Text == "设置辐射传感器系数")
            {
                tb_command.Text = "";
            }
            else if (cbo_command.Text == "读取红外传感器斜率系数")
            {
                tb_command.Text = collector.读取红外传感器斜率系数命令();
            }
            else if (cbo_command.Text == "设置红外传感器斜率系数")
            {
                tb_command.Text = "";
            }
            else if (cbo_command.Text == "读取红外传感器截距系数")
            {
                tb_command.Text = collector.读取红外传感器截距系数命令();
            }
            else if (cbo_command.Text == "设置红外传感器截距系数")
            {
                tb_command.Text = "";
            }
            else if (cbo_command.Text == "对时")
            {
                
                tb_command.Text = collector.对时命令();                
            }
            
        }

        /// <summary>
        /// Enter jumps to the first station whose number or name equals the trimmed text exactly.
        /// </summary>
        private void tb_search_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                for (int i = 0; i < module.Tznumber; i++)
                {
                    if (module.Tzcs[i].站号 == tb_search.Text.Trim() || module.Tzcs[i].站名 == tb_search.Text.Trim())
                    {
                        showcaseStation(i);
                        break;
                        
                    }
                }
            }
        }

        /// <summary>
        /// Zoom steps are multiplicative, so one enlarge followed by one shrink gives 1.1 * 0.9 =
        /// 0.99 of the previous scale.
        /// </summary>
        private void btn_enlarge_Click(object sender, EventArgs e)
        {
            myPictureBox.factorX *= 1.1;
            myPictureBox.factorY *= 1.1;
            pictureBox1.Refresh();

        }

        private void btn_ensmall_Click(object sender, EventArgs e)
        {
            myPictureBox.factorX *= 0.9;
            myPictureBox.factorY *= 0.9;            
            pictureBox1.Refresh();
        }

        /// <summary>
        /// Uses the grid row index as the station index. This relies on loadTzStatus having built
        /// the rows in module.Tzcs order.
        /// </summary>
        private void dgv_status_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            showcaseStation(dgv_status.CurrentRow.Index);        
        }

        private void 字符串验证ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void btn_restart_Click(object sender, EventArgs e)
        {
            // Exits without touching watchDog, unlike btn_end.
            Environment.Exit(0); 
        }

        private void btn_debug_Click(object sender, EventArgs e)
        {
            Form frm = new frmStringVerify();
            frm.Show();
        }

        private void FrmMain_Deactivate(object sender, EventArgs e)
        {
        }

        private void FrmMain_Activated(object sender, EventArgs e)
        {
        }
        private void LED大屏幕toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form frm = new frmLED();
            frm.Show();
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
        }

        private void timer_led_Tick(object sender, EventArgs e)
        {

         }

        private void 系统参数设置ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Stops both timers first, then passes turnOnTimer so frmSystemParameters can restart
            // them.
            turnOffTimer();
            delegate01 del = new  delegate01 (turnOnTimer);
            Form frm = new frmSystemParameters (del);
            frm.Show();
        }




    }
}
