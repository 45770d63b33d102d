using System;
using System.ComponentModel;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Ветвь гиперэкспоненциального распределения
  /// </summary>
  public class HyperexponentialBranch
  {
    /// <summary>
    /// Вероятность
    /// </summary>
    protected double _probability;

    /// <summary>
    /// Генератор псевдослучайных чисел
    /// </summary>
    protected Random _randomizer;

    /// <summary>
    /// Параметр лямбда
    /// </summary>
    protected double _lambda = 1;

    /// <summary>
    /// Конструктор
    /// </summary>
    public HyperexponentialBranch()
    {
      // Each branch owns its own generator; the parent randomizer borrows it when this branch is
      // chosen.
      _randomizer = new Random(Guid.NewGuid().GetHashCode());
    }

    /// <summary>
    /// Генератор
    /// </summary>
    [Browsable(false)]
    public Random Randomizer
    {
      get { return _randomizer; }
    }

    /// <summary>
    /// Параметр лямбда
    /// </summary>
    public double Lambda
    {
      get { return _lambda; }
      set
      {
        // Same lower bound as the shared Randomizer._delta, so changing that field changes this
        // check too.
        if (value < BaseCommonLibrary.Randomizer._delta)
          throw new Exception("Параметр Lambda должен быть больше 0 на _delta. При необходимости измените Randomizer._delta.");
        if (_lambda != value)
          _lambda = value;
      }
    }

    /// <summary>
    /// Вероятность
    /// </summary>
    public double Probability
    {
      get { return _probability; }
      set
      {
        // Branch probabilities are weights; the owning randomizer rescales them to sum to 1.
        if (value < 0 || value > 1)
          throw new Exception("Вероятность должна принадлежать диапазоу [0; 1].");
        if (_probability != value)
          _probability = value;
      }
    }

    /// <summary>
    /// Возвращает строковое представление объекта
    /// </summary>
    /// <returns>Строковое представление объекта</returns>
    public override string ToString()
    {
      return "Ветвь гиперэкспоненциального распределения.";
    }
  }
}
