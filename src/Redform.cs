/*
 * Shows the main window that lists tec and pxml carpet files and draws the selected one as an SVG
 * picture. Opening a folder or file fills the list through InitLBItems, which selects the first
 * entry. The selection handler reads that file into ActiveCarpet, and RenderCarpet rebuilds the
 * static SVG layers (bars and bands, text, roll symbols). Redraw then turns the document into the
 * bitmap that svgWn_Paint draws at the pan offset. The layers must exist before any rendering, so
 * Load calls InitSvg first, and each resize rebuilds the document and re-renders RenderedCarpet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MProgIface;
using MProgUtils;
using PxmlGen.Properties;
using Svg;
using SVGCREA;
using GEOM;

namespace WelroTix
{
	public partial class Redform : Form
	{
		const double zoomIncrementVal = 0.1;
		const double maxZoom = 64;
		const double minZoom = 2.3;

		/// <summary>
		/// Bars, bands and frame lines go into this layer; TextMask holds labels and RollMask the
		/// roll symbols. All three are static and shared with any code that renders into them.
		/// </summary>
		static public SvgRenderRect WView=null;
		static public SvgRenderRect TextMask = null;
		static public SvgRenderRect RollMask = null;
		static public String fileRoot = "";
		/// <summary>
		/// Flags read by RenderCarpet: band numbers under each column, and the offset line with its
		/// numeral.
		/// </summary>
		bool renderBandNr = false;
		bool renderOffset = false;
		public static List<String> initiallist ;
		 

		public Redform()
		{
			InitializeComponent();

		}

		string versionstring = "2.1    2025.02.20";
		bool renderBandX = true;
		bool renderXvals = true;

		/// <summary>
		/// Last bitmap made from svgDoc by Redraw. It is null after a failed draw, and svgWn_Paint
		/// then draws nothing.
		/// </summary>
		Image MemBitmap = null;
		/// <summary>
		/// Top-left corner where the bitmap is painted. Panning with the middle button changes only
		/// this, so moving the picture needs no new render.
		/// </summary>
		Point imgOffset = new Point(0, 0);
		Point mouseDown_Loc = new Point(0, 0);
		int mouseDown_startX;
		int mouseDown_startY;
		double zoom = 1;
		double zoomSave = 8;
		Point imgOffsetSave = new Point(-190, -830);
		bool mousePressed = false;
		bool redraw = false;
		public Carpet ActiveCarpet = new Carpet();
		/// <summary>
		/// Carpet last passed to RenderCarpet, kept so a resize can draw it again at the new size.
		/// </summary>
		public Carpet RenderedCarpet = new Carpet();


		public static SvgDocument svgDoc = null;
		public static SvgUnit defaultSvgW;
		public static SvgUnit defaultSvgH;
		/// <summary>
		/// Builds the document on the first call; later calls only empty the bar layer. Either way
		/// the view box is reset to the default size and the zoom is refitted.
		/// </summary>
		public void InitSvg()
		{
			if (svgDoc == null)
				FirstInitSvg();
			else
			{
				WView.Children.Clear();
			}
			svgDoc.ViewBox = new SvgViewBox(0, 0, defaultSvgW, defaultSvgH);
			ResetImage();
		}
		/// <summary>
		/// Makes the fixed frame layer: a green rectangle path covering the view's full width and
		/// height, inside a group with the ID "SKIP".
		/// </summary>
		public SvgRenderRect  CreateFrameDoc(SvgDocument view)
		{
			SvgRenderRect frameDoc = new SvgRenderRect(false);
			EXI.CopySizes(frameDoc,  view);
			frameDoc.Activate();
			SvgGroup frameGroup = new SvgGroup();
			frameGroup.ID = "SKIP";
			frameDoc.Children.Add(frameGroup);
			SvgPath path0 = new SvgPath();
			PathBuilder.Reset(path0, 0, new Vector(0, 0), new Vector(frameDoc.Width, 0), 
				new Vector(frameDoc.Width, frameDoc.Height), new Vector(0, frameDoc.Height));
			frameDoc.SetColors(Color.Blue, Color.White, -1);
			frameDoc.strokewidth = 10;
			frameDoc.InitandActivate(1, 1, 0, svgWn.Height, "Arial", 3);
			PathBuilder.Close(path0);
			SvgCreat.Applyprops(path0);
			path0.Stroke = new SvgColourServer(Color.Green);
			path0.StrokeWidth = 2;
			frameGroup.Children.Add(path0);
			return frameDoc;
		}
		/// <summary>
		/// Creates the three render layers over svgWn, adds them after the frame in drawing order,
		/// and records the document's size as the default size. ResetImage and InitSvg both depend
		/// on that default size.
		/// </summary>
		public void FirstInitSvg()
		{
			WView = new SvgRenderRect(svgWn);
			TextMask = new SvgRenderRect(svgWn);
			RollMask = new SvgRenderRect(svgWn);
			svgDoc = new SvgDocument();
			SvgRenderRect frameDoc = CreateFrameDoc(WView);//add framedoc for rendering fixed frame
			frameDoc.ShapeRendering = SvgShapeRendering.GeometricPrecision;
			WView.ShapeRendering = SvgShapeRendering.GeometricPrecision;
			RollMask.ShapeRendering = SvgShapeRendering.Auto;
			svgDoc.Children.Add(frameDoc);
			svgDoc.Children.Add(WView);
			svgDoc.Children.Add(TextMask);
			svgDoc.Children.Add(RollMask);
			EXI.CopySizes(svgDoc, WView);
			defaultSvgH = svgDoc.Height;
			defaultSvgW = svgDoc.Width;
		}
		/// <summary>
		/// Adds every *.tec path in the folder as a plain string item and returns how many were
		/// found.
		/// </summary>
		int AddwPath(string folder)
		{
			string[] dir= System.IO.Directory.GetFiles(folder, "*.tec");
			for (int i = 0; i < dir.Length; i++)
				tecfiles.Items.Add(dir[i]);
			return dir.Length;
		}
		bool IsTesting()
		{
return false;
		}
		private void Redform_Load(object sender, EventArgs e)
		{
			// The registry root is set before XL.MainDlg and the rest of loading, so settings are
			// read from the configured place.
			RegMgr.SetRegRoot(Settings.Default.reg_root);
			Text = Text + " " + versionstring;
			XL.MainDlg(this);
			// The SVG layers must exist before RenderCarpet, which clears and fills them.
			InitSvg();
			ResetImage();
			Redraw();

			if (IsTesting())
			{
				OpenAsTxt("_sampx");
			}
			if (initiallist != null && initiallist.Count != 0)
				InitLBItems(initiallist);
			RenderCarpet(ActiveCarpet);
			String[] Arguments = System.Environment.GetCommandLineArgs();
			// Element 0 is the program path, so a length of 3 means exactly two arguments: a
			// switch (/Folder or /File) followed by a path.
			if (Arguments.Length == 3)
			{
				var path = Arguments[2];
				if (Arguments[1] == "/Folder")
				{
					if (System.IO.Directory.Exists(path) == false)
						MsgBox.ShowFErr("DIrectory ({0}) does not exist!\nWrong command parameter /Folder!",path);
					else ConvertFolder(path);
				}
				if (Arguments[1] == "/File")
				{
					if (System.IO.File.Exists(path) == false)
						MsgBox.ShowFErr("Folder ({0}) does not exist!\nWrong command parameter /File!", path);
					else ShowOne(path);
				}
			}
		}
		private void Redraw()
		{
			try
			{
				// The old bitmap is disposed before it is replaced, so each redraw leaves only one
				// bitmap alive.
				if (MemBitmap != null) MemBitmap.Dispose();
				MemBitmap = svgDoc.Draw();
			}
			catch (Exception e)
			{
				String str = "Fehler!! korrigieren Sie die Parameter!";
				str += e.Message;
				// On an error the bitmap is cleared and the window is not refreshed, which leaves
				// the picture box blank.
				MemBitmap = null;
				MessageBox.Show(str);
				return;
			}
			svgWn.Refresh();
		}

		/// <summary>
		/// Fits the default document into svgWn by the smaller of the two size ratios, then centres
		/// it. Example: a 500x400 box and a 1000x1000 default give ratios 0.5 and 0.4, so zoom is
		/// 0.4, the size is 400x400 and the offset is (50, 0).
		/// </summary>
		void ResetImage()
		{
			int margin = 0;
			double xRatio = (svgWn.Width - margin - margin) / (float)defaultSvgW;
			double yRatio = (svgWn.Height - margin - margin) / (float)defaultSvgH;
			zoom = Math.Min(xRatio, yRatio);
			imgOffset.Y = (int)((svgWn.Height / 2) - ((float)defaultSvgH * zoom / 2));
			imgOffset.X = (int)((svgWn.Width / 2) - ((float)defaultSvgW * zoom / 2));
			svgDoc.Width = (int)((float)defaultSvgW * zoom);
			svgDoc.Height = (int)((float)defaultSvgH * zoom);
		}

		/// <summary>
		/// Draws a roll symbol for one carpet or sub-carpet over the extent xt. With drawdiagonal
		/// it adds a diagonal line and a text label along it. It then places two symbol blocks at
		/// the top and bottom centre of the extent and styles the elements tagged with Postx.
		/// </summary>
		void RenderRollSymb(string Postx,String infostr, Extents xt,bool drawdiagonal)
		{
			// Index of this symbol's first child. The text background is later inserted here so it
			// is drawn beneath the symbol's other elements.
			int symbolStart = RollMask.Children.Count;
			if (drawdiagonal)
			{
				RollMask.Line( xt.MinPt(), xt.MaxPt(), true);
				Vector dd=PointFext.minus(xt.MaxPt(), xt.MinPt());
				RollMask.TextV2(Postx, xt.MidPt(),eHorAlign.Center,eVerAlign.Middle,
					angH.Deg(-dd.angle()), 0, 1.5f, true);
			}

			PointF c0 = new PointF((xt.MinPt().X + xt.MaxPt().X) / 2, xt.MaxPt().Y);
			PointF  c1 = new PointF((xt.MinPt().X + xt.MaxPt().X) / 2, xt.MinPt().Y);
			RollMask.Xform(ref c0);//convert coordinates alone!!!
			RollMask.Xform(ref c1);//convert coordinates alone!!!
			float rollLength = c0.Y-c1.Y;
			// Capped at 1 so blocks only shrink on short spans. Example: rollLength -101.5 gives
			// 0.5, and -406 gives 1.
			var bScale = Math.Min(1.0f, rollLength / (-203));
			var asm = System.Reflection.Assembly.GetExecutingAssembly();

			RollMask.AddBlock(asm.GetManifestResourceStream("WelroTix.Resources.roll1.xml"), c0.X, c0.Y, bScale, Postx);
			RollMask.AddBlock(asm.GetManifestResourceStream("WelroTix.Resources.roll2.xml"), c1.X, c1.Y, bScale, Postx);

			// This is the last-bar line tagged by RenderCarpet. It is recoloured and dashed to tie
			// it to its roll symbol.
			SvgLine lastBar = WView.FindById("lastbar", Postx)as SvgLine;
			if(lastBar!=null)
			{
				SvgCreat.SetStroke(lastBar, Color.FromArgb(255, 0, 63));
				var dashval = new SvgUnitCollection();
				dashval.Add(15.8f);
				dashval.Add(7.9f);
				lastBar.StrokeDashArray = dashval;
			}
			SvgLine segment = RollMask.FindById("segment2", Postx) as SvgLine;
			if (segment != null)
			{
				// The segment from the block is hidden and redrawn in the bar layer with the same
				// stroke. It starts 84.98 units below c0, scaled by bScale, and ends at c1.
				segment.Visibility = "hidden";
				PointF segmentStart = new PointF(c0.X, c0.Y + 84.98f* bScale);
				SvgLine line = WView.Line(segmentStart,c1, false);
				line.Stroke = segment.Stroke;
			}
			SvgText posT = RollMask.FindById("POStxt", Postx) as SvgText;
			if (posT != null)
				posT.Text = Postx;
			SvgText inpT = RollMask.FindById("Itxt", Postx) as SvgText;
			if (inpT != null)
			{
				inpT.Text = infostr;
				// A white box with no outline is sized to the info text and moved to symbolStart,
				// so it hides whatever lies under the text.
				var tborder = RollMask.TextBox(inpT);
				SvgCreat.SetFill(tborder, Color.White);
				SvgCreat.SetStroke(tborder, Color.Empty);
				RollMask.Children.Remove(tborder);
				RollMask.Children.Insert(symbolStart, tborder);
			}

		}
		/// <summary>
		/// Writes the bar's start and end cross positions (QuerMas and QuerMas+Len, each shifted by
		/// dx) at its two end points. The alignment is mirrored between pxml and tec carpets, and
		/// renderXvals turns the labels off.
		/// </summary>
		private void AddXText(float dx, Stab3d s, PointF sp, PointF ep,bool Ispxml)
		{

			if (!renderXvals)
				return;
			bool notswitch = true;
			float magI = 0.6f;
			TextMask.TextV2((s.QuerMas + dx).ToString(), sp,Ispxml? eHorAlign.Left:eHorAlign.Right,eVerAlign.Top, 0,0, magI,notswitch);
			TextMask.TextV2((s.QuerMas + s.Len + dx).ToString(),ep, Ispxml ? eHorAlign.Right:eHorAlign.Left,eVerAlign.Top, 0,0,magI,notswitch);
				
		}
		/// <summary>
		/// Clears all three layers and draws the carpet: one line per bar, grey band columns with
		/// green spans, the optional offset line, roll symbols and column labels. The method ends
		/// with Redraw.
		/// </summary>
		void RenderCarpet(Carpet acp)
		{
			bool imgreverse = true;
			bool othersw = false;
			WView.Children.Clear();
			TextMask.Children.Clear();
			RollMask.Children.Clear();
			SvgRenderRect aframe=(SvgRenderRect)svgDoc.Children.First();
			RenderedCarpet = acp;
			float b = 2.0f;
			double offY = b + TextMask.FontSize() * 1.5f;

			// Height is scaled over at least 10000 units, so an empty or short carpet still gets a
			// usable scale. Example: a 2000-long carpet uses 10000, so its bars fill only the top
			// fifth.
			double Ry = Math.Max(acp.Length_i,10000) ; //To render even if empty
			// Width always maps 10000 units to the full view width. Example: a 500-wide view gives
			// 0.05 per unit.
			float ScaleX = (float)WView.Width / 10000;
			float ScaleY = (float)(((float)WView.Height - offY) / Ry);
			// A view too short to fit the label margin offY gives a negative scale, and then
			// nothing is drawn.
			if (ScaleY < 0)return;
			WView.Activate();	
			if(acp.Bars.Count==0)
			{
				stlab.Text = "";
			} else
			{
				string tt = "NR: {0} Otc:{1} Opx:{2}  dXj(Wi): {3} dY(Le): {4} Weight: {5} kg (R:{6:0.00}/S:{7:0.00} )";
				var bandofftec = acp.BandOffset_tec;
				var bandoffpxml = acp.BandOffset_pxml;
				String s = string.Format(tt,acp.Lfdnr, bandofftec,bandoffpxml,acp.Width_i,acp.Length_i,acp.Weight,
					acp.BarMass, acp.SpiralMass_pxml);
			string s1 = string.Format("  (B:{0:0.00}m {1:0.00}kg)", acp.BandSumlen_pxml, acp.BandMass_pxml);
			s += s1;
			stlab.Text = s;
			}

			var offxbase = acp.GetXBaseValue();
			// The X base is picked by file kind and then negated for every bar, because imgreverse
			// is true.
			if(!acp.Ispxml) offxbase = acp.GetPxmlXBaseValue(acp.BandOffset_pxml);
			else offxbase = acp.GetTecXBaseValue(acp.BandOffset_tec);
			WView.SetColors(Color.Blue, Color.Empty, 1);
			Extents bigx = new Extents();
			bool otherPart = false;
			bool subcarpmode = acp.SubCarps.Count > 0;
			for (int i = 0; i < acp.Bars.Count; i++)
			{
				Stab3d eb = acp.Bars.ElementAt(i);
				float y = eb.Offset * ScaleY;
				PointF p1 = new PointF((float)acp.ConvX(eb.QuerMas + offxbase * (imgreverse ? -1 : 1)) * ScaleX, y);
				PointF p2 = new PointF((float)acp.ConvX(eb.QuerMas + eb.Len + offxbase * (imgreverse ? -1 : 1)) * ScaleX, y);
				bigx.AddPt(p1);
				bigx.AddPt(p2);
				var lnn = WView.Line(p1, p2, true);
				// The last bar gets an explicit stroke. otherPart is never set to true here, so
				// that stroke is blue.
				if (i == acp.Bars.Count - 1)
				{
					SvgCreat.SetStroke(lnn, otherPart ? Color.Red : Color.Blue);//red line for other side of the carpet
				}
				if (subcarpmode)
				{
					for (int icc = 0; icc < acp.SubCarps.Count; icc++)
					{
						SubCarpet sc = acp.SubCarps[icc];
						// lastBar is 1-based, so the bar at index lastBar-1 closes that
						// sub-carpet. It gets the lastbar ID and end-value labels.
						if (sc.lastBar - 1 == i)
						{
							lnn.ID = "_" + sc.PosTxt() + "lastbar";
							AddXText(offxbase*(imgreverse?-1:1), eb, p1, p2, acp.Ispxml);
						}
					}

				} else
				if (i == acp.Bars.Count - 1)
					{
						lnn.ID = "_" + acp.PosTxt() + "lastbar";
						AddXText(offxbase * (imgreverse ? -1 : 1), eb, p1, p2, acp.Ispxml);
					}

			}

			WView.SetColors(Color.LightGray, Color.Empty, 2);
			var anzband = acp.AnzBand;
			var dim = acp.Bands.Count;
			// The count is overwritten, so ten band columns are drawn whatever AnzBand holds.
			anzband = 10;
			// When SkipFirstBand is true, band data starts at column 1 instead of column 0. Green
			// spans and spiral labels then read Bands[i-1] for columns 1 through Bands.Count.
			var otherPartoff = acp.SkipFirstBand()?1:0;
			for (int i = 0; i < anzband; i++)
			{
				double x = acp.ConvX(Carpet.FirstColumn+i*Carpet.BandStep) * ScaleX;
				WView.Line(x, 0* ScaleY, x, Ry* ScaleY,true);
				if (i < dim+otherPartoff && i >= otherPartoff)
				{
					BandData bd = acp.Bands[i-otherPartoff];
					SvgCreat.SetStroke(WView.Line(x, bd.startY * ScaleY, x, bd.endY * ScaleY, true), Color.Green);
				}

			}
			//offset line
			if (renderOffset)
			{
				// The offset line is drawn at the carpet's X base value, negated as for the bars.
				var offres = acp.ConvX((float)(0 + acp.GetXBaseValue() * (imgreverse ? -1 : 1))) * ScaleX;
				var ofline = WView.Line(offres, 0 * ScaleY, offres, Ry * ScaleY, true);
				SvgCreat.SetStroke(ofline, Color.Green);
				ofline.StrokeWidth = 1;
			//offset numeral
				TextMask.Activate();
				float offnumY =2;
				int relval = acp.Ispxml ? acp.BandOffset_pxml : acp.BandOffset_tec;
				TextMask.TextV2(relval.ToString(), new PointF((float)offres, offnumY), eHorAlign.Left, eVerAlign.Top, -90,0, 0.6f,false);
				WView.Activate();
			}
			//Carpet shape and symbols in dimensaize
			WView.SetColors(Color.Blue, Color.Wheat, 1);
			
			// A whole carpet without sub-carpets gets one roll symbol over the extent of all its
			// bars. Otherwise each sub-carpet gets its own symbol further down.
			if (acp.SubCarps.Count == 0 && acp.Bars.Count>0)
			{
				var roltext = string.Format("{0}/{1}mm {2:0} kg", acp.Length_i, acp.Width_i, acp.Weight);
				RenderRollSymb(acp.PosTxt(), roltext, bigx, imgreverse);
			}

			foreach (SubCarpet sc in acp.SubCarps)
			{
				int bi = 0, ei = 0, lenaft = 0;
				sc.GetDims(ref bi, ref ei, ref lenaft);
				Carpet scp = sc.GetCarpet();
				string s = string.Format("{0}/{1}mm {2} kg", scp.Length_i, scp.Width_i, scp.Weight);
				RenderRollSymb(sc.PosTxt(), s, sc.GetExtent(offxbase, ScaleX, ScaleY), imgreverse);
			}

			TextMask.Activate();
			{
				// Column labels count from FirstColumn in BandStep steps, matching the X positions
				// of the columns drawn above.
				int tt = Carpet.FirstColumn;
				for (int i = 0; i < anzband; i++)
				{
					var offres = (float)acp.ConvX(Carpet.FirstColumn + i * Carpet.BandStep) * ScaleX;
					
					float offnumY = (float)WView.Height - b;
					if (renderBandNr)
						TextMask.TextV2((i + 1).ToString(), new PointF(offres, offnumY), eHorAlign.Center, eVerAlign.Bottom, 0, 0, 1,false);
					if(renderBandX)
						TextMask.TextV2((tt).ToString(), new PointF(offres, offnumY), eHorAlign.Center, eVerAlign.Bottom, 0, 0, 1,false);
					tt += Carpet.BandStep;
					if (i < dim+otherPartoff && acp.Ispxml && i >= otherPartoff)
					{
						if (othersw)
						{

						BandData bd = acp.Bands[i-otherPartoff];
						offnumY -= TextMask.FontSize();
						TextMask.TextV2(bd.SpiralDs.ToString(), new PointF(offres, offnumY), eHorAlign.Center, eVerAlign.Bottom, 0, 0, 0.5f,false);
						}
					}

				}
				Redraw();
			}
		}

		/// <summary>
		/// The ListBox does not repaint an item when the object behind it changes, so the item is
		/// removed and inserted again at the same index to show the new prefix.
		/// </summary>
		void AddPrefix(String prefix)
		{
			int inidx = tecfiles.SelectedIndex;
			if (inidx == -1) return;
			CarpFile ci = (CarpFile)tecfiles.Items[inidx];
			ci.SetPrefix(prefix);
			tecfiles.Items.RemoveAt(inidx);
			tecfiles.Items.Insert(inidx, ci);
		}
		void AddSuffix(int indx,String suffix)
		{
			CarpFile ci = (CarpFile)tecfiles.Items[indx];
			ci.SetSuffix(suffix);
			tecfiles.Items.RemoveAt(indx);
			tecfiles.Items.Insert(indx, ci);
		}

		/// <summary>
		/// Returns null when nothing is selected. The cast fails if the list holds plain strings,
		/// as AddwPath adds.
		/// </summary>
		CarpFile SelectedCarpFile()
		{
			int inidx = tecfiles.SelectedIndex;
			if (inidx == -1) return null;
			return (CarpFile)tecfiles.Items[inidx];
		}
		String SelectedFilePath()
		{
			CarpFile ri = SelectedCarpFile();
			if (ri == null) return null;
			return ri.FilewPath();
		}
		/// <summary>
		/// Reads the selected file, or its Red variant when RedMode is checked, into ActiveCarpet.
		/// It shows the picture for the file kind and renders. A failed read leaves the current
		/// drawing as it is.
		/// </summary>
		private void tecfiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			var ri = SelectedCarpFile();
			if (ri == null) return;
			var path = ri.FilewPath();
			if (this.RedMode.Checked)
				path = ri.RedFilewPath();
			if (!ActiveCarpet.ReadXMLorTEC(path)) return;
			if (ActiveCarpet.Ispxml)
				robotpic.Image = Resources.progress2;
			else
				robotpic.Image = Resources.hundegger2;
			RenderCarpet(ActiveCarpet);
		}

		private bool IsTecValid()
		{
			if (tecfiles.Items.Count == 0)
			{
				MsgBox.ShowF(XL.T("Keine Dateien ausgewählt!"));
				return false;
			}
			// With no selection, the first item is selected. That change also raises the selection
			// handler, which loads that file.
			if (tecfiles.SelectedIndex == -1) tecfiles.SelectedIndex = 0;

			return true;
		}
		/// <summary>
		/// Example: for a file C:\x\a.tec the result is C:\x\Label_a.pdf, or C:\x\Labels.pdf when
		/// hasmorefile is true.
		/// </summary>
		string GetPdfFileName(CarpFile cf,bool hasmorefile)
		{
			var rel2 = cf.OnlyPath();
			if(hasmorefile)rel2+= "\\Labels.pdf";
			else rel2 = rel2 + "\\Label_" + cf.FileNamwoExt() + ".pdf";
			return rel2;
		}
		private void onelabel_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Converts every tec file in the list to pxml under a ToPxml folder inside its original
		/// folder. It stops at the first readable file that is already pxml, and files that fail to
		/// read are skipped.
		/// </summary>
		private void combine_Click(object sender, EventArgs e)
		{
			if (tecfiles.Items.Count == 0)
			{
				MProgUtils.MsgBox.ShowFErr(XL.T("Select tec/pxml folder first!"));
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			for (int i = 0; i < tecfiles.Items.Count; i++)
			{
				CarpFile cc = (CarpFile)tecfiles.Items[i];
				Carpet cct = new Carpet();
				if (!cct.ReadXMLorTEC(cc.FilewPath())) continue;
				if (cct.Ispxml)
				{
					MProgUtils.MsgBox.ShowFErr("pxml folder opened!");
					Cursor.Current = Cursors.Default;
					return;
				}
				cct.BuildTecBands();
				cct.CalcOtherBandOffset();
				cct.RecalcBands();
				// The band list is reversed after recalculation and before writing, so the file
				// gets the bands in reverse order.
				cct.Bands.Reverse();
				string path = cc.GetOriginalDir() + "\\ToPxml\\" + cc.FileNamwoExt() + ".pxml";
				cct.WritePXML(path);
			}
			Cursor.Current = Cursors.Default;
		}
		
		/// <summary>
		/// Refills the list from MultiCarpet and selects the same index again, which also reloads
		/// that entry.
		/// </summary>
		void SyncLBItems()
		{
			var inidx = tecfiles.SelectedIndex;
			tecfiles.Items.Clear();
			foreach (var f in MultiCarpet.GetCarpetFiles())
				tecfiles.Items.Add(f);
			tecfiles.SelectedIndex = inidx;
		}
		/// <summary>
		/// Registers the files with MultiCarpet and fills the list with its CarpFile entries. Each
		/// entry is labelled with the part of its folder after the prefix shared by all paths.
		/// </summary>
		void InitLBItems(List<String> files,bool clearlist=true)
		{
			if (files == null)
				return;
			MultiCarpet.Init(files);
			if(clearlist) tecfiles.Items.Clear();
			if (files.Count() == 0)
			{
				MessageBox.Show(XL.T("Datei nicht gefunden."));
				return;
			}
			//1. group by path. take first path
			String commonDir = System.IO.Path.GetDirectoryName(files[0])+"\\";
			int com = commonDir.Length;
			//2. strcommon,
			for (int i = 0; i < files.Count(); i++)
				for (int ii = 0; ii < Math.Min(commonDir.Length, files[i].Length); ii++)
				{
					if (commonDir[ii] != files[i][ii])
					{
						// A mismatch is only kept if it is shorter than the prefix found so far,
						// so com can only shrink.
						if (ii >= com)
							break;
						com = ii;
						break;
					}
				}

			var sorted = MultiCarpet.GetCarpetFiles();
			foreach (CarpFile f in sorted)
			{
				var dir = f.GetOriginalDir()+"\\";
				f.SetSubDir(dir.Substring(com));
				tecfiles.Items.Add(f);
			}
			// Selecting index 0 raises the selection handler, which loads and draws the first
			// file.
			tecfiles.SelectedIndex = 0;
		}
		private void openfolder_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Fills the list with the folder's files, converts each one with TecConverter and then
		/// shows the converted list. That list is also stored in initiallist.
		/// </summary>
		void ConvertFolder(string folder)
		{
			// The converter's list is cleared first, so the result holds only this folder's
			// conversions.
			TecConverter.files.Clear();
			var files = UtilB.Find_Tec_Pxml(folder, true, false);
			InitLBItems(files);
			if(files.Count==0)
			{
				MsgBox.Show("There are no tec files to convert!");
				return;

			}
			for(int i=0;i<files.Count;i++)
				TecConverter.ConvertOne(files[i]);
			var converted = TecConverter.files;
			if(converted.Count!=0)
			{
				initiallist = converted;
				InitLBItems(initiallist);
			}
			else MsgBox.Show("No converted files");
		}
		private void Open_Click(object sender, EventArgs e)
		{
			openfolder dlg = new openfolder();
			DialogResult res= dlg.ShowDialog();
			if(res!= DialogResult.OK) return;
			//convert to xml also
			ConvertFolder(dlg.target.Text);
		}

		/// <summary>
		/// Takes either a string or a Button and uses the string or the button's text as a path
		/// relative to fileRoot. Files found under that path fill the list.
		/// </summary>
		void OpenAsTxt(object sender)
		{
			string relativ = "_sampx";
			var s = sender as string;
			if (s == null)
			{
				var ps = sender as Button;
				if (ps == null) return;
				s = ps.Text;
			}
			{
				relativ = s;
			}
			var filename = fileRoot + relativ;
			this.InitLBItems(UtilB.Find_Tec_Pxml(filename, true, false));
		}
		private void button3_Click(object sender, EventArgs e)
		{
			OpenAsTxt(sender);
		}

		private void button5_Click(object sender, EventArgs e)
		{
			OpenAsTxt(sender);
			
		}

		private void button6_Click(object sender, EventArgs e)
		{
			OpenAsTxt(sender);
		}
		private void button1_Click(object sender, EventArgs e)
		{
			OpenAsTxt(sender);
		}

		private void button4_Click(object sender, EventArgs e)
		{
			OpenAsTxt(sender);
		}

		private void automate_Click(object sender, EventArgs e)
		{
			OpenAsTxt(sender);
		}
		private void button7_Click(object sender, EventArgs e)
		{
			OpenAsTxt(sender);
		}

		private void button8_Click(object sender, EventArgs e)
		{
			OpenAsTxt(sender);
		}

		private void button2_Click(object sender, EventArgs e)
		{
			ActiveCarpet.ShowInfoDlg("button2click");
		}

		/// <summary>
		/// The language is reapplied to the window only when the settings dialog changed the stored
		/// language index.
		/// </summary>
		private void settings_Click(object sender, EventArgs e)
		{
			int langidx = RegMgr.ReadInt("LangIndex");
			settingsdlg setd = new settingsdlg();
			setd.ShowDialog();
			if (langidx != RegMgr.ReadInt("LangIndex"))
			{
				langidx = RegMgr.ReadInt("LangIndex");
				XL.MainDlg(this, true, langidx);
			}
		}

		/// <summary>
		/// Reloads the selected file, gives every bar length 11000 at cross position 0, sets the
		/// carpet width to 11000, and writes it back as tec to the same path.
		/// </summary>
		private void Wrxml_Click(object sender, EventArgs e)
		{
			var ri = SelectedCarpFile();
			if (ri == null) return;
			var path = ri.FilewPath();
			if (!ActiveCarpet.ReadXMLorTEC(path)) return;
			foreach (var b in ActiveCarpet.Bars)
			{
				b.Len = 11000;
				b.QuerMas= 0;
			}
			ActiveCarpet.Width_i = 11000;
			ActiveCarpet.WriteTec(path,false);

		}

		private void svgWn_Paint(object sender, PaintEventArgs e)
		{
			// Painting is skipped while the form is smaller than 300x300.
			if (this.Width < 300 || this.Height < 300)
				return;
			if (MemBitmap == null)
				return;
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			e.Graphics.DrawImage(MemBitmap, imgOffset);
		}
		private void svgWn_Click(object sender, EventArgs e)
		{
		}
		private void svgWn_MouseDown(object sender, MouseEventArgs e)
		{

			if (e.Button == MouseButtons.Middle)
			{
				// The start point and offset are recorded only once per press. Later move events
				// measure from them.
				if (mousePressed == false)
				{
					mousePressed = true;
					mouseDown_Loc = e.Location;
					mouseDown_startX = imgOffset.X;
					mouseDown_startY = imgOffset.Y;
					svgWn.Cursor = Cursors.SizeAll;
				}
			}
		}

		private void svgWn_MouseEnter(object sender, EventArgs e)
		{
		}
		private void svgWn_MouseMove(object sender, MouseEventArgs e)
		{

			// Moves the picture by the mouse distance from the press point. Example: a press at
			// (100,100), a move to (130,90) and a start offset of (50,0) give a new offset of
			// (80,-10).
			if (e.Button == MouseButtons.Middle)
			{
				Point movedc = e.Location;
				int movedx = movedc.X - mouseDown_Loc.X;
				int movedy = movedc.Y - mouseDown_Loc.Y;
				imgOffset.X = mouseDown_startX + movedx;
				imgOffset.Y = mouseDown_startY + movedy;
				svgWn.Refresh();
			}
		}

		/// <summary>
		/// Any button release ends the pan and restores the cursor.
		/// </summary>
		private void svgWn_MouseUp(object sender, MouseEventArgs e)
		{
			svgWn.Cursor = Cursors.Default;
			mousePressed = false;
		}

		private void svgWn_DoubleClick(object sender, EventArgs e)
		{
			ResetImage();
			Redraw();
		}

		private void sContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
			ResetImage();
			Redraw();
		}
		/// <summary>
		/// Lays out the controls for the new form size, then rebuilds the SVG document and renders
		/// the last carpet again.
		/// </summary>
		private void Redform_ResizeEnd(object sender, EventArgs e)
		{
			int dh = 140;
			// IsTesting returns false, so dh is always 110.
			if (!IsTesting())
				dh = 110;
			foreach (Control corg in this.Controls)
			{
				if (corg is Button c)
				{
					c.Top = this.Height - 90;
				}
			}
			var rw = robotpic.Width;
			sContainer.Width = this.Width - rw - 50;
			int r = this.Width - 30 - rw;
			pictop.Left = r;
			picbott.Left = r;
			var h = this.Height - dh;
			var ossz = h / 16;
			// The panel height is rounded down to a whole number of 16-pixel list rows, plus 4.
			// Example: a form height of 622 gives h 512, 32 rows and a height of 516.
			sContainer.Height = ossz * 16 + 4;
			picbott.Top = sContainer.Height - picbott.Height + 40-robotpic.Height;
			robotpic.Top = sContainer.Height - robotpic.Height + 40;
			robotpic.Left = pictop.Left;
			tecfiles.Height = sContainer.Height;
			// The document is created again at the new svgWn size, so the frame and the default
			// size match the new panel.
			FirstInitSvg();
			// The two side pictures are hidden when the panel is 330 pixels tall or less.
			bool enableframes = sContainer.Height > 330;
			picbott.Visible = enableframes;
			pictop.Visible = enableframes;
			RenderCarpet(RenderedCarpet);
		}

		private void tecfiles_DrawItem(object sender, DrawItemEventArgs e)
		{
			// An empty list that gets the focus is drawn with index -1.
			if (e.Index < 0) return;
			// Rows alternate white and yellow by index, and the item text is drawn in black over
			// the fill.
			e.DrawBackground();
			Graphics g = e.Graphics;

			if (e.Index % 2 == 0) g.FillRectangle(Brushes.White, e.Bounds);
			else g.FillRectangle(Brushes.Yellow, e.Bounds);
			ListBox lb = (ListBox)sender;
			g.DrawString(lb.Items[e.Index].ToString(),
				e.Font, Brushes.Black, new PointF(e.Bounds.X, e.Bounds.Y));

			e.DrawFocusRectangle();
		}
		/// <summary>
		/// Returns the first entry marked with the ** prefix, or null.
		/// </summary>
		CarpFile GetMarkedCarpFile()
		{
			
			for (int i = 0; i < tecfiles.Items.Count; i++)
			{
				CarpFile t = (CarpFile)tecfiles.Items[i];
				if (t.GetPrefix() == "**")
					return t;
			}

			return null;
		}
		/// <summary>
		/// Marks the selected entry with ** after clearing the mark on every other entry, so only
		/// one entry is marked at a time. The selection is then restored.
		/// </summary>
		private void Select_Click(object sender, EventArgs e)
		{
			
			var ti = SelectedCarpFile();
			if (ti == null) return;
			int iniindx = tecfiles.SelectedIndex;
			for (int i = 0; i < tecfiles.Items.Count; i++)
			{
				CarpFile t = (CarpFile)tecfiles.Items[i];
				if (t.GetPrefix() == "**")
				{
					t.SetPrefix("");
					tecfiles.Items.RemoveAt(i);
					tecfiles.Items.Insert(i, t);
				}
			}
			ti.SetPrefix("**");
			tecfiles.Items[iniindx] = ti;
			tecfiles.SelectedIndex = iniindx;
		}

		private void addit_Click(object sender, EventArgs e)
		{
		}

		private void RedMode_Click(object sender, EventArgs e)
		{
			RedMode.Checked = true;
			OrignalMode.Checked = false;
			// Called with nulls to reload the current selection in the new mode.
			tecfiles_SelectedIndexChanged(null, null);
		}

		private void OrignalMode_Click(object sender, EventArgs e)
		{
			RedMode.Checked = false;
			OrignalMode.Checked = true;
			tecfiles_SelectedIndexChanged(null, null);
			// After switching back, the current selection is reloaded and then every file is
			// converted again.
			TecConverter.ConvertAll();
		}
		private void Redform_Resize(object sender, EventArgs e)
		{
			// Minimising does not trigger a relayout; only the maximised and normal states do.
			if(this.WindowState== FormWindowState.Maximized|| this.WindowState== FormWindowState.Normal)
			Redform_ResizeEnd(sender,e);
		}

		private void bands_Click(object sender, EventArgs e)
		{
			ActiveCarpet.ShowInfoDlg("bandsclick");
		}
		/// <summary>
		/// Returns 1 if an existing memory-mapped file named PROGRESS can be opened and 0 if not,
		/// with a message in each case. The view and the file are disposed at once.
		/// </summary>
		int MakeMapFile()
		{
		var mapName = "PROGRESS";
            System.IO.MemoryMappedFiles.MemoryMappedFile mf=null;
            try {
		mf = System.IO.MemoryMappedFiles.MemoryMappedFile.OpenExisting(mapName);
	}
	catch (Exception)
            {

            }
		if(mf==null)
		{
		MsgBox.ShowF("fail opening {0}", mapName);
			return 0;
		}
		MsgBox.ShowF("opening {0} success", mapName);
		System.IO.MemoryMappedFiles.MemoryMappedViewAccessor accessor = mf.CreateViewAccessor();
       		accessor.Dispose();
        		mf.Dispose();


		return 1;
		}
		private void ListBands_Click(object sender, EventArgs e)
		{
			ActiveCarpet.ShowInfoDlg("INFODLG");
		}

		bool OffsetEnabled()
		{
			// The Tag starts as the string "0" from the designer and is later set to the ints 0 or
			// 1. ToString makes both forms compare the same way.
			return Bandoffset.Tag.ToString() == "1";
		}
	/// <summary>
	/// Toggles the Tag between 0 and 1 and swaps the button image to match.
	/// </summary>
	private void Bandoffset_Click(object sender, EventArgs e)
		{
			if (OffsetEnabled())
			{
				Bandoffset.Image = Resources.bandinactive;
				Bandoffset.Tag = 0;
				return;
			}

				Bandoffset.Image = Resources.bandactive;
			Bandoffset.Tag = 1;
		}


		private void tecfiles_KeyPress(object sender, KeyPressEventArgs e)
		{
			// IsTesting returns false, so key presses here always return at once.
			if (!IsTesting()) return;
			if (e.KeyChar == 'a')
			{
				ActiveCarpet.ShowInfoDlg("a pressed");
			}
			if (e.KeyChar == 't')
			{
				string outp = "d:\\__C#\\ObdeFen\\Sample\\Writtentec\\t1.tec";
				ActiveCarpet.WriteTec(outp,false);
				MProgUtils.MsgBox.ShowF("tec written to {0}", outp);
			}
		}

		private void svgWnd_DoubleClick(object sender, EventArgs e)
		{
			ResetImage();
			Redraw();
		}
		/// <summary>
		/// Wraps one path in a list so the single-file open goes through the same listing path as
		/// folders.
		/// </summary>
		void ShowOne(String file)
		{
			List<String> files = new List<String>();
			files.Add(file);
			InitLBItems(files);		
		}

		private void openone_Click(object sender, EventArgs e)
		{
			var res = MProgUtils.Util.OpenFileDlg(
				"tec files (*.tec)|*.tec|pxml files (*.pxml)|*.pxml",
				"Select file,Project",Util.GetExePath());
			// A null result means the dialog was cancelled.
			if (res == null) return;
			ShowOne(res);
			return;
		}

		private void SimpleOpen_Click(object sender, EventArgs e)
		{
			openfolder dlg = new openfolder();
			DialogResult res = dlg.ShowDialog();
			if (res != DialogResult.OK) return;
			// Lists the folder's files without running the converter, unlike Open_Click.
			var fi =UtilB.Find_Tec_Pxml(dlg.target.Text, true, true);
			this.InitLBItems(fi);
		}
	}
}
