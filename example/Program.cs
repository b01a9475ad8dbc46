using System;
using BLL;
using BLL.API;
using Newtonsoft.Json;

namespace Example
{
    /// <summary>
    /// Plays the host's part: reads the settings (App.config), sets the web root, logs in with the
    /// account and password given on the command line and prints the answer as JSON.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: example ACCOUNT PASSWORD");
                return 2;
            }
            Funs.RootPath = AppDomain.CurrentDomain.BaseDirectory;
            Console.WriteLine(JsonConvert.SerializeObject(APILoginServices.login(args[0], args[1])));
            return 0;
        }
    }
}
