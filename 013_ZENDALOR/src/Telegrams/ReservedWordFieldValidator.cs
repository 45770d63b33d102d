/*
 * Accepts every ReservedWordField unconditionally; Validate does not look at the argument, null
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
	public class ReservedWordFieldValidator : FieldValidator<ReservedWordField>
	{
		public override ValidateResult Validate(ReservedWordField field)
		{
			return new ValidateResult(true);
		}

		#region Constructors
		public ReservedWordFieldValidator() { }
		#endregion
	}
}
