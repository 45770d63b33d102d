using System;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Генератор случайных величин, распределенных по экспоненциальному закону
  /// </summary>
  public class ExponentialRandomizer : Randomizer
  {
    /// <summary>
    /// Параметр лямбда
    /// </summary>
    protected double _lambda = 1;

    /// <summary>
    /// Конструктор
    /// </summary>
    public ExponentialRandomizer()
      : base()
    {
    }

    /// <summary>
    /// Имя закона распределения
    /// </summary>
    public override string DistributionLawName
    {
      get { return "Экспоненциальный"; }
    }

    /// <summary>
    /// Параметр лямбда
    /// </summary>
    public double Lambda
    {
      get { return _lambda; }
      set
      {
        // Values below _delta are rejected, so Lambda is never zero or negative and the division
        // below stays finite.
        if (value < _delta)
          throw new Exception("Параметр Lambda должен быть больше 0 на _delta. При необходимости измените _delta.");
        if (_lambda != value)
          _lambda = value;
      }
    }

    /// <summary>
    /// Возвращает следующее сгенерированное значение
    /// </summary>
    public override double Next()
    {
      return GetValue(_randomizer.NextDouble());
    }

    /// <summary>
    /// Возвращает значение распределения при условии, что значение вероятности равно r
    /// </summary>
    /// <param name="r">вероятность</param>
    /// <returns>значение распределения</returns>
    public override Double GetValue(Double r)
    {
      // Maps r from [0, 1) onto [_delta, 1) so Log never sees zero; with _delta 0.0001 and Lambda
      // 1 the largest result is about 9.21.
      r = _delta + (1 - _delta) * r;
      // Inverse of the exponential distribution function: r 0.5 with Lambda 2 gives about 0.347.
      return -Math.Log(r) / _lambda;    
    }
  }
}
