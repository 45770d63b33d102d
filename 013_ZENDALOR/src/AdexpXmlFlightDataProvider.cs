/*
 * Converts an ADEXP message, given as XML text or as an already parsed element, into a FlightInfo.
 * GetFlightData finds the child element named by the root's rule attribute and passes it to a
 * fixed sequence of Fill methods. Each Fill method reads upper-case child tags and writes one or a
 * few FlightInfo fields. Most of them take either the last tag present among several candidates or
 * the first non-empty one in a fallback chain. Dates and times are parsed separately as yyMMdd and
 * HHmm and then combined, and FillDepTime and FillEobtTime hand DOF and DepartureTime to each
 * other through flightData, so their call order matters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using BaseCommonLibrary;
using static BaseCommonLibrary.Utils;

namespace ZENDALOR
{
	/// <summary>
	/// Представляет провайдер данных о полете в формате ADEXP.
	/// </summary>	
	public class AdexpXmlFlightDataProvider : IFlightDataProvider
	{
		/// <summary>
		/// Returns null in two cases: the string is not well-formed XML, or source is neither a
		/// string nor an XmlElement. Otherwise it returns a new, empty DiagnosticRecord. The root
		/// element must carry a rule attribute, and that attribute must name one of the root's
		/// direct children; that child becomes baseNode, which every Fill method reads.
		/// </summary>
		public DiagnosticRecord GetFlightData(object source, out FlightInfo flightData)
		{
			// Assigned before any return, so a caller that receives null still gets an empty
			// FlightInfo rather than an unset value.
			flightData = new FlightInfo();

			XmlElement el;
			if (source is string)
			{
				XmlDocument doc = new XmlDocument();
				try
				{
					// LoadXml throws XmlException on malformed text; the exception is logged and
					// the call returns null without filling anything.
					doc.LoadXml(source as string);
				}
				catch (XmlException e)
				{
					Log.Add(e);
					return (null);
				}
				el = doc.DocumentElement;
			}
			else if (source is XmlElement)
			{
				el = source as XmlElement;
			}
			else
				return (null);

			// For example, rule "IFPL" selects the <IFPL> child below, and GetAdexpXmlType maps
			// the same text to TelegramType.FPL.
			string rule = el.Attributes["rule"].Value;
			flightData.TelegramType = GetAdexpXmlType(el);
			// The element indexer returns the first direct child with exactly this name. If there
			// is none, baseNode is null and the Fill calls cannot run.
			XmlElement baseNode = el[rule];

			// Order matters where two methods write the same field. FillEobtTime runs after
			// FillDepTime and keeps the departure date and time that FillDepTime set.
			this.FillADfrom(flightData, baseNode);
			this.FillADto(flightData, baseNode);
			this.FillAltitude(flightData, baseNode);
			this.FillArrTime(flightData, baseNode);
			this.FillRALT(flightData, baseNode);
			this.FillAircompany(flightData, baseNode);
			this.FillDateIn(flightData, baseNode);
			this.FillDepTime(flightData, baseNode);
			// Besides IobtTime and EobtTime, this also writes DOF, filling in the off-block date or
			// time where FillDepTime found none.
			this.FillEobtTime(flightData, baseNode);
			this.FillDOF(flightData, baseNode);
			this.FillEET(flightData, baseNode);
			this.FillEquipment(flightData, baseNode);
			this.FillEUR(flightData, baseNode);
			this.FillFIO(flightData, baseNode);
			this.FillFlightNumber(flightData, baseNode);
			this.FillFlightRule(flightData, baseNode);
			this.FillFlightType(flightData, baseNode);
			this.FillFlyTime(flightData, baseNode);
			this.FillIsChange(flightData, baseNode);
			this.FillIsOutgoing(flightData, baseNode);
			this.FillIsRPL(flightData, baseNode);
			this.FillIsInternational(flightData, baseNode);
			this.FillIfplId(flightData, baseNode);
			this.FillKey(flightData, baseNode);
			this.FillLCE(flightData, baseNode);
			this.FillMIN(flightData, baseNode);
			this.FillModTime(flightData, baseNode);
			this.FillORGN(flightData, baseNode);
			this.FillPER(flightData, baseNode);
			this.FillPlanState(flightData, baseNode);
			this.FillPointIn(flightData, baseNode);
			this.FillPointOut(flightData, baseNode);
			this.FillProfile(flightData, baseNode);
			this.FillRALT(flightData, baseNode);
			this.FillRAZR(flightData, baseNode);
			this.FillREG(flightData, baseNode);
			this.FillRelativeTimeIn(flightData, baseNode);
			this.FillRMK(flightData, baseNode);
			this.FillRoute(flightData, baseNode);
			this.FillFliPoint(flightData, baseNode);
			this.FillRPLDays(flightData, baseNode);
			this.FillRPLEnd(flightData, baseNode);
			this.FillRPLStart(flightData, baseNode);
			this.FillRTF(flightData, baseNode);
			this.FillRTG(flightData, baseNode);
			this.FillSEL(flightData, baseNode);
			this.FillSpeed(flightData, baseNode);
			this.FillSid(flightData, baseNode);
			this.FillStar(flightData, baseNode);
			this.FillSTS(flightData, baseNode);
			this.FillText(flightData, baseNode);			
			this.FillTimeIn(flightData, baseNode);
			this.FillTRE(flightData, baseNode);
			this.FillTYP(flightData, baseNode);
			this.FillTypeVS(flightData, baseNode);
			this.FillVRLCode(flightData, baseNode);
			this.FillVRLEquipment(flightData, baseNode);			

			return (new DiagnosticRecord());
		}

		public static TelegramType GetAdexpXmlType(XmlElement documentElement)
		{
			string rule = documentElement.Attributes["rule"].Value;

			Dictionary<string, TelegramType> mapping =
				new Dictionary<string, TelegramType>();
			mapping.Add("ACK", TelegramType.ACK);
			mapping.Add("IARR", TelegramType.ARR);
			mapping.Add("ICHG", TelegramType.CHG);
			mapping.Add("ICNL", TelegramType.CNL);
			mapping.Add("IDEP", TelegramType.DEP);
			mapping.Add("IDLA", TelegramType.DLA);
			mapping.Add("IFLI", TelegramType.FLI);
			mapping.Add("IFPL", TelegramType.FPL);
			mapping.Add("IRPL", TelegramType.RPL);

			if (!mapping.ContainsKey(rule))
				return TelegramType.Undefined;

			return mapping[rule];
		}

		/// <summary>
		/// Takes the first non-empty text among ARCID, ARCIDK, ARCIDOLD and PREVARCID, and writes
		/// the empty string if all four are missing or blank.
		/// </summary>
		private void FillFlightNumber(FlightInfo flightData, XmlElement baseNode)
		{
			string strFN = "";
			XmlElement el;

			// XmlNode's string indexer finds only direct children whose name matches exactly,
			// which is why every tag name is upper-cased before lookup; a missing tag gives null
			// and leaves the default in place.
			if (!object.ReferenceEquals(null, el = baseNode["arcid".ToUpper()]))
				strFN = el.InnerText;

			if (string.IsNullOrEmpty(strFN))
				if (!object.ReferenceEquals(null, el = baseNode["arcidk".ToUpper()]))
					strFN = el.InnerText;

			if (string.IsNullOrEmpty(strFN))
				if (!object.ReferenceEquals(null, el = baseNode["arcidold".ToUpper()]))
					strFN = el.InnerText;

			if (string.IsNullOrEmpty(strFN))
				if (!object.ReferenceEquals(null, el = baseNode["prevarcid".ToUpper()]))
					strFN = el.InnerText;

			flightData.FlightNumber = strFN;
		}

		/// <summary>
		/// IfplId is the IFPLID text, or the empty string when the tag is absent.
		/// </summary>
		private void FillIfplId(FlightInfo flightData, XmlElement baseNode)
		{
			string strIfplId = "";
			XmlElement el;

			if (!object.ReferenceEquals(null, el = baseNode["ifplid".ToUpper()]))
				strIfplId = el.InnerText;

			flightData.IfplId = strIfplId;
		}

		private void FillREG(FlightInfo flightData, XmlElement baseNode)
		{
			string strREG = "";
			XmlElement el;

			if (!object.ReferenceEquals(null, el = baseNode["reg".ToUpper()]))
				strREG = el.InnerText;

			flightData.REG = strREG;
		}

		/// <summary>
		/// Only the first character of FLTRUL is kept. When the tag is absent or empty, FlightRule
		/// is left unchanged rather than cleared.
		/// </summary>
		private void FillFlightRule(FlightInfo flightData, XmlElement baseNode)
		{
			string strFR = "";
			XmlElement el;
			if (!object.ReferenceEquals(null, el = baseNode["fltrul".ToUpper()]))
				strFR = el.InnerText;
			if (strFR.Length > 0)
				flightData.FlightRule = strFR[0];
		}

		/// <summary>
		/// Same rule as FillFlightRule applied to FLTTYP: only the first character is stored, and
		/// FlightType is untouched when the text is empty.
		/// </summary>
		private void FillFlightType(FlightInfo flightData, XmlElement baseNode)
		{
			string strFT = "";
			XmlElement el;
			if (!object.ReferenceEquals(null, el = baseNode["flttyp".ToUpper()]))
				strFT = el.InnerText;
			if (strFT.Length > 0)
				flightData.FlightType = strFT[0];
		}

		/// <summary>
		/// The comparison is exact and case-sensitive: only the text "I" gives true. An absent tag,
		/// "i", or any other value gives false.
		/// </summary>
		private void FillIsInternational(FlightInfo flightData, XmlElement baseNode)
		{
			string strDomInt = "";
			XmlElement el;
			if (!object.ReferenceEquals(null, el = baseNode["domint".ToUpper()]))
				strDomInt = el.InnerText;
			flightData.IsInternational = (strDomInt == "I");
		}

		/// <summary>
		/// ARCTYP is used first. TYPZ replaces it when ARCTYP is empty or when
		/// FlightPlan.IsPointReference accepts it, but only if a TYPZ tag exists; otherwise the
		/// ARCTYP text stays.
		/// </summary>
		private void FillTypeVS(FlightInfo flightData, XmlElement baseNode)
		{
			string str = "";
			XmlElement el;
			if (!object.ReferenceEquals(null, el = baseNode["arctyp".ToUpper()]))
				str = el.InnerText;
			if (string.IsNullOrEmpty(str) || FlightPlan.IsPointReference(str))
				if (!object.ReferenceEquals(null, el = baseNode["typz".ToUpper()]))
					str = el.InnerText;

			flightData.AircraftTypeCode = str;
		}

		/// <summary>
		/// The departure airport comes from ADEP, then from ADEPK if that is empty. DEPZ replaces
		/// the result when it is still empty or is a point reference according to
		/// FlightPlan.IsPointReference, and only if DEPZ is present.
		/// </summary>
		private void FillADfrom(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string adfromstr = "";
			if (!object.ReferenceEquals(null, el = baseNode["adep".ToUpper()]))
				adfromstr = el.InnerText;

			if (string.IsNullOrEmpty(adfromstr))
				if (!object.ReferenceEquals(null, el = baseNode["adepk".ToUpper()]))
					adfromstr = el.InnerText;

			if (string.IsNullOrEmpty(adfromstr) || FlightPlan.IsPointReference(adfromstr))
				if (!object.ReferenceEquals(null, el = baseNode["depz".ToUpper()]))
					adfromstr = el.InnerText;

			flightData.DepartureAirport = adfromstr;
		}

		/// <summary>
		/// A five-step fallback chain. ADES comes first. DESTZ is tried if the value is empty or a
		/// point reference, ADARR if it is still empty, ADARRZ if it is empty or a point reference,
		/// and ADESK last. For example, with an empty ADES, no DESTZ and an ADARR of "ABCD", the
		/// result is "ABCD".
		/// </summary>
		private void FillADto(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string adtostr = "";
			if (!object.ReferenceEquals(null, el = baseNode["ades".ToUpper()]))
				adtostr = el.InnerText;

			if (string.IsNullOrEmpty(adtostr) || FlightPlan.IsPointReference(adtostr))
				if (!object.ReferenceEquals(null, el = baseNode["destz".ToUpper()]))
					adtostr = el.InnerText;

			if (string.IsNullOrEmpty(adtostr))
				if (!object.ReferenceEquals(null, el = baseNode["adarr".ToUpper()]))
					adtostr = el.InnerText;

			if (string.IsNullOrEmpty(adtostr) || FlightPlan.IsPointReference(adtostr))
				if (!object.ReferenceEquals(null, el = baseNode["adarrz".ToUpper()]))
					adtostr = el.InnerText;

			if (string.IsNullOrEmpty(adtostr))
				if (!object.ReferenceEquals(null, el = baseNode["adesk".ToUpper()]))
					adtostr = el.InnerText;

			flightData.ArrivialAirport = adtostr;
		}

		/// <summary>
		/// Later assignments win, so RFL replaces CFL when both are present. AltitudeStr holds the
		/// raw text without parsing.
		/// </summary>
		private void FillAltitude(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string altstr = "";
			if (!object.ReferenceEquals(null, el = baseNode["cfl".ToUpper()]))
				altstr = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["rfl".ToUpper()]))
				altstr = el.InnerText;

			flightData.AltitudeStr = altstr;
		}

		/// <summary>
		/// The precedence is MACH over SPEED over ASPEED, because each later tag that is present
		/// overwrites the earlier value.
		/// </summary>
		private void FillSpeed(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string speedstr = "";
			if (!object.ReferenceEquals(null, el = baseNode["aspeed".ToUpper()]))
				speedstr = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["speed".ToUpper()]))
				speedstr = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["mach".ToUpper()]))
				speedstr = el.InnerText;

			flightData.SpeedStr = speedstr;
		}
		/// <summary>
		/// Combines the date from ADA with the time of day from ATA into ArrTime. For example, ADA
		/// "240315" and ATA "1420" give 2024-03-15 14:20. Without ADA, the date part is 0001-01-01.
		/// Without ATA, the time is 00:00.
		/// </summary>
		private void FillArrTime(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			DateTime date = DateTime.MinValue;
			DateTime time = DateTime.MinValue;
			if (!object.ReferenceEquals(null, el = baseNode["ada".ToUpper()]))
			{
				str = el.InnerText;
				// If parsing fails, TryParseExact sets the out value to DateTime.MinValue. The
				// culture's calendar decides the century for the two-digit year.
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["ata".ToUpper()]))
			{
				str = el.InnerText;
				// A format that holds only a time parses onto today's date. Only TimeOfDay is used
				// below, so that date does not matter.
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["eldt".ToUpper()]))
				str = el.InnerText;

			if (!object.ReferenceEquals(null, el = baseNode["cda".ToUpper()]))
				str = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["cta".ToUpper()]))
				str = el.InnerText;

			bool dateExists = (date != DateTime.MinValue);

			// Date contributes only its calendar day and time only its time of day, so neither
			// value's other part leaks into the result.
			date = date.Date.Add(time.TimeOfDay);
			flightData.ArrTime = date;
		}

		/// <summary>
		/// The date comes from the last present tag among ADD, ETOD and CTOD. The time comes from
		/// the last present tag among ATD, ETOT, ATOT, ATTOT, CTOT, NEWCTOT, REJCTOT, PTOT, APPTOT
		/// and NEWPTOT. A later tag that is present but unparsable resets the value to MinValue
		/// instead of keeping the earlier one. For example, ETOD "240315" with CTOT "0945" gives
		/// DOF 2024-03-15 09:45 and DepartureTime "0945".
		/// </summary>
		private void FillDepTime(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			DateTime date = DateTime.MinValue;
			DateTime time = DateTime.MinValue;
			if (!object.ReferenceEquals(null, el = baseNode["add".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			// ETOD overrides ADD, and CTOD below overrides both, simply by being read later.
			if (!object.ReferenceEquals(null, el = baseNode["etod".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["ctod".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["atd".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			// Each successive time tag overwrites the previous one, so NEWPTOT has the highest
			// priority when present.
			if (!object.ReferenceEquals(null, el = baseNode["etot".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["atot".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["attot".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["ctot".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["newctot".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["rejctot".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["ptot".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["apptot".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["newptot".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			bool dateExists = (date != DateTime.MinValue);

			// The actual or slot departure goes into DOF, and its time also into DepartureTime.
			date = date.Date.Add(time.TimeOfDay);
			flightData.DOF = date;
			// A parsed time carries today's date, so even "0000" passes this test. When no time
			// tag parsed, DepartureTime is left as it was, and FillEobtTime checks exactly that.
			if (time != DateTime.MinValue)
				flightData.DepartureTime = time.ToString("HHmm");
		}

		/// <summary>
		/// Builds two values. The first is IOBD plus IOBT into IobtTime. The second takes the date
		/// from the last present tag among EOBD, AOBD, EOBDK, EOBDOLD, COBD, SOBD, NEWOBD, and the
		/// time from the last present tag among EOBT, AOBT, EOBTK, EOBTOLD, COBT, SOBT, NEWOBT.
		/// That value goes into EobtTime, and into DOF in place of the date or time that
		/// FillDepTime did not find.
		/// </summary>
		private void FillEobtTime(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			DateTime date = DateTime.MinValue;
			DateTime time = DateTime.MinValue;
			// Snapshot of the DOF that FillDepTime computed, taken before this method overwrites
			// DOF at the end.
			DateTime departure = flightData.DOF;
			// True when DepartureTime is no longer the empty string, meaning FillDepTime stored a
			// time. This flag decides whether EOBT may write DepartureTime and whether DOF keeps
			// its time of day.
			bool departureTimeExists = (flightData.DepartureTime != string.Empty);

			if (!object.ReferenceEquals(null, el = baseNode["iobd".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["iobt".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			bool dateExists = (date != DateTime.MinValue);

			date = date.Date.Add(time.TimeOfDay);
			// IobtTime is built exactly like the other combined values, so a missing IOBD leaves
			// the date part at 0001-01-01.
			flightData.IobtTime = date;

			// Reset so that IOBD or IOBT values cannot leak into EobtTime when none of the EOB
			// tags are present.
			date = DateTime.MinValue;
			time = DateTime.MinValue;

			if (!object.ReferenceEquals(null, el = baseNode["eobd".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["aobd".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["eobdk".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["eobdold".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["cobd".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["sobd".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			// NEWOBD is read last, so it overrides every other off-block date tag that is present.
			if (!object.ReferenceEquals(null, el = baseNode["newobd".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["eobt".ToUpper()]))
			{
				str = el.InnerText;
				// DepartureTime keeps the raw EOBT text even when it fails to parse as HHmm, unless
				// it holds the time FillDepTime found.
				if (!departureTimeExists)
					flightData.DepartureTime = str;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["aobt".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["eobtk".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["eobtold".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["cobt".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["sobt".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			if (!object.ReferenceEquals(null, el = baseNode["newobt".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "HHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out time);
			}

			// Tags are read in a fixed order, and a present but unparsable tag resets the value to
			// MinValue, just as in FillDepTime.
			dateExists = (date != DateTime.MinValue);

			date = date.Date.Add(time.TimeOfDay);
			flightData.EobtTime = date;
			// For example, suppose FillDepTime found CTOT "0945" but no date, so departure is
			// 0001-01-01 09:45, and EOBD is "240315" with EOBT "0900". Then EobtTime is 2024-03-15
			// 09:00 and DOF becomes 2024-03-15 09:45.
			flightData.DOF = (departure.Date != DateTime.MinValue.Date ? departure.Date : date.Date)
				.Add(departureTimeExists ? departure.TimeOfDay : date.TimeOfDay);
		}

		/// <summary>
		/// FlyTime is the raw TTLEET text and is not parsed.
		/// </summary>
		private void FillFlyTime(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["ttleet".ToUpper()]))
				str = el.InnerText;

			flightData.FlyTime = str;
		}

		/// <summary>
		/// Writes nothing.
		/// </summary>
		private void FillDateIn(FlightInfo flightData, XmlElement baseNode)
		{
		}

		/// <summary>
		/// Writes nothing; DOF keeps what FillDepTime and FillEobtTime produced.
		/// </summary>
		private void FillDOF(FlightInfo flightData, XmlElement baseNode)
		{
		}

		/// <summary>
		/// Route is the raw ROUTE text. Points are appended to the GeoPoints and RoutePoints lists
		/// on flightData, which must already exist, and nothing is cleared first.
		/// </summary>
		private void FillRoute(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string route = "";
			if (!object.ReferenceEquals(null, el = baseNode["route".ToUpper()]))
				route = el.InnerText;
			flightData.Route = route;

			// GetElementsByTagName searches all descendants, not only direct children, so GEO
			// elements nested at any depth under baseNode are collected, in document order.
			System.Xml.XmlNodeList nodes = baseNode.GetElementsByTagName("geo".ToUpper());
			for (int i = 0; i < nodes.Count; i++)
			{
				flightData.GeoPoints.Add(this.GetFlightPointInfoFromGeo(nodes[i]));
			}

			if (!object.ReferenceEquals(null, el = baseNode["rtepts".ToUpper()]))
			{
				// Items are matched by the lower-case name "item", unlike the other tags, and the
				// PT elements found under each item become route points in document order.
				nodes = el.GetElementsByTagName("item");
				for (int i = 0; i < nodes.Count; i++)
				{
					// GetElementsByTagName returns only elements, so the cast succeeds for every
					// node.
					XmlElement item = nodes[i] as XmlElement;					
					System.Xml.XmlNodeList ptNodesList = item.GetElementsByTagName("pt".ToUpper());
					for (int j = 0; j < ptNodesList.Count; j++)
					{
						flightData.RoutePoints.Add(this.GetFlightPointInfoFromPt(ptNodesList[j]));
					}
				}
			}


			if (!object.ReferenceEquals(null, el = baseNode["pt".ToUpper()]))
				route = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["entrydata".ToUpper()]))
				route = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["dct".ToUpper()]))
				route = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["chgrul".ToUpper()]))
				route = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["crsclimb".ToUpper()]))
				route = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["atsrt".ToUpper()]))
				route = el.InnerText;
		}
		/// <summary>
		/// Point is built from the first direct PT child and is null when there is none; in that
		/// case an ATO tag is ignored.
		/// </summary>
		private void FillFliPoint(FlightInfo flightData, XmlElement baseNode)
		{
			string datestr = "";
			XmlElement el;
			FlightPointInfo fpi = null;
			if (!object.ReferenceEquals(null, el = baseNode["pt".ToUpper()]))
			{
				fpi = GetFlightPointInfoFromPt(el);
			}

			// A direct ATO child replaces the time taken from PT's own ETO or ATO. It is parsed as
			// yyMMddHHmm, and an unparsable value becomes MinValue.
			if (!object.ReferenceEquals(null, el = baseNode["ATO".ToUpper()]))
			{
				if (!object.ReferenceEquals(null, fpi))
				{
					datestr = el.InnerText;
					DateTime date = DateTime.MinValue;
					DateTime.TryParseExact(datestr, "yyMMddHHmm", CultureInfo.CurrentCulture,
						DateTimeStyles.None, out date);
					fpi.Time = date;
				}
			}

			flightData.Point = fpi;
		}

		/// <summary>
		/// Copies GNAME, LATTD and LONGTD as raw text. Missing children leave the FlightPointInfo
		/// defaults.
		/// </summary>
		private FlightPointInfo GetFlightPointInfoFromGeo(XmlNode xmlNode)
		{
			XmlElement el;
			FlightPointInfo fpi = new FlightPointInfo();
			if (!object.ReferenceEquals(null, el = xmlNode["gname".ToUpper()]))
				fpi.PointCode = el.InnerText;
			if (!object.ReferenceEquals(null, el = xmlNode["lattd".ToUpper()]))
				fpi.Latitude = el.InnerText;
			if (!object.ReferenceEquals(null, el = xmlNode["longtd".ToUpper()]))
				fpi.Longitude = el.InnerText;
			return (fpi);
		}
		/// <summary>
		/// ATO is read after ETO, so when both are present ATO wins. For example, ETO "2403151200"
		/// with ATO "2403151207" gives 12:07. An unparsable ATO still overwrites the time with
		/// MinValue.
		/// </summary>
		private FlightPointInfo GetFlightPointInfoFromPt(XmlNode xmlNode)
		{
			string str = "";
			XmlElement el;
			FlightPointInfo fpi = new FlightPointInfo();
			if (!object.ReferenceEquals(null, el = xmlNode["ptid".ToUpper()]))
				fpi.PointCode = el.InnerText;
			if (!object.ReferenceEquals(null, el = xmlNode["fl".ToUpper()]))
			{
				str = el.InnerText;
				// The flight level is parsed by Level.Parse from the FL child's text.
				fpi.Altitude = Level.Parse(str);
			}
			if (!object.ReferenceEquals(null, el = xmlNode["eto".ToUpper()]))
			{
				str = el.InnerText;
				DateTime date = DateTime.MinValue;
				DateTime.TryParseExact(str, "yyMMddHHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
				fpi.Time = date;
			}

			if (!object.ReferenceEquals(null, el = xmlNode["ato".ToUpper()]))
			{
				str = el.InnerText;
				DateTime date = DateTime.MinValue;
				DateTime.TryParseExact(str, "yyMMddHHmm", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
				fpi.Time = date;
			}
			return (fpi);
		}

		/// <summary>
		/// Sid is the SID text, or the empty string when the tag is absent.
		/// </summary>
		private void FillSid(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string sid = "";
			if (!object.ReferenceEquals(null, el = baseNode["sid".ToUpper()]))
				sid = el.InnerText;

			flightData.Sid = sid;
		}

		/// <summary>
		/// Star is the STAR text, or the empty string when the tag is absent.
		/// </summary>
		private void FillStar(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string star = "";
			if (!object.ReferenceEquals(null, el = baseNode["star".ToUpper()]))
				star = el.InnerText;

			flightData.Star = star;
		}
		/// <summary>
		/// Builds EET from every EETFIR element under baseNode. Each one becomes "first/second"
		/// from its first two space-separated tokens, and entries are joined by single spaces. For
		/// example, "AAAA 0130" and "BBBB 0245" give "AAAA/0130 BBBB/0245". Tokens after the second
		/// are dropped, and a double space leaves an empty second token, so only the first token
		/// appears.
		/// </summary>
		private void FillEET(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string eetstr = "";
			string str = "";
			XmlNodeList items = baseNode.GetElementsByTagName("eetfir".ToUpper());
			for (int i = 0; i < items.Count; i++)
			{
				str = items[i].InnerText;
				string[] sa = str.Split(' ');
				string str1 = sa[0];
				string str2 = (sa.Length > 1) ? sa[1] : "";
				eetstr = eetstr + " " + str1 + ((string.IsNullOrEmpty(str2)) ? "" : "/" + str2);
			}
			// Trim removes the leading space that the concatenation adds before the first entry.
			eetstr = eetstr.Trim();

			//баг 164
			if (!object.ReferenceEquals(null, el = baseNode["eetlat".ToUpper()]))
				str = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["eetlong".ToUpper()]))
				str = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["eetpt".ToUpper()]))
				str = el.InnerText;

			flightData.EET = eetstr;
			if (!string.IsNullOrWhiteSpace(flightData.EET))
			{
				// The whole EET string is wrapped as a field 15 object, and
				// IcaoFlightDataProvider.GetTimeInFromF18EET takes over deriving the entry values
				// from it.
				Field15Field f15 = Field.Create<Field15Field>(null, flightData.EET, 0, flightData.EET.Length);

				IcaoFlightDataProvider.GetTimeInFromF18EET(flightData, f15);
			}
			else
			{
				// With no EET entries, TimeIn is "0000" with RelativeTimeIn set. FillTimeIn and
				// FillRelativeTimeIn run later and leave both values as they are.
				flightData.TimeIn = "0000";
				flightData.RelativeTimeIn = true;
			}
		}

		/// <summary>
		/// RPLStart is the FSTDAY date parsed as yyMMdd. It is MinValue when the tag is absent or
		/// unparsable.
		/// </summary>
		private void FillRPLStart(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			DateTime date = DateTime.MinValue;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["fstday".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["valfrom".ToUpper()]))
				str = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["valfromk".ToUpper()]))
				str = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["valfromold".ToUpper()]))
				str = el.InnerText;

			flightData.RPLStart = date;
		}

		/// <summary>
		/// RPLEnd is the LSTDAY date parsed as yyMMdd. It is MinValue when the tag is absent or
		/// unparsable.
		/// </summary>
		private void FillRPLEnd(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			DateTime date = DateTime.MinValue;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["lstday".ToUpper()]))
			{
				str = el.InnerText;
				DateTime.TryParseExact(str, "yyMMdd", CultureInfo.CurrentCulture,
					DateTimeStyles.None, out date);
			}

			if (!object.ReferenceEquals(null, el = baseNode["valuntil".ToUpper()]))
				str = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["valuntilk".ToUpper()]))
				str = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["valuntilold".ToUpper()]))
				str = el.InnerText;

			flightData.RPLEnd = date;
		}

		/// <summary>
		/// The precedence is DAYSOLD over DAYSK over DAYS, and the raw text is stored.
		/// </summary>
		private void FillRPLDays(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["days".ToUpper()]))
				str = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["daysk".ToUpper()]))
				str = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["daysold".ToUpper()]))
				str = el.InnerText;

			flightData.RPLDays = str;
		}

		/// <summary>
		/// The last present tag wins, so ALTRNT2 takes precedence over ALTRNT1, TALT, RALT and
		/// ALTNZ. The method reads only baseNode, so calling it a second time stores the same
		/// value.
		/// </summary>
		private void FillRALT(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string strE = "";
			if (!object.ReferenceEquals(null, el = baseNode["altnz".ToUpper()]))
				strE = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["ralt".ToUpper()]))
				strE = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["talt".ToUpper()]))
				strE = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["altrnt1".ToUpper()]))
				strE = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["altrnt2".ToUpper()]))
				strE = el.InnerText;
			
			flightData.RALT = strE;
		}
		/// <summary>
		/// AirCompany is AOARCID, or AOOPR when AOARCID is empty. OPR is written only when its tag
		/// is present and is otherwise left unchanged.
		/// </summary>
		private void FillAircompany(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["aoarcid".ToUpper()]))
				str = el.InnerText;

			if (string.IsNullOrEmpty(str))
				if (!object.ReferenceEquals(null, el = baseNode["aoopr".ToUpper()]))
					str = el.InnerText;

			flightData.AirCompany = str;

			if (!object.ReferenceEquals(null, el = baseNode["opr".ToUpper()]))
			{
				str = el.InnerText;
				flightData.OPR = str;
			}
		}
		/// <summary>
		/// Equipment joins CEQPT and SEQPT with "/". For example, "SDFGRY" and "S" give "SDFGRY/S",
		/// and a missing CEQPT gives "/S". COM and NAV are set only when their tags exist.
		/// </summary>
		private void FillEquipment(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["ceqpt".ToUpper()]))
				str = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["seqpt".ToUpper()]))
				str += "/" + el.InnerText;
			flightData.Equipment = str;
			if (!object.ReferenceEquals(null, el = baseNode["com".ToUpper()]))
			{
				str = el.InnerText;
				flightData.COM = str;
			}

			if (!object.ReferenceEquals(null, el = baseNode["nav".ToUpper()]))
			{
				str = el.InnerText;
				flightData.NAV = str;
			}
		}
		/// <summary>
		/// EUR is the EUR text, or the empty string when the tag is absent.
		/// </summary>
		private void FillEUR(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["eur".ToUpper()]))
				str = el.InnerText;

			flightData.EUR = str;
		}
		/// <summary>
		/// FIO is filled from the SPLC tag.
		/// </summary>
		private void FillFIO(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["splc".ToUpper()]))
				str = el.InnerText;

			flightData.FIO = str;
		}
		/// <summary>
		/// PER is the PER text, or the empty string when the tag is absent.
		/// </summary>
		private void FillPER(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["per".ToUpper()]))
				str = el.InnerText;

			flightData.PER = str;
		}
		/// <summary>
		/// COMMENT replaces RMK when both are present.
		/// </summary>
		private void FillRMK(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["rmk".ToUpper()]))
				str = el.InnerText;
			if (!object.ReferenceEquals(null, el = baseNode["comment".ToUpper()]))
				str = el.InnerText;

			flightData.RMK = str;
		}
		/// <summary>
		/// SEL is the SEL text, or the empty string when the tag is absent.
		/// </summary>
		private void FillSEL(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["sel".ToUpper()]))
				str = el.InnerText;

			flightData.SEL = str;
		}
		/// <summary>
		/// STS is the STS text, or the empty string when the tag is absent.
		/// </summary>
		private void FillSTS(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["sts".ToUpper()]))
				str = el.InnerText;

			flightData.STS = str;
		}
		/// <summary>
		/// TYP is set to the empty string whatever the input.
		/// </summary>
		private void FillTYP(FlightInfo flightData, XmlElement baseNode)
		{
			string str = "";
			flightData.TYP = str;
		}
		/// <summary>
		/// VRLCode is the SSRCODE text, or the empty string when the tag is absent.
		/// </summary>
		private void FillVRLCode(FlightInfo flightData, XmlElement baseNode)
		{
			XmlElement el;
			string str = "";
			if (!object.ReferenceEquals(null, el = baseNode["ssrcode".ToUpper()]))
				str = el.InnerText;
			flightData.VRLCode = str;
		}
		private void FillVRLEquipment(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP необработоно
			string str = "";
			// VRLEquipment is set to the empty string whatever the input.
			flightData.VRLEquipment = str;
		}
		/// <summary>
		/// IsChange is set to false whatever the input.
		/// </summary>
		private void FillIsChange(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			flightData.IsChange = false;
		}
		/// <summary>
		/// IsRPL is set to false whatever the input, even when the telegram type is RPL.
		/// </summary>
		private void FillIsRPL(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			flightData.IsRPL = false;
		}
		private void FillText(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP необработоно
			string str = "";
			// Text is set to the empty string, so the original message is not kept.
			flightData.Text = str;
		}
		/// <summary>
		/// IsOutgoing is set to false whatever the input.
		/// </summary>
		private void FillIsOutgoing(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			flightData.IsOutgoing = false;
		}
		private void FillKey(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			flightData.Key = 0m;
		}
		private void FillLCE(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			string str = "";
			// LCE is set to the empty string whatever the input.
			flightData.LCE = str;
		}
		private void FillMIN(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR			
			string str = "";
			// MIN is set to the empty string whatever the input.
			flightData.MIN = str;
		}
		/// <summary>
		/// Writes nothing.
		/// </summary>
		private void FillModTime(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
		}
		private void FillORGN(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			string str = "";
			// ORGN is set to the empty string whatever the input.
			flightData.ORGN = str;
		}
		private void FillPlanState(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			string str = "";
			// The string is empty, so PlanState keeps its current value.
			if (str.Length > 0)
				flightData.PlanState = str[0];
		}
		private void FillPointIn(FlightInfo flightData, XmlElement baseNode)
		{
			// FillEET has set PointIn from the EET list; it is kept.
		}
		private void FillPointOut(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			string str = "";
			// PointOut is set to the empty string whatever the input.
			flightData.PointOut = str;
		}
		private void FillProfile(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			string str = "";
			// Profile is set to the empty string whatever the input.
			flightData.Profile = str;
		}
		private void FillRAZR(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			string str = "";
			// RAZR is set to the empty string whatever the input.
			flightData.RAZR = str;
		}
		private void FillRelativeTimeIn(FlightInfo flightData, XmlElement baseNode)
		{
			// FillEET has set RelativeTimeIn together with TimeIn; it is kept.
		}
		private void FillRTF(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			string str = "";
			// RTF is set to the empty string whatever the input.
			flightData.RTF = str;
		}
		private void FillRTG(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			string str = "";
			// RTG is set to the empty string whatever the input.
			flightData.RTG = str;
		}
		/// <summary>
		/// Writes nothing; TimeIn stays as FillEET set it.
		/// </summary>
		private void FillTimeIn(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP необработоно
		}
		private void FillTRE(FlightInfo flightData, XmlElement baseNode)
		{
			//ADEXP кладет свои данные, не интересующие UPR
			string str = "";
			// TRE is set to the empty string whatever the input.
			flightData.TRE = str;
		}
	}	
}
