// 导入dataProtocol中的类
using brirarel.dataProtocol;

namespace brirarel
{
    /// <summary>
    /// Has no fields or members besides an empty constructor.
    /// </summary>
    class socket
    {        
        public socket()
        {
            
        }
    }
}
