/*
 * Option enums for the RTF writer: paper, images, alignment, font styles, borders, two-in-one
 * brackets and vertical cell alignment. PaperSize, PaperOrientation, ImageFileType,
 * HeaderFooterType and AlignVertical start at 1, so their default value 0 matches no member.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace BaseCommonLibrary.RtfWriter
{
	public enum PaperSize
	{
		Letter = 1,
		A4 = 2,
		A3 = 3
	}

	public enum PaperOrientation
	{
		Portrait = 1,
		Landscape = 2
	}

	public enum ImageFileType
	{
		Jpg = 1,
		Gif = 2,
		Png = 3
	}

	public enum Align
	{
		None = 0,
		Left = 1,
		Right = 2,
		Center = 3,
		FullyJustify = 4,
		Distributed = 5
	}

	/// <summary>
	/// The values are separate bits, so styles combine bitwise, for example Bold | Italic = 3;
	/// without a Flags attribute, such a combination prints as the number 3.
	/// </summary>
	public enum FontStyleFlag
	{
		Bold = 0x00000001,
		Italic = 0x00000002,
		Underline = 0x00000004,
		Super = 0x00000008,
		Sub = 0x00000010,
		Scaps = 0x00000020,
		Strike = 0x00000040
	}

	/// <summary>
	/// Inside BaseCommonLibrary.RtfWriter this Direction hides BaseCommonLibrary.Direction, so the
	/// outer enum needs its full name here.
	/// </summary>
	public enum Direction
	{
		Top = 0,
		Right = 1,
		Bottom = 2,
		Left = 3
	}

	/// <summary>
	/// This enum has no access modifier, so it is internal to the assembly.
	/// </summary>
	enum HeaderFooterType
	{
		Header = 1,
		Footer = 2
	}

	public enum BorderStyle
	{
		None = 0,
		Single = 1,
		Dotted = 2,
		Dashed = 3,
		Double = 4
	}

	public enum TwoInOneStyle
	{
		NotEnabled = 0,
		None = 1,
		Parentheses = 2,
		SquareBrackets = 3,
		AngledBrackets = 4,
		Braces = 5
	}

	public enum AlignVertical
	{
		Top = 1,
		Middle = 2,
		Bottom = 3
	}
}
