/*
 * Validates a MagneticBearingField by accepting it always: Validate never reads the field, even
 * when null, and returns ValidateResult built from true.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR.Telegrams
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class MagneticBearingFieldValidator : FieldValidator<MagneticBearingField>
	{
		public override ValidateResult Validate(MagneticBearingField field)
		{
			return new ValidateResult(true);
		}

		#region Constructors
		public MagneticBearingFieldValidator() { }
		#endregion
	}
}
