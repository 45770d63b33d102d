/*
 * Int32 converter whose drop-down values come from the StandardValues list its user fills. An
 * empty list offers no values, and Exclusive restricts input only while the list is non-empty.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace BaseCommonLibrary
{
  public class Int32StandardValuesTypeConverter : Int32Converter
  {
    public Int32StandardValuesTypeConverter()
    {
      Exclusive = false;
      StandardValues = new List<int>();
    }
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return StandardValues.Count > 0;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return Exclusive && StandardValues.Count > 0;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      return new StandardValuesCollection(StandardValues);
    }

    public bool Exclusive { get; set; }
    public List<int> StandardValues { get; set; }
  }
}
