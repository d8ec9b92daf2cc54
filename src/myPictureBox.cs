/*
 * Draws a polygon map read from an ESRI shapefile and overlays an icon and label for each station
 * in module.Tzcs. openShpFile reads the header's bounding box and computes scale factors that fit
 * the map into the given PictureBox while keeping its east-west to north-south distance ratio. It
 * then loads every record into the static polygons list, and painting maps each point as
 * shpToBorderX + (X - xmin) * factorX, and likewise for y. All map state is static, so every
 * instance shares one map, offset and zoom, and openShpFile must run before painting shows
 * anything useful.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using System.IO;


namespace brirarel
{
    public class myPictureBox : PictureBox
    {
        // 显示地图相关变量
        public static int shpToBorderX = 0;
        /// <summary>
        /// shpToBorderX and shpToBorderY are the pixel position of the map origin (xmin, ymin);
        /// dragging adds to them.
        /// </summary>
        public static int shpToBorderY = 0;
        public static double factorX;
        public static double factorY;
        /// <summary>
        /// All y values here are negated latitudes, so ymin belongs to the northern edge and screen
        /// y grows southward.
        /// </summary>
        public static double xmin, ymin, xmax, ymax;
        static int ShapeType;

        static int iconWidth = 28;
        static int iconHeight = 28;

        public static Brush blueBrush = new SolidBrush(Color.LightBlue);
        static ArrayList polygons = new ArrayList();

        public static Pen linePen = new Pen(Color.White, 1);

        private bool leftFlag;

        private int mousedownX = 0; //记录屏幕坐标开始位置
        private int mousedownY = 0;
        private int mouseupX = 0;   //记录屏幕坐标终止位置
        private int mouseupY = 0;

        
        public myPictureBox()
            : base()
        {

            this.Paint += new PaintEventHandler(myPictureBox_Paint);
            this.MouseDown += new MouseEventHandler(myPictureBox_MouseDown);
            this.MouseUp += new MouseEventHandler(myPictureBox_MouseUp);
            this.MouseWheel += new MouseEventHandler(myPictureBox_MouseWheel);
      
        }
        public static void openShpFile(String  fileString, PictureBox pictureBox)
        {
            var reader = new BinaryReader(FileToStream(fileString));
            // Skips to byte 24 of the 100-byte shapefile header. The following three ints and four
            // doubles bring the reader to byte 68, and the later 32-byte skip completes the
            // header.
            reader.ReadBytes(24);
           
            int file_size = reader.ReadInt32();//模式不一样，取得的数据不一致
            int version = reader.ReadInt32();
            ShapeType = reader.ReadInt32();
            xmin = reader.ReadDouble();
            ymax = -1 * reader.ReadDouble();//由于屏幕的Y坐标与正常的顺序相反，所以取负值，以便地图中位于北部的地区显示在屏幕的上不，使地图不要上下颠倒
            xmax = reader.ReadDouble();
            // The header stores Xmin, Ymin, Xmax, Ymax, and negating swaps the y roles. A file
            // range of 30 to 40 gives ymax -30 and ymin -40, and mapHeight stays 10.
            ymin = -1 * reader.ReadDouble();

            double mapWidth = xmax - xmin;
            double mapHeight = ymax - ymin;
            double mapCenterY = ymin + (mapHeight / 2);

            // mapCenterY is a negated latitude, which the cosine ignores, so the width is
            // shortened for the true latitude of the map's middle.
            double kilometer_width = mapWidth * 111.322 * Math.Cos(mapCenterY * Math.PI / 180);  //地图东西长度对应的每条经线的公里数
            double kilometer_height = mapHeight * 111.136;   //地图南北长度对应的公里数

            double proportion = kilometer_width / kilometer_height;  //地图的长宽比例 宽/高
            double screenProportion = (double)pictureBox.Width / pictureBox.Height;

            //原来的做法是：由于地图相临两点间距离长相等（mapWidth/mapHeight），而屏幕上的两点长相等
            //               则屏幕的长宽分别除以地图的长宽做比例系数，那么地信的长必然被对应为屏幕的长，那么高就可能对应为屏幕的高的一部分
            //                 屏幕上的一部分还能放子虚拟地图中的一些东西

            //              本段代码是保证当地图按照比例计算出来的高（屏幕）不大于实际图的高
            //                                       宽（屏幕）不大于实际图的宽
            double screenMapWidth;
            double screenMapHeight;
            // Fits the limiting side. For an 800 x 600 box (ratio 1.33) and a map twice as wide as
            // it is high, width sets the scale and the map gets 800 x 400 pixels; a map ratio of 1
            // instead gives 600 x 600.
            if (proportion > screenProportion)
            {
                //宽度小于高度 以显示器的宽作为系数

                screenMapWidth = pictureBox.Width;
                screenMapHeight = pictureBox.Width / proportion;
            }
            else
            {
                //继续用现在的指标
                screenMapHeight = pictureBox.Height;
                screenMapWidth = pictureBox.Height * proportion;
            }
            factorX = (float)(screenMapWidth / mapWidth);
            factorY = (float)(screenMapHeight / mapHeight); //高度显示时的比例会产生差异，不是错误
            reader.ReadBytes(32);  //跳过32个字节
            polygons.Clear();
            // Each record is parsed as box, part count, point count, part start indices, then
            // points, whatever recordShapeType says. Box values keep their file sign, while point
            // y is negated like the header.
            while (reader.PeekChar() != -1)  //直到读到尾巴
            {
                Polygon_shape p = new Polygon_shape();
                p.Parts = new ArrayList();
                p.Points = new ArrayList();
                UInt32 recordNumber = reader.ReadUInt32();  //记录号
                int contentLength = reader.ReadInt32();  // 长度
                int recordShapeType = reader.ReadInt32();
                p.Box1 = reader.ReadDouble();
                p.Box2 = reader.ReadDouble();
                p.Box3 = reader.ReadDouble();
                p.Box4 = reader.ReadDouble();
                p.NumParts = reader.ReadInt32();
                p.NumPoints = reader.ReadInt32();
                for (int i = 0; i < p.NumParts; i++)
                {
                    int part = reader.ReadInt32();
                    p.Parts.Add(part);
                }
                for (int i = 0; i < p.NumPoints; i++)
                {

                    Point_shape xy = new Point_shape();
                    xy.X = reader.ReadDouble();
                    xy.Y = -1 * reader.ReadDouble();
                    p.Points.Add(xy);
                }
                polygons.Add(p);
            }
            reader.Close();
        }



        public static PointF aGetPointFromGPS(float gpsX, float gpsY)
        {
            //由于Y轴正负与经纬意义相反，因此需要加负号
            gpsY = -gpsY;
            PointF temp = new PointF();

            temp.X = (float)(shpToBorderX + (gpsX - xmin) * factorX);   //myShpToBorderX 是图形为了居中或其他原因左右移动的象素值
            temp.Y = (float)(shpToBorderY + (gpsY - ymin) * factorY);   //myShpToBorderX 是图形为了居中或其他原因左右移动的象素值

            return temp;
        }

        /// <summary>
        /// Reverses the mapping used for painting: x comes back as longitude, and y as a negated
        /// value in the same convention as ymin.
        /// </summary>
        private myPoint aGpsPtOnPicture(MouseEventArgs e)
        {
            myPoint gps = new myPoint();

            gps.x = (e.X - shpToBorderX) / factorX + xmin;
            gps.y = (e.Y - shpToBorderY) / factorY + ymin;
            return gps;
        }

        //下面的函数从硬盘读取文件
        public static Stream FileToStream(string fileName)
        {
            // 打开文件
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);

            // 读取文件的 byte[]
            byte[] bytes = new byte[fileStream.Length];
            // The whole file is copied into memory and the file is closed at once, so parsing does
            // not keep it open.
            fileStream.Read(bytes, 0, bytes.Length);
            fileStream.Close();

            // 把 byte[] 转换成 Stream
            Stream stream = new MemoryStream(bytes);
            return stream;
        }

        
        private void myPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            //记录下鼠标的坐标
            if (e.Button == MouseButtons.Left)
            {
                mousedownX = e.X;
                mousedownY = e.Y;
                leftFlag = true;
            }
        }
        private void myPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (leftFlag == true)
            {
                leftFlag = false;
                mouseupX = e.X;
                mouseupY = e.Y;
                // The map moves by the distance between press and release only; nothing repaints
                // during the drag.
                shpToBorderX += (mouseupX - mousedownX);
                shpToBorderY += (mouseupY - mousedownY);

                Refresh();
            }

        }
        private void myPictureBox_MouseWheel(Object sender, MouseEventArgs e)  //成功接收到鼠标在控件上的事件
        {

            if (e.Delta > 0)
            {
                // Zoom scales around the point (xmin, ymin), which stays at the shpToBorder offset
                // rather than under the cursor. Three notches in give a factor of 1.1^3, about
                // 1.33.
                factorX = factorX * 1.1;
                factorY = factorY * 1.1;
            }
            else if (e.Delta < 0)
            {
                factorX = factorX / 1.1;
                factorY = factorY / 1.1;
            }
            Refresh();
        }

        private void myPictureBox_Paint(object sender, PaintEventArgs e)
        {
            PictureBox_Paint(e, myPictureBox.linePen, myPictureBox.blueBrush);
        }
        public static void PictureBox_Paint(PaintEventArgs e, Pen onePen, Brush oneBrush)
        {
            PointF[] screenPoints;

            foreach (Polygon_shape onePolygon in polygons)
            {
                for (int j = 0; j < onePolygon.NumParts; j++)
                {
                    screenPoints = null;

                    int begin;
                    int end;

                    // Parts holds each part's first point index, and the last part runs to
                    // NumPoints. With Parts [0, 5] and NumPoints 12, the parts use points 0-4 and
                    // 5-11.
                    if (j == onePolygon.NumParts - 1)
                    {
                        begin = (int)onePolygon.Parts[j];
                        end = onePolygon.NumPoints;
                    }
                    else
                    {
                        begin = (int)onePolygon.Parts[j];
                        end = (int)onePolygon.Parts[j + 1];
                    }

                    screenPoints = new PointF[end - begin];

                    for (int i = 0, n = begin; n < end; n++, i++)
                    {
                        Point_shape temp;
                        temp = (Point_shape)onePolygon.Points[n];
                        screenPoints[i].X = (float)(myPictureBox.shpToBorderX + (temp.X - myPictureBox.xmin) * myPictureBox.factorX);
                        screenPoints[i].Y = (float)(myPictureBox.shpToBorderY + (temp.Y - myPictureBox.ymin) * myPictureBox.factorY);
                    }


                    //把这个多边形标记
                    e.Graphics.FillPolygon(oneBrush, screenPoints);
                    //画出多边形的轮廓，画在填充之上
                    e.Graphics.DrawPolygon(onePen, screenPoints);
                }


            }
            //绘制出气象站台的位置
            try
            {
                // Any exception, such as a missing icon file, is swallowed, so the map still shows
                // without stations; an error partway leaves the later stations undrawn.
                using (Icon icon = new Icon(module.FILEPATH + "\\图标\\robot.ico"))//ico图标
                for (int i = 0; i < module.Tznumber; i++)
                {
                    float gpsX = module.Tzcs[i].longitude;
                    //由于Y轴正负与经纬意义相反，因此需要加负号
                    float gpsY = -module.Tzcs[i].latitude;

                    //减去图标宽高的一半，使图标中心紧贴台站的经纬度定位的地点，否则图标会在该地点的右下方
                    int screenX = (int)(myPictureBox.shpToBorderX + (gpsX - myPictureBox.xmin) * myPictureBox.factorX - iconWidth / 2);   //myShpToBorderX 是图形为了居中或其他原因左右移动的象素值
                    int screenY = (int)(myPictureBox.shpToBorderY + (gpsY - myPictureBox.ymin) * myPictureBox.factorY - iconHeight / 2);   //myShpToBorderX 是图形为了居中或其他原因左右移动的象素值


                    // Subtracting iconWidth / 2 (14 for a 28-pixel icon) centres the icon on the
                    // station, and the label starts 10 pixels right of the icon's left edge.
                    Rectangle iconRect = new Rectangle(screenX, screenY, iconWidth, iconHeight);

                    e.Graphics.DrawIcon(icon, iconRect);
                    System.Drawing.Font font = new System.Drawing.Font("宋体", 10, FontStyle.Regular);
                    System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                    System.Drawing.PointF startPoint = new System.Drawing.PointF();
                    startPoint.X = screenX + 10;
                    startPoint.Y = screenY;//在合适位置

                    String showText = module.Tzcs[i].站名;
                    // showData is appended in parentheses after 站名 only when it is not an empty
                    // string.
                    if (module.Tzcs[i].showData != "")
                    {
                        showText = showText + "(" + module.Tzcs[i].showData + ")";
                    }
                    e.Graphics.DrawString(showText, font, brush, startPoint);
                    font.Dispose();
                    brush.Dispose();
                }
            }
            catch (Exception)
            {
            }

        }	
    }
}
