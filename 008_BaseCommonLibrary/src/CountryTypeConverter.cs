/*
 * Builds two lazily cached, sorted string lists, one of region display names and one of
 * upper-cased text encoding names, and offers them as standard values through two StringConverter
 * subclasses. Each list is filled on its first read, and the same instance is then returned to
 * every converter. Country names are only suggestions, so free text is still allowed, while
 * encodings must be picked from the list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace BaseCommonLibrary
{
  public static class Country
  {
    private static List<string> _countrys;
    public static List<string> Countrys
    {
      get
      {
        if (ReferenceEquals(null, _countrys))
        {
          _countrys = new List<string>();
          var cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
          foreach (var c in cultures)
          {
            try
            {
              // The region is built from the culture's KeyboardLayoutId. Cultures whose id
              // RegionInfo rejects are skipped by the empty catch, and Contains keeps one entry
              // for a display name shared by several cultures.
              var displayCountryName = new RegionInfo(c.KeyboardLayoutId).DisplayName;
              if (!_countrys.Contains(displayCountryName)) _countrys.Add(displayCountryName);
            }
            catch
            {
            }
          }
          _countrys.Sort();
        }
        return _countrys;
      }
    }
  }

  public class CountrysTypeConverter : StringConverter
  {
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return false;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      return new StandardValuesCollection(Country.Countrys);
    }
  }


  public static class Encodings
  {
    private static List<string> _encodings;
    public static List<string> EncodingsList
    {
      get
      {
        if (ReferenceEquals(null, _encodings))
        {
          _encodings = new List<string>();
          foreach (var en  in System.Text.Encoding.GetEncodings())
          {
            _encodings.Add(en.Name.ToUpper());
          }
          _encodings.Sort();
          // The blank entry is inserted after sorting so that it stays first, which gives the
          // exclusive encoding list a way to choose no encoding.
          _encodings.Insert(0,"");
        }
        return _encodings;
      }
    }
  }

  public class EncodingsTypeConverter : StringConverter
  {
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return true;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      return new StandardValuesCollection(Encodings.EncodingsList);
    }
  }
}
