using BaseCommonLibrary;
using ZENDALOR;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;

namespace ControlsAndWindows
{
	///<summary>
	///Класс, описывающий точку пересечения траектории полета с зонами
	///</summary>
	[Serializable, TypeConverter(typeof(ExpandConverter))]
	public class IntersectPoint
	{
		///<summary>
		///Координаты точки входа
		///</summary>
		private Coordinate _point;
		///<summary>
		///Пересекаемые воздушные зоны
		///</summary>
		private readonly List<PointRelationToVolume> _relations = new List<PointRelationToVolume>();
		///<summary>
		///Расстояние точки от начала траектории полета
		///</summary>
		private double _distance;

		///<summary>
		///Текстовое представление точки входа
		///</summary>
		public override string ToString()
		{
			return base.ToString();
		}

		///<summary>
		///Координаты точки входа
		///</summary>
		public Coordinate Point
		{
			get { return _point; }
			set { _point = value; }
		}

		///<summary>
		///Список ЗВО, пересекаемых в данной точке
		///</summary>
		public List<PointRelationToVolume> Relations
		{
			// Read-only reference to one list created with the object; callers fill it in place
			// and it is never null.
			get { return _relations; }
		}

		///<summary>
		///Расстояние точки от начала траектории полета
		///</summary>
		public double Distance
		{
			// Measured along the path from its start, so points can be ordered by it.
			get { return _distance; }
			set { _distance = value; }
		}
	}

	///<summary>
	///Класс, описывающий взаимодействие точки с зоной
	///</summary>
	[Serializable, TypeConverter(typeof(ExpandConverter))]
	public class PointRelationToVolume
	{
		///<summary>
		///Входит ли точка в зону
		///</summary>
		public bool IsInput { get; set; }

		///<summary>
		///Выходит ли точка из зоны
		///</summary>
		public bool IsOutput { get; set; }

		///<summary>
		///Зона, с которой производится сравнение и работа
		///</summary>
		public AirspaceVolume Volume { get; set; }
	}
}
