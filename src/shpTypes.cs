using System;
using System.Collections;

namespace brirarel
{
    /// <summary>
    /// shp 文件中的一条多边形记录：外框、分段数、点数、各分段起点和点列
    /// </summary>
    public class Polygon_shape
    {
        public double Box1;     //Xmin
        public double Box2;     //Ymin
        public double Box3;     //Xmax
        public double Box4;     //Ymax
        public int NumParts;
        public int NumPoints;
        public ArrayList Parts;     //int，每个分段在 Points 中的起点
        public ArrayList Points;    //Point_shape
    }

    /// <summary>
    /// shp 文件中的一个点（经度，纬度取负后的值）
    /// </summary>
    public class Point_shape
    {
        public double X;
        public double Y;
    }

    /// <summary>
    /// 屏幕点换算回来的经纬度
    /// </summary>
    public class myPoint
    {
        public double x;
        public double y;
    }
}
