namespace BaseCommonLibrary
{
	/// <summary>
	/// Checks a proposed value before it is assigned to the named property.
	/// </summary>
	public interface IValidateProperty
	{
		/// <summary>
		/// Проверка на корректность значения свойства
		/// </summary>
		ValidateResult ValidateProperty(string propertyName, object newValue);
	}
}
