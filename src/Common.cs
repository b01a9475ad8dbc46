/*
 * Declares a stdcall delegate that unmanaged code can call with a label string and a double, and a
 * static class of constant session key names.
 */
using System.Data.OleDb;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Web;
using System.DirectoryServices;
using System.Web.Security;
using Model;
using System.Web.UI.WebControls;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using BLL.API;
namespace BLL
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void CheckCallBack(string label, double rongcha);

    public static class SessionName
    {
        /// <summary>
        /// 当前的登录用户
        /// </summary>
        public const string CurrUser = "CurrUser";
    }
}
