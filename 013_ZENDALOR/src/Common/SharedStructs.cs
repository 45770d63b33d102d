/*
 * Defines shared enums: a colour set with Empty as the zero default, a nine-position alignment,
 * and a reason code for telegram updates.
 */
using System;
using System.ComponentModel;
using BaseCommonLibrary;

namespace ZENDALOR.Common
{
	[Serializable]
	public enum Color
	{
		Empty = 0,

		Blue = 1,

		Green = 2,

		Gray = 3,

		Brown = 4,

		Red = 5,

		Purple = 6,

		Orange = 7,

		Black = 8,
	}

	[Serializable]
	public enum ContentAlignment
	{
		/// <summary>
		/// Each position is its own power of two, with one hex digit per row: top uses the lowest
		/// digit, middle the next, and bottom the third.
		/// </summary>
		TopLeft = 0x01,
		TopCenter = 0x02,
		TopRight = 0x04,
		MiddleLeft = 0x10,
		MiddleCenter = 0x20,
		MiddleRight = 0x40,
		BottomLeft = 0x100,
		BottomCenter = 0x200,
		BottomRight = 0x400,
	}
}

namespace ZENDALOR
{
	[Serializable]
	[TypeConverter(typeof(EnumTypeConverter))]
	public enum TelegramUpdatedReason
	{
		TelegramTextChanged = 0,
		TelegramProcessStateChanged = 1,
	}
}
