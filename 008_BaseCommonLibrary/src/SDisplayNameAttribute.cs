/*
 * Display-name attribute whose shown name can be prefixed at run time. SetPrefix always rebuilds
 * from the name given to the constructor, so a later prefix replaces an earlier one.
 */
using System.ComponentModel;

namespace BaseCommonLibrary
{
	public class SDisplayNameAttribute : DisplayNameAttribute
	{
		private string _realName;

		public SDisplayNameAttribute(string name)
			: base(name) 
		{
			_realName = name;
		}

		public override string DisplayName
		{
			get
			{
				return DisplayNameValue;
			}
		}

		public void SetPrefix(string prefix)
		{
			// For a name "Width", SetPrefix("a") gives "aWidth", and a later SetPrefix("b") gives
			// "bWidth", not "baWidth".
			DisplayNameValue = prefix + _realName;
		}
	}//public class SDisplayNameAttribute : DisplayNameAttribute
}//namespace BaseCommonLibrary
