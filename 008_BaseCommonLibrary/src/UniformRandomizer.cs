using System;
using System.ComponentModel;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Генератор случайных величин, распределенных по равномерному закону
  /// </summary>
  public class UniformRandomizer : Randomizer
  {
    /// <summary>
    /// Минимальное значение
    /// </summary>
    protected double _min;
    /// <summary>
    /// Максимальное значение
    /// </summary>
    protected double _max = 1000;

    /// <summary>
    /// Конструктор
    /// </summary>
    public UniformRandomizer()
      : base()
    {
    }

    /// <summary>
    /// Имя закона распределения
    /// </summary>
    public override string DistributionLawName
    {
      get { return "Равномерный"; }
    }

    /// <summary>
    /// Минимальное значение
    /// </summary>
    [RefreshProperties(RefreshProperties.All)]
    public double Min
    {
      get { return _min; }
      set
      {
        // Setting Min above Max swaps them, so Min never exceeds Max.
        if (_min != value)
        {
          // With Max 1000, setting Min to 1500 leaves Min 1000 and Max 1500.
          if (value > _max)
          {
            _min = _max;
            _max = value;
          }
          else
            _min = value;
        }
      }
    }

    /// <summary>
    /// Максимальное значение
    /// </summary>
    [RefreshProperties(RefreshProperties.All)]
    public double Max
    {
      get { return _max; }
      set
      {
        if (_max != value)
        {
          // Setting Max below Min swaps them in the same way; RefreshProperties makes a property
          // grid reread both.
          if (value < _min)
          {
            _max = _min;
            _min = value;
          }
          else
            _max = value;
        }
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
      // Linear map of r from [0, 1) onto [Min, Max): r 0.25 with Min 0 and Max 1000 gives 250.
      return (_max - _min) * r + _min;
    }
  }
}
