using System;

namespace LibTessDotNet {
	/// <summary>
	/// Vertex which is a building block of a contour.
	/// </summary>
	public struct ContourVertex {
		/// <summary>
		/// Position of the vertex passed to the tessellator.
		/// </summary>
		public Vec3 Position;
		/// <summary>
		/// User data carried with the vertex and merged through CombineCallback when vertices are
		/// generated.
		/// </summary>
		public object Data;
	}
}
namespace LibTessDotNet {
	/// <summary>
	/// Polygon's point.
	/// </summary>
	public struct PolygonPoint
	{
		/// <summary>
		/// Point's X coordinate.
		/// </summary>
		public float X;
		/// <summary>
		/// Point's Y coordinate.
		/// </summary>
		public float Y;
	}
	
}
namespace LibTessDotNet {
	/// <summary>
	/// Winding rule enumeration.
	/// The winding rule determines how the sign of the contour is calculated, and then whether the point lies inside 
	/// of the contour or not. There are four winding rules. If the sign is positive, then the point is inside the contour.
	/// </summary>
	public enum WindingRule {

		/// <summary>
		/// Odd winding rule. If the contour has an odd number of line segments crossing it, then the point is inside.
		/// </summary>
		EvenOdd,

		/// <summary>
		/// Nonzero winding rule. The point is inside if the contour has a nonzero number of crossings.
		/// </summary>
		NonZero,

		/// <summary>
		/// Positive winding rule. The point is inside if the contour has a positive number of crossings.
		/// </summary>
		Positive,

		/// <summary>
		/// Negative winding rule. The point is inside if the contour has a negative number of crossings.
		/// </summary>
		Negative,

		/// <summary>
		/// Abs(x) winding rule. The point is inside if the contour has an absolute value greater than or equal two, indicating a clockwise contour.
		/// </summary>
		AbsGeqTwo
	}

}
namespace LibTessDotNet {
	/// <summary>
	/// Element type enumeration.<br />
	/// The element type defines which primitives the tesselator returns as results from the Tesselate method.
	/// </summary>
	public enum ElementType {
		/// <summary>
		/// A simple polygon, where the first Polysize indices are returned, then the polygon is filled with a fan of triangles.<br />
		/// Example (Polysize == 3): 0, 1, 2, 0, 2, 3, 0, 3, 4, etc.
		/// </summary>
		Polygons,

		/// <summary>
		/// A connected polygon, where the first Polysize indices are returned, then two neighbour vertices from the first startVertex...<br />
		/// Example (Polysize == 3): 0, 1, 2, 2, 1, 3, 2, 3, 4, etc.
		/// </summary>
		ConnectedPolygons,

		/// <summary>
		/// Boundary contour where 0 represents a boundary edge, and 1 is an interior edge.<br />
		/// Example: 0, 1, 1, 0, 1, 0, etc.
		/// </summary>
		BoundaryContours
	}
}
namespace ZENDALOR
{
  /// <summary>
  /// Marks an object as changed locally, with the time of its last update.
  /// </summary>
  public interface ILocalChange
  {
    bool LocalChange { get; set; }
    DateTime LastUpdate { get; set; }
  }
}
