/*
 * Builds, once per process, a table of installed OCR languages from a languages.dat file in a
 * shared folder under the 32-bit Common Files directory. Only entries whose .traineddata file
 * exists are kept. Each display name is taken in English or German, depending on the current
 * thread culture. The lookup methods then turn display names into codes and codes into OcrLanguage
 * values.
 */
using Vintasoft.Imaging.Ocr;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace ZalvoVel
{
	public class Tesseract
	{
		/// <summary>
		/// Follows the german flag set by the static constructor, so "de-AT" gives "deu" and
		/// "en-US" or "fr-FR" give "eng".
		/// </summary>
		public static string Default {
			get {
				if (!german)
					return "eng";
				return "deu";
			}
		}
		static bool german = false;
		/// <summary>
		/// Maps a code such as "eng" to its display name. It is filled only by the static
		/// constructor and stays empty when languages.dat is missing.
		/// </summary>
		static Dictionary<string, string> languages = new Dictionary<string,string>();
		public static object VintaEngine { get; private set; }

		public static string GetOCRDataFolder()
		{
			return Path.Combine(GetGalviVelFolderX86(), "VsOCR");
		}

		/// <summary>
		/// A 64-bit process, or a 32-bit process under WOW64 (where PROCESSOR_ARCHITEW6432 is set),
		/// needs the "(x86)" variable. On 32-bit Windows only CommonProgramFiles exists.
		/// </summary>
		private static string CommonFilesx86Folder()
		{
			if (IntPtr.Size == 8 || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
				return Environment.GetEnvironmentVariable("CommonProgramFiles(x86)");
			else return Environment.GetEnvironmentVariable("CommonProgramFiles");
		}

		public static string GetGalviVelFolderX86()
		{
			return Path.Combine(CommonFilesx86Folder(), "GalviVel");
		}
		/// <summary>
		/// Runs before the first use of any member. The culture check must come before the file is
		/// read, because the chosen name column depends on german.
		/// </summary>
		static Tesseract()
		{
			String localPath = GetOCRDataFolder();
			// For example, "de-CH" becomes "de-ch" and matches, while "en-DE" does not.
			if (System.Threading.Thread.CurrentThread.CurrentCulture.ToString().ToLower().StartsWith("de"))
				german = true;

			String languageFile = localPath + "\\languages.dat";
			// if the language files are irregularly added and removed we don't want to be out of synch
			if (File.Exists(languageFile))
			{
				String[] languages = File.ReadAllLines(languageFile);
				foreach (String line in languages)
				{
					// Splitting "eng=English/Englisch" gives three parts, and part 2 is used when
					// german is set. Blank lines and lines with extra separators are skipped, and
					// a repeated code keeps its last line.
					String[] l = line.Split('=', '/'); // language id = eng / english / englisch
					// make very sure the files exist that we think we have
					if(l.Length == 3 && File.Exists(localPath + "\\tessdata\\" + l[0] + ".traineddata"))
						Tesseract.languages[l[0]] = (german) ? l[2] : l[1];
				}
			}
		}

		/// <summary>
		/// Returns display names, not codes, sorted with the default string comparison. The result
		/// is empty if nothing was loaded.
		/// </summary>
		public static string[] GetLanguages()
		{
			List<string> lang = new List<string>();
			foreach (String l in languages.Keys)
			{
				lang.Add(languages[l]);
			}
			lang.Sort();
			return lang.ToArray();
		}

		/// <summary>
		/// Any code not listed, including null, falls to the default case and yields Unknown.
		/// </summary>
		public static OcrLanguage GetLangFromCode(string code)
		{
			switch (code)
			{
				case "afr":
					return OcrLanguage.Afrikaans;
				case "ara":
					return OcrLanguage.Arabic;
				case "aze":
					return OcrLanguage.Azerbaijani;
				case "bel":
					return OcrLanguage.Belarusian;
				case "ben":
					return OcrLanguage.Bengali;
				case "bul":
					return OcrLanguage.Bulgarian;
				case "cat":
					return OcrLanguage.Catalan;
				case "ces":
					return OcrLanguage.Czech;
				case "chi_sim":
					return OcrLanguage.ChineseSimplified;
				case "chi_tra":
					return OcrLanguage.ChineseTraditional;
				case "chr":
					return OcrLanguage.Cherokee;
				case "dan":
					return OcrLanguage.Danish;
				case "deu":
					return OcrLanguage.German;
				case "eng":
					return OcrLanguage.English;
				case "est":
					return OcrLanguage.Estonian;
				case "eus":
					return OcrLanguage.Basque;
				case "fin":
					return OcrLanguage.Finnish;
				case "fra":
					return OcrLanguage.French;
				case "frk":
					return OcrLanguage.FrakturFont;
				case "glg":
					return OcrLanguage.Galician;
				case "heb":
					return OcrLanguage.Hebrew;
				case "hin":
					return OcrLanguage.Hindi;
				case "hrv":
					return OcrLanguage.Croatian;
				case "hun":
					return OcrLanguage.Hungarian;
				case "ind":
					return OcrLanguage.Indonesian;
				case "isl":
					return OcrLanguage.Icelandic;
				case "ita":
					return OcrLanguage.Italian;
				case "jpn":
					return OcrLanguage.Japanese;
				case "kor":
					return OcrLanguage.Korean;
				case "lav":
					return OcrLanguage.Latvian;
				case "lit":
					return OcrLanguage.Lithuanian;
				case "mal":
					return OcrLanguage.Malayalam;
				case "mkd":
					return OcrLanguage.Macedonian;
				case "msa":
					return OcrLanguage.Malay;
				case "nld":
					return OcrLanguage.Dutch;
				case "nor":
					return OcrLanguage.Norwegian;
				case "pol":
					return OcrLanguage.Polish;
				case "por":
					return OcrLanguage.Portuguese;
				case "ron":
					return OcrLanguage.Romanian;
				case "rus":
					return OcrLanguage.Russian;
				case "slk":
					return OcrLanguage.Slovak;
				case "slv":
					return OcrLanguage.Slovenian;
				case "spa":
					return OcrLanguage.Spanish;
				case "sqi":
					return OcrLanguage.Albanian;
				case "srp":
					return OcrLanguage.SerbianCyrillic;
				case "swa":
					return OcrLanguage.Swahili;
				case "swe":
					return OcrLanguage.Swedish;
				case "tam":
					return OcrLanguage.Tamil;
				case "tel":
					return OcrLanguage.Telugu;
				case "tgl":
					return OcrLanguage.Tagalog;
				case "tha":
					return OcrLanguage.Thai;
				case "tur":
					return OcrLanguage.Turkish;
				case "ukr":
					return OcrLanguage.Ukrainian;
				case "vie":
					return OcrLanguage.Vietnamese;
				default:
					return OcrLanguage.Unknown;

			}
		}

		/// <summary>
		/// Exact, case-sensitive match on the display name. If two codes share a name, the first in
		/// dictionary enumeration order wins. Returns Unknown when no name matches or the matched
		/// code has no case in GetLangFromCode.
		/// </summary>
		public static OcrLanguage GetId(string language)
		{
			foreach (String l in languages.Keys)
			{
				if (languages[l] == language)
				{
					return GetLangFromCode(l);
				}
			}
			return OcrLanguage.Unknown;
		}

		/// <summary>
		/// Scans the keys for an exact match and returns "" when the code is not loaded or
		/// languageId is null.
		/// </summary>
		public static string GetName(string languageId)
		{
			foreach (String l in languages.Keys)
			{
				if (l == languageId)
					return languages[l];
			}
			return "";
		}
	}
}
