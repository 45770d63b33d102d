using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BaseCommonLibrary
{
  /// <summary>
  /// Генератор случайных величин, распределенных по гиперэрланговскому закону
  /// </summary>
  public class HyperErlangRandomizer : Randomizer
  {
    /// <summary>
    /// Генератор псевдослучайных чисел для принятия решения о ветви
    /// </summary>
    protected Random _probabilityRandomizer;

    /// <summary>
    /// Параметр лямбда
    /// </summary>
    protected double _lambda = 1;

    /// <summary>
    /// Параметр k
    /// </summary>
    protected int _k = 1;

    /// <summary>
    /// Ветви
    /// </summary>
    protected List<HyperErlangBranch> _branchs = new List<HyperErlangBranch>();

    /// <summary>
    /// Конструктор
    /// </summary>
    public HyperErlangRandomizer()
      : base()
    {
      _probabilityRandomizer = new Random((int)((DateTime.Now.Ticks) % int.MaxValue));
      // Starts with one branch of weight 1 so Next works before any branch is configured.
      _branchs.Add(new HyperErlangBranch { Probability = 1 });
    }

    /// <summary>
    /// Имя закона распределения
    /// </summary>
    public override string DistributionLawName
    {
      get { return "Гиперэрланга"; }
    }

    /// <summary>
    /// Ветви
    /// </summary>
    [SDisplayName("Ветви")]
    [Description("Ветви гиперэрланговского распределения.")]
    public List<HyperErlangBranch> Branchs
    {
      get { return _branchs; }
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

      // If every branch was removed a default branch of weight 1 is added, so the sum below is
      // never zero.
      if (_branchs.Count == 0)
        _branchs.Add(new HyperErlangBranch { Probability = 1 });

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
    public override double Next()
    {
      // Normalizes on every call, so branches edited through Branchs take effect at the next draw.
      Normilize();

      //Находим ветку
      double temp = 0;
      double p = _probabilityRandomizer.NextDouble();
      foreach (var branch in _branchs)
      {
        // p falls in the branch whose cumulative interval contains it; with weights 0.25 and 0.75,
        // p 0.4 picks the second branch.
        if (p >= temp && p <= temp + branch.Probability)
        {
          _lambda = branch.Lambda;
          // Borrows the chosen branch's generator; if no branch matches, the previous branch's
          // settings stay in effect.
          _randomizer = branch.Randomizer;
          _k = branch.K;
          break;
        } // if

        temp += branch.Probability;
      } // foreach

      //считаем
      double r = 0;

      for (int i = 0; i < _k; i++)
      {
        var rnd = _randomizer.NextDouble();
        // Same shift as the exponential case so Log never sees zero.
        rnd = _delta + (1 - _delta) * rnd;
        // Sum of K exponential stages with the branch's Lambda.
        r += -Math.Log(rnd) / _lambda;
      }

      return r;
    }
  }
}
