using System;
using System.Configuration;

namespace SenderApp
{
    class Program
    {
        static void Main(string[] args)
        {
            // Address and port come from the command line ("SenderApp.exe address port") or else
            // from SenderApp.exe.config; the constructor blocks until connected.
            string address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Address"];
            int port = args.Length > 1 ? int.Parse(args[1]) : int.Parse(ConfigurationManager.AppSettings["Port"] ?? "0");
            ProtocolInterfaceTransport.OutTransport tr = new ProtocolInterfaceTransport.OutTransport(address, port);
            Console.WriteLine("Begin sending data.");
            tr.SendData();
            tr.CloseConnection();
            Console.WriteLine("End sending data.");
            // Keeps the console open after closing.
            Console.ReadLine();
        }
    }
}
