using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WelroTix
{
	// One listed file; the list shows prefix, sub-folder, file name and suffix.
	public class CarpFile
	{
		string path;
		string prefix = "";
		string suffix = "";
		string subdir = "";
		public CarpFile(string path)
		{
			this.path = path;
		}
		public string FilewPath()
		{
			return path;
		}
		public string OnlyPath()
		{
			return Path.GetDirectoryName(path);
		}
		public string GetOriginalDir()
		{
			return OnlyPath();
		}
		public string FileNamwoExt()
		{
			return Path.GetFileNameWithoutExtension(path);
		}
		// The combined copy of the file.
		public string RedFilewPath()
		{
			return OnlyPath() + "\\Red\\" + Path.GetFileName(path);
		}
		public void SetPrefix(string p)
		{
			prefix = p;
		}
		public string GetPrefix()
		{
			return prefix;
		}
		public void SetSuffix(string s)
		{
			suffix = s;
		}
		public void SetSubDir(string d)
		{
			subdir = d;
		}
		public override string ToString()
		{
			return prefix + subdir + Path.GetFileName(path) + suffix;
		}
	}

	public static class MultiCarpet
	{
		static List<CarpFile> files = new List<CarpFile>();
		// The files sorted by path.
		public static void Init(List<string> paths)
		{
			files = paths.OrderBy(p => p, StringComparer.Ordinal).Select(p => new CarpFile(p)).ToList();
		}
		public static List<CarpFile> GetCarpetFiles()
		{
			return files;
		}
	}

	public static class UtilB
	{
		// The folder's .tec files, and its .pxml files when withPxml; none when it does not exist.
		public static List<string> Find_Tec_Pxml(string folder, bool subfolders, bool withPxml)
		{
			var found = new List<string>();
			if (!Directory.Exists(folder))
				return found;
			var opt = subfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
			found.AddRange(Directory.GetFiles(folder, "*.tec", opt));
			if (withPxml)
				found.AddRange(Directory.GetFiles(folder, "*.pxml", opt));
			return found;
		}
	}

	public static class TecConverter
	{
		// The pxml files written.
		public static List<string> files = new List<string>();
		// Writes the tec file's carpet, with its bands, to <folder>\ToPxml\<name>.pxml.
		public static void ConvertOne(string tecPath)
		{
			var cc = new CarpFile(tecPath);
			var cct = new Carpet();
			if (!cct.ReadXMLorTEC(tecPath))
				return;
			cct.BuildTecBands();
			cct.CalcOtherBandOffset();
			cct.RecalcBands();
			cct.Bands.Reverse();
			string path = cc.GetOriginalDir() + "\\ToPxml\\" + cc.FileNamwoExt() + ".pxml";
			cct.WritePXML(path);
			files.Add(path);
		}
		public static void ConvertAll()
		{
			foreach (CarpFile f in MultiCarpet.GetCarpetFiles())
				if (Path.GetExtension(f.FilewPath()) == ".tec")
					ConvertOne(f.FilewPath());
		}
	}
}
