using System;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Генератор чисел, распределенных по закону Эрланга
  /// </summary>
  public class ErlangRandomizer : ExponentialRandomizer
  {
    /// <summary>
    /// Параметр k
    /// </summary>
    protected int _k = 1;

    /// <summary>
    /// Конструктор
    /// </summary>
    public ErlangRandomizer()
      : base()
    {
    }

    /// <summary>
    /// Имя закона распределения
    /// </summary>
    public override string DistributionLawName
    {
      get { return "Эрланга"; }
    }

    /// <summary>
    /// Параметр k
    /// </summary>
    public int K
    {
      get { return _k; }
      set
      {
        if (value < 1)
          throw new Exception("Параметр K должен быть больше 0.");
        if (_k != value)
          _k = value;
      }
    }

    /// <summary>
    /// Возвращает следующее сгенерированное значение
    /// </summary>
    public override double Next()
    {
      // Sum of K independent exponential draws with the same Lambda; K is at least 1 so at least
      // one draw is made.
      double r = 0;

      for (int i = 0; i < _k; i++)
        r += base.Next();

      return r;
    }
  }
}
