// Stand-in for the phone: the console face of PhoneSession. Arguments: --data FOLDER (the app's data; default a
// folder under the temp folder) and --service URL (a seller service started on its own; without it the seller
// server runs in this process on a free loopback port and ends with the phone).
// Commands are read from standard input, one a line; what the phone shows is written to standard output.
using System;
using System.IO;
using System.Linq;
using System.Text;
using SellerServer;

namespace BrilaVel.Phone
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var dataFolder = Path.Combine(Path.GetTempPath(), "brilavel-phone");
            string serviceUrl = null;
            for (var i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data")
                    dataFolder = args[i + 1];
                else if (args[i] == "--service")
                    serviceUrl = args[i + 1];
                else
                {
                    Console.Error.WriteLine("usage: Phone [--data FOLDER] [--service URL]");
                    return 2;
                }
            }

            using var server = serviceUrl == null ? SellerServerHost.Start("http://127.0.0.1:0") : null;
            serviceUrl ??= server.Urls.First() + "/";

            Console.OutputEncoding = Encoding.UTF8;
            Console.InputEncoding = Encoding.UTF8;
            using var phone = new PhoneSession(dataFolder, serviceUrl);
            Console.Write(phone.Run("show"));
            string line;
            while (!phone.Ended && (line = Console.ReadLine()) != null)
            {
                Console.Write(phone.Run(line));
            }
            return 0;
        }
    }
}
