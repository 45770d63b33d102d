/*
 * Builds numbered parameter strings from a base string and keeps them alongside a list of value
 * strings that the CForm classes append to.
 */
using System.Collections.Generic;

namespace DraviTia
{
	public class ZENDALORFormBaseText
	{
		#region Data
		public int				RepeatCount		{ get; set; }
		public int				_second			{ get; set; }
		public string			_baseStr		{ get; set; }
		public string			_name			{ get; set; }
		public string			_time01			{ get; set; }
		public string			_time02			{ get; set; }

		public List<string>		_params;
		public List<string>		_values;
		#endregion
		#region constructors
		public ZENDALORFormBaseText()
		{
			_params				= new List<string>();
			_values				= new List<string>();
			SetNTT("name01", "time01", "time02");
		}
		/// <summary>
		/// SetBNS runs before SetNTT, so _params is filled before the placeholder name and times
		/// are set.
		/// </summary>
		public ZENDALORFormBaseText(string b, int n, int s)
		{
			_params				= new List<string>();
			_values				= new List<string>();
			SetBNS(b, n, s);
			SetNTT("name01", "time01", "time02");
		}
		#endregion
		public void			SetBNS(string b, int n, int s)
		{
			RepeatCount			= n;
			_second				= s;
			_baseStr			= b;
			MakeString();
		}
		public void			SetNTT(string n, string t1, string t2)
		{
			_name				= n;
			_time01				= t1;
			_time02				= t2;
		}
		public void			MakeString()
		{
			// For base 'p', n 2 and s 3, this adds 'p1.3<' and 'p2.3<'. With n 0, as in the
			// default constructor, nothing is added, and a repeated call appends again.
			for (int a = 1; a < RepeatCount + 1; a++)
			{
				string b		= _baseStr + a.ToString() + "." + _second.ToString() + "<";
				_params.Add(b);
			}
		}
	}
}
