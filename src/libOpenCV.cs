/*
 * Wraps two native image functions, CheckImage and TrainImage. Each .NET string is copied into a
 * zero-terminated block of unmanaged memory, its pointer is passed, and the block is freed once
 * the call returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Web.Configuration;

namespace BLL
{
    public class libOpenCV
    {
        //识别完成回调函数
        public delegate int CheckImageDG(IntPtr imagePath, CheckCallBack ccb);

        [DllImport("LibOpenCV.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CheckImage", CharSet = CharSet.Unicode)]
        static extern void CheckImage(IntPtr path, [MarshalAs(UnmanagedType.FunctionPtr)] CheckCallBack cb);
        //训练代码
        [DllImport("LibOpenCV.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "TrainImage")]
        static extern int TrainImage(IntPtr picpath, IntPtr label);
        /// <summary>
        /// 识别图片——调CheckImage方法
        /// </summary>
        /// <param name="picpath"></param>
        /// <param name="ccb"></param>
        public static void DoCheckImage(string picpath, CheckCallBack ccb)
        {
            // The path buffer is freed right after CheckImage returns, so neither the native side
            // nor the callback may use that pointer afterwards.
            IntPtr url = mallocIntptr(picpath);
            CheckImage(url, ccb);
            Marshal.FreeHGlobal(url);
        }
        /// <summary>
        /// /训练图片——调TrainImage方法
        /// </summary>
        /// <param name="picpath"></param>
        /// <param name="label"></param>
        /// <returns></returns>
        public static int DoTrainImage(string picpath, string label)
        {
            int train = 0;
            IntPtr mypath = mallocIntptr(picpath);
            IntPtr mylabel = mallocIntptr(label);
            // The native return value is passed back unchanged, and both buffers are freed only
            // after TrainImage has finished.
            train = TrainImage(mypath, mylabel);
            //释放掉非托管内存
            Marshal.FreeHGlobal(mypath);
            Marshal.FreeHGlobal(mylabel);
            return train;
        }
        /// <summary>
        /// 指针封包（将传入字符串转换成指针）
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        static IntPtr mallocIntptr(string strData)
        {
            // Bytes come from Encoding.Default, the system ANSI code page on .NET Framework. One
            // extra zeroed byte ends the string, so "ab" gives 2 bytes in a 3-byte block whose
            // last byte is 0.
            byte[] ba = Encoding.Default.GetBytes(strData);
            IntPtr sptr = Marshal.AllocHGlobal(ba.Length + 1);
            byte[] s1 = new byte[ba.Length + 1];
            //先清空
            Marshal.Copy(s1, 0, sptr, s1.Length);
            //指针指向ba
            Marshal.Copy(ba, 0, sptr, ba.Length);
            return sptr;
        }
        /// <summary>
        /// 指针加封包
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        static IntPtr mallocIntptr(int length)
        {
            // Returns a zero-filled block of length + 1 bytes, which the caller owns and must
            // release with Marshal.FreeHGlobal.
            IntPtr sptr = Marshal.AllocHGlobal(length + 1);
            byte[] s1 = new byte[length + 1];
            //先清空
            Marshal.Copy(s1, 0, sptr, s1.Length);
            Marshal.Copy(s1, 0, sptr, length);
            return sptr;
        }
    }
}
