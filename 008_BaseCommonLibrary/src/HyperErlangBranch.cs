using System;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Ветвь гиперэрланговского распределения 
  /// </summary>
  public class HyperErlangBranch : HyperexponentialBranch
  {
    /// <summary>
    /// Параметр k
    /// </summary>
    protected int _k = 1;

    /// <summary>
    /// Конструктор
    /// </summary>
    public HyperErlangBranch()
      : base()
    {
    }
    /// <summary>
    /// Параметр k
    /// </summary>
    public int K
    {
      get { return _k; }
      set
      {
        // K is the number of exponential stages summed for this branch, at least 1.
        if (value < 1)
          throw new Exception("Параметр K должен быть больше 0.");
        if (_k != value)
          _k = value;
      }
    }

    /// <summary>
    /// Возвращает строковое представление объекта
    /// </summary>
    /// <returns>Строковое представление объекта</returns>
    public override string ToString()
    {
      return "Ветвь гиперэрланговского распределения.";
    }
  }
}
