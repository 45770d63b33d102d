/*
 * Accepts any PointField without inspecting it; Validate returns a new ValidateResult built from
 * true, also for a null argument.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR.Telegrams
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class PointFieldValidator : FieldValidator<PointField>
	{
		public override ValidateResult Validate(PointField field)
		{
			return new ValidateResult(true);
		}

		#region Constructors
		public PointFieldValidator() { }
		#endregion
	}
}
