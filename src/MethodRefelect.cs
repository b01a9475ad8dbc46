/*
 * Loads an assembly by name, finds the public method in the type named assemblyName + "." +
 * className, and invokes it on obj with no arguments.
 */
using System;
using System.Reflection;
namespace BLL
{
    public class MethodRefelect
    {
        public static void InvokeMethod(object obj, string assemblyName, string className, String publicMethodName)
        {
            string method_Name = publicMethodName;
            // A null or empty method name returns before any assembly is loaded.
            if ((method_Name == null) || (method_Name == ""))
            {

                return;
            }
            //得到要求载入程序集中的方法信息对象
            MethodInfo targetMethod = Assembly.Load(assemblyName).GetType(assemblyName + "." + className).GetMethod(method_Name);
            if (targetMethod == null)
            {
                return;
            }
            //通过target段程序集中的指定方法info对象　调用该方法
            targetMethod.Invoke(obj, null);
        }
    }
}
