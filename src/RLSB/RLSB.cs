using System;
using System.Web;
using System.Runtime.InteropServices;

namespace RLSB
{
    /// <summary>
    /// 回调函数声明
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void NameCallBack(int err, [MarshalAs(UnmanagedType.LPStr)] String content);
}
