using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using GEOM;
using MProgUtils;

namespace WelroTix
{
	// One bar in mm: x start across the carpet, length across, y along the carpet.
	public class Stab3d
	{
		public int QuerMas, Len, Offset;
	}
	public class BandData
	{
		public int startY, endY, SpiralDs;
	}

	// One position of a multi-position file: the bars first to last of its carpet.
	public class SubCarpet
	{
		Carpet carp;
		string pos;
		internal int first, last;
		internal SubCarpet(Carpet carp, string pos, int first)
		{
			this.carp = carp;
			this.pos = pos;
			this.first = first;
		}
		public string PosTxt()
		{
			return pos;
		}
		// Its last bar, counted from 1 over the whole carpet.
		public int lastBar
		{
			get { return last + 1; }
		}
		internal IEnumerable<Stab3d> Bars()
		{
			return carp.Bars.Skip(first).Take(last - first + 1);
		}
		public void GetDims(ref int bi, ref int ei, ref int lenaft)
		{
			bi = first;
			ei = last;
			lenaft = carp.Bars[last].Offset - carp.Bars[first].Offset;
		}
		// A carpet of its bars, their Offsets counted from its first bar.
		public Carpet GetCarpet()
		{
			var c = new Carpet { Lfdnr = carp.Lfdnr, Diameter = carp.Diameter };
			foreach (Stab3d b in Bars())
				c.Bars.Add(new Stab3d { QuerMas = b.QuerMas, Len = b.Len, Offset = b.Offset - carp.Bars[first].Offset });
			c.SetDims();
			return c;
		}
		// The ends of its bars as RenderCarpet draws them.
		public Extents GetExtent(int offxbase, float ScaleX, float ScaleY)
		{
			var xt = new Extents();
			foreach (Stab3d b in Bars())
			{
				xt.AddPt(new PointF((float)carp.ConvX(b.QuerMas - offxbase) * ScaleX, b.Offset * ScaleY));
				xt.AddPt(new PointF((float)carp.ConvX(b.QuerMas + b.Len - offxbase) * ScaleX, b.Offset * ScaleY));
			}
			return xt;
		}
	}

	public class Carpet
	{
		// Bands lie 1550 apart; grid column 0 of the view is at 525.
		public const int BandStep = 1550;
		public const int FirstColumn = 525;
		// The spiral wire wound on the bands, kg a metre of band.
		const double SpiralKgPerM = 0.154;

		public List<Stab3d> Bars = new List<Stab3d>();
		public List<BandData> Bands = new List<BandData>();
		public List<SubCarpet> SubCarps = new List<SubCarpet>();
		public int Lfdnr;
		public int Diameter;
		public int BandOffset_tec;
		public int BandOffset_pxml;
		public int Width_i;
		public int Length_i;
		public bool Ispxml;
		string pos = "";

