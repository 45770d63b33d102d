// Stand-in for the LibTessDotNet types that the partial copy in 008_BaseCommonLibrary/src/LibTessDotNet
// lacks: Vec3 and Tess. The tessellation is handed on to NetTopologySuite: the contours are combined by
// the winding rule (even-odd as symmetric difference, the others as union) and the area is split into
// triangles by its constrained Delaunay triangulator. Every element is a triangle, padded with -1 up to
// the polygon size the caller asks for.
using System;
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate.Polygon;

namespace LibTessDotNet
{
	public struct Vec3
	{
		public float X, Y, Z;
	}

	public class Tess
	{
		private readonly GeometryFactory _factory = new GeometryFactory();
		private readonly List<Geometry> _contours = new List<Geometry>();

		public ContourVertex[] Vertices { get; private set; } = new ContourVertex[0];

		public int VertexCount { get { return Vertices.Length; } }

		public int[] Elements { get; private set; } = new int[0];

		public int ElementCount { get; private set; }

		public void AddContour(ContourVertex[] vertices)
		{
			AddContour(vertices, ContourOrientation.Original);
		}

		public void AddContour(ContourVertex[] vertices, ContourOrientation forceOrientation)
		{
			var coordinates = new List<Coordinate>(vertices.Length + 1);
			foreach (var v in vertices)
				coordinates.Add(new Coordinate(v.Position.X, v.Position.Y));
			if (coordinates.Count < 3)
				return;
			if (!coordinates[0].Equals2D(coordinates[coordinates.Count - 1]))
				coordinates.Add(coordinates[0].Copy());
			if (coordinates.Count < 4)
				return;
			// Buffer(0) turns a self-touching ring into a valid area.
			_contours.Add(_factory.CreatePolygon(coordinates.ToArray()).Buffer(0));
		}

		public void Tessellate(WindingRule windingRule, ElementType elementType, int polySize)
		{
			if (elementType != ElementType.Polygons)
				throw new NotSupportedException("Only ElementType.Polygons is supported");
			if (polySize < 3)
				throw new ArgumentOutOfRangeException(nameof(polySize));

			Geometry area = null;
			foreach (var contour in _contours)
				area = area == null ? contour
					: windingRule == WindingRule.EvenOdd ? area.SymmetricDifference(contour) : area.Union(contour);

			var vertices = new List<ContourVertex>();
			var index = new Dictionary<Coordinate, int>();
			var elements = new List<int>();
			int count = 0;
			if (area != null && !area.IsEmpty)
			{
				for (int g = 0; g < area.NumGeometries; g++)
				{
					var part = area.GetGeometryN(g);
					if (!(part is NetTopologySuite.Geometries.Polygon) || part.IsEmpty)
						continue;
					var triangles = ConstrainedDelaunayTriangulator.Triangulate(part);
					for (int t = 0; t < triangles.NumGeometries; t++)
					{
						var ring = ((NetTopologySuite.Geometries.Polygon)triangles.GetGeometryN(t)).ExteriorRing.Coordinates;
						for (int k = 0; k < polySize; k++)
							elements.Add(k < 3 ? IndexOf(ring[k], index, vertices) : -1);
						count++;
					}
				}
			}
			Vertices = vertices.ToArray();
			Elements = elements.ToArray();
			ElementCount = count;
		}

		private static int IndexOf(Coordinate c, Dictionary<Coordinate, int> index, List<ContourVertex> vertices)
		{
			int i;
			if (!index.TryGetValue(c, out i))
			{
				i = vertices.Count;
				index.Add(c, i);
				vertices.Add(new ContourVertex { Position = new Vec3 { X = (float)c.X, Y = (float)c.Y } });
			}
			return i;
		}
	}
}
