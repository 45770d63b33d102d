using System;
using System.ComponentModel;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Результат сравнения для свойства
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(EnumTypeConverter))]
	public enum CompareResultsType
	{
		/// <summary>
		/// Says which list holds the object and, if both do, whether the two are equal.
		/// </summary>
		[Description(""), Attachment("")]
		NotExistInSecondList, //нет в втором списке

		[Description(""), Attachment("")]
		NotExistInFirstList, //отсутсвтует в первоначальном списке

		[Description(""), Attachment("")]
		ExistInBothListButNotEquals, //есть в обоих списках, но не равны
		
		[Description(""), Attachment("")]
		ExistInBothListAndEquals //есть в обоих списках и равны
	}
}