		// The file's first position.
		public string PosTxt()
		{
			return pos;
		}
		public double BarMass
		{
			get { return Bars.Sum(b => b.Len / 1000.0 * 0.00617 * Diameter * Diameter); }
		}
		public double BandSumlen_pxml
		{
			get { return Bands.Sum(b => (b.endY - b.startY) / 1000.0); }
		}
		// 20x1 mm strap.
		public double BandMass_pxml
		{
			get { return BandSumlen_pxml * 0.157; }
		}
		public double SpiralMass_pxml
		{
			get { return BandSumlen_pxml * SpiralKgPerM; }
		}
		public int Weight
		{
			get { return (int)Math.Round(BarMass + BandMass_pxml + SpiralMass_pxml); }
		}
		// How many bands fit between the file's own band offset and the far edge.
		public int AnzBand
		{
			get
			{
				int o = Ispxml ? BandOffset_pxml : BandOffset_tec;
				return o > Width_i ? 0 : (Width_i - o) / BandStep + 1;
			}
		}
		// Ten band columns of 1550 onto the view's 10000 units.
		public double ConvX(double x)
		{
			return x * 10000 / 15500;
		}
		// Column 0 would leave the carpet's edge off the view, so the first band goes on column 1.
		public bool SkipFirstBand()
		{
			return BandOffset_tec > FirstColumn;
		}
		// Bar x minus the base is the grid X.
		public int GetTecXBaseValue(int o)
		{
			return o - FirstColumn - (SkipFirstBand() ? BandStep : 0);
		}
		public int GetPxmlXBaseValue(int o)
		{
			return GetTecXBaseValue(OtherOffset(o));
		}
		public int GetXBaseValue()
		{
			return Ispxml ? GetPxmlXBaseValue(BandOffset_pxml) : GetTecXBaseValue(BandOffset_tec);
		}
		// The same bands' offset measured from the other edge.
		int OtherOffset(int o)
		{
			return Width_i - o - BandStep * (AnzBand - 1);
		}
		public void CalcOtherBandOffset()
		{
			if (Ispxml)
				BandOffset_tec = OtherOffset(BandOffset_pxml);
			else
				BandOffset_pxml = OtherOffset(BandOffset_tec);
		}
		public void BuildTecBands()
		{
			Bands = Enumerable.Range(0, AnzBand).Select(i => new BandData()).ToList();
		}
		// Band k at carpet x BandOffset_tec + 1550 k runs from the first to the last bar crossing it.
		public void RecalcBands()
		{
			for (int k = 0; k < Bands.Count; k++)
			{
				int x = BandOffset_tec + BandStep * k;
				var cross = Bars.Where(b => b.QuerMas <= x && x <= b.QuerMas + b.Len).ToList();
				BandData bd = Bands[k];
				bd.startY = cross.Count == 0 ? 0 : cross.First().Offset;
				bd.endY = cross.Count == 0 ? 0 : cross.Last().Offset;
				bd.SpiralDs = cross.Count < 2 ? 0 : (bd.endY - bd.startY) / (cross.Count - 1);
			}
		}
		internal void SetDims()
		{
			Width_i = Bars.Select(b => b.QuerMas + b.Len).DefaultIfEmpty().Max();
			Length_i = Bars.Select(b => b.Offset).DefaultIfEmpty().Max();
		}

