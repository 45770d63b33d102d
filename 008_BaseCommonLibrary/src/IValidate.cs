namespace BaseCommonLibrary
{
	/// <summary>
	/// Интерфейс для проверки корректности и целосности объекта
	/// </summary>
	public interface IValidate
	{
		//Результаты проверки
		ValidateResult IsValidate { get; }

		// Проверка данных
		ValidateResult Validate();
	}
}
