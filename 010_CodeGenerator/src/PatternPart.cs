using System;

namespace CodeGenerator {
	#region PatternPart

	/// <summary>
	/// PatternPart
	/// </summary>
	[Serializable]
	public class PatternPart {

		#region Fields

		/// <summary>
		/// True when Text holds a placeholder name without its dollar signs, false when it holds
		/// literal text.
		/// </summary>
		private bool _parameter;
		private string _text;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the Parameter.
		/// </summary>
		/// <value>The Parameter.</value>
		public bool Parameter {
			get {
				return _parameter;
			}
			set {
				_parameter = value;
			}
		}

		/// <summary>
		/// Gets or sets the Text.
		/// </summary>
		/// <value>The Text.</value>
		public string Text {
			get {
				return _text;
			}
			set {
				_text = value;
			}
		}

		#endregion

	}

	#endregion
}
