using System;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Outcome of a validation: whether it passed and, when it did not, the message to show.
	/// </summary>
	[Serializable]
	public class ValidateResult
	{
		public ValidateResult(bool ok) : this(ok, "") { }

		public ValidateResult(bool ok, string message)
		{
			Ok = ok;
			Message = message;
		}

		public ValidateResult(ValidateResult other) : this(other.Ok, other.Message) { }

		public bool Ok { get; set; }

		public string Message { get; set; }
	}//public class ValidateResult
}//namespace BaseCommonLibrary
