using System.Data;

namespace brirarel
{
    /// <summary>
    /// 查询窗体绑定用的数据集，只含 minute_ntz2 表
    /// </summary>
    public partial class gzglzDataSet : DataSet
    {
        public gzglzDataSet()
        {
            Tables.Add("minute_ntz2");
        }
    }
    public partial class gzglzDataSet2 : DataSet
    {
        public gzglzDataSet2()
        {
            Tables.Add("minute_ntz2");
        }
    }
    public partial class gzglzDataSet3 : DataSet
    {
        public gzglzDataSet3()
        {
            Tables.Add("minute_ntz2");
        }
    }
}

namespace brirarel.gzglzDataSetTableAdapters
{
    public partial class minute_ntz2TableAdapter
    {
        public bool ClearBeforeFill { get; set; }
    }
}
namespace brirarel.gzglzDataSet2TableAdapters
{
    public partial class minute_ntz2TableAdapter
    {
        public bool ClearBeforeFill { get; set; }
    }
}
namespace brirarel.gzglzDataSet3TableAdapters
{
    public partial class minute_ntz2TableAdapter
    {
        public bool ClearBeforeFill { get; set; }
    }
}
