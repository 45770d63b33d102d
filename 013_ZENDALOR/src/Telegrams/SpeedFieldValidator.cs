/*
 * Accepts every SpeedField; Validate ignores its argument, even when null, and always returns a
 * new ValidateResult constructed with true.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR.Telegrams
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class SpeedFieldValidator : FieldValidator<SpeedField>
	{
		public override ValidateResult Validate(SpeedField field)
		{
			return new ValidateResult(true);
		}

		#region Constructors
		public SpeedFieldValidator() { }
		#endregion
	}
}
