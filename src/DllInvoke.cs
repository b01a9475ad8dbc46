using System;
using System.Runtime.InteropServices;
namespace BLL
{
    /// <summary>
    /// 调用dll　DllInvoke类调用具体使用　
    /// </summary>
    public class DllInvoke
    {
        //加载库
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr LoadLibrary(string path);
        //获取函数地址
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr lib, string funcName);
        //释放库函数
        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr lib);
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetLastError();
        //指向库的指针
        private IntPtr hLib;

        /// <summary>
        /// Loads the library once per instance. Every delegate obtained from Invoke depends on this
        /// handle.
        /// </summary>
        public  DllInvoke(String DLLPath)         //构造器　加载库　获取指向库的指针　并将作为类的参数字段
        {
            hLib = LoadLibrary(DLLPath);                
            // A zero handle means LoadLibrary failed: the error code is reported, not kept as a handle.
            if (hLib == IntPtr.Zero)       
            {                             
               throw new DllNotFoundException(DLLPath + " (" + GetLastError() + ")");
            }
        }
        //析构器 释放库　库指针
        ~DllInvoke()           
        {
            // Runs when the object is collected and unloads the library. Delegates from Invoke
            // become invalid after that, so keep the instance alive while they are in use.
            FreeLibrary(hLib);  
        }
        //调用方法　　库名　　委托
        public Delegate Invoke(String APIName, Type t)  
        {
            //从库 中 按 方法名　获取函数地址 ，再将该函数的非托管函数指针转换为委托
            return Marshal.GetDelegateForFunctionPointer(GetProcAddress(hLib, APIName), t);
        }

    }
}
