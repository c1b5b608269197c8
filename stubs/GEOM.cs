// Stand-in for the maker's own GEOM library (not served anywhere): only the members that
// Redform and SVGCREA call.
using System;
using System.Drawing;

namespace GEOM
{
	public class Vector
	{
		public double x, y;
		public Vector(double x, double y)
		{
			this.x = x;
			this.y = y;
		}
		// Radians, counter-clockwise from the x axis.
		public double angle()
		{
			return Math.Atan2(y, x);
		}
	}
	public static class PointFext
	{
		public static Vector minus(PointF a, PointF b)
		{
			return new Vector(a.X - b.X, a.Y - b.Y);
		}
	}
	public static class angH
	{
		public static double Deg(double rad)
		{
			return rad * 180 / Math.PI;
		}
	}
	// Bounding box of the points added.
	public class Extents
	{
		PointF min = new PointF(float.MaxValue, float.MaxValue);
		PointF max = new PointF(float.MinValue, float.MinValue);
		public void AddPt(PointF p)
		{
			min = new PointF(Math.Min(min.X, p.X), Math.Min(min.Y, p.Y));
			max = new PointF(Math.Max(max.X, p.X), Math.Max(max.Y, p.Y));
		}
		public PointF MinPt() { return min; }
		public PointF MaxPt() { return max; }
		public PointF MidPt() { return new PointF((min.X + max.X) / 2, (min.Y + max.Y) / 2); }
	}
}
