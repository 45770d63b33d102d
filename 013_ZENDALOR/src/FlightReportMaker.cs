/*
 * Builds an HTML report for one Flight by serializing it to XML and applying FlightReport.xslt
 * from the shared data folder. Text and RTF reports throw NotSupportedException. Failures inside
 * the transform are logged and yield an empty string.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using BaseCommonLibrary;

namespace ZENDALOR
{
	public class FlightReportMaker : ReportMaker
	{
		public FlightReportMaker()
		{
			_dataRequired = false;
			_reportName = "Суточный план";
		}



		protected override string MakeHtmlReport(object data)
		{
			// A null data casts to a null Flight and returns empty below. Any other non-Flight
			// object throws InvalidCastException here, outside the try.
			Flight flight = (Flight)data;
			if (ReferenceEquals(null, data))
			{
				return string.Empty;
			}

			string resultString = "";

			XmlReader xmlReader = null;
			XmlWriter xmlWriter = null;

			try
			{
				string xslFile = Path.Combine(Utils.Settings.PathToSharedData, "FlightReport.xslt");

				if (!File.Exists(xslFile))
				{
					return "<HTML><HEAD></HEAD><BODY>Файл " + xslFile + " не найден</BODY></HTML>";
				}

				XslCompiledTransform xslt = new XslCompiledTransform();
				// With XmlResolver null, the reader does not fetch external DTDs or entities while
				// loading.
				XmlReaderSettings set = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, ConformanceLevel = ConformanceLevel.Auto, XmlResolver = null };
				xslt.Load(XmlReader.Create(Path.Combine(Utils.Settings.PathToSharedData, "FlightReport.xslt"), set));

				StringBuilder strBuilder = new StringBuilder();

				XmlDocument xmlDoc = flight.ToXMLDoc();

				// Each call also writes a copy of the flight XML to flight.xml in the shared data
				// folder.
				xmlDoc.Save(Utils.ExtendPathToSharedData("flight.xml"));
				xmlDoc.Save(XmlWriter.Create(strBuilder, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Auto }));

				string textReader = strBuilder.ToString();

				// The builder is emptied so the same instance can collect the transform output.
				strBuilder.Remove(0, strBuilder.Length);
				xmlReader = XmlReader.Create(new StringReader(textReader), set);

				xmlWriter = XmlWriter.Create(strBuilder, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Auto });
				xslt.Transform(xmlReader, xmlWriter);

				resultString = strBuilder.ToString();
			}
			catch (Exception ex)
			{
				Utils.Log.Add(ex);
			}
			finally
			{
				if (!ReferenceEquals(null, xmlReader))
				{
					xmlReader.Close();
				}
				if (!ReferenceEquals(null, xmlWriter))
				{
					xmlWriter.Close();
				}
			}
			return resultString;
		}

		protected override string MakeTextReport(object data)
		{
			throw new NotSupportedException();
		}

		protected override string MakeRtfReport(object data)
		{
			throw new NotSupportedException();
		}
	}
}
