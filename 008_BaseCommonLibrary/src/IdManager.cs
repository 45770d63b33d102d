/*
 * Hands out strings that are unique among all those already issued by one instance, adding a
 * counter to repeated requests. The shared static instance lets separate callers draw from one
 * pool, as StartupTask does for thread names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Управление идентификаторами
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(ExpandConverter))]
  public class IdManager
  {
    /// <summary>
    /// Общий
    /// </summary>
    private static IdManager _common = new IdManager();
    /// <summary>
    /// Общий
    /// </summary>
    public static IdManager Common
    {
      get { return IdManager._common; }
    }
    
    /// <summary>
    /// Идентификаторы
    /// </summary>
    private List<string> _ids = new List<string>();

    /// <summary>
    /// Конструктор
    /// </summary>
    public IdManager()
    {
    }

    /// <summary>
    /// Возвращает уникальную строку
    /// </summary>
    public string GetId(string value)
    {
      if (String.IsNullOrEmpty(value))
        throw new ArgumentException("Значение не может быть пустым", "value");
      // The value itself is tried first, then "value - 1", "value - 2" and so on. Asking for
      // "Task" three times yields "Task", "Task - 1", "Task - 2".
      string result = value;
      var index = 1;
      // The lock keeps the lookup and the add together, so two threads cannot both receive the
      // same string.
      lock (_ids)
      {
        while (_ids.Contains(result))
          result = String.Format("{0} - {1}", value, index++);
        _ids.Add(result);
      }
      return result;
    }
  }
}
