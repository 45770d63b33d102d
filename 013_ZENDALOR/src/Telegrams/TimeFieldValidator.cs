/*
 * Validation for TimeField that always passes; Validate ignores the field, even a null one, and
 * returns a ValidateResult built from true.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR.Telegrams
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class TimeFieldValidator : FieldValidator<TimeField>
	{
		public override ValidateResult Validate(TimeField field)
		{
			return new ValidateResult(true);
		}

		#region Constructors
		public TimeFieldValidator() { }
		#endregion
	}
}
