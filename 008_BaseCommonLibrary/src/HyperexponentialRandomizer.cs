using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Генератор случайных величин, распределенных по гиперэкспоненциальному закону
  /// </summary>
  public class HyperexponentialRandomizer : Randomizer
  {
    /// <summary>
    /// Параметр лямбда
    /// </summary>
    protected Double _lambda;

    /// <summary>
    /// Генератор псевдослучайных чисел для принятия решения о ветви
    /// </summary>
    protected Random _probabilityRandomizer;

    /// <summary>
    /// Ветви
    /// </summary>
    protected List<HyperexponentialBranch> _branchs = new List<HyperexponentialBranch>();

    /// <summary>
    /// Конструктор
    /// </summary>
    public HyperexponentialRandomizer()
      : base()
    {
      _probabilityRandomizer = new Random((int)((DateTime.Now.Ticks) % int.MaxValue));
      // One branch of weight 1 keeps Next usable before configuration.
      _branchs.Add(new HyperexponentialBranch { Probability = 1 });
    }

    /// <summary>
    /// Имя закона распределения
    /// </summary>
    public override string DistributionLawName
    {
      get { return "Гиперэкспоненциальный"; }
    }
    /// <summary>
    /// Ветви
    /// </summary>
    [SDisplayName("Ветви")]
    [Description("Ветви гиперэкспоненциального распределения.")]
    public List<HyperexponentialBranch> Branchs
    {
      get { return _branchs; }
    }

    /// <summary>
    /// Параметр k
    /// </summary>
    [Browsable(false)]
    public int K
    {
      get
      {
        // Normalizing first drops zero-weight branches, so K counts only branches that can be
        // chosen.
        Normilize();
        return _branchs.Count;
      }
    }

    /// <summary>
    /// Нормировка вероятностей
    /// </summary>
    public void Normilize()
    {
      //Убираем "пустые" ветви
      for (int i = 0; i < _branchs.Count; )
        if (_branchs[i].Probability == 0)
          _branchs.RemoveAt(i);
        else
          i++;

      // Guarantees a non-zero sum for the division below.
      if (_branchs.Count == 0)
        _branchs.Add(new HyperexponentialBranch { Probability = 1 });

      //Считаем сумму
      double sum = 0;
      foreach (var branch in _branchs)
        sum += branch.Probability;

      //Нормируем
      foreach (var branch in _branchs)
        branch.Probability /= sum;
    }

    /// <summary>
    /// Возвращает следующее сгенерированное значение
    /// </summary>
    public override Double Next()
    {
      // Weights may have been edited through Branchs, so they are rescaled before every draw.
      Normilize();

      //Находим ветку
      double temp = 0;
      double p = _probabilityRandomizer.NextDouble();
      foreach (var branch in _branchs)
      {
        // Selects the branch whose cumulative interval holds p; weights 0.5 and 0.5 with p 0.7
        // pick the second.
        if (p >= temp && p <= temp + branch.Probability)
        {
          _lambda = branch.Lambda;
          // The chosen branch's generator and Lambda are used for the draw below.
          _randomizer = branch.Randomizer;
          break;
        } // if

        temp += branch.Probability;
      } // foreach

      var r = _randomizer.NextDouble();
      // Shifts the uniform value to [_delta, 1) so Log stays finite.
      r = _delta + (1 - _delta) * r;      
      return -Math.Log(r) / _lambda;
    }
  }
}
