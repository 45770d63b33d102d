using System;
using System.ComponentModel;

namespace BaseCommonLibrary
{
    /// <summary>
    /// Абстрактный класс для получения случайных чисел из набора
    /// </summary>
    public abstract class Randomizer
    {
        /// <summary>
        /// Имя закона распределения
        /// </summary>
        [Browsable(false)]
        public abstract string DistributionLawName { get; }

        /// <summary>
        /// Генератор псевдослучайных чисел
        /// </summary>
        protected Random _randomizer;

        /// <summary>
        /// Возвращает следующее сгенерированное значение
        /// </summary>
        public abstract Double Next();

        /// <summary>
        /// Конструктор
        /// </summary>
        public Randomizer()
        {
            // Seed is the tick count reduced modulo int.MaxValue so it fits the Random(int)
            // constructor.
            _randomizer = new Random((int)((DateTime.Now.Ticks) % int.MaxValue));
        }

        /// <summary>
        /// Возвращает строковое представление экзмепляра.
        /// </summary>
        /// <returns> название заподана распеределения</returns>
        public override string ToString()
        {
            return DistributionLawName;
        }

        /// <summary>
        /// Дельта для избежания числовых ошибок
        /// </summary>
        public static double _delta = 0.0001;

        /// <summary>
        /// Возвращает значение распределения при условии, что значение вероятности равно r
        /// </summary>
        /// <param name="r">коэффициент</param>
        /// <returns>значения распределения</returns>
        public virtual Double GetValue(Double r)
        {
            throw new NotImplementedException();
        }
    } 
}