		// Reads a .pxml or .tec file by its extension. On failure the carpet stays as it was.
		public bool ReadXMLorTEC(string path)
		{
			var c = new Carpet();
			try
			{
				if (Path.GetExtension(path).ToLower() == ".pxml")
					c.ReadPxml(path);
				else
					c.ReadTec(path);
			}
			catch (Exception)
			{
				MsgBox.ShowFErr("Cannot read the file {0}!", path);
				return false;
			}
			c.SetDims();
			c.CalcOtherBandOffset();
			foreach (FieldInfo f in typeof(Carpet).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				f.SetValue(this, f.GetValue(c));
			return true;
		}
		void ReadTec(string path)
		{
			foreach (string line in File.ReadAllLines(path))
			{
				string l = line.Trim();
				if (l.Length == 0 || l.StartsWith("#"))
					continue;
				string[] f = l.Split(';');
				switch (f[0])
				{
					case "NR": Lfdnr = int.Parse(f[1]); break;
					case "DIA": Diameter = int.Parse(f[1]); break;
					case "OFFSET": BandOffset_tec = int.Parse(f[1]); break;
					case "POS": SubCarps.Add(new SubCarpet(this, f[1], Bars.Count)); break;
					case "BAR": Bars.Add(new Stab3d { QuerMas = int.Parse(f[1]), Len = int.Parse(f[2]), Offset = int.Parse(f[3]) }); break;
					default: throw new FormatException(l);
				}
			}
			EndPositions();
		}
		void ReadPxml(string path)
		{
			Ispxml = true;
			XElement order = XDocument.Load(path).Element("PXML_Document").Element("Order");
			Lfdnr = (int)order.Element("OrderNo");
			XElement prod = order.Element("Product");
			BandOffset_pxml = (int)prod.Element("BandOffset");
			Diameter = (int)prod.Element("Diameter");
			foreach (XElement slab in prod.Elements("Slab"))
			{
				SubCarps.Add(new SubCarpet(this, (string)slab.Element("SlabNo"), Bars.Count));
				XElement steel = slab.Element("Steel");
				foreach (XElement b in steel.Elements("Bar"))
					Bars.Add(new Stab3d { QuerMas = (int)b.Element("X"), Len = (int)b.Element("L"), Offset = (int)b.Element("Y") });
				foreach (XElement b in steel.Elements("Band"))
					Bands.Add(new BandData { startY = (int)b.Element("Y"), endY = (int)b.Element("Y") + (int)b.Element("L"), SpiralDs = (int)b.Element("Ds") });
			}
			// The machine lists the bands from the far edge.
			Bands.Reverse();
			EndPositions();
		}
		// Each position runs to the bar before the next one; one position alone makes no sub-carpets.
		void EndPositions()
		{
			for (int i = 0; i < SubCarps.Count; i++)
				SubCarps[i].last = (i + 1 < SubCarps.Count ? SubCarps[i + 1].first : Bars.Count) - 1;
			if (SubCarps.Count > 0)
				pos = SubCarps[0].PosTxt();
			if (SubCarps.Count < 2)
				SubCarps.Clear();
		}
		// The positions with their bars: the sub-carpets, or the whole carpet under its one position.
		IEnumerable<SubCarpet> Positions()
		{
			if (SubCarps.Count > 0)
				return SubCarps;
			return new[] { new SubCarpet(this, pos, 0) { last = Bars.Count - 1 } };
		}

		public void WritePXML(string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			var prod = new XElement("Product", new XElement("BandOffset", BandOffset_pxml), new XElement("Diameter", Diameter));
			foreach (SubCarpet sc in Positions())
				prod.Add(new XElement("Slab", new XElement("SlabNo", sc.PosTxt()), new XElement("Steel",
					sc.Bars().Select(b => new XElement("Bar", new XElement("X", b.QuerMas), new XElement("Y", b.Offset), new XElement("L", b.Len))))));
			prod.Element("Slab").Element("Steel").Add(Bands.Select(b => new XElement("Band",
				new XElement("Y", b.startY), new XElement("L", b.endY - b.startY), new XElement("Ds", b.SpiralDs))));
			new XDocument(new XElement("PXML_Document", new XElement("Order", new XElement("OrderNo", Lfdnr), prod))).Save(path);
		}
		public void WriteTec(string path, bool append)
		{
			var sb = new StringBuilder();
			sb.AppendLine("NR;" + Lfdnr).AppendLine("DIA;" + Diameter).AppendLine("OFFSET;" + BandOffset_tec);
			foreach (SubCarpet sc in Positions())
			{
				sb.AppendLine("POS;" + sc.PosTxt());
				foreach (Stab3d b in sc.Bars())
					sb.AppendLine(string.Format("BAR;{0};{1};{2}", b.QuerMas, b.Len, b.Offset));
			}
			if (append)
				File.AppendAllText(path, sb.ToString());
			else
				File.WriteAllText(path, sb.ToString());
		}

		// A read-only window listing the bands and the bars.
		public void ShowInfoDlg(string title)
		{
			var lines = new List<string> { "Bands: nr startY endY ds" };
			lines.AddRange(Bands.Select((b, i) => string.Format("{0} {1} {2} {3}", i + 1, b.startY, b.endY, b.SpiralDs)));
			lines.Add("Bars: nr QuerMas Len Offset");
			lines.AddRange(Bars.Select((b, i) => string.Format("{0} {1} {2} {3}", i + 1, b.QuerMas, b.Len, b.Offset)));
			var dlg = new Form { Text = title, Width = 400, Height = 500 };
			dlg.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Lines = lines.ToArray() });
			dlg.Show();
		}
	}
}
