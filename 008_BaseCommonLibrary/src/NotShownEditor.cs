using System.ComponentModel;
using System.Drawing.Design;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Editor that offers no edit button or drop-down in the property grid.
	/// </summary>
	public class NotShownEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.None;
		}
	}//public class NotShownEditor : UITypeEditor
}//namespace BaseCommonLibrary
