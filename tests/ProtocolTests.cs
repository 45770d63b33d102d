using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Protocol;
using Xunit;

namespace Tests
{
	public class ProtocolTests
	{
		// Job: SenderApp sends bearing packets that 024's PelengManager receives and decodes. Both are
		// TCP clients of the direction finder, so the test stands in for the device on 127.0.0.1: it
		// takes SenderApp's connection and PelengManager's and passes the bytes from one to the other.
		[Fact]
		public void SenderAppPacketsAreDecodedByPelengManager()
		{
			TcpListener senderSide = new TcpListener(IPAddress.Loopback, 0);
			TcpListener receiverSide = new TcpListener(IPAddress.Loopback, 0);
			senderSide.Start();
			receiverSide.Start();
			int senderPort = ((IPEndPoint)senderSide.LocalEndpoint).Port;
			int receiverPort = ((IPEndPoint)receiverSide.LocalEndpoint).Port;

			PelengManager manager = new PelengManager(receiverPort, 10, "127.0.0.1");
			string bin = Path.GetDirectoryName(new Uri(typeof(PelengManager).Assembly.CodeBase).LocalPath);
			var start = new ProcessStartInfo("mono", "SenderApp.exe 127.0.0.1 " + senderPort)
			{
				WorkingDirectory = bin, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true
			};
			using (Process sender = Process.Start(start))
			{
				Socket toManager = null, fromSender = null;
				try
				{
					var managerConnects = receiverSide.AcceptSocketAsync();
					var senderConnects = senderSide.AcceptSocketAsync();
					Assert.True(managerConnects.Wait(20000) && senderConnects.Wait(20000));
					toManager = managerConnects.Result;
					fromSender = senderConnects.Result;
					fromSender.ReceiveTimeout = 10000;
					byte[] buffer = new byte[4];
					for (int i = 0; i < 2; i++)
					{
						int n = 0;
						while (n < 4)
							n += fromSender.Receive(buffer, n, 4 - n, SocketFlags.None);
						toManager.Send(buffer);
					}
					DateTime until = DateTime.Now.AddSeconds(10);
					while (manager.Pelengs.Count < 2 && DateTime.Now < until)
						Thread.Sleep(50);
				}
				finally
				{
					sender.Kill();
					manager.StopWatch = true;
					// The device going away ends PelengManager's receiving thread.
					toManager?.Close();
					fromSender?.Close();
				}
			}
			senderSide.Stop();
			receiverSide.Stop();

			Assert.Equal(2, manager.Pelengs.Count);
			PelengPacket first = manager.Pelengs[0];
			Assert.Equal(7, first.ChannelNumber);
			Assert.True(first.ChannelState);
			Assert.False(first.ArpState);
			Assert.Equal(25.3, first.Azimuth, 6);   // 25.34 in steps of 0.1
			Assert.Equal(26.0, manager.Pelengs[1].Azimuth, 6);   // + 0.74
		}

		// A packet with a wrong check byte ends the receiving of the connection quietly: an error left on
		// the receiving thread would end the program.
		[Fact]
		public void WrongCheckByteEndsReceivingQuietly()
		{
			TcpListener device = new TcpListener(IPAddress.Loopback, 0);
			device.Start();
			PelengManager manager = new PelengManager(((IPEndPoint)device.LocalEndpoint).Port, 10, "127.0.0.1");
			manager.StopWatch = true;
			// The device hangs up on the receiver the constructor starts, which ends it; the test then
			// receives on its own thread.
			device.AcceptSocket().Close();
			var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			Assert.True(((Thread)typeof(PelengManager).GetField("_ressiver", flags).GetValue(manager)).Join(10000));
			var receiving = System.Threading.Tasks.Task.Run(() => typeof(PelengManager).GetMethod("ResiveData", flags).Invoke(manager, null));
			using (Socket toManager = device.AcceptSocket())
			{
				toManager.Send(new byte[] { 0xFF, 0x87, 0xED, 0x01 });
				toManager.Send(new byte[] { 0x00, 0x87, 0xED, 0x01 });
				Assert.True(receiving.Wait(10000));
			}
			device.Stop();
			Assert.Equal(25.3, manager.Pelengs.Single().Azimuth, 6);
		}
	}
}
