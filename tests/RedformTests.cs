/*
 * Drives the main window through reflection: each test makes a fresh Redform and its own temp
 * folder, writes tec or pxml files, calls the form's private handlers and checks the status text,
 * the list, the files written and the SVG layers. Modal answers the dialogs a handler opens while
 * that handler blocks. Tests run one at a time because they share static state such as the drawing
 * layers and TecConverter.files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MProgIface;
using Svg;
using WelroTix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the real Redform under Xvfb, on files each test writes for itself.
public class RedformTests : IDisposable
{
	/// <summary>
	/// Reaches the form's private handlers and fields, which the tests call directly instead of
	/// clicking.
	/// </summary>
	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	/// <summary>
	/// A unique folder per test, so files from one test never show up in another test's folder
	/// listing.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "pxmltest" + Guid.NewGuid().ToString("N"));
	readonly Redform form = new Redform();

	public RedformTests()
	{
		Directory.CreateDirectory(dir);
		// A conversion leaves its files to the next window that loads.
		Redform.initiallist = null;
		form.Show();
	}
	public void Dispose()
	{
		form.Close();
		Directory.Delete(dir, true);
	}

	string Write(string name, params string[] lines)
	{
		string path = Path.Combine(dir, name);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllLines(path, lines);
		return path;
	}
	static readonly string[] OnePos = { "# one position", "NR;17", "DIA;10", "OFFSET;250", "POS;A1",
		"BAR;0;5000;0", "", "BAR;0;5000;1500", "BAR;1000;3000;3000" };
	/// <summary>
	/// Two positions: B1 holds two bars 6000 long, B2 three bars 4000 long, so the carpet is 6000
	/// wide and 9000 long.
	/// </summary>
	static readonly string[] TwoPos = { "NR;18", "DIA;8", "OFFSET;700", "POS;B1", "BAR;0;6000;0", "BAR;0;6000;2000",
		"POS;B2", "BAR;0;4000;5000", "BAR;0;4000;7000", "BAR;0;4000;9000" };

	/// <summary>
	/// One slab P1 with two 5000 bars and two bands of 1000 and 2000, which ReadPxml reverses.
	/// </summary>
	static readonly string[] Pxml = { "<PXML_Document><Order><OrderNo>5</OrderNo><Product><BandOffset>100</BandOffset>",
		"<Diameter>10</Diameter><Slab><SlabNo>P1</SlabNo><Steel>",
		"<Bar><X>0</X><Y>0</Y><L>5000</L></Bar><Bar><X>0</X><Y>2000</Y><L>5000</L></Bar>",
		"<Band><Y>0</Y><L>1000</L><Ds>1000</Ds></Band><Band><Y>0</Y><L>2000</L><Ds>2000</Ds></Band>",
		"</Steel></Slab></Product></Order></PXML_Document>" };

	object Call(string method, params object[] args)
	{
		return typeof(Redform).GetMethod(method, Any).Invoke(form, args);
	}
	T Field<T>(string name)
	{
		return (T)typeof(Redform).GetField(name, Any).GetValue(form);
	}
	string Status()
	{
		return Field<ToolStripStatusLabel>("stlab").Text;
	}
	ListBox List()
	{
		return Field<ListBox>("tecfiles");
	}
	// Runs run while a timer hands each modal window that opens to answer (or closes it), and returns
	// the texts of the message boxes among them.
	static List<string> Modal(Action run, Action<Form> answer = null)
	{
		var texts = new List<string>();
		// A Windows Forms timer ticks on the UI thread, and its ticks keep firing inside the modal
		// loop that ShowDialog runs while run blocks.
		var t = new Timer { Interval = 50 };
		t.Tick += (s, e) =>
		{
			foreach (Form m in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
			{
				// A form with a msgbox_text field counts as a message box.
				FieldInfo msg = m.GetType().GetField("msgbox_text", Any);
				if (msg != null)
				{
					texts.Add((string)msg.GetValue(m));
					m.Close();
				}
				else if (answer != null)
					answer(m);
				else
					m.Close();
			}
		};
		t.Start();
		run();
		t.Stop();
		return texts;
	}
	static IEnumerable<Control> All(Control c)
	{
		return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
	}
	static SvgLine[] Lines(SvgElement layer, Color c)
	{
		// Colours are compared by ARGB because Color equality also compares whether the colour is
		// named.
		return layer.Children.OfType<SvgLine>().Where(l => ((SvgColourServer)l.Stroke).Colour.ToArgb() == c.ToArgb()).ToArray();
	}
	static float GridX(int column)
	{
		// Grid column c lies at carpet x 525 + 1550 c, mapped through ConvX onto the view's width;
		// column 1 is x 2075.
		return (float)((525 + 1550 * column) * 10000 / 15500.0 * Redform.WView.Width / 10000);
	}
	static string RollText(string id, string pos)
	{
		return ((SvgText)Redform.RollMask.FindById(id, pos)).Text;
	}

	[Fact]
	public void StartShowsTheEmptyFrameWithTenGridLinesAndTheirLabels()
	{
		Assert.Equal("Pxml Viewer and Generator 2.1    2025.02.20", form.Text);
		// Ten light grey grid lines; their labels are the carpet x values 525 to 14475, 1550
		// apart.
		Assert.Equal(10, Lines(Redform.WView, Color.LightGray).Length);
		Assert.Equal(Enumerable.Range(0, 10).Select(i => (525 + 1550 * i).ToString()),
			Redform.TextMask.Children.OfType<SvgText>().Select(t => t.Text));
		Assert.NotNull(Field<Image>("MemBitmap"));
		// The empty list that gets the focus is drawn with index -1.
		Call("tecfiles_DrawItem", List(), new DrawItemEventArgs(Graphics.FromImage(new Bitmap(9, 9)), List().Font, Rectangle.Empty, -1, DrawItemState.Focus));
	}

	[Fact]
	public void TecFileIsDrawnWithItsRollSymbolAndFigures()
	{
		Call("ShowOne", Write("a.tec", OnePos));

		// Width 5000 and offset 250 give (5000 - 250) / 1550 + 1 = 4 bands, so Opx is 5000 - 250 -
		// 3 * 1550 = 100; 13 m of 10 mm bar is 8.02 kg.
		Assert.Equal("NR: 17 Otc:250 Opx:100  dXj(Wi): 5000 dY(Le): 3000 Weight: 8 kg (R:8.02/S:0.00 )  (B:0.00m 0.00kg)", Status());
		// The bars: x minus the base 250 - 525 puts the carpet's edge at grid X 275; y grows upwards.
		SvgLine first = Lines(Redform.WView, Color.Blue).First();
		Assert.Equal(GridX(0) * 275 / 525, first.StartX.Value, 2);
		Assert.Equal(Redform.WView.Height.Value, first.StartY.Value, 2);
		var last = (SvgLine)Redform.WView.FindById("lastbar", "A1");
		// The last bar of each position is drawn red with a two-value dash pattern.
		Assert.Equal(Color.FromArgb(255, 0, 63).ToArgb(), ((SvgColourServer)last.Stroke).Colour.ToArgb());
		Assert.Equal(2, last.StrokeDashArray.Count);
		// The last bar's ends are labelled with their grid X, just under the bar.
		SvgText[] ends = Redform.TextMask.Children.OfType<SvgText>().Take(2).ToArray();
		Assert.Equal(new[] { "1275", "4275" }, ends.Select(t => t.Text));
		// SVG y grows downwards, so each label's Y lies below the bar by at most one font size.
		Assert.All(ends, t => Assert.InRange(t.Y[0].Value - last.StartY.Value, 0, t.FontSize.Value));
		Assert.Equal("A1", RollText("POStxt", "A1"));
		Assert.Equal("3000/5000mm 8 kg", RollText("Itxt", "A1"));
		Assert.Equal("hidden", Redform.RollMask.FindById("segment2", "A1").Visibility);
		Assert.Single(Redform.RollMask.Children.OfType<SvgRectangle>(), r => ((SvgColourServer)r.Fill).Colour.ToArgb() == Color.White.ToArgb());
	}

	[Fact]
	public void PxmlFileShowsItsBandsOnTheirGridColumns()
	{
		Call("ShowOne", Write("p.pxml", Pxml));

		Assert.True(form.ActiveCarpet.Ispxml);
		// Measured from the far edge, pxml offset 100 is tec offset 250; bands read from the far edge.
		Assert.StartsWith("NR: 5 Otc:250 Opx:100  dXj(Wi): 5000 dY(Le): 2000 Weight: 7 kg (R:6.17/S:0.46 )  (B:3.00m 0.47kg)", Status());
		SvgLine[] bands = Lines(Redform.WView, Color.Green);
		// Tec offset 250 is not over 525, so no column is skipped and the two bands stand on
		// columns 0 and 1.
		Assert.Equal(new[] { GridX(0), GridX(1) }, bands.Select(b => b.StartX.Value));
		float scaleY = (Redform.WView.Height - 20) / 10000;
		Assert.Equal(2000, (bands[0].StartY - bands[0].EndY) / scaleY, 1);
		Assert.Equal(1000, (bands[1].StartY - bands[1].EndY) / scaleY, 1);
	}

	[Fact]
	public void EachPositionGetsItsRollSymbolAndItsLastBarDashed()
	{
		Call("ShowOne", Write("two.tec", TwoPos));

		// Each position counts its length from its own first bar: B2 spans 9000 - 5000 = 4000; the
		// 12 m of 8 mm bar in each position is 4.74 kg.
		Assert.Equal("2000/6000mm 5 kg", RollText("Itxt", "B1"));
		Assert.Equal("4000/4000mm 5 kg", RollText("Itxt", "B2"));
		Assert.Equal(2, Redform.WView.Children.OfType<SvgLine>().Count(l => l.StrokeDashArray != null));
		Assert.NotNull(Redform.WView.FindById("lastbar", "B2"));
	}

	[Fact]
	public void MissingOrBrokenFileIsNamedAndThePictureStays()
	{
		Call("ShowOne", Write("a.tec", OnePos));
		string status = Status();
		string missing = Path.Combine(dir, "none.tec");
		string broken = Write("broken.tec", "NR;17", "BAR;0;x;1");
		string wrongXml = Write("broken.pxml", "<Other/>");

		foreach (string path in new[] { missing, broken, wrongXml })
		{
			// A missing file, an unparsable number and XML without PXML_Document each make
			// ReadXMLorTEC show one error naming the path and return false, leaving the shown
			// carpet in place.
			Assert.Contains(path, Modal(() => Call("ShowOne", path)).Single());
			Assert.Equal(status, Status());
			Assert.Equal(17, form.ActiveCarpet.Lfdnr);
		}
		// The toolbar's hidden combine skips the file it cannot read.
		Call("InitLBItems", new List<string> { Path.Combine(dir, "a.tec"), broken }, true);
		Assert.Contains(broken, Modal(() => Call("combine_Click", null, null)).Single());
		Assert.Equal(new[] { "a.pxml" }, Directory.GetFiles(Path.Combine(dir, "ToPxml")).Select(Path.GetFileName));
	}

	[Fact]
	public void ListBandsAndBarsOpensAWindowWithBoth()
	{
		Call("ConvertFolder", Path.GetDirectoryName(Write("a.tec", OnePos)));
		Call("ListBands_Click", null, null);

		Form info = Application.OpenForms.Cast<Form>().Single(f => f.Text == "INFODLG");
		string[] lines = info.Controls.OfType<TextBox>().Single().Lines;
		info.Close();
		// Bands stand at x 250, 1800, 3350 and 4900; the outer two cross only the two 5000 bars,
		// the inner two all three bars, each spacing 1500.
		Assert.Equal(new[] { "Bands: nr startY endY ds", "1 0 1500 1500", "2 0 3000 1500", "3 0 3000 1500", "4 0 1500 1500",
			"Bars: nr QuerMas Len Offset", "1 0 5000 0", "2 0 5000 1500", "3 1000 3000 3000" }, lines);
	}

	[Fact]
	public void FolderIsConvertedToPxmlWithBandsAndListed()
	{
		Write("a.tec", OnePos);
		Write("sub/two.tec", TwoPos);
		Call("ConvertFolder", dir);

		string[] listed = List().Items.Cast<CarpFile>().Select(f => f.FilewPath()).ToArray();
		// Ordinal order puts '/' before the backslash, so the sub-folder's file comes first;
		// ConvertOne joins its paths with backslashes.
		Assert.Equal(new[] { dir + "/sub\\ToPxml\\two.pxml", dir + "\\ToPxml\\a.pxml" }, listed);
		Assert.True(File.Exists(Path.Combine(dir, "sub", "ToPxml", "two.pxml")));
		foreach (string tec in new[] { "a.tec", "sub/two.tec" })
		{
			var fromTec = new Carpet();
			fromTec.ReadXMLorTEC(Path.Combine(dir, tec));
			var fromPxml = new Carpet();
			fromPxml.ReadXMLorTEC(listed.Single(p => p.EndsWith(Path.GetFileNameWithoutExtension(tec) + ".pxml")));
			// The pxml written from each tec file reads back with the same number, size, both band
			// offsets, positions and bar offsets.
			Assert.Equal(new[] { fromTec.Lfdnr, fromTec.Width_i, fromTec.Length_i, fromTec.BandOffset_tec, fromTec.BandOffset_pxml, fromTec.SubCarps.Count },
				new[] { fromPxml.Lfdnr, fromPxml.Width_i, fromPxml.Length_i, fromPxml.BandOffset_tec, fromPxml.BandOffset_pxml, fromPxml.SubCarps.Count });
			Assert.Equal(fromTec.Bars.Select(b => b.Offset), fromPxml.Bars.Select(b => b.Offset));
		}
		// The first file drawn: offset 700 puts the first band of two.tec on column 1; only the two
		// bars of B1 reach the last band.
		Assert.Equal(new[] { GridX(1), GridX(2), GridX(3), GridX(4) }, Lines(Redform.WView, Color.Green).Select(l => l.StartX.Value));
		// Offset 700 gives bands at x 700, 2250, 3800 and 5350: the first three cross all five
		// bars, 9000 / 4 = 2250; the last crosses only B1's two. ConvertOne's reversal and
		// ReadPxml's reversal undo each other.
		Assert.Equal(new[] { 2250, 2250, 2250, 2000 }, form.ActiveCarpet.Bands.Select(b => b.SpiralDs));

		// A second folder lists its own files only.
		string other = Path.Combine(dir, "other");
		Write("other/c.tec", OnePos);
		Call("ConvertFolder", other);
		Assert.Single(List().Items);
		// ToPxml holds pxml files only; the test expects the warning as the second message shown.
		Assert.Equal(new[] { "There are no tec files to convert!" }, Modal(() => Call("ConvertFolder", Path.Combine(dir, "ToPxml"))).Skip(1));
	}

	[Fact]
	public void OpenFolderListsItsTecAndPxmlFilesSortedWithTheirSubFolder()
	{
		Write("b.tec", OnePos);
		Write("sub/a.pxml", Pxml);
		Action<Form> typeFolder = f => ((openfolder)f).target.Text = dir;

		Modal(() => Call("SimpleOpen_Click", null, null), f => { typeFolder(f); f.CancelButton.PerformClick(); });
		Assert.Empty(List().Items);
		Modal(() => Call("SimpleOpen_Click", null, null), f => { typeFolder(f); f.AcceptButton.PerformClick(); });
		string[] shown = List().Items.Cast<object>().Select(i => i.ToString()).ToArray();
		Assert.EndsWith("b.tec", shown[0]);
		// Entries show their sub-folder before the file name, in ordinal path order, b before sub.
		Assert.EndsWith("sub\\a.pxml", shown[1]);
		Assert.Equal(17, form.ActiveCarpet.Lfdnr);

		// The toolbar's hidden conversion takes the tec files of the list only.
		TecConverter.files.Clear();
		// TecConverter.files is static and keeps paths from earlier tests, hence the Clear before;
		// the pxml file in the list is not converted.
		Call("OrignalMode_Click", null, null);
		// GetOriginalDir has no trailing separator, so the path is the folder plus a backslash and
		// ToPxml.
		Assert.Equal(new[] { dir + "\\ToPxml\\b.pxml" }, TecConverter.files);
	}

	[Fact]
	public void OpenSingleFileShowsTheFileChosen()
	{
		string path = Write("a.tec", OnePos);
		Modal(() => Call("openone_Click", null, null), f =>
		{
			All(f).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
			All(f).OfType<Button>().Single(c => c.Text == "Open").PerformClick();
		});
		Assert.Equal(path, ((CarpFile)List().Items[0]).FilewPath());
		Assert.Equal("A1", RollText("POStxt", "A1"));
	}

	[Fact]
	public void SettingsDialogSavesTheLanguage()
	{
		// Starts from 0, so reading 1 afterwards shows that the dialog saved it.
		RegMgr.WriteInt("LangIndex", 0);
		Modal(() => Call("settings_Click", null, null), f =>
		{
			f.Controls.OfType<ComboBox>().Single().SelectedIndex = 1;
			f.AcceptButton.PerformClick();
		});
		Assert.Equal(1, RegMgr.ReadInt("LangIndex"));
		Assert.Equal(1, XL.Lang);
	}

	[Fact]
	public void WriteXmlRewritesTheTecFileWithFullLengthBars()
	{
		string path = Write("two.tec", TwoPos);
		Call("ShowOne", path);
		Call("Wrxml_Click", null, null);

		var written = new Carpet();
		written.ReadXMLorTEC(path);
		// Rewriting the tec file gives every bar the full width 11000 at x 0, keeping the bar
		// offsets and both positions.
		Assert.Equal(11000, written.Width_i);
		Assert.All(written.Bars, b => Assert.Equal(new[] { 0, 11000 }, new[] { b.QuerMas, b.Len }));
		Assert.Equal(new[] { 0, 2000, 5000, 7000, 9000 }, written.Bars.Select(b => b.Offset));
		Assert.Equal(new[] { "B1", "B2" }, written.SubCarps.Select(c => c.PosTxt()));
	}
}
