/*
 * Accepts every ZoneField; Validate ignores its argument, even when null, and always returns a new
 * ValidateResult constructed with true.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR.Telegrams
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class ZoneFieldValidator : FieldValidator<ZoneField>
	{
		public override ValidateResult Validate(ZoneField field)
		{
			return new ValidateResult(true);
		}

		#region Constructors
		public ZoneFieldValidator() { }
		#endregion
	}
}
