using System.ComponentModel;
using System.Drawing;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Класс для редактирования объекта 
  /// </summary>
  public class CollapseFontConverter : FontConverter
  {
    /// <summary>
    /// Returning false hides the expandable Font sub-properties in a property grid.
    /// </summary>
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return false;
    }
  }
}
