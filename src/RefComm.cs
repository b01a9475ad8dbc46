/*
 * Exposes the native process export of Matchdll.dll: two ANSI strings in, int out.
 */
using System.Runtime.InteropServices;

namespace BLL
{
    public class RefComm
    {
        [DllImport("Matchdll.dll",EntryPoint = "process",CallingConvention=CallingConvention.StdCall,CharSet=CharSet.Ansi)]
        public static extern int process(string a, string b);
    }
}
