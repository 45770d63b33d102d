using System;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Генератор случайных величин, распределенных по геометрическому закону
  /// </summary>
  public class GeometricRandomizer : Randomizer
  {
    /// <summary>
    /// Параметр р
    /// </summary>
    protected double _rho = 0.5;
    /// <summary>
    /// Максимальное значение k
    /// </summary>
    protected int _maxK = 15;

    /// <summary>
    /// Конструктор
    /// </summary>
    public GeometricRandomizer()
      : base()
    {
    }

    /// <summary>
    /// Имя закона распределения
    /// </summary>
    public override string DistributionLawName
    {
      get { return "Геометрический"; }
    }

    /// <summary>
    /// Параметр р
    /// </summary>
    public double Rho
    {
      get { return _rho; }
      set
      {
        // Rho must lie in [_delta, 1); at 1 the term (1 - Rho) would make every probability zero.
        if (value < _delta)
          throw new Exception("Параметр Rho должен быть больше 0 на _delta. При необходимости измените _delta.");
        if (value >= 1)
          throw new Exception("Параметр Rho должен быть меньше 1.");
        if (_rho != value)
          _rho = value;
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
      // Walks the cumulative probabilities Rho^k * (1 - Rho) until r falls inside the k-th
      // interval.
      int k = 0;
      double temp = 0;

      // The walk stops at MaxK, so any r beyond the covered mass returns MaxK; with Rho 0.5 and
      // MaxK 15 that tail is 0.5^15.
      for (; k < _maxK; k++)
      {
        var p = (Math.Pow(_rho, k)) * (1 - _rho);

        // With Rho 0.5, r 0.6 passes k 0 (0 to 0.5) and lands in k 1 (0.5 to 0.75), returning 1.
        if (r >= temp && r <= temp + p)
          break;

        temp += p;
      }

      return k;
    }
  }
}
