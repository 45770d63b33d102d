/*
 * Base for report builders over typed data. Subclasses supply a plain-text report, and by default
 * the HTML and RTF forms are derived from that text. The public Get methods take either the stored
 * Data or an explicit argument. They return a fixed no-data message instead of building a report
 * when the data is null and DataRequired is set. The non-generic ReportMaker fixes the data type
 * to Object and hosts the static HTML helpers that the generic HTML builder calls.
 */
using System;
using System.ComponentModel;

namespace BaseCommonLibrary
{
	[Serializable()]
	[TypeConverterAttribute(typeof(ExpandConverter))]
	public abstract class ReportMaker<T> : IReportMaker
	{
		#region Поля и свойства

		protected T _data;
		protected object _tag;
		protected String _reportName;
		protected DateTime _fromDate;
		protected DateTime _toDate;
		//contorls on Utils.ReportControlsPanel.
		protected bool _needFromTo;
		#region Protected
		#region DataRequired
		/// <summary>
		/// When cleared, a report is built even for null data, so MakeTextReport and the other
		/// builders must accept null.
		/// </summary>
		protected bool _dataRequired = true;
		#endregion DataRequired
		#endregion Protected

		public ReportMaker()
		{
		}

		public ReportMaker(T data)
		{
			_data = data;
		}

		#region IReportMaker Members

		public object SourceData
		{
			get
			{
				return _data;
			}
			set
			{
				// Values not of type T are ignored, and null is too, since null is T is false;
				// setting null leaves the old data in place.
				if (value is T)
					_data = (T)value;
			}
		}

		public T Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}

		// By default the HTML and RTF reports carry the text report.
		protected virtual String MakeHtmlReport(T data)
		{
			// The text report is converted by Text and wrapped in a full HTML page titled with the
			// report name.
			return ReportMaker.GetHtmlDocument(_reportName, ReportMaker.Text(MakeTextReport(data)));
		}
		protected abstract String MakeTextReport(T data);
		protected virtual String MakeRtfReport(T data)
		{
			// Opens an RTF document with the ANSI character set and Courier New as the default
			// font f0.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Courier New;}}\f0 ");
			// Backslashes and braces are escaped and newlines become \par. A null text is treated
			// as empty.
			foreach (char c in MakeTextReport(data) ?? "")
				if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
				else if (c == '\n') sb.Append(@"\par ");
				else if (c > 127) sb.Append(@"\u").Append((short)c).Append('?');
				else if (c != '\r') sb.Append(c);
			// Closes the group opened by the header.
			return sb.Append('}').ToString();
		}

		public object Tag
		{
			get
			{
				return _tag;
			}
			set
			{
				_tag = value;
			}
		}

		public String ReportName
		{
			get
			{
				return _reportName;
			}
			set
			{
				_reportName = value;
			}
		}
		#region DataRequired
		#region DataRequired
		public bool DataRequired
		{
			get
			{
				return _dataRequired;
			}
			set
			{
				_dataRequired = value;
			}
		}
		#endregion DataRequired
		#endregion DataRequired

		public DateTime FromDate
		{
			get
			{
				return _fromDate;
			}
			set
			{
				_fromDate = value;
			}
		}

		public DateTime ToDate
		{
			get
			{
				return _toDate;
			}
			set
			{
				_toDate = value;
			}
		}

		//contorls on Utils.ReportControlsPanel.
		public bool NeedFromTo
		{
			get
			{
				return _needFromTo;
			}
			set
			{
				_needFromTo = value;
			}
		}

		public String GetHtmlReport()
		{
			return GetHtmlReport(_data);
		}

		public String GetHtmlReport(T data)
		{
			String result = "";
			#region DataRequired
			// For a value-type T, data never compares equal to null, so the report is always
			// built.
			if (null == data && _dataRequired)
			#endregion DataRequired
			{
				result = "Нет данных для вывода в этом представлении.";
			}
			else
			{
				result = MakeHtmlReport(data);
			}
			return result;
		}

		public String GetTextReport()
		{
			return GetTextReport(_data);
		}

		public String GetTextReport(T data)
		{
			String result = "";
			#region DataRequired
			if (null == data && _dataRequired)
			#endregion DataRequired
			{
				result = "Нет данных для вывода в этом представлении.";
			}
			else
			{
				result = MakeTextReport(data);
			}
			return result;
		}

		public String GetRtfReport()
		{
			return GetRtfReport(_data);
		}

		public String GetRtfReport(T data)
		{
			String result = "";
			#region DataRequired
			if (null == data && _dataRequired)
			#endregion DataRequired
			{
				result = "Нет данных для вывода в этом представлении.";
			}
			else
			{
				result = MakeRtfReport(data);
			}
			return result;
		}

		#endregion IReportMaker Members

		public override string ToString()
		{
			// Shows the report name when set, for example in lists and property grids.
			if (!String.IsNullOrEmpty(_reportName))
				return _reportName;
			return base.ToString();
		}
		#endregion Поля и свойства
	}

	/// <summary>
	/// Fixes the data type to Object; its protected constructor means only subclasses create
	/// instances.
	/// </summary>
	public abstract class ReportMaker : ReportMaker<Object>
	{
		#region Закрытые методы
		protected ReportMaker()
		{
		}
		#endregion Закрытые методы

		#region Открытые методы
		public static String GetHtmlDocument(String title, String body)
		{
			// Title and body are inserted as given; body must already be HTML, such as the output
			// of Text.
			String result = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n" +
							"<html>\r\n" +
							"	<head>\r\n" +
							"		<title>" + title + "</title>\r\n" +
							"	</head>\r\n" +
							"	<body>\r\n" +
							body +
							"	</body>\r\n" +
							"</html>\r\n";
			return result;
		}

		// Замена переводов строк, пробелов на html код.
		public static String Text(String text)
		{
			// The text must not be null. CRLF is replaced before lone CR and LF, so each line
			// break yields one <br/> rather than two; spaces become non-breaking.
			String result = text.Replace(" ", "&nbsp;").
									Replace("\r\n", "<br/>").
									Replace("\r", "<br/>").
									Replace("\n", "<br/>");
			// An empty text gives a non-breaking space, so the body is never blank.
			if (String.IsNullOrEmpty(result))
			{
				result = "&nbsp;";
			}
			return result;
		}
		#endregion Открытые методы
	}
}
