using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Xunit;

namespace Tests
{
	public class AdexpTests
	{
		static readonly string BinDir = Path.GetDirectoryName(new Uri(typeof(Adexp.AdexpConverter).Assembly.CodeBase).LocalPath);

		// Job: AdexpTest converts adexp/in/irpl.in through the native converter and prints the XML.
		[Fact]
		public void AdexpTestPrintsXmlOfTheIrpl()
		{
			var start = new ProcessStartInfo("mono", "AdexpTest.exe")
			{
				WorkingDirectory = BinDir, UseShellExecute = false, RedirectStandardOutput = true,
				StandardOutputEncoding = System.Text.Encoding.UTF8
			};
			string output;
			using (Process p = Process.Start(start))
			{
				output = p.StandardOutput.ReadToEnd();
				Assert.True(p.WaitForExit(30000));
			}

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(output.Trim());
			XmlElement root = doc.DocumentElement;
			Assert.Equal("ADEXP_XML", root.Name);
			Assert.Equal("IRPL", root.GetAttribute("rule"));
			XmlElement irpl = root["IRPL"];
			Assert.Equal("AFL1234", irpl["ARCID"].InnerText);
			Assert.Equal("РЕГУЛЯРНЫЙ РЕЙС", irpl["RMK"].InnerText);
			Assert.Equal(2, irpl.GetElementsByTagName("EETFIR").Count);
			XmlNodeList items = irpl["RTEPTS"].GetElementsByTagName("item");
			Assert.Equal(4, items.Count);
			Assert.Equal("DK", ((XmlElement)items[2])["PT"]["PTID"].InnerText);
		}

		// Job: an ADEXP telegram, converted, is read by 013's AdexpXmlFlightDataProvider into its FlightInfo.
		[Fact]
		public void ConvertedIrplGivesFlightInfo()
		{
			string cwd = Environment.CurrentDirectory;
			Environment.CurrentDirectory = BinDir;
			string xml;
			try
			{
				xml = Adexp.AdexpConverter.TextToXML(File.ReadAllText("adexp/in/irpl.in").ToUpper());
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
			}
			Assert.True(ZENDALOR.Manager.IsAdexpXml(xml));

			ZENDALOR.FlightInfo info;
			new ZENDALOR.AdexpXmlFlightDataProvider().GetFlightData(xml, out info);

			Assert.Equal(ZENDALOR.TelegramType.RPL, info.TelegramType);
			Assert.Equal("AFL1234", info.FlightNumber);
			Assert.Equal("UUEE", info.DepartureAirport);
			Assert.Equal("URSS", info.ArrivialAirport);
			Assert.Equal(new DateTime(2024, 3, 31), info.RPLEnd);
			Assert.Equal(new DateTime(2024, 1, 1, 8, 0, 0), info.EobtTime);
			Assert.Equal(4, info.RoutePoints.Count);
			Assert.Equal("URRV/0105 URFF/0150", info.EET);
		}

		// A message with no EET entries gives the entry time 0000 counted from departure (relative).
		[Fact]
		public void MessageWithoutEetGivesRelativeEntryTime()
		{
			ZENDALOR.FlightInfo info;
			new ZENDALOR.AdexpXmlFlightDataProvider().GetFlightData("<ADEXP_XML rule=\"IDEP\"><IDEP><ARCID>AFL1234</ARCID><ADEP>UUEE</ADEP><ADES>URSS</ADES></IDEP></ADEXP_XML>", out info);
			Assert.Equal("0000", info.TimeIn);
			Assert.True(info.RelativeTimeIn);
		}

		// An EET entry naming a map point gives that point as the entry point.
		[Fact]
		public void EetEntryOnTheMapGivesTheEntryPoint()
		{
			ZENDALORCoreTests.Host();
			lock (ZENDALOR.Manager.Map.Points) ZENDALOR.Manager.Map.Points.Add(new ZENDALOR.MapPoint { Code = "URRV", Latitude = 47, Longitude = 39 });
			ZENDALOR.FlightInfo info;
			new ZENDALOR.AdexpXmlFlightDataProvider().GetFlightData("<ADEXP_XML rule=\"IDEP\"><IDEP><ARCID>AFL1234</ARCID><EETFIR>URRV 0105</EETFIR></IDEP></ADEXP_XML>", out info);
			Assert.Equal("0105", info.TimeIn);
			Assert.Equal("URRV", info.PointIn);
		}

		// A departure message's actual date and time are the flight's departure; its off-block ones stay in EobtTime.
		[Fact]
		public void DepartureMessageGivesTheActualDepartureTime()
		{
			ZENDALOR.FlightInfo info;
			new ZENDALOR.AdexpXmlFlightDataProvider().GetFlightData("<ADEXP_XML rule=\"IDEP\"><IDEP><ARCID>AFL1234</ARCID><EOBD>240101</EOBD><EOBT>0800</EOBT><ADD>240101</ADD><ATD>0805</ATD></IDEP></ADEXP_XML>", out info);
			Assert.Equal(new DateTime(2024, 1, 1, 8, 5, 0), info.GetDepartureTime());
			Assert.Equal("0805", info.DepartureTime);
			Assert.Equal(new DateTime(2024, 1, 1, 8, 0, 0), info.EobtTime);
		}

		// A text the converter refuses (no ADEXP fields) comes back as an empty string, which 013's
		// Telegram.Parse takes for "not ADEXP".
		[Fact]
		public void TextThatIsNotAdexpGivesEmptyString()
		{
			string cwd = Environment.CurrentDirectory;
			Environment.CurrentDirectory = BinDir; // adexp/adexp.ini is read relative to the working directory
			try
			{
				Assert.Equal("", Adexp.AdexpConverter.TextToXML("(FPL-AFL1234-IS\r\n-A320/M-SDFGIRWY/S\r\n-UUEE0800\r\n-N0450F350 DCT\r\n-URSS0210)"));
				Assert.StartsWith("<ADEXP_XML rule=\"IDEP\">", Adexp.AdexpConverter.TextToXML("-TITLE IDEP\r\n-ARCID AFL1234\r\n-ADD 240101\r\n-ATD 0805"));
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
			}
		}
	}
}
