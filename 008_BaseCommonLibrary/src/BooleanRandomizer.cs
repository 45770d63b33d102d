using System;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Генератор случайных булевских значений
  /// </summary>
  public class BooleanRandomizer
  {
    /// <summary>
    /// Вероятность истины
    /// </summary>
    protected double _trueProbability;
    /// <summary>
    /// Генератор псевдослучайных чисел
    /// </summary>
    protected Random _randomizer;
    /// <summary>
    /// Конструктор
    /// </summary>
    public BooleanRandomizer()
    {
      // Seeding from the clock means instances created within the same tick get the same sequence.
      _randomizer = new Random((int)((DateTime.Now.Ticks) % int.MaxValue));
    }
    /// <summary>
    /// Вероятность истины[0, 1]
    /// </summary>
    public double TrueProbability
    {
      get { return _trueProbability; }
      set
      {
        // Only [0, 1] is accepted; the value is unchanged when the check throws.
        if (value < 0 || value > 1)
          throw new Exception("Параметр TrueProbability должен принимать значения [0, 1].");
        _trueProbability = value;
      }
    }
    /// <summary>
    /// Возвращает следующее сгенерированное значение
    /// </summary>
    public bool Next()
    {
      // The exact ends skip the generator so 0 never yields true and 1 always yields true.
      if (_trueProbability == 0)
        return false;
      if (_trueProbability == 1)
        return true;
      
      // NextDouble is in [0, 1), so the chance of true equals TrueProbability.
      return _randomizer.NextDouble() < _trueProbability;
    }
  }
}
