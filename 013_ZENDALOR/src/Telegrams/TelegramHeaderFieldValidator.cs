/*
 * Accepts any TelegramHeaderField without inspecting it; Validate returns a new ValidateResult
 * built from true, also for a null argument.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR.Telegrams
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class TelegramHeaderFieldValidator : FieldValidator<TelegramHeaderField>
	{
		public override ValidateResult Validate(TelegramHeaderField field)
		{
			return new ValidateResult(true);
		}

		#region Constructors
		public TelegramHeaderFieldValidator() { }
		#endregion
	}
}
