using System;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Генератор случайных величин, распределенных по закону Пуассона
  /// </summary>
  public class PoissonRandomizer : Randomizer
  {
    /// <summary>
    /// Параметр "а"
    /// </summary>
    protected double _a = 1;
    /// <summary>
    /// Максимальное значение k
    /// </summary>
    protected int _maxK = 15;

    /// <summary>
    /// Конструктор
    /// </summary>
    public PoissonRandomizer()
      : base()
    {
    }

    /// <summary>
    /// Имя закона распределения
    /// </summary>
    public override string DistributionLawName
    {
      get { return "Пуассона"; }
    }

    /// <summary>
    /// Параметр "а"
    /// </summary>
    public double A
    {
      get { return _a; }
      set
      {
        // A must be strictly positive; zero or negative is rejected with ArgumentException.
        if (value <= 0)
          throw new ArgumentException("Параметр \"a\" должен быть больше 0.");
        if (_a != value)
          _a = value;
      }
    }

    /// <summary>
    /// Максимальное значение k
    /// </summary>
    public int MaxK
    {
      get { return _maxK; }
      set
      {
        if (value < 1)
          throw new Exception("Параметр K должен быть больше 0.");
        if (_maxK != value)
          _maxK = value;
      }
    }

    /// <summary>
    /// Возвращает следующее сгенерированное значение
    /// </summary>
    public override Double Next()
    {
      return GetValue(_randomizer.NextDouble());
    }

    /// <summary>
    /// Возвращает значение распределения при условии, что значение вероятности равно r
    /// </summary>
    /// <param name="r">вероятность</param>
    /// <returns>значение распределения</returns>
    public override double GetValue(double r)
    {
      // Walks cumulative Poisson probabilities a^k e^(-a) / k! until r lands in the k-th interval.
      int k = 0;
      double temp = 0;

      // Results are capped at MaxK; with A 1 and MaxK 15 the cut-off tail is negligible, but a
      // larger A leaves more mass there.
      for (; k < _maxK; k++)
      {
        //"факториал"
        double k_f = 1;
        // Factorial is rebuilt for each k; as a double it stays finite for k well beyond the
        // default MaxK.
        for (int i = 1; i <= k; i++)
          k_f *= i;

        // With A 1, k 0 gives about 0.368 and k 1 also about 0.368, so r 0.5 returns 1.
        var p = (Math.Pow(_a, k) / k_f) * (Math.Exp(-_a));

        if (r >= temp && r <= temp + p)
          break;

        temp += p;
      }

      return k;
    }
  }
}
