/*
 * Carries the settings of one report element: form, element and date type codes, a date range and
 * a year pair, on/off flags for five views, and the ElementStat items chosen for it. ElementStat
 * holds an id with Russian and Latin names and codes.
 */
using System;
using System.Collections.Generic;

namespace DraviTia
{
	public class ElementClass
	{
		#region Data
		public int _ElementFormType { get; set; }
		public int _ElementType { get; set; }
		public int _ElementDateType { get; set; }
		public DateTime FlyDate1 { get; set; }
		public DateTime FlyDate2 { get; set; }
		public int _year1 { get; set; }
		public int _year2 { get; set; }
		public int _isTable { get; set; }
		public int _isCol { get; set; }
		public int _isBar { get; set; }
		public int _isPie { get; set; }
		public int _isLine { get; set; }
		public List<ElementStat> _selectedElements;
		#endregion
		#region Constructors
		/// <summary>
		/// Dates start at DateTime(0), which is DateTime.MinValue. The flags use 1 for on, so
		/// table, column, bar and pie start on and line starts off.
		/// </summary>
		public ElementClass(int formType, int elementType, int dateType)
		{
		_ElementFormType		= formType;
		_ElementType			= elementType;
		_ElementDateType		= dateType;
		FlyDate1				= new DateTime(0);
		FlyDate2				= new DateTime(0);
		_year1					= 0;
		_year2					= 0;
        _isTable                = 1;
        _isCol                  = 1;
        _isBar                  = 1;
        _isPie                  = 1;
        _isLine                 = 0;
		_selectedElements		= new List<ElementStat>();
		}
		#endregion

	}
	public class ElementStat
	{
		#region Data
		public string		nameLat		{ get; set;	}
		public string		nameRus		{ get; set; }
		public string		codeRus		{ get; set; }
		public string		codeLat		{ get; set; }
		public int			id			{ get; set;	}
		#endregion
		#region Constructor
		/// <summary>
		/// The Russian string comes before the Latin one, so swapping the arguments silently swaps
		/// the languages.
		/// </summary>
		public ElementStat(int _id, string _strR, string _strL, string _str4R, string _str4L)
		{
			nameRus				= _strR;
			nameLat				= _strL;
			codeRus				= _str4R;
			codeLat				= _str4L;
			id					= _id;
		}
		#endregion
	}
}
