/*
 * Validates TelegramHeaderSenderInfoField by always accepting it: the field, even null, is never
 * read, and Validate returns a ValidateResult built from true.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR.Telegrams
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class TelegramHeaderSenderInfoFieldValidator : FieldValidator<TelegramHeaderSenderInfoField>
	{
		public override ValidateResult Validate(TelegramHeaderSenderInfoField field)
		{
			return new ValidateResult(true);
		}

		#region Constructors
		public TelegramHeaderSenderInfoFieldValidator() { }
		#endregion
	}
}
