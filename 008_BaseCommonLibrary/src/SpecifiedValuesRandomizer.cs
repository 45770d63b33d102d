using System;
using System.Collections.Generic;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Генератор случайных величин из набора заданных значений и вероятностей
  /// </summary>
  public class SpecifiedValuesRandomizer : Randomizer
  {
    /// <summary>
    /// Генератор псевдослучайных чисел для принятия решения о значении
    /// </summary>
    protected Random _probabilityRandomizer;

    /// <summary>
    /// Значения и вероятности
    /// </summary>
    protected SortedList<double, double> _values = new SortedList<double, double>();

    /// <summary>
    /// Конструктор
    /// </summary>
    public SpecifiedValuesRandomizer()
      : base()
    {
      _probabilityRandomizer = new Random((int)((DateTime.Now.Ticks) % int.MaxValue));
    }

    /// <summary>
    /// Имя закона распределения
    /// </summary>
    public override string DistributionLawName
    {
      get { return "Из заданных значений"; }
    }

    /// <summary>
    /// Значения и вероятности
    /// </summary>
    public SortedList<double, double> Values
    {
      get { return _values; }
    }

    /// <summary>
    /// Нормировка вероятностей
    /// </summary>
    public void Normilize()
    {
      //Убираем "пустые" значения
      for (int i = 0; i < _values.Count; )
        if (_values.Values[i] == 0)
          _values.RemoveAt(i);
        else
          i++;

      // With nothing left, value 0 with weight 1 is added so the sum is non-zero and Next returns
      // 0.
      if (_values.Count == 0)
        _values.Add(0, 1);

      //Считаем сумму
      double sum = 0;
      foreach (var branch in _values)
        sum += branch.Value;

      //Нормируем     
      SortedList<double, double> newvalues = new SortedList<double, double>();
      foreach (var branch in _values)
        newvalues.Add(branch.Key, branch.Value/sum);

      _values.Clear();
      foreach (var nv in newvalues)
        _values.Add(nv.Key, nv.Value);
    }

    /// <summary>
    /// Возвращает следующее сгенерированное значение
    /// </summary>
    public override double Next()
    {
      Normilize();

      //Находим ветку
      double temp = 0;
      double value = 0;
      double p = _probabilityRandomizer.NextDouble();
      // Walks values in ascending key order; weights 1 and 3 for keys 10 and 20 give 10 for p
      // below 0.25.
      foreach (var branch in _values)
      {
        if (p >= temp && p <= temp + branch.Value)
        {
          value = branch.Key;
          break;
        } // if

        temp += branch.Value;
      } // foreach

      return value;
    }
  }
}
