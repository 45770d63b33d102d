/*
 * Recognizes a route selector written between slashes, with an optional trailing number. Search
 * and parse share one pattern, and SearchField reports where the route group starts. ParseField
 * stores the route group. If a number follows, it also stores it as RealRouteNumber.
 */
using System;
using System.Text.RegularExpressions;
using BaseCommonLibrary;

namespace ZENDALOR
{
	/// <summary>
	/// Flight plan selected route number
	/// </summary>
	[Serializable]
	public class RouteField : Field
	{
		/// <summary>
		/// -1 means no trailing number was captured or it could not be parsed.
		/// </summary>
		private int _realRouteNumber = -1;

		public RouteField()
		{
		}

		#region Properties

		public int RealRouteNumber
		{
			get { return _realRouteNumber; }
		}

		#endregion

		#region Protected member functions

		protected override Regex CreateParseRegex(Settings settings)
		{
			// The code is the Cyrillic М with optional Р and А, then an optional one- or two-digit
			// number. A number after the closing slash counts only if whitespace follows it:
			// "/МА2/ 3 " yields 3.
			return new Regex(@"\s*(?<route>/(?<routeCode> МР?А?)(?<routeNumber> \d{1,2})?/(\s*(?<realRouteNumber> \d+)\s+)?)", RegexOptions);
		}
		protected override Regex CreateSearchRegex(Settings settings)
		{
			return CreateParseRegex(settings);
		}
		protected override int SearchField(Settings settings, Regex searchRegex, string text, int startIndex, int length)
		{
			Match match = searchRegex.Match(text, startIndex, length);
			if (match.Success && match.Groups["route"].Success)
			{
				return match.Groups["route"].Index;
			}
			return -1;
		}
		protected override void ParseField(Settings settings, Regex parseRegex, string text, int startIndex, int length)
		{
			// Reset first so that a match without a trailing number reports -1, not an earlier
			// result.
			_realRouteNumber = -1;
			Match match = parseRegex.Match(text, startIndex, length);

			if (match.Success)
			{
				Group groupRoute = match.Groups["route"];
				Group groupRouteCode = match.Groups["routeCode"];
				Group groupRouteNumber = match.Groups["routeNumber"];
				Group groupRealRouteNumber = match.Groups["realRouteNumber"];

				_value = groupRoute.Value;
				_startIndex = groupRoute.Index;
				_length = groupRoute.Length;

				// TryParse leaves 0 on failure, for example on a digit run too long for an int, so
				// -1 is set explicitly.
				if (groupRealRouteNumber.Success && groupRealRouteNumber.Length > 0)
					if (!Int32.TryParse(groupRealRouteNumber.Value, out _realRouteNumber))
						_realRouteNumber = -1;
			}
		}

		#endregion
	}
}
