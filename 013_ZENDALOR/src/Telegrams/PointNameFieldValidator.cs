/*
 * Validates PointNameField by always accepting it: the field is never read, and Validate returns
 * ValidateResult(true).
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;
using System.Xml.Serialization;

namespace ZENDALOR.Telegrams
{
	[Serializable]
	[TypeConverter(typeof(ExpandConverter))]
	public class PointNameFieldValidator : FieldValidator<PointNameField>
	{
		public override ValidateResult Validate(PointNameField field)
		{
			return new ValidateResult(true);
		}

		#region Constructors
		public PointNameFieldValidator() { }
		#endregion
	}
}
