namespace Authentication
{
	/// <summary>
	/// Result of LoginForm.CheckNameIsValid. Good, Spaces and MinorFlaw are accepted (the last two
	/// after a question); the rest are refused.
	/// </summary>
	public enum NameStatus
	{
		/// <summary>Letters, digits 0-9 and '_' only.</summary>
		Good,
		/// <summary>Whitespace inside the name.</summary>
		Spaces,
		/// <summary>A dash, dot, quote, bracket, mathematical or other sign.</summary>
		MinorFlaw,
		/// <summary>Sentence punctuation: , ; : ! ? …</summary>
		ContainsPunctuaion,
		/// <summary>A digit or number that is not one of 0-9.</summary>
		ContainsWrongDigit,
		/// <summary>A control or invisible character, or one of the XML markup characters &lt; &gt; &amp;.</summary>
		ReservedSymbol,
		/// <summary>The name starts or ends with whitespace.</summary>
		WhitespaceInNameEnd
	}
}
