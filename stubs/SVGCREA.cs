// Stand-in for the maker's own SVGCREA library (not served anywhere): drawing layers on Svg 3.4.7,
// only the members that the program calls.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GEOM;
using Svg;
using Svg.Pathing;
using Svg.Transforms;

namespace SVGCREA
{
	public enum eHorAlign { Left, Center, Right }
	public enum eVerAlign { Top, Middle, Bottom }

	// One drawing layer. Its drawing's y grows upwards; Xform maps a point onto the layer.
	public class SvgRenderRect : SvgDocument
	{
		// The layer whose colours SvgCreat.Applyprops uses.
		internal static SvgRenderRect active;
		internal Color stroke = System.Drawing.Color.Black;
		internal Color fill = System.Drawing.Color.Empty;
		public float strokewidth = 1;
		double sx = 1, sy = 1, ox = 0, oy = 0;
		string font = "Arial";
		float fontsize = 12;

		public SvgRenderRect(Control c)
		{
			Width = c.Width;
			Height = c.Height;
			oy = c.Height;
		}
		public SvgRenderRect(bool activate)
		{
			if (activate)
				Activate();
		}
		public void Activate()
		{
			active = this;
		}
		// Color.Empty draws nothing; width -1 keeps the stroke width.
		public void SetColors(Color stroke, Color fill, int width)
		{
			this.stroke = stroke;
			this.fill = fill;
			if (width != -1)
				strokewidth = width;
		}
		public void InitandActivate(double sx, double sy, double ox, double oy, string font, float size)
		{
			this.sx = sx;
			this.sy = sy;
			this.ox = ox;
			this.oy = oy;
			this.font = font;
			fontsize = size;
			Activate();
		}
		public new float FontSize()
		{
			return fontsize;
		}
		public void Xform(ref PointF p)
		{
			p = new PointF((float)(ox + p.X * sx), (float)(oy - p.Y * sy));
		}
		public SvgLine Line(PointF a, PointF b, bool xform)
		{
			if (xform)
			{
				Xform(ref a);
				Xform(ref b);
			}
			var l = new SvgLine { StartX = a.X, StartY = a.Y, EndX = b.X, EndY = b.Y };
			SvgCreat.Applyprops(l);
			Children.Add(l);
			return l;
		}
		public SvgLine Line(double x1, double y1, double x2, double y2, bool xform)
		{
			return Line(new PointF((float)x1, (float)y1), new PointF((float)x2, (float)y2), xform);
		}
		// The text is drawn in the active layer's stroke colour, its top, middle or bottom on the
		// point (gap further off), and rotated about the point.
		public SvgText TextV2(string text, PointF at, eHorAlign h, eVerAlign v, double angleDeg, double gap, float mag, bool xform)
		{
			if (xform)
				Xform(ref at);
			float size = FontSize() * mag;
			float dy = v == eVerAlign.Top ? size * 0.8f + (float)gap : v == eVerAlign.Middle ? size * 0.35f : -(float)gap;
			var t = new SvgText(text)
			{
				FontFamily = font,
				FontSize = size,
				TextAnchor = (SvgTextAnchor)((int)h + 1),
				X = new SvgUnitCollection { at.X },
				Y = new SvgUnitCollection { at.Y + dy },
				Fill = new SvgColourServer(active.stroke),
				Transforms = new SvgTransformCollection { new SvgRotate((float)angleDeg, at.X, at.Y) }
			};
			Children.Add(t);
			return t;
		}
		// Adds the fragment's elements in a group moved to (x, y) and scaled, each ID renamed to
		// "_" + postx + ID.
		public void AddBlock(Stream svg, float x, float y, float scale, string postx)
		{
			var doc = Open<SvgDocument>(svg);
			var g = new SvgGroup { Transforms = new SvgTransformCollection { new SvgTranslate(x, y), new SvgScale(scale) } };
			foreach (var e in doc.Children.ToList())
			{
				doc.Children.Remove(e);
				Rename(e, postx);
				g.Children.Add(e);
			}
			Children.Add(g);
		}
		static void Rename(SvgElement e, string postx)
		{
			if (!string.IsNullOrEmpty(e.ID))
				e.ID = "_" + postx + e.ID;
			foreach (var c in e.Children)
				Rename(c, postx);
		}
		public SvgElement FindById(string id, string postx)
		{
			return GetElementById("_" + postx + id);
		}
		// A rectangle around t's bounds in this layer's coordinates, its parents' transforms applied.
		public SvgRectangle TextBox(SvgText t)
		{
			var m = new Matrix();
			for (var p = t.Parent; p != this; p = p.Parent)
				if (p.Transforms != null)
					m.Multiply(p.Transforms.GetMatrix(), MatrixOrder.Append);
			var b = t.Bounds;
			var pts = new[] { b.Location, new PointF(b.Right, b.Bottom) };
			m.TransformPoints(pts);
			var r = new SvgRectangle { X = pts[0].X, Y = pts[0].Y, Width = pts[1].X - pts[0].X, Height = pts[1].Y - pts[0].Y };
			SvgCreat.Applyprops(r);
			Children.Add(r);
			return r;
		}
	}
	public static class SvgCreat
	{
		public static void Applyprops(SvgElement e)
		{
			SetStroke(e, SvgRenderRect.active.stroke);
			SetFill(e, SvgRenderRect.active.fill);
			e.StrokeWidth = SvgRenderRect.active.strokewidth;
		}
		public static void SetStroke(SvgElement e, Color c)
		{
			e.Stroke = Paint(c);
		}
		public static void SetFill(SvgElement e, Color c)
		{
			e.Fill = Paint(c);
		}
		static SvgPaintServer Paint(Color c)
		{
			return c.IsEmpty ? SvgPaintServer.None : new SvgColourServer(c);
		}
	}
	public static class PathBuilder
	{
		// Moves to pts[start] and draws lines through the points after it.
		public static void Reset(SvgPath p, int start, params Vector[] pts)
		{
			var d = new SvgPathSegmentList();
			for (int i = start; i < pts.Length; i++)
			{
				var n = new PointF((float)pts[i].x, (float)pts[i].y);
				d.Add(i == start ? (SvgPathSegment)new SvgMoveToSegment(false, n) : new SvgLineSegment(false, n));
			}
			p.PathData = d;
		}
		public static void Close(SvgPath p)
		{
			p.PathData.Add(new SvgClosePathSegment(false));
		}
	}
	public static class EXI
	{
		public static void CopySizes(SvgDocument to, SvgDocument from)
		{
			to.Width = from.Width;
			to.Height = from.Height;
		}
	}
}
