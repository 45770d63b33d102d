using System;
using System.Collections.Generic;
using System.Drawing;

namespace BaseCommonLibrary
{
	/// <summary>
	/// Geometric region tested for point containment and intersection; zoom scales the test.
	/// </summary>
	public interface IRegion : ICloneable
	{
		/// <summary>
		/// Проверить является ли точка частью региона
		/// </summary>
		bool IsPointInside(Point point, double zoom = 1.0);

		/// <summary>
		/// Проверить является ли точка частью региона
		/// </summary>
		bool IsPointInside(PointF point, double zoom = 1.0);

		/// <summary>
		/// Проверить является ли точка частью региона
		/// </summary>
		bool IsPointInside(PointD point, double zoom = 1.0);

		/// <summary>
		/// Проверить является ли точка частью региона
		/// </summary>
		bool IsPointInside(double x, double y, double zoom = 1.0);

		/// <summary>
		/// Проверить является ли регион полностью или частично частью прямоугольника
		/// </summary>
		bool IsRectangleIntersect(Rectangle rec);

		/// <summary>
		/// Проверить является ли регион полностью или частично частью прямоугольника
		/// </summary>
		bool IsRectangleIntersect(RectangleF rec);

		/// <summary>
		/// Проверить является ли регион полностью или частично частью прямоугольника
		/// </summary>
		bool IsRectangleIntersect(Bounds rec);	

		/// <summary>
		/// Проверить является ли регион полностью или частично частью прямоугольника
		/// </summary>
		bool IsRectangleIntersect(double minX, double minY, double maxX, double maxY);

		/// <summary>
		/// Проверка что регион содержит как минимум часть пути
		/// </summary>
		bool IsIntersects(List<PointF> regionPoints);

		/// <summary>
		/// Получить список регионов
		/// </summary>
		IList<Region> GetRegions();

		/// <summary>
		/// Получить список регионов для отображения
		/// </summary>
		IList<Region> GetRegions(double dx, double dy, double scale);

		/// <summary>
		/// Получить границы Bounds
		/// </summary>
		RectangleF GetBounds(Graphics g);

		/// <summary>
		/// Проверка что регион содержит как минимум часть другого региона
		/// </summary>
		bool IsIntersects(IRegion region);
	}
}
