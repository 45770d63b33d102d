/*
 * Splits template text into literal runs and $name$ markers, lists the marker names, and writes
 * the template out a given number of times with each marker filled from a per-name value list.
 * GetPatternParts is the shared tokenizer that GetPatternParameters and Generate both call. It
 * uses the one static regex built in the static constructor. Name and Text map to an XML attribute
 * and the element's text.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using System;

namespace CodeGenerator {
	#region Pattern

	/// <summary>
	/// Pattern
	/// </summary>
	[Serializable]
	public class Pattern {

		#region Fields

		private static Regex _findParameterRegex;
		private static RegexOptions _regexOptions;
		private string _name;
		private string _text;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes static members of the <see cref="Pattern" /> class.
		/// </summary>
		static Pattern() {
			_regexOptions = RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace | RegexOptions.Multiline;
			// IgnorePatternWhitespace drops the spaces inside the expression, so it matches a
			// dollar sign, one or more word characters and a dollar sign, with "name" capturing
			// the word between them.
			_findParameterRegex = new Regex(@"(?<parameter> \$(?<name> \w+)\$)", _regexOptions);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		/// <value>The Name.</value>
		[XmlAttribute("Name")]
		public string Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}

		/// <summary>
		/// Gets or sets the Text.
		/// </summary>
		/// <value>The Text.</value>
		[XmlText()]
		public string Text {
			get {
				return _text;
			}
			set {
				_text = value;
			}
		}

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Gets the pattern parts.
		/// </summary>
		/// <param name="pattern">The pattern.</param>
		/// <returns></returns>
		public static List<PatternPart> GetPatternParts(string pattern) {
			// textStart is where the text after the previous match begins; for "a$x$b" the match
			// is at index 1 with length 3, so "a" is added, then parameter "x", textStart becomes
			// 4, and the trailing "b" is added after the loop.
			int textStart = 0;
			List<PatternPart> ret = new List<PatternPart>();

			MatchCollection matches = _findParameterRegex.Matches(pattern);
			for (int i = 0; i < matches.Count; i++) {
				// Adjacent markers such as "$a$$b$" add no empty literal part between them.
				if (matches[i].Index > textStart) {
					ret.Add(new PatternPart() {
						Parameter = false,
						Text = pattern.Substring(textStart, matches[i].Index - textStart)
					});
				}

				ret.Add(new PatternPart() {
					Parameter = true,
					Text = matches[i].Groups["name"].Value
				});

				textStart = matches[i].Index + matches[i].Length;
			}

			if (pattern.Length > textStart) {
				ret.Add(new PatternPart() {
					Parameter = false,
					Text = pattern.Substring(textStart)
				});
			}

			return ret;
		}

		/// <summary>
		/// Gets the pattern parameters.
		/// </summary>
		/// <param name="pattern">The pattern.</param>
		/// <returns></returns>
		public static List<string> GetPatternParameters(string pattern) {
			List<PatternPart> patternParts = GetPatternParts(pattern);

			List<string> ret = new List<string>();
			foreach (PatternPart patternPart in patternParts) {
				if (!patternPart.Parameter) {
					continue;
				}

				string patternParamName = patternPart.Text;
				// Keeps names in first-seen order and skips repeats.
				if (!string.IsNullOrEmpty(patternParamName) && !ret.Contains(patternParamName)) {
					ret.Add(patternParamName);
				}
			}

			return ret;
		}

		/// <summary>
		/// Generates the given pattern.
		/// </summary>
		/// <param name="pattern">The pattern.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="count">The count.</param>
		/// <returns></returns>
		public static string Generate(string pattern, IDictionary<string, List<string>> parameters, int count) {
			StringBuilder ret = new StringBuilder();

			List<PatternPart> patternParts = GetPatternParts(pattern);

			// Iteration i writes the whole pattern once, taking the i-th value from each
			// parameter's list.
			for (int i = 0; i < count; i++) {
				foreach (PatternPart patternPart in patternParts) {
					if (!patternPart.Parameter) {
						ret.Append(patternPart.Text);
						continue;
					}

					// A name with no dictionary entry is written back as $name$, so the marker
					// stays in the output.
					if (!parameters.ContainsKey(patternPart.Text))
						ret.Append(string.Format("${0}$", patternPart.Text));
					else {
						List<string> paramValues = parameters[patternPart.Text];
						// A null list, or one shorter than count, makes that parameter write
						// nothing in every iteration, so no index goes out of range.
						if (!ReferenceEquals(null, paramValues) && paramValues.Count >= count) {
							ret.Append(paramValues[i]);
						}
					}
				}
			}

			return ret.ToString();
		}

		#endregion
	}

	#endregion
}
