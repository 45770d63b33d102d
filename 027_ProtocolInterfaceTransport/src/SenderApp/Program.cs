using System;

namespace SenderApp
{
    class Program
    {
        static void Main(string[] args)
        {
            // Empty address and zero port select the defaults; the constructor blocks until
            // connected.
            ProtocolInterfaceTransport.OutTransport tr = new ProtocolInterfaceTransport.OutTransport("", 0);
            Console.WriteLine("Begin sending data.");
            tr.SendData();
            tr.CloseConnection();
            Console.WriteLine("End sending data.");
            // Keeps the console open after closing.
            Console.ReadLine();
        }
    }
}
