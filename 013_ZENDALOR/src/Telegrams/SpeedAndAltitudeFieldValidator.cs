/*
 * Validates SpeedAndAltitudeField by accepting it always: Validate never reads the field, null
 * included, and returns a ValidateResult built from true.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR.Telegrams
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class SpeedAndAltitudeFieldValidator : FieldValidator<SpeedAndAltitudeField>
	{
		public override ValidateResult Validate(SpeedAndAltitudeField field)
		{
			return new ValidateResult(true);
		}

		#region Constructors
		public SpeedAndAltitudeFieldValidator() { }
		#endregion
	}
}
