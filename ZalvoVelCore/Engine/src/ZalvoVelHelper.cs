/*
 * Turns incoming PDF files into filed output. Each document is matched against extraction
 * templates and may then be cut into parts, lose pages, get stamps, stationery and metadata, and
 * be signed. It is copied to a folder built from extracted field values and described in CSV, XLS,
 * IDX and XML records, with optional mail delivery. ProcessFile drives all of this and calls
 * itself on each temporary part it cuts out, passing down the same output XML document, metadata
 * array, file list and FileData, so all parts of one input share them. Failures go through
 * HandleError, which copies the input to the error folder, appends a log line and can mail a
 * report. GetMatchingTemplate and Split answer questions about a PDF without writing any output.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using Vintasoft.Imaging.Pdf.Processing.PdfA;
using VintaPlugin;
using PdfNET;
using System.Xml.Serialization; 
using System.Xml;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using Aspose.Cells;
using System.Windows.Forms;

namespace ZalvoVel {
	/// <summary>
	/// All members are static and the class keeps no fields; state lives in the arguments, in
	/// Settings and MdxCounter, and in files on disk.
	/// </summary>
	public class ZalvoVelHelper {

		/// <summary>
		/// Returns the text between the last '(' and the last ')' when that '(' is not the first
		/// character and comes before the ')'; otherwise the input comes back unchanged. For "Total
		/// (15%)" it yields "15%"; for "(15%)" the '(' sits at index 0, so the whole string is
		/// returned as is.
		/// </summary>
		public static string TrimPerc(string text) {

		    int i = text.LastIndexOf('(');
			int j = text.LastIndexOf(')'); 
			if (i > 0 && i < j) {
				text = text.Substring(i + 1, j - i - 1); 
			}
			return text; 
		}

		/// <summary>
		/// Replaces every %area-name% placeholder still left in s with before + after + separator,
		/// so a record line keeps one empty, delimited column for each field that got no value.
		/// With a quote as before and after and ";" as separator, "a;%area-x%b" becomes a;"";b. The
		/// search runs on a lowered copy, so the token is found regardless of case, and the cut
		/// uses that same index on the original string.
		/// </summary>
		private static string TrimUnsolvedFields(string s, string before, string after, string separator) {

			int j = -1; 
			string f = "%area-"; 
			while ((j = s.ToLower().IndexOf(f)) >= 0) {
				
				// The closing '%' is looked for after the match start; if there is none the loop
				// stops and the rest of the string is left as it is.
				int k = s.IndexOf('%', j + 1);
				if (k < 0) break;
				if (k > j) {
					s = s.Substring(0, j) + before + after + separator + s.Substring(k + 1); 
				}
			}
			return s; 
		}

		/// <summary>
		/// Same scan as the overload above, but each leftover %area-name% placeholder is removed
		/// outright, so "Doc %AREA-ref% end" becomes "Doc  end". It runs on folder names, file
		/// names, mail texts and stamp texts after the known fields have been substituted.
		/// </summary>
		private static string TrimUnsolvedFields(string s) {

			int j = -1; 
			string f = "%area-"; 
			while ((j = s.ToLower().IndexOf(f)) >= 0) {
				
				int k = s.IndexOf('%', j + 1);
				if (k < 0) break;
				if (k > j) {
					s = s.Substring(0, j) + s.Substring(k + 1); 
				}
			}
			return s; 
		}



		/// <summary>
		/// Handles a failed document: copies it into errFolder, appends a semicolon-separated line
		/// to errLog and, when Settings enable it, mails an error report. The copy is named after
		/// file, or after replacePath for a non-primary call that has one. Returns the path of the
		/// copy, or an empty string when errFolder is empty or the copy failed; callers check that
		/// before restoring the original creation date on the copy.
		/// </summary>
		private static string HandleError(string file, string errFolder, string errLog, string error, bool dataOnly, string replacePath, bool primary, bool count, bool skip = false) {

			string outErrFolder = ""; 

			// With no error folder configured nothing is copied, logged or mailed.
			if (errFolder.Length == 0) {	
				return ""; 
			}
	
			string err = ""; 

			string outFile = errFolder + "\\" + Path.GetFileName(file);
			if (!primary && replacePath.Length > 0) {
				outFile = errFolder + "\\" + Path.GetFileName(replacePath); 
			}
			
			try {
				
				// With count set an existing copy is kept and a numbered name is picked instead:
				// if "a.pdf" is taken the loop tries "a_1.pdf", then "a_2.pdf", until a free name
				// is found. Without count the copy below overwrites.
				if (count) {
					if (File.Exists(outFile)) {
						for (int i = 1; ; i++) {
							string outFile2 = Path.Combine(Path.GetDirectoryName(outFile), Path.GetFileNameWithoutExtension(outFile) + "_" + i.ToString() + Path.GetExtension(outFile));
							if (!File.Exists(outFile2)) {
								outFile = outFile2;
								break;
							}
						}
					}
				}
				

				File.Copy(file, outFile, true);
				outErrFolder = outFile; 
				
				string inputFile = file; 
				if (!primary && replacePath.Length > 0) {
					inputFile = replacePath; 
				}

				// Log line layout: current date and time, the input file name, then the error
				// text, separated by ';' and written as UTF-8.
				string log = DateTime.Now.ToString() + ";" + Path.GetFileName(inputFile) + ";" + error + "\r\n";
				File.AppendAllText(errLog, log, System.Text.Encoding.UTF8);
				// skip leaves the input files in place. Otherwise a non-primary call removes its
				// own file (a temporary part), and unless only data is being produced the file at
				// replacePath is removed too.
				if (!skip) {
					if (!primary) {
						if (File.Exists(file)) {
							File.Delete(file);
						}
					}
					if (!dataOnly) {
						if (File.Exists(replacePath)) {
							File.Delete(replacePath); 
						}
					}
				}
			}
			catch (Exception e) {
				// A copy or log failure is not rethrown; its message is kept and added to the
				// mailed report below.
				err = DateTime.Now.ToString() + ";" + file + ";" + e.Message + "\r\n";
			}

			// The whole mailing step swallows exceptions, so a mail failure never changes the
			// returned path.
			try {

				bool sendErrorEmails = false; 
				sendErrorEmails = Settings.GetValue("send-error-emails", "false") == "true"; 
				// Mail goes out only when the "send-error-emails" setting is "true" and error.erx
				// exists in EmailSettings.BaseFolder, and only if the loaded template has
				// recipients.
				if ((sendErrorEmails) && (File.Exists(EmailSettings.BaseFolder + "\\error.erx"))) {
					EmailSettings es = new EmailSettings();
					es.Name = ""; 
					es.LoadTemplate();
					if ((es.To != null) && (es.To.Length != 0)) {

						// Field placeholders are removed first, because a failed document has no
						// extracted data; the fixed placeholders below are then filled.
						es.Subject = TrimUnsolvedFields(es.Subject); 
						es.TextBody = TrimUnsolvedFields(es.TextBody); 
						es.HtmlBody = TrimUnsolvedFields(es.HtmlBody); 

						string dt = DateTime.Now.ToString("yyyy/MM/dd");
						es.Subject = es.Subject.Replace("%DATE%", dt); 
						es.TextBody = es.TextBody.Replace("%DATE%", dt); 
						es.HtmlBody = es.HtmlBody.Replace("%DATE%", dt); 
						
						string time = DateTime.Now.ToString("HH:mm:ss");
						es.Subject = es.Subject.Replace("%TIME%", time); 
						es.TextBody = es.TextBody.Replace("%TIME%", time); 
						es.HtmlBody = es.HtmlBody.Replace("%TIME%", time); 
						
						string user = Environment.UserName; 
						es.Subject = es.Subject.Replace("%USERNAME%", user); 
						es.TextBody = es.TextBody.Replace("%USERNAME%", user); 
						es.HtmlBody = es.HtmlBody.Replace("%USERNAME%", user); 
						
						string pc = Environment.MachineName; 
						es.Subject = es.Subject.Replace("%WSNAME%", pc); 
						es.TextBody = es.TextBody.Replace("%WSNAME%", pc); 
						es.HtmlBody = es.HtmlBody.Replace("%WSNAME%", pc); 
						
						string fileName = Path.GetFileNameWithoutExtension(file); 
						es.Subject = es.Subject.Replace("%FILENAME%", fileName); 
						es.TextBody = es.TextBody.Replace("%FILENAME%", fileName); 
						es.HtmlBody = es.HtmlBody.Replace("%FILENAME%", fileName); 

						// In data-only mode the reported path is replacePath instead of the
						// processed file.
						es.Subject = es.Subject.Replace("%FILEPATH%", dataOnly ? replacePath : file); 
						es.TextBody = es.TextBody.Replace("%FILEPATH%", dataOnly ? replacePath : file); 
						es.HtmlBody = es.HtmlBody.Replace("%FILEPATH%", dataOnly ? replacePath : file); 

						// %EMAIL-ERRORS% is filled only in the bodies, not the subject; a copy or
						// log failure message from above is appended to the error text.
						error += "\r\n"; 
						if (err.Length > 0) {
							error += err + "\r\n";
						}

						es.HtmlBody = es.HtmlBody.Replace("%EMAIL-ERRORS%", error);
						es.TextBody = es.TextBody.Replace("%EMAIL-ERRORS%", error);

						// The error-folder copy and a text file holding the error text are
						// attached after the template's own attachments; if the text file cannot
						// be written it is simply left out.
						List<string> attachments = new List<string>(es.Attachments);
						if (File.Exists(outFile)) {
							attachments.Add(outFile); 
						}

						// The file is deleted and rewritten for each error, so only the latest
						// error text is attached.
						string outTemp = Path.GetTempPath() + "\\ZalvoVelErrors.txt"; 
						try {
							if (File.Exists(outTemp)) {
								File.Delete(outTemp); 
							}
							File.WriteAllText(outTemp, error); 
							attachments.Add(outTemp);
						}
						catch {
						}

						int port = 25; 
						// The sender is the global email-address setting unless the template sets
						// CustomFrom, in which case its own From is used as is.
						string from = Settings.GetValue("email-address", "");
						if (es.CustomFrom) {
							from = es.From; 
						}
						
						Int32.TryParse(Settings.GetValue("smtp-port", "25"), out port); 
						// SMTP server, user, port and SSL flag come from Settings; the stored
						// password goes through Decrypt first, the counterpart of Crypt below.
						es.SendSMPTMessage(
							Settings.GetValue("smtp-server", ""),
							from,
							Settings.GetValue("email-user", ""),
							Decrypt(Settings.GetValue("email-password", "")),
							port,
							Settings.GetValue("ssl-encryption", "false") == "true",
							es.To,
							es.Cc,
							es.Bcc,
							es.Subject,
							es.HtmlBody,
							es.TextBody,
							attachments.ToArray(), 
							false
							); 
						
					}
				}
			}
			catch {
			}
			return outErrFolder; 
		}

		/// <summary>
		/// Encrypts text for storage in settings: the UTF-8 bytes of the first eight characters of
		/// a fixed key string form a DES key, used with a fixed eight-byte IV, and the cipher bytes
		/// are returned as Base64. Since key and IV never change, the same input always gives the
		/// same output. Any exception yields an empty string.
		/// </summary>
		public static string Crypt(string strText)
        {
            string key = "ENCRYPTION-KEY-PLACEHOLDER";

            // DES takes exactly an 8-byte key, so the first eight characters of the key string
            // have to be single-byte characters in UTF-8.
            byte[] bytes1 = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            byte[] rgbIV = new byte[8]
            {
        (byte) 18,
        (byte) 52,
        (byte) 86,
        (byte) 120,
        (byte) 144,
        (byte) 171,
        (byte) 205,
        (byte) 239
            };
            try
            {
                DESCryptoServiceProvider cryptoServiceProvider = new DESCryptoServiceProvider();
                byte[] bytes2 = Encoding.UTF8.GetBytes(strText);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoServiceProvider.CreateEncryptor(bytes1, rgbIV), CryptoStreamMode.Write);
                cryptoStream.Write(bytes2, 0, bytes2.Length);
                cryptoStream.FlushFinalBlock();
                // FlushFinalBlock writes the padded last block; reading the memory stream before
                // it would lose the tail of the data.
                return Convert.ToBase64String(memoryStream.ToArray());
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Reverses Crypt with the same key and IV: Base64-decodes, DES-decrypts and reads the
        /// bytes as UTF-8. Text that is not valid Base64 or was not produced by Crypt gives an
        /// empty string, and so does an empty setting.
        /// </summary>
        public static string Decrypt(string strText)
        {
            string key = "ENCRYPTION-KEY-PLACEHOLDER";

            byte[] bytes1 = Encoding.UTF8.GetBytes(key.Substring(0, 8));
            byte[] rgbIV = new byte[8]
            {
        (byte) 18,
        (byte) 52,
        (byte) 86,
        (byte) 120,
        (byte) 144,
        (byte) 171,
        (byte) 205,
        (byte) 239
            };
            try
            {
                DESCryptoServiceProvider cryptoServiceProvider = new DESCryptoServiceProvider();
                byte[] buffer = Convert.FromBase64String(strText);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoServiceProvider.CreateDecryptor(bytes1, rgbIV), CryptoStreamMode.Write);
                cryptoStream.Write(buffer, 0, buffer.Length);
                cryptoStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
            catch
            {
            }
            return "";
        }


		/// <summary>
		/// Replaces each character that is not allowed in a file name with '_', so "A/B:C" becomes
		/// "A_B_C"; every extracted value that ends up in a path goes through here.
		/// </summary>
		private static string ReplaceNotAllowed(string name) {

			foreach (char c in Path.GetInvalidFileNameChars()) {
				name = name.Replace(c, '_');
			}
			return name; 
		}
		
		/// <summary>
		/// Checks one trimmed address and adds a localized reason to errors when it fails. An
		/// address that still contains a %area-...% placeholder is rejected without further checks,
		/// since a field it depended on was not substituted; otherwise EMailHelper.ValidateAddress
		/// decides.
		/// </summary>
		private static bool TestValidAddress(string s, List<string> errors) {

			s = s.Trim(); 
			bool valid = true; 
			
			int j = -1; 
			string f = "%area-"; 
			// Only the first leftover placeholder is reported; the loop breaks right after adding
			// the message.
			while ((j = s.ToLower().IndexOf(f)) >= 0) {
				
				int k = s.IndexOf('%', j + 1);
				if (k < 0) break;
				if (k > j) {
					valid = false; 
					errors.Add(Resources.emailAddr + " \"" + s + "\" - " + Resources.areaRep + "."); 
					break; 
				}
			}						
						
			if (valid) {
				if (!EMailHelper.ValidateAddress(s)) {
					valid = false; 
					errors.Add(Resources.emailAddr + " \"" + s + "\" - " + Resources.syntax + ".");
				}
			}

			return valid; 
		}
		

		/// <summary>
		/// Creates the folder with any missing parent folders; an existing folder is left alone.
		/// </summary>
		public static void CreateFolder(string path) {

			if (!Directory.Exists(path)) {
				Directory.CreateDirectory(path); 
			}
		}

		private static string[] TestValidAddresses(string [] addresses, List<string> errors) {

			List<string> validAddresses = new List<string>(); 
			foreach (string address in addresses) {
				if (address.Length > 0) {
					string[] adrs = address.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries); 
					foreach (string adr in adrs) {
						if (TestValidAddress(adr, errors)) {							
							// The piece is kept untrimmed; the trimming inside TestValidAddress
							// applies only to the check.
							validAddresses.Add(adr); 
						}
					}
				}
			}
			return validAddresses.ToArray(); 
		}

		/// <summary>
		/// Replaces every %area-field% placeholder in s with value, matching the token regardless
		/// of case: ReplaceField("To %AREA-Name%", "name", "X1") gives "To X1". Each pass lowers
		/// the whole string to find the next token, and the loop runs until none is left.
		/// </summary>
		private static string ReplaceField(string s, string field, string value) {

			int i = -1; 
			string f = "%area-" + field.ToLower() + "%"; 
			while ((i = s.ToLower().IndexOf(f)) >= 0) {
				s = s.Substring(0, i) + value + s.Substring(i + f.Length); 
			}
			return s; 
		}
		

		/// <summary>
		/// Lays underlay and overlay PDFs onto the PDF at pdfPath, sets its Author, Creator,
		/// Keywords, Subject and Title from md in that order (trimmed) and saves it in place.
		/// Returns an empty string on success or a localized message with the exception text. An
		/// empty or missing stationery path just switches that layer off, so the metadata is still
		/// written.
		/// </summary>
		private static string AddStationery(bool addUnderlay, bool addOverlay, string pdfPath, string underlayPath, string overlayPath, int stationeryMethod, int stationeryPages, string [] md) {

            string error = "";

			try {

                if (underlayPath.Length == 0 || !File.Exists(underlayPath))
                    addUnderlay = false;
                if (overlayPath.Length == 0 || !File.Exists(overlayPath))
                    addOverlay = false;

                using (PdfNET.PdfDocument outDoc = PdfNET.PdfDocument.OpenWrite(pdfPath))
                {
                    int outCount = outDoc.PageCount;


                    // The underlay and overlay blocks are the same apart from the source document
                    // and the first OverlayOptions argument, true here and false below.
                    if (addUnderlay)
                    {
                        using (PdfNET.PdfDocument underDoc = PdfNET.PdfDocument.Open(underlayPath, true))
                        {
                            OverlayOptions oo = new OverlayOptions(true, 1.0f);
                            int underCount = underDoc.PageCount;
                            oo.PageRange = new int[1];
                            // stationeryMethod 0 puts stationery page 1 on output page 1 only; 1
                            // puts stationery page 1 on every page; 2 cycles through the
                            // stationery pages.
                            if (stationeryMethod == 0)
                            {
                                oo.PageRange[0] = 1;
                                outDoc.AddOverlay(underDoc, 1, oo);
                            }
                            if (stationeryMethod == 1)
                            {
                                for (int i = 1; i <= outCount; i++)
                                {
                                    oo.PageRange[0] = i;
                                    outDoc.AddOverlay(underDoc, 1, oo);
                                }
                            }
                            // For method 2, output page i gets stationery page j, where j starts
                            // at i and is lowered by stationeryPages while it exceeds the
                            // stationery page count. With a 2-page underlay, stationeryPages 1 and
                            // 5 output pages, pages 1 and 2 get pages 1 and 2 and pages 3 to 5 all
                            // get page 2; with stationeryPages 2, page 3 gets page 1, page 4 page
                            // 2 and page 5 page 1.
                            if (stationeryMethod == 2)
                            {
                                for (int i = 1; i <= outCount; i++)
                                {
                                    oo.PageRange[0] = i;
                                    int j = i;
                                    while (j > underCount)
                                        j -= stationeryPages;
                                    outDoc.AddOverlay(underDoc, j, oo);
                                }
                            }

                        }

                    }

                    if (addOverlay)
                    {
                        using (PdfNET.PdfDocument overDoc = PdfNET.PdfDocument.Open(overlayPath, true))
                        {

                            OverlayOptions oo = new OverlayOptions(false, 1.0f);
                            int overCount = overDoc.PageCount;
                            oo.PageRange = new int[1];
                            if (stationeryMethod == 0)
                            {
                                oo.PageRange[0] = 1;
                                outDoc.AddOverlay(overDoc, 1, oo);
                            }
                            if (stationeryMethod == 1)
                            {
                                for (int i = 1; i <= outCount; i++)
                                {
                                    oo.PageRange[0] = i;
                                    outDoc.AddOverlay(overDoc, 1, oo);
                                }
                            }
                            if (stationeryMethod == 2)
                            {
                                for (int i = 1; i <= outCount; i++)
                                {
                                    oo.PageRange[0] = i;
                                    int j = i;
                                    while (j > overCount)
                                        j -= stationeryPages;
                                    outDoc.AddOverlay(overDoc, j, oo);
                                }
                            }
                        }

                    }



                    // Metadata is taken from the document, overwritten, and set back with
                    // KeepOriginalMetadata false, so the saved file carries these values.
                    PdfNET.Metadata md2 = outDoc.GetMetadata();
                    md2.Author = md[0].Trim();
                    md2.Creator = md[1].Trim();
                    md2.Keywords = md[2].Trim();
                    md2.Subject = md[3].Trim();
                    md2.Title = md[4].Trim();
                    // Producer is set through the non-public SetProducer method by reflection; if
                    // that method is missing the call throws and the whole step returns an error.
                    md2.GetType().InvokeMember("SetProducer", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod, null, md2, new object[] { "ZalvoVel" });

                    outDoc.PdfExportSettings.Metadata = md2;
                    outDoc.PdfExportSettings.KeepOriginalMetadata = false;
                    outDoc.Save(pdfPath);
                }
			}
			catch (Exception e) {
				error = Resources.overlay + ": " + e.Message; 
			}
			return error; 
		}

		/// <summary>
		/// Tells whether a 1-based page number is in a list such as "1,3-5;8", with ',' or ';'
		/// between entries and '-' marking an inclusive range. Single entries are compared as text
		/// with the number, so " 3" or "03" do not match page 3, while range bounds are parsed as
		/// integers. Empty entries are skipped and entries with more than one '-' match nothing.
		/// For "1,3-5;8" pages 1, 3, 4, 5 and 8 give true; callers replace "$" with the page count
		/// first.
		/// </summary>
		public static bool CheckPage(int page, string pagesList) {

			string[] parts = pagesList.Split(new char[] { ',', ';' }); 
			foreach (string part in parts) {
				if (part.Length == 0) {
					continue; 
				}
				string[] parts2 = part.Split(new char[] { '-' }) ; 
				if (parts2.Length == 1) {
					if (parts2[0] == page.ToString()) {
						return true; 
					}
				}
				if (parts2.Length == 2) {
					Int32 i1 = 0; 
					Int32 i2 = 0; 
					if (Int32.TryParse(parts2[0], out i1) && Int32.TryParse(parts2[1], out i2)) {
						if ((i1 <= page) && (i2 >= page)) {
							return true; 
						}
					}
				}
			}
			return false; 
		}

		/// <summary>
		/// HTML-encodes text for mail bodies and then writes every character above 127 that is left
		/// as a numeric entity, so the result is pure ASCII: U+20AC becomes "&amp;#8364;".
		/// </summary>
		private static string HtmlEncode(string text) {

			char[] chars = System.Web.HttpUtility.HtmlEncode(text).ToCharArray();
			// The initial capacity is the input length plus 10%; the builder grows as needed.
			StringBuilder result = new StringBuilder(text.Length + (int)(text.Length * 0.1));

			foreach (char c in chars) {
				int value = Convert.ToInt32(c);
				if (value > 127)
					result.AppendFormat("&#{0};", value);
				else
					result.Append(c);
			}

			return result.ToString();

		}




		/// <summary>
		/// Signs the PDF at pdfPath by running Asc.exe from the folder of this assembly with quoted
		/// KEY=VALUE arguments built from the template's certificate settings, and waits for it to
		/// exit. Returns an empty string for exit code 0, otherwise a localized message with the
		/// exit code or the exception text.
		/// </summary>
		private static string SignDocument(string pdfPath, RunnerTemplate rt) {

			string error = ""; 
			try {
				
				List<string> pars = new List<string>(); 
				pars.Add("FILE=" + pdfPath); 
				int page = rt.CertPage; 
				// A negative page number in the template stands for the first page.
				if (page < 0) {
					page = 1; 
				}
				pars.Add("PAGE=" + page.ToString()); 
				
				pars.Add("CERTIFICATE=" + rt.Certificate); 
				pars.Add("IMAGE=" + rt.CertImage); 
				pars.Add("X=" + rt.CertPosition.X.ToString()); 
				pars.Add("Y=" + rt.CertPosition.Y.ToString()); 
				pars.Add("WIDTH=" + rt.CertSize.Width.ToString()); 
				pars.Add("HEIGHT=" + rt.CertSize.Height.ToString()); 
				// Free-text fields are passed as Base64 of their UTF-8 bytes, so quotes and spaces
				// in them cannot break the command line.
				pars.Add("INFO=" + Convert.ToBase64String(Encoding.UTF8.GetBytes(rt.CertContactInfo))); 
				pars.Add("LOCATION=" + Convert.ToBase64String(Encoding.UTF8.GetBytes(rt.CertLocation)));
				pars.Add("REASON=" + Convert.ToBase64String(Encoding.UTF8.GetBytes(rt.CertReason)));
				// CertAlignement and CertMode index these fixed lists (0 to 3 and 0 to 4); a value
				// outside them throws and is reported as a signing error.
				string[] align = new string[] {"tl", "tr", "bl", "br"}; 
				pars.Add("ALIGN=" + align[rt.CertAlignement]); 
				string[] mode = new string[] { "best", "width", "height", "stretch", "perc" };
				pars.Add("MODE=" + mode[rt.CertMode]); 
				pars.Add("PERC=" + rt.CertPerc.ToString()); 
				pars.Add("VISIBLE=" + (rt.CertVisible ? "yes" : "no")); 

				// Cs.Pack receives every parameter built so far and its result is appended last as
				// ID; parameters added after this line are not part of that input.
				string id = Cs.Pack(pars.ToArray()); 
				pars.Add("ID=" + id); 
				bool valid = Cs.Check(pars.ToArray()); 

				string assemblyLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;

				using (Process asc = new Process()) {
					asc.StartInfo.FileName = Path.GetDirectoryName(assemblyLocation) + "\\Asc.exe";
					
					string args = ""; 
					foreach (string par in pars) {
						// Each parameter is wrapped in double quotes and followed by a space; the
						// final Trim drops the last space.
						args += "\"" + par + "\" "; 
					}

					asc.StartInfo.Arguments = args.Trim(); 
					asc.Start();			
					asc.WaitForExit(); 
					if (asc.ExitCode != 0) {
						error = Resources.sign + ": Asc.exe " + asc.ExitCode.ToString();
					}
				}
			}
			catch (Exception e) {
				error = Resources.sign + ": " + e.Message; 
			}
			return error; 
		}


		/// <summary>
		/// Comparison delegate for PdfMergeFolder: tag is the MergeSettings, level picks which of
		/// its Fields gives the sort mode, and f1, f2 are file or folder paths. Mode -1 sorts by
		/// last write time, 0 by text ascending, 1 by text descending, 2 numerically ascending and
		/// higher values numerically descending. With no MergeSettings or a level out of range the
		/// mode is 0.
		/// </summary>
		public static int FileFolderCompareFunction(string f1, string f2, int level, object tag, bool folder) {

            int cmp = 0; 

			MergeSettings ms = (MergeSettings) tag; 
			if (ms != null) {
				if (level >= 0 && level < ms.Fields.Length) {
					cmp = ms.Fields[level].Value; 
				}
			}

			if (cmp == -1) {
				if (folder) {
					DirectoryInfo d1 = new DirectoryInfo(f1);
					DirectoryInfo d2 = new DirectoryInfo(f2);
					return d1.LastWriteTime.CompareTo(d2.LastWriteTime);
				}
				else {
					FileInfo fi1 = new FileInfo(f1); 
					FileInfo fi2 = new FileInfo(f2); 
					return fi1.LastWriteTime.CompareTo(fi2.LastWriteTime); 
				}
			}

			// Numeric modes parse the folder's own name, or the whole string given for a file:
			// folders "9" and "10" sort 9 before 10 in mode 2, where text order would put "10"
			// first. If either value fails to parse, control falls through to the text comparison,
			// which for these modes takes the descending branch.
			if (cmp > 1) {
                decimal d1 = new decimal();
                decimal d2 = new decimal();
				if (Decimal.TryParse(folder ? Path.GetFileName(f1) : f1, out d1) && Decimal.TryParse(folder ? Path.GetFileName(f2) : f2, out d2)) {
					if (cmp == 2) {
						if (d1 < d2) {
							return -1; 
						}
						if (d1 > d2) {
							return 1; 
						}
						return 0; 
					}
					else {
						if (d1 < d2) {
							return 1; 
						}
						if (d1 > d2) {
							return -1; 
						}
						return 0; 
					}
						
				}
			}
			if (cmp == 0) {
				return f1.CompareTo(f2);
			}
			else {
				return f2.CompareTo(f1);
			}
		}


		/// <summary>
		/// Tells whether a page-removal condition exists for the given phase, searching the
		/// condition tree depth first. A condition whose Type contains "R" counts for the before
		/// phase when Type also contains "B" and for the after phase when it does not: "RB" answers
		/// before, "R" answers after, and anything without "R" counts only through its children.
		/// </summary>
		public static bool TestDelete(MdxCondition cond, bool before) {

            if (cond.Type.Contains("R"))
            {
                if (before && cond.Type.Contains("B"))
                    return true;
                if (!before && !cond.Type.Contains("B"))
                    return true;
            }

            foreach (MdxCondition c in cond.Conditions)
            {
                if (TestDelete(c, before))
                    return true;
            }

            return false; 
		}

		/// <summary>
		/// Finds the first template layout that matches a PDF and returns its extracted values.
		/// Only *.pmdx files in templatesFolder are read, and only layouts whose name equals one of
		/// stationeries, ignoring case. Each candidate gets its offsets applied before
		/// MatchTemplate, a non-empty result area means a match, and GetResult produces the values.
		/// With no folder, no candidate or no match the result has empty names and no values.
		/// </summary>
		public static MatchingResult GetMatchingTemplate(string templatesFolder, FileContent pdfFile, string [] stationeries) {

			VintaPlugin.VintaEngine ve = new VintaPlugin.VintaEngine(); 
			if (ve == null) {
				throw new Exception("Cannot create the text engine"); 
			}

			// Data held in memory is used when present; the file name is the fallback.
			if (pdfFile.fileData != null) {
				ve.Open(pdfFile.fileData); 
			}
			else {
				ve.Open(pdfFile.fileName);
			} 

			ZalvoVelRunner mdxRunner = new ZalvoVelRunner(); 
			PageSize[] pageSizes = ve.GetPageSizes(); 
			
			if (Directory.Exists(templatesFolder)) {
				string [] mdxFiles = Directory.GetFiles(templatesFolder, "*.pmdx");
				foreach (string mdxFile in mdxFiles) {
					MdxTemplate mdxTemplate = new MdxTemplate();
					mdxTemplate.Load(Path.GetFileNameWithoutExtension(mdxFile), mdxFile);
					foreach (MdxLayout mdxLayout in mdxTemplate.Layouts) {
						foreach (string stationery in stationeries) {
							if (stationery.ToLower() == mdxLayout.Name.ToLower()) {
								string error = ""; 
								// Load errors are written into error but do not stop the search.
								RunnerTemplate runnerTemplate = mdxRunner.LoadRunnerTemplate(Path.GetFileNameWithoutExtension(mdxFile), mdxLayout.Name, templatesFolder, ref error);
								mdxRunner.ApplyOffsets(ve, runnerTemplate, pageSizes); 
                                string findArea = mdxRunner.MatchTemplate(ve, pageSizes, runnerTemplate, false, true, runnerTemplate.MinHeight, ref error, "", 0, mdxLayout.Name);
								if (findArea.Length > 0) {
									Dictionary<string, KeyValuePair<string, string>> resultRow = mdxRunner.GetResult(ve, pageSizes, Path.GetFileName(pdfFile.fileName),
										Path.GetDirectoryName(pdfFile.fileName), findArea, pdfFile.fileName,
										findArea + "\\" + Path.GetFileName(pdfFile.fileName), runnerTemplate, true, runnerTemplate.MinHeight, false, 
										runnerTemplate.OcrLanguage, runnerTemplate.Confidence, runnerTemplate.OcrResolution, -1, null, 
                                        runnerTemplate.BarcodeData);
									// A null row ends the scan of this layout's stationery names;
									// the search goes on with the next layout.
									if (resultRow == null) {
										error = Resources.anchorage; 
										break; 
									}
									else {

                                        List<MatchingValue> values = new List<MatchingValue>(); 
                                        foreach (string key in resultRow.Keys) {
                                            values.Add(new MatchingValue(key, resultRow[key].Value, resultRow[key].Key));
                                        }

										// The engine is closed before a match is returned; the
										// path without a match closes it after the loops.
										ve.Close(); 
										return new MatchingResult(Path.GetFileNameWithoutExtension(mdxFile), mdxLayout.Name, values.ToArray()); 
									}
								}
								// Once one stationery name has matched this layout, the remaining
								// names are not tried for it.
								break;
							}
						}
					}
				}
			}
			ve.Close();

			return new MatchingResult("", "", new MatchingValue[0]);
		}

		/// <summary>
		/// Maps an output path into the web-service folder, if one is set: the part after outFolder
		/// and its separator becomes one file name with '\' and ':' replaced by '_'. For outFolder
		/// "C:\out", initialPath "C:\out\a\b.pdf" and webServiceFolder "D:\ws" the result is
		/// "D:\ws\a_b.pdf". initialPath has to start with outFolder plus one separator character.
		/// With no web-service folder the path is returned unchanged.
		/// </summary>
		internal static string GetRealFilePath(string outFolder, string initialPath, string webServiceFolder) {

			if (webServiceFolder.Length == 0) {
				return initialPath;
			}
			else {
				return webServiceFolder + "\\" + initialPath.Substring(outFolder.Length + 1).Replace('\\', '_').Replace(':', '_');
			}
		}




		/// <summary>
		/// Rotates point about center by angle degrees with the standard rotation formula, positive
		/// angles turning from +X toward +Y: (1,0) about (0,0) by 90 gives about (0,1).
		/// </summary>
		private static PointF Rotate(PointF point, PointF center, float angle) {

            angle = (float)(angle * Math.PI / 180.0);
            float sin = (float)Math.Sin(angle); 
            float cos = (float)Math.Cos(angle); 
            float dx = point.X - center.X;
            float dy = point.Y - center.Y;
            return new PointF(cos * dx - sin * dy + center.X, sin * dx + cos * dy + center.Y);
		}

		/// <summary>
		/// Linear interpolation: ratio 0 gives p1, 1 gives p2 and 0.5 the midpoint; values outside
		/// 0..1 extrapolate along the line.
		/// </summary>
		private static PointF Interp(PointF p1, PointF p2, float ratio) {

			return new PointF((1 - ratio) * p1.X + ratio * p2.X, (1 - ratio) * p1.Y + ratio * p2.Y);
		}

		/// <summary>
		/// Processes one PDF, given as a path or in-memory data, against the template/layout pairs,
		/// returning an empty string when done or an error text. There are three routes: with
		/// layoutChanged pages are grouped by the template each matches; with active a split
		/// template cuts the file; otherwise the first matching template extracts data, removes
		/// pages, may split and merge, then writes the output PDF, records and mail. Cut parts go
		/// to temporary PDFs that this method processes with layoutChanged, active and printing
		/// off. With testResult set, results go there instead of output folders.
		/// </summary>
		public static string ProcessFile(ZalvoVelRunner mdxRunner, KeyValuePair<string, string>[] templates, FileContent file, 
			string errFolder, string errLog, bool allowSplit, string inFolder, bool skipConditions, bool active, bool allowEmail,
			string origFile, string[] omd, List<string> files, string redirectFolder, string splitTemplate, string splitLayout, SplitOption opt, int pages,
			bool useArea, string area, XmlDocument xmlDoc, bool dataOnly, bool saveXml, string replacePath, bool utf16,
			bool tested, bool print, bool primary, ref bool stopOnError, bool ui, TestResult testResult, string [] copyTo, 
            bool layoutChanged, string templateFolder, FileData fd, bool firstCall, string webServiceFolder, bool processBlanks) {
            
            // When tested is false the file is rejected with the Resources.lic message and nothing
            // else runs.
            if (!tested) {
				string lic = Resources.lic; 
				HandleError(file.fileName, errFolder, errLog, lic, dataOnly, replacePath, primary, false);
				return lic; 
			}

			string error = ""; 

			List<int> deletedPages = new List<int>();

			// In test mode the input is first copied to %TEMP%\ZalvoVel\Test under its own name
			// (".pdf" added when it has no extension), and all later steps, page deletion
			// included, work on that copy instead of the original.
			if (testResult != null) {
				try {

					string testFolder = Path.GetTempPath() + "ZalvoVel\\Test";
					if (!Directory.Exists(testFolder)) {
						Directory.CreateDirectory(testFolder);
					}
					testFolder = testFolder + "\\" + Path.GetFileName(file.fileName);
					if (Path.GetExtension(testFolder).Length == 0) {
						testFolder += ".pdf"; 
					}
					if (File.Exists(testFolder)) { 
						File.Delete(testFolder); 
					}
					if (file.fileData == null) {
						File.Copy(file.fileName, testFolder); 
					}
					else {
						File.WriteAllBytes(testFolder, file.fileData.ToArray()); 
					}
					file = new FileContent(testFolder, null); 
				}
				catch (Exception e){
					return e.Message; 
				}
			}

			// copyTo names folder profiles stored as <name>.pmf under the common application data
			// folder. The input is copied into the input-folder of each profile whose root element
			// is folder-properties, unless a file of that name is already there; failures for one
			// profile are ignored.
			if (copyTo != null) {
				if (copyTo.Length > 0) {
					if (file.IsValid()) {
						foreach (string folder in copyTo) {
							try {
								string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ZalvoVel\\" + folder + ".pmf";
								XmlDocument xmlDoc2 = new XmlDocument(); 
								xmlDoc2.Load(path); 
								if (xmlDoc2.DocumentElement.Name == "folder-properties") {
									// Loading any such profile also turns skipConditions off for
									// the rest of this call.
									skipConditions = false;
									XmlElement root = xmlDoc2.DocumentElement;
									XmlAttribute inFolder2 = root.Attributes["input-folder"];
									if (inFolder2 != null) {
										string path2 = inFolder2.Value + "\\" + Path.GetFileName(file.fileName); 
										if (!File.Exists(path2)) {
                                            if (file.fileData != null)
                                            {
                                                File.WriteAllBytes(path2, file.fileData.ToArray()); 
                                            }
                                            else
                                            {
                                                File.Copy(file.fileName, path2);
                                            }
										}
									}
								}
							}
							catch {
							}
						}
					}
				}
			}

            VintaEngine ve = new VintaEngine();
			if (ve == null) {
				HandleError(file.fileName, errFolder, errLog, Resources.extraction, dataOnly, replacePath, primary, false);
				return ""; 
			}

			XmlDocument outXml = null;
			XmlElement xmlRoot = null; 

			TestMerge testMerge = null;

			// Outside test mode one XML document collects everything: the caller's when given, so
			// nested calls for parts add to the same tree.
			if (testResult == null) {
				if (xmlDoc != null) {
					outXml = xmlDoc; 
					xmlRoot = outXml.DocumentElement;
				}
				else {
					outXml = new XmlDocument();
					xmlRoot = outXml.CreateElement("ZalvoVel");
					outXml.AppendChild(xmlRoot);
				}

				// Source metadata is read once per input: nested calls receive the filled omd
				// array and skip this block. fd keeps the first file's metadata and creation time,
				// so values of the original input carry over to its parts.
				if (omd == null) {
					omd = new string[5];
					for (int i = 0; i < 5; i++) {
						omd[i] = "";  
					}

					try {
						PdfNET.PdfDocument pdfDoc = null;
						if (file.fileData != null) {
							pdfDoc = PdfNET.PdfDocument.Open(file.fileData, true); 
						}
						else {

							// The creation time is taken only for a file on disk and only once; it
							// later restores the original date on copies when KeepDate is set.
							if (!fd.Loaded) {
								FileInfo inputFile = new FileInfo(file.fileName); 
								fd.Dt = inputFile.CreationTime; 
							}

							pdfDoc = PdfNET.PdfDocument.Open(file.fileName, true);
						}
						PdfNET.Metadata md = pdfDoc.GetMetadata();
						omd[0] = md.Author;
						omd[1] = md.Creator;
						omd[2] = md.Keywords;
						omd[3] = md.Subject;
						omd[4] = md.Title;

						if (!fd.Loaded) {
							fd.Loaded = true; 
							fd.Author = md.Author; 
							fd.Keywords = md.Keywords; 
							fd.Subject = md.Subject;
							fd.Title = md.Title; 
							fd.Creator = md.Creator;
						}

						pdfDoc.Dispose();
					}
					catch (Exception e) {
						// An unreadable PDF goes to the error folder; its copy gets the original
						// creation time back unless fd.Dt is DateTime.MaxValue, which is treated
						// as no date.
						string inPath = HandleError(file.fileName, errFolder, errLog, e.Message, dataOnly, replacePath, primary, false);
						if ((inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
							File.SetCreationTime(inPath, fd.Dt);
						}
						return e.Message;
					}
				}
			}
			else {
				// In test mode a primary call opens a new TestMerge entry that the split
				// bookkeeping below fills.
				if (primary) {
					testMerge = new TestMerge(primary); 
					testResult.AddMerge(testMerge); 
				}
			}

			// Test mode still needs an XML document to pass to nested calls, but it is not saved.
			if (outXml == null) {
				outXml = new XmlDocument();
				xmlRoot = outXml.CreateElement("ZalvoVel");
				outXml.AppendChild(xmlRoot);
			}


			bool fileOpened = false;
			if (file.fileData != null) {
				fileOpened = ve.Open(file.fileData) != null; 
			}
			else {
				fileOpened = ve.Open(file.fileName) != null; 
			}

			if (fileOpened) {

                RunnerTemplate runnerTemplate = null; 
				PageSize[] pageSizes = ve.GetPageSizes();
				Dictionary<KeyValuePair<string, string>, RunnerTemplate> tDic = new Dictionary<KeyValuePair<string, string>, RunnerTemplate>();

				// Every template/layout pair is loaded up front; pairs that fail to load are left
				// out, and any load error ends the call with that message before matching starts.
				foreach (KeyValuePair<string, string> template in templates) {
					RunnerTemplate rt = mdxRunner.LoadRunnerTemplate(template.Key, template.Value, templateFolder, ref error);
					if (rt != null) {
						tDic.Add(template, rt); 
					}
				}


				if (error.Length > 0) {
					return error; 
				}

				// Layout grouping: each page is assigned the first template that matches on that
				// page alone, and consecutive pages form one run per template; a page that matches
				// nothing stays in the current run. Pages matching A, A, B, nothing, B give runs A
				// for pages 1-2 and B for pages 3-5.
				if (layoutChanged) {
					
					Dictionary<ActiveSplit, KeyValuePair<string, string>> aDic = new Dictionary<ActiveSplit, KeyValuePair<string, string>>();
					string active3Template = ""; 
					string active3Layout = ""; 
					int activeStart = 1; 
					for (int i = 0; i < pageSizes.Length; i++) {
						foreach (KeyValuePair<string, string> template in tDic.Keys) {
							RunnerTemplate rt = tDic[template];
							mdxRunner.ApplyOffsets(ve, rt, pageSizes); 
                            string area2 = mdxRunner.MatchTemplate(ve, pageSizes, rt, false, true, rt.MinHeight, ref error, redirectFolder, i, template.Value);
							if (area2.Length > 0) {
								if (active3Template.Length == 0) {
									active3Template = template.Key;
									active3Layout = template.Value;
								}
								else {
									if ((active3Template != template.Key) || (active3Layout != template.Value)) {
										// ActiveSplit takes a 1-based first page and a count; i is
										// 0-based, so the run that ends before page i+1 covers
										// pages activeStart..i, which is i - activeStart + 1
										// pages.
										aDic.Add(new ActiveSplit(activeStart, i - activeStart + 1), 
											new KeyValuePair<string, string>(active3Template, active3Layout));
										activeStart = i + 1; 
										active3Template = template.Key;
										active3Layout = template.Value; 
									}
								}
								break;
							}
						}
					}

					// If no page matched any template, the whole file goes to the error folder.
					if ((active3Template.Length == 0) || (active3Layout.Length == 0)) {
						string temp = Resources.temp;
						ve.Close(); 
						string inPath = HandleError(file.fileName, errFolder, errLog, temp, dataOnly, replacePath, primary, false);
						if ((inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
							File.SetCreationTime(inPath, fd.Dt);
						}

						return temp; 
					}
					else {
						// The last run always reaches the last page.
						aDic.Add(new ActiveSplit(activeStart, pageSizes.Length + 1 - activeStart),
							new KeyValuePair<string, string>(active3Template, active3Layout));
					}

					// The text of the area named by the "printer-area" setting, read with each
					// page's run template, later picks a printer for each part through the alias
					// table.
					string[] printerAreas = new string[pageSizes.Length];
					for (int i = 0; i < pageSizes.Length; i++) {
						printerAreas[i] = ""; 
						foreach (ActiveSplit active2 in aDic.Keys) {
							if ((i >= active2.Page - 1) && (i < active2.Page - 1 + active2.Count)) {
								printerAreas[i] = mdxRunner.GetText(ve, Settings.GetValue("printer-area", ""), pageSizes[i], i, tDic[aDic[active2]]);
								break;
							}
						}
					}

					// From here pages are extracted through a PdfNET document; the text engine is
					// no longer needed.
					ve.Close();

					PdfNET.PdfDocument outDoc;
					if (file.fileData != null) {
						outDoc = PdfNET.PdfDocument.Open(file.fileData, false); 
					}
					else {
						outDoc = PdfNET.PdfDocument.Open(file.fileName, false);
					}
					int idx = 1; 

					List<string> pdfList = new List<string>(); 
					List<string> printerList = new List<string>(); 

					bool readyX = true; 
					foreach (ActiveSplit active2 in aDic.Keys) {

						string tempFolder2 = Path.GetTempPath() + "\\ZalvoVel\\" + splitTemplate;
						CreateFolder(tempFolder2);
						
						// Parts are named <input name>_<n>.pdf in %TEMP%\ZalvoVel\<splitTemplate>,
						// n counting from 1; a doubled backslash left by the concatenation is
						// collapsed to one.
						string cuttedPdfFile = tempFolder2 + "\\" + Path.GetFileNameWithoutExtension(file.fileName) + "_" + (idx++).ToString() + ".pdf";
						cuttedPdfFile = cuttedPdfFile.Replace("\\\\", "\\"); 
						outDoc.ExtractPages(active2.Page, active2.Page + active2.Count - 1, cuttedPdfFile);
						printerList.Add(printerAreas[active2.Page - 1]); 
						
						bool br = false;
                        // Each run is processed with only its own template, as a non-primary call
                        // with the original file name as origFile; pdfList collects the outputs
                        // and blank handling stays on for these parts.
                        string error2 = ProcessFile(mdxRunner, new KeyValuePair<string, string>[] { 
                            new KeyValuePair<string, string>(aDic[active2].Key, aDic[active2].Value) }, 
                            new FileContent(cuttedPdfFile, null), errFolder, errLog, allowSplit, inFolder, skipConditions, false, allowEmail,
                            file.fileName, omd, pdfList, redirectFolder, "", "", SplitOption.condition, 0, false, "",
                            outXml, dataOnly, false, replacePath, utf16, tested, false, false, ref br,
                            ui, testResult, null, false, templateFolder, fd, false, webServiceFolder, true);

						// The temporary part is deleted right after its nested call, whatever the
						// result.
						File.Delete(cuttedPdfFile); 
						// "-" from a part marks the run as not ready: remaining parts are still
						// processed, but printing and deletion of the input are skipped and an
						// empty string is returned.
						if (error2 == "-") {
							readyX = false;
						}
						else if (error2.Length > 0) {	
							return error2 ; 
						}
					}

					if (!readyX) {
						return ""; 
					}
					
					// Printing needs the "print" setting "yes", the print argument and at least
					// one output.
					if ((pdfList.Count > 0) && (Settings.GetValue("print", "no") == "yes") && print) {

						Dictionary<string, string> printerDict = new Dictionary<string, string>(); 
						// "printer-aliases" holds alias;printer pairs: "A;P1;B;P2" gives A to P1
						// and B to P2, and a trailing unpaired entry is ignored.
						string [] parts = Settings.GetValue("printer-aliases", "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries); 
						for (int i = 0; i < parts.Length - 1; i += 2) {
							printerDict[parts[i]] = parts[i + 1]; 
						}

						List<string> printerEntries = new List<string>(); 
						string printFolder = Settings.GetValue("print-folder", ""); 
						try {
							
							// Each print job gets a new folder named by a GUID under
							// "print-folder", holding copies of the outputs and a ZalvoVel.pcf
							// file with one "file name<TAB>printer" line per output. A part whose
							// printer-area text is an alias gets that printer; otherwise
							// "default-printer" is used.
							string sendFolder = printFolder + "\\" + Guid.NewGuid().ToString(); 
							Directory.CreateDirectory(sendFolder); 
							for (int i = 0; i < pdfList.Count; i++) {
								string sendPath = pdfList[i];
								File.Copy(sendPath, sendFolder + "\\" + Path.GetFileName(sendPath), true);
								string defPrint = Settings.GetValue("default-printer", "");
								if (printerDict.ContainsKey(printerList[i])) {
									defPrint = printerDict[printerList[i]];
								}
								printerEntries.Add(Path.GetFileName(sendPath) + "\t" + defPrint); 
							}
							File.WriteAllLines(sendFolder + "\\ZalvoVel.pcf", printerEntries.ToArray());
						}
						catch (Exception er2) {
                            // Print failures are shown in a message box in interactive use and
                            // otherwise sent to the error folder; processing continues either way.
                            if (ui)
                            {
								MessageBox.Show(er2.Message); 
                            }
                            else {
								string inPath = HandleError(file.fileName, errFolder, errLog, er2.Message, dataOnly, replacePath, primary, false);
								if ((inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
									File.SetCreationTime(inPath, fd.Dt);
								}
							}
						}
					}

					// The outputs of all parts are added to the caller's list.
					if (files != null) {
						files.AddRange(pdfList); 
					}

					outDoc.Dispose();

					// The input is removed once all runs are done (deleted on disk, or its stream
					// disposed); a failure here is reported with Resources.input.
					try {
						if (file.fileData == null) {
							File.Delete(file.fileName);
						}
						else {
							file.fileData.Dispose();
						}
					}
					catch {
						return Resources.input;
					}

					return ""; 
				}

				// Split-template route: it stays active only if a split template and layout are
				// named and the template loads. Unless useArea keeps the caller's area, the
				// template's SplitArea is used and must name one of its areas. The option must
				// then be usable: split conditions defined, a page count of at least 1, or a
				// non-empty area for text.
				if (active) {
					if (splitTemplate.Length == 0 || splitLayout.Length == 0) {
						active = false; 
					}
					else {
						runnerTemplate = mdxRunner.LoadRunnerTemplate(splitTemplate, splitLayout, templateFolder, ref error);
						if (error.Length > 0) {
							return error; 
						}
						if (runnerTemplate != null) {
							if (!useArea) {
								area = runnerTemplate.SplitArea; 
								active = false; 
								foreach (RunnerArea runnerArea in runnerTemplate.AreaList) {
									if (runnerArea.Name.ToLower() == area.ToLower()) {
										active = true; 
										break; 
									}
								}
							}
							if (opt == SplitOption.condition) {
								if (runnerTemplate.SplitConditions.Conditions.Length == 0){
									active = false; 
								}
							}
							if (opt == SplitOption.pages) {
								if (pages < 1) {
									active = false; 
								}
							}
							if (opt == SplitOption.text) {
								if (area.Length == 0) {
									active = false; 
								}
							}
						}
						else {
							active = false;
						}
					}
				}

				if (active && (runnerTemplate != null)) {
					List<ActiveSplit> activeSplits = new List<ActiveSplit>();
					int start = 1; 
					List<RunnerArea> rac = new List<RunnerArea>(runnerTemplate.AreaList);
					mdxRunner.ApplyOffsets(ve, runnerTemplate, pageSizes); 
					// Condition split: each page on which the split condition holds starts a new
					// part. With six pages and the condition true on pages 1 and 4 the parts are
					// 1-3 and 4-6; a true first page adds no empty part because i > start fails.
					if (opt == SplitOption.condition) {
						for (int i = 1; i <= pageSizes.Length; i++) {
							if (mdxRunner.MatchCondition(rac, ve, runnerTemplate.SplitConditions.Conditions.Length == 0 ? null : runnerTemplate.SplitConditions, 
								pageSizes, runnerTemplate, true, runnerTemplate.MinHeight, 0, -1, i - 1, "S", "") == "") {	
								if (i > start) {
									activeSplits.Add(new ActiveSplit(start, i - start));
								}
								start = i; 
							}
						}
						activeSplits.Add(new ActiveSplit(start, pageSizes.Length - start + 1));
					}
					// Fixed-size split: with 7 pages and pages = 3 the parts are 1-3, 4-6 and 7,
					// the last one cut short at the end.
					if (opt == SplitOption.pages) {
						for (int i = 1; i <= pageSizes.Length; i += pages) {
							int end = i + pages; 
							if (end > pageSizes.Length) {
								end = pageSizes.Length + 1;
							}
							activeSplits.Add(new ActiveSplit(i, end - i));
						}
					}

					// Text split: a new part starts on each page whose trimmed area text differs
					// from the last non-empty text; pages with empty text stay in the current
					// part. Texts "A", "", "A", "B" give parts 1-3 and 4.
					if (opt == SplitOption.text) {
						string lastKey = "";
						for (int i = 1; i <= pageSizes.Length; i++) {
							string key = mdxRunner.GetText(ve, area, pageSizes[i - 1], i - 1, runnerTemplate);
							key = key.Trim();
							if (key.Length == 0) {
								continue;
							}
							if (lastKey.Length == 0) {
								lastKey = key;
							}
							else {
								if (lastKey == key) {
									continue;
								}
								activeSplits.Add(new ActiveSplit(start, i - start));
								start = i;
								lastKey = key;
							}
						}
						activeSplits.Add(new ActiveSplit(start, pageSizes.Length - start + 1)); 
					}

					// Printer-area text is read for every page with the split template, and each
					// part uses the text of its first page.
					string[] printerAreas = new string[pageSizes.Length];
					for (int i = 0; i < pageSizes.Length; i++) {
						printerAreas[i] = mdxRunner.GetText(ve, Settings.GetValue("printer-area", ""), pageSizes[i], i, runnerTemplate);
					}

					ve.Close();

					PdfNET.PdfDocument outDoc;
					if (file.fileData != null) {
						outDoc = PdfNET.PdfDocument.Open(file.fileData, false); 
					}
					else {
						outDoc = PdfNET.PdfDocument.Open(file.fileName, false);
					}
					int idx = 1; 

					List<string> pdfList = new List<string>(); 
					List<string> printerList = new List<string>(); 

					foreach (ActiveSplit active2 in activeSplits) {

						string tempFolder2 = Path.GetTempPath() + "\\ZalvoVel\\" + splitTemplate;
						CreateFolder(tempFolder2); 
							
						string cuttedPdfFile = tempFolder2 + "\\" + Path.GetFileNameWithoutExtension(file.fileName) + "_" + (idx++).ToString() + ".pdf";
						outDoc.ExtractPages(active2.Page, active2.Page + active2.Count - 1, cuttedPdfFile);
						printerList.Add(printerAreas[active2.Page - 1]); 

						bool br = false;
                        // Unlike the layout route, each part is matched against all templates, and
                        // any error from a part ends this call at once, leaving later parts
                        // unprocessed and the input in place.
                        string error2 = ProcessFile(mdxRunner, templates, new FileContent(cuttedPdfFile, null), errFolder, errLog, allowSplit, inFolder, skipConditions, false, allowEmail,
                            file.fileName, omd, pdfList, redirectFolder, "", "", SplitOption.condition, 0, false, "",
                            outXml, dataOnly, false, replacePath, utf16, tested, false, false, ref br,
                            ui, testResult, null, false, templateFolder, fd, false, webServiceFolder, true);						
						
						File.Delete(cuttedPdfFile); 
						if (error2.Length > 0) {	
							return error2 ; 
						}
					}

					if ((pdfList.Count > 0) && (Settings.GetValue("print", "no") == "yes") && print){

						Dictionary<string, string> printerDict = new Dictionary<string, string>(); 
						string [] parts = Settings.GetValue("printer-aliases", "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries); 
						for (int i = 0; i < parts.Length - 1; i += 2) {
							printerDict[parts[i]] = parts[i + 1]; 
						}

						List<string> printerEntries = new List<string>(); 
						string printFolder = Settings.GetValue("print-folder", ""); 
						try {
							
							string sendFolder = printFolder + "\\" + Guid.NewGuid().ToString(); 
							Directory.CreateDirectory(sendFolder); 
							for (int i = 0; i < pdfList.Count; i++) {
								string sendPath = pdfList[i];
								File.Copy(sendPath, sendFolder + "\\" + Path.GetFileName(sendPath), true);
								string defPrint = Settings.GetValue("default-printer", "");
								if (printerDict.ContainsKey(printerList[i])) {
									defPrint = printerDict[printerList[i]];
								}
								printerEntries.Add(Path.GetFileName(sendPath) + "\t" + defPrint); 
							}
							File.WriteAllLines(sendFolder + "\\ZalvoVel.pcf", printerEntries.ToArray());
						}
						catch (Exception er2) {
							if (ui) {
								MessageBox.Show(er2.Message); 
							}
							else {
								string inPath = HandleError(file.fileName, errFolder, errLog, er2.Message, dataOnly, replacePath, primary, false);
								if ((inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
									File.SetCreationTime(inPath, fd.Dt);
								}
							}
						}
					}

					if (files != null) {
						files.AddRange(pdfList); 
					}

					outDoc.Dispose(); 
		
					// The input is removed after all its parts are done.
					try {
						if (file.fileData != null) {
							file.fileData.Dispose();
						}
						else {
							File.Delete(file.fileName);
						}
					}
					catch {
						return Resources.input;
					}

					return ""; 
				}

				// Standard route: templates are tried in dictionary order against the whole
				// document (page -1). The first whose MatchTemplate returns a non-empty string is
				// used; that string, findArea, is the output folder path, placeholders still in
				// it.
				bool match = false;
				foreach (KeyValuePair<string, string> template in tDic.Keys) {
					KeyValuePair<string, string> rtemplate = template; 
					RunnerTemplate rt = tDic[rtemplate];
					mdxRunner.ApplyOffsets(ve, rt, pageSizes); 
					string findArea = mdxRunner.MatchTemplate(ve, pageSizes, rt, skipConditions, true, rt.MinHeight, ref error, redirectFolder, -1, rtemplate.Value);
					if (findArea.Length > 0) {

						// Page deletion before extraction runs on the top-level call and on parts
						// that ask for blank handling; other nested calls use the simpler
						// RemovePages and RemoveBlank steps in the else branch.
						if (firstCall || processBlanks) {

                            bool beforeDelete = TestDelete(rt.Conditions, true); 
							if (beforeDelete || rt.White || rt.RemoveBlank) {	
								// DeletePages returns 0-based indexes of pages to drop. With White
								// set, pages IsWhitePage reports as blank (it takes 1-based
								// numbers) are added when not already listed; RemoveBlank alone
								// only records them in deletedPages for the test bookkeeping. The
								// merged list is sorted ascending.
								int[] delete = mdxRunner.DeletePages(rt.AreaList, ve, pageSizes, rt, true);
								if (rt.White || rt.RemoveBlank) {
									List<int> newDelete = new List<int>();
									newDelete.AddRange(delete);
									for (int i = 0; i < ve.PageCount; i++) {
										if (ve.IsWhitePage(i + 1, rt.Perc, rt.CheckText)) {
											if (rt.White) {
												bool inDelete = false;
												foreach (int item in newDelete) {
													if (item == i) {
														inDelete = true;
														break;
													}
												}
												if (!inDelete) {
													newDelete.Add(i);
												}
											}
											deletedPages.Add(i); 
										}
									}
									newDelete.Sort();
									delete = newDelete.ToArray();
								}
								if (testResult != null) { 
									foreach (int delPage in delete) {
										testResult.DeletePage(delPage, true); 
									}
								}
								// A test run limited to deletion stops once the deleted pages are
								// recorded.
								if (testResult != null && testResult.DeleteOnly) {
									return ""; 
								}
								// If every page would go, the file is sent to the error folder
								// with Resources.zero; as a non-primary call with count set, the
								// source is deleted and an existing error copy is not overwritten.
								if (delete.Length >= pageSizes.Length && delete.Length > 0) {
									ve.Close();
									string temp = Resources.zero;
									string inPath = HandleError(file.fileName, errFolder, errLog, temp, dataOnly, replacePath, false, true);
									if ((rt.KeepDate) && (inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
										File.SetCreationTime(inPath, fd.Dt);
									}
									return temp;
								}
								// Pages are removed with a fresh engine from the last listed index
								// to the first, so with an ascending list removing one page does
								// not shift those still to come; DeletePage takes 1-based numbers.
								// In-memory data is rewound and overwritten; a failed save to disk
								// ends the call with an empty result.
								if (delete.Length > 0 && delete.Length < pageSizes.Length) {
									ve.Close();
									VintaPlugin.VintaEngine ve3 = new VintaPlugin.VintaEngine();
									if (file.fileData != null) {
										ve3.Open(file.fileData);
										for (int i = delete.Length - 1; i >= 0; i--) {
											ve3.DeletePage(delete[i] + 1);
										}
										file.fileData.Seek(0, SeekOrigin.Begin);
										ve3.Save(file.fileData);
										ve3.Close(); 
									}
									else {
										ve3.Open(file.fileName);
										for (int i = delete.Length - 1; i >= 0; i--) {
											ve3.DeletePage(delete[i] + 1);
										}
										bool saved = ve3.Save(file.fileName);
										ve3.Close();
										if (!saved) {
											return "";
										}
									}
									
									// The main engine is reopened on the shortened document and
									// page sizes are read again, since all later page indexes
									// refer to it.
									if (file.fileData != null) {
										ve.Open(file.fileData); 
									}
									else {
										ve.Open(file.fileName);
									}
									pageSizes = ve.GetPageSizes();

									// The shortened document is matched again, trying layouts of
									// the same template in dictionary order; the first match
									// replaces rt, findArea and rtemplate. If none matches, the
									// loop goes on with the next template while the pages stay
									// deleted.
									if (delete.Length > 0) {
										bool foundRT = false;
										foreach (KeyValuePair<string, string> template0 in tDic.Keys) {
											if (rtemplate.Key == template0.Key) {
                                                RunnerTemplate rt0 = tDic[template0];
												mdxRunner.ApplyOffsets(ve, rt0, pageSizes); 
                                                string findArea0 = mdxRunner.MatchTemplate(ve, pageSizes, rt0, skipConditions, true, rt0.MinHeight, ref error, redirectFolder, -1, template0.Value);
												if (findArea0.Length > 0) {
                                                    rt = rt0; findArea = findArea0; rtemplate = template0;
													foundRT = true;
													break;
												}
											}
										}
										if (!foundRT) {
											continue; 
										}
									}
								}
							}
						}
						else {
							// Nested-call RemovePages: pages 2 to Pages+1 are deleted, highest
							// first, keeping page 1 and stopping when one page is left. With Pages
							// = 2 a five-page part keeps its original pages 1, 4 and 5.
							if (rt.RemovePages) {
								ve.Close();
								VintaPlugin.VintaEngine ve3 = new VintaPlugin.VintaEngine();
								if (file.fileData != null) {
									ve3.Open(file.fileData); 
									for (int i = rt.Pages + 1; i > 1; i--) {
										if (ve3.PageCount < 2) {
											break;
										}
										ve3.DeletePage(i);
									}
									file.fileData.Seek(0, SeekOrigin.Begin);
									ve3.Save(file.fileData); 
								}
								else {
									ve3.Open(file.fileName); 
									for (int i = rt.Pages + 1; i > 1; i--) {
										if (ve3.PageCount < 2) {
											break;
										}
										ve3.DeletePage(i);
									}
									if (!ve3.Save(file.fileName)) {
										ve3.Close();
										return ""; 
									}
								}
								if (ve3 != null) {
									ve3.Close(); 
								}

								if (file.fileData != null) {									
									ve.Open(file.fileData); 
								}
								else {
									ve.Open(file.fileName); 
								}
							}
							// Nested-call RemoveBlank: counts blank pages in a row from page 2
							// without ever examining the last page, then deletes them highest
							// first. With six pages of which 2 and 3 are blank and 4 is not, count
							// ends at 3 and pages 3 and 2 are removed.
							if (rt.RemoveBlank) {
								ve.Close();
								VintaPlugin.VintaEngine ve3 = new VintaPlugin.VintaEngine();
								if (file.fileData != null) {
									ve3.Open(file.fileData); 
									int count = 0;
									for (int i = 2; i < ve3.PageCount; i++) {
										if (ve3.IsWhitePage(i, rt.Perc, rt.CheckText)) {
											count = i;
										}
										else {
											break;
										}
									}
									for (int i = count; i > 1; i--) {
										if (ve3.PageCount < 2) {
											break;
										}
										ve3.DeletePage(i);
									}
									file.fileData.Seek(0, SeekOrigin.Begin);
									ve3.Save(file.fileData); 
								}
								else {
									ve3.Open(file.fileName);
									int count = 0;
									for (int i = 2; i < ve3.PageCount; i++) {
										if (ve3.IsWhitePage(i, rt.Perc, rt.CheckText)) {
											count = i;
										}
										else {
											break;
										}
									}
									for (int i = count; i > 1; i--) {
										if (ve3.PageCount < 2) {
											break;
										}
										ve3.DeletePage(i);
									}
									if (!ve3.Save(file.fileName)) {
										ve3.Close();
										return ""; 
									}
								}
								ve3.Close();
								if (file.fileData != null) {
									ve.Open(file.fileData); 
								}
								else {
									ve.Open(file.fileName); 
								}
							}
						}

						// Test mode on a primary call: for each page, the text of every area
						// placed on that page is recorded, except group areas and areas that are
						// search anchors or anchored to one, which are handled later.
						if (primary && testResult != null) {
							for (int i = 0; i < pageSizes.Length; i++) {
								Dictionary<RunnerArea, bool> rareas = new Dictionary<RunnerArea, bool>(); 
								foreach (RunnerArea rarea in rt.AreaList) {
									rareas.Add(rarea, !rarea.Group); 
								}
								if (rt.Anchors != null) {
									if (rt.Anchors.SearchAnchors != null) {
										foreach (Anchor anchor in rt.Anchors.SearchAnchors) {
											foreach (RunnerArea rarea in rt.AreaList) {
												if (rarea.Name == anchor.Area) {
													rareas[rarea] = false; 
													break; 
												}
											}
											foreach (string rareaName in anchor.Anchored) {
												foreach (RunnerArea rarea in rt.AreaList) {
													if (rarea.Name == rareaName) {
														rareas[rarea] = false;
														break;
													}
												}
											}
										}
									}
								}
								foreach (RunnerArea rarea in rt.AreaList ) {
									string text = ""; 
									if (rarea.Page == i) {
										if (rareas[rarea]) {
											text = mdxRunner.GetText(ve, rarea.Name, pageSizes[i], i, rt);
											testResult.AddPageData(i + 1, rarea.Name, text, mdxRunner.TrimField(text, rt, rarea));
										}
									}
								}
							}							
						}

						// The template's StopOnError is passed back through the ref argument; the
						// part loop below reads it from nested calls to stop after a failed part.
						stopOnError = rt.StopOnError; 

						// resultSplit describes the first part: Values[0] is the text of the
						// MergeResult.Split area and Values[1..] the merge fields, all read on the
						// part's first page, with %PAGENUMBER% giving that page's 1-based number.
						bool merged = false;
						List<Split> splits = new List<Split>();
						string[] values = new string[rt.MergeResult.Fields.Length + 1];
						values[0] = mdxRunner.GetText(ve, rt.MergeResult.Split, pageSizes[0], 0, rt); 
						for (int i = 0; i < rt.MergeResult.Fields.Length; i++) {
							if (rt.MergeResult.Fields[i].Key == "%PAGENUMBER%") {
								values[i + 1] = "1"; 
							}
							else {
								values[i + 1] = mdxRunner.GetText(ve, rt.MergeResult.Fields[i].Key, pageSizes[0], 0, rt);
							}
						}
						Split resultSplit = new Split(0, values);

						// Document splitting, only when this call allows it: split points are
						// 0-based first pages of new parts, gathered from three optional rules and
						// kept unique by page.
						if (rt.SplitDocument && allowSplit) {
							// Every SplitCount pages, at least 1: with 10 pages and SplitCount 3,
							// parts start at indexes 3, 6 and 9.
							if (rt.SplitPages) {
								int splitCount = rt.SplitCount;
								if (splitCount < 1) {
									splitCount = 1;
								}
								int newPageCount = pageSizes.Length;
								for (int i = splitCount; i < pageSizes.Length; i += splitCount) {
									values = new string[rt.MergeResult.Fields.Length + 1];
									values[0] = mdxRunner.GetText(ve, rt.MergeResult.Split, pageSizes[i], i, rt);
									for (int j = 0; j < rt.MergeResult.Fields.Length; j++) {
										if (rt.MergeResult.Fields[j].Key == "%PAGENUMBER%") {
											values[j + 1] = (i + 1).ToString(); 
										}
										else {
											values[j + 1] = mdxRunner.GetText(ve, rt.MergeResult.Fields[j].Key, pageSizes[i], i, rt);
										}
									}
									splits.Add(new Split(i, values));
								}
							}
							// A new part starts where the SplitArea text changes to a different
							// non-empty value. The first page's text becomes the reference; while
							// the reference is empty the next page's text replaces it.
							if (rt.SplitOnChange) {
							    if (rt.SplitArea.Length > 0) {
									string current = "";
									mdxRunner.ApplyOffsets(ve, rt, pageSizes); 
									for (int i = 0; i < pageSizes.Length; i++) {
										string tmp = mdxRunner.GetText(ve, rt.SplitArea, pageSizes[i], i, rt);
										if (current == "") {
											current = tmp;
										}
										else {
											if (tmp.Length > 0) {
												if (current != tmp) {
													current = tmp;
													bool found = false;
													foreach (Split split in splits) {
														if (split.Page == i) {
															found = true;
															break;
														}
													}
													if (!found) {
														values = new string[rt.MergeResult.Fields.Length + 1];
														values[0] = mdxRunner.GetText(ve, rt.MergeResult.Split, pageSizes[i], i, rt);
														for (int j = 0; j < rt.MergeResult.Fields.Length; j++) {
															if (rt.MergeResult.Fields[j].Key == "%PAGENUMBER%") {
																values[j + 1] = (i + 1).ToString(); 
															}
															else {
																values[j + 1] = mdxRunner.GetText(ve, rt.MergeResult.Fields[j].Key, pageSizes[i], i, rt);
															}
														}
														splits.Add(new Split(i, values));
													}
												}
											}
										}
									}
								}
							}

							// A new part starts on every page where the split condition holds;
							// only the first of the template's split conditions is passed here.
							if (rt.SplitOnCondition) {
								for (int i = 0; i < pageSizes.Length; i++) {
									if (mdxRunner.MatchCondition(rt.AreaList, ve, rt.SplitConditions.Conditions.Length == 0 ? null : 
										rt.SplitConditions.Conditions[0], pageSizes, rt, true, rt.MinHeight, 0, -1, i, "S", rtemplate.Value) == "") {	
										bool found = false;
										foreach (Split split in splits) {
											if (split.Page == i) {
												found = true;
												break;
											}
										}
										if (!found) {
											values = new string[rt.MergeResult.Fields.Length + 1];
											values[0] = mdxRunner.GetText(ve, rt.MergeResult.Split, pageSizes[i], i, rt);
											for (int j = 0; j < rt.MergeResult.Fields.Length; j++) {
												if (rt.MergeResult.Fields[j].Key == "%PAGENUMBER%") {
													values[j + 1] = (i + 1).ToString(); 
												}
												else {
													values[j + 1] = mdxRunner.GetText(ve, rt.MergeResult.Fields[j].Key, pageSizes[i], i, rt);
												}
											}
											splits.Add(new Split(i, values));
										}
									}
								}
							}
							// Index 0 is dropped because the first part starts there anyway. Parts
							// run from one split point to the page before the next: split points
							// 3, 6 and 9 on 10 pages give pages 1-3, 4-6, 7-9 and 10 (1-based).
							if (splits.Count > 0) {
								splits.Sort();
								if (splits[0].Page == 0) {
									splits.RemoveAt(0);
								}
								merged = true;
								
								string outError = "";
								int idx = 0;
								int allowedDeletedPages = 0;
	
								for (int i = 0; i <= splits.Count; i++) {
									int endPage = 0;
									if (i < splits.Count) {
										endPage = splits[i].Page - 1;
									}
									else {
										endPage = pageSizes.Length - 1;
									}

									string tempFolder2 = Path.GetTempPath() + "\\ZalvoVel\\" + rtemplate.Key + "\\" + rtemplate.Value;
									CreateFolder(tempFolder2);

									string cuttedPdfFile = tempFolder2 + "\\" + Path.GetFileNameWithoutExtension(file.fileName) + "_" + (i + 1).ToString() + ".pdf";
									// ve.ExtractPages is called here with 0-based first and last
									// page, both inclusive; parts go to
									// %TEMP%\ZalvoVel\<template>\<layout>\<input>_<n>.pdf.
									ve.ExtractPages(idx, endPage, cuttedPdfFile);

									List<int> newPages = new List<int>();

									// Test bookkeeping renumbers the part's pages back onto the
									// input as it was before deletion. allowedDeletedPages grows
									// whenever a shifted page number meets a page testResult lists
									// as deleted, and pages not listed by GetDeletedPages(false)
									// join the TestSplit. Leading pages removed as blank (rt.Pages
									// with RemovePages, or the run recorded in deletedPages with
									// RemoveBlank) are reported through AddBlankPage.
									if (testResult != null && testMerge != null) {
										int[] tpages = testResult.GetDeletedPages(false);
										int[] dpages = testResult.GetDeletedPages(true);
										TestSplit ts = new TestSplit();
										int start = idx + allowedDeletedPages; 
										int end = endPage + allowedDeletedPages; 
										int blanks = 0;
										if (rt.RemovePages) {
											blanks = rt.Pages;
										}
										if (rt.RemoveBlank) {
											for (int il = idx + 2; il < endPage + 2; il++) {
												if (deletedPages.Contains(il - 1)) {
													blanks = il; 
												}
												else {
													break; 
												}
											}
										}
										blanks -= (idx + 1);
										for (int il = idx + 1; il < endPage + 2; il++) {
											if (blanks > 0) {
												testResult.AddBlankPage(il + allowedDeletedPages); 
												blanks--; 
											}
											bool found = false; 
											foreach (int page in tpages) {
												if (il == page + 1) {
													found = true;
													break; 
												}
											}
											if (!found) {
												ts.AddPage(il + allowedDeletedPages);
											}
											foreach (int page in dpages) {
												if (il + allowedDeletedPages == page + 1) {
													allowedDeletedPages++; 
													break;
												}
											}
										}
										testMerge.AddSplit(ts);
									}

									// Pages holds the part's 1-based page numbers, such as 4, 5
									// and 6 for indexes 3 to 5.
									if (i == 0) {
										resultSplit.Path = cuttedPdfFile;
										for (int j = idx + 1; j < endPage + 2; j++) {
											resultSplit.Pages.Add(j); 
										}
									}
									else {
										splits[i - 1].Path = cuttedPdfFile;
										for (int j = idx + 1; j < endPage + 2; j++) {
											splits[i - 1].Pages.Add(j);
										}
									}
									idx = endPage + 1;
								}
								// Merging: when a merge split area is set and there are at least
								// two split points, parts with the same Values[0] are joined into
								// one PDF.
								if (rt.MergeResult.Split.Length > 0 && splits.Count > 1) {
									Dictionary<string, List<Split>> splitsDict = new Dictionary<string, List<Split>>();
									splitsDict.Add(resultSplit.Values[0], new List<Split>());
									splitsDict[resultSplit.Values[0]].Add(resultSplit);
									foreach (Split split in splits) {
										if (!splitsDict.ContainsKey(split.Values[0])) {
											splitsDict.Add(split.Values[0], new List<Split>());
										}
										splitsDict[split.Values[0]].Add(split);
									}

									// The tree under $$Split, beside the part files, has one
									// folder per split value, nested folders for Values[1] to
									// Values[Length-2], and each part copied in as a numbered file
									// (001.pdf, 002.pdf, counting across all groups).
									// sourceDictionary maps each folder and file to the raw value
									// it stands for, the last value going with the file: Values
									// {"X", "north", "7"} put the part at $$Split\X\north\001.pdf
									// with "7" mapped to it.
									string tempFolder3 = Path.GetDirectoryName(resultSplit.Path) + "\\$$Split"; 
									if (Directory.Exists(tempFolder3)) {	
										Directory.Delete(tempFolder3, true); 
									}
									Directory.CreateDirectory(tempFolder3);
									int idx3 = 1; 

									// PdfMergeFolder builds <group folder>.pdf from that tree;
									// outside test mode its order comes from
									// FileFolderCompareFunction with the template's MergeSettings
									// as tag.
									PdfMergeFolder pmf = new PdfMergeFolder();
									pmf.Tag = rt.MergeResult; 
									if (testResult == null) {
										pmf.Compare = FileFolderCompareFunction;
									}

									List<Split> newSplits = new List<Split>(); 

									if (testResult != null) {
										// In test mode the TestMerge entries made so far are
										// dropped and one per group is created instead.
										testResult.ClearMerges(); 
									}

									foreach (string splitValue in splitsDict.Keys) {
										TestMerge testmerge3 = null; 
										if (testResult != null) {
											testmerge3 = new TestMerge(false);
											testResult.AddMerge(testmerge3); 
										}
										Dictionary<string, string> sourceDictionary = new Dictionary<string, string>();
										string tempFolder4 = tempFolder3 + "\\" + ReplaceNotAllowed(splitValue);
										sourceDictionary.Add(tempFolder4, splitValue);
					                    Directory.CreateDirectory(tempFolder4);

										Split newSplit = new Split(0, null);
										foreach (Split spl in splitsDict[splitValue]) {

											if (testResult != null) {
												TestSplit testsplit = new TestSplit(); 
												foreach (int page in spl.Pages) {
													testsplit.AddPage(page); 
												}
												testmerge3.AddSplit(testsplit); 												
											}

											string tempFolder5 = tempFolder4;
											for (int i = 1; i < spl.Values.Length - 1; i++) {
												tempFolder5 = tempFolder5 + "\\" + ReplaceNotAllowed(spl.Values[i]);
												Directory.CreateDirectory(tempFolder5); 
												sourceDictionary[tempFolder5] = spl.Values[i];  
											}

											string newSplitPath = idx3.ToString("000") + ".pdf";
											idx3++;
											newSplitPath = Path.Combine(tempFolder5, newSplitPath);
											sourceDictionary.Add(newSplitPath, spl.Values[spl.Values.Length - 1]);
											File.Copy(spl.Path, newSplitPath, true);
											newSplit.Pages.AddRange(spl.Pages); 
										}

										pmf.ProcessFolder(tempFolder4, tempFolder4 + ".pdf", sourceDictionary);
					                    newSplit.Path = tempFolder4 + ".pdf";
										newSplits.Add(newSplit); 
										try {
											Directory.Delete(tempFolder4, true); 
										}
										catch {
										}
									}


									try {
										File.Delete(resultSplit.Path); 
									}
									catch {
									}

									foreach (Split split in splits) {
										try {
											File.Delete(split.Path); 
										}
										catch {
										}
									}

									splits.Clear();
									// The merged PDFs replace the parts: the first group becomes
									// resultSplit and the others the split list, in the order the
									// dictionary yields them.
									resultSplit = newSplits[0]; 
									for (int i = 1; i < newSplits.Count; i++) {
										splits.Add(newSplits[i]); 
									}
								}

								
								// Each part, merged or not, is processed with splitting disabled
								// and blank handling off; in test mode its page numbers are mapped
								// back through AddTranslation.
								for (int i = 0; i <= splits.Count; i++) {
									Split split; 
									if (i == 0) {
										split = resultSplit; 
									}
									else {
										split = splits[i - 1]; 
									}
									bool error2 = false;
									if (testResult != null) {
										testResult.ClearTranslation(); 
										foreach (int page in split.Pages) {
											testResult.AddTranslation(page); 
										}
									}
                                    outError = ProcessFile(mdxRunner, templates, new FileContent(split.Path, null), errFolder, errLog, false, inFolder, skipConditions, active, allowEmail,
                                        file.fileName, omd, files, redirectFolder, "", "", SplitOption.condition, 0, false, "",
                                        outXml, dataOnly, false, replacePath, utf16, tested, false, false, ref error2,
                                        ui, testResult, null, false, templateFolder, fd, false, webServiceFolder, false);					
									// A failure of the first part is sent to the error folder
									// under that part's path and then cleared, so it does not end
									// the loop.
									if (outError.Length > 0 && i == 0) {
										string inPath2 = HandleError(split.Path, errFolder, errLog, outError, dataOnly, replacePath, primary, false);
										if ((rt.KeepDate) && (inPath2.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
											File.SetCreationTime(inPath2, fd.Dt);
										}
										outError = "";
									}
									if (testResult != null) {
										testResult.ClearTranslation(); 
									}
									try {
										if (File.Exists(split.Path)) {
											File.Delete(split.Path); 
										}
									}
									catch {
									}
									// A failed part stops the remaining parts only when the part's
									// own template has StopOnError set.
									if (error2 && outError.Length > 0) {
										break;
									}
								}
								// The last part error is logged against the whole input; it is
								// returned only when this template has StopOnError, otherwise the
								// call goes on to close and remove the input as after success.
								if (outError.Length > 0) {
									string inPath2 = HandleError(file.fileName, errFolder, errLog, outError, dataOnly, replacePath, primary, false);
									if ((rt.KeepDate) && (inPath2.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
										File.SetCreationTime(inPath2, fd.Dt);
									}
									if (stopOnError) {
										return outError; 
									}
								}

							}
						}
						// Unsplit document: extraction, output file and records.
						if (!merged) {
							Dictionary<KeyValuePair<string, string>, string> areaResult = new Dictionary<KeyValuePair<string, string>, string>(); ;
							// Page deletion for after-extraction conditions ("R" without "B")
							// works like the before phase: highest index first with a fresh
							// engine, then the main engine is reopened and page sizes are
							// reloaded.
							if (TestDelete(rt.Conditions, false)) {
								int[] delete = mdxRunner.DeletePages(rt.AreaList, ve, pageSizes, rt, false); 
								if (delete.Length > 0) {
									ve.Close();
									VintaPlugin.VintaEngine ve3 = new VintaPlugin.VintaEngine();
									if (file.fileData != null) {
										ve3.Open(file.fileData);
										for (int i = delete.Length - 1; i >= 0; i--) {
											ve3.DeletePage(delete[i] + 1);
										}
										file.fileData.Seek(0, SeekOrigin.Begin);
										ve3.Save(file.fileData);
									}
									else {
										ve3.Open(file.fileName);
										for (int i = delete.Length - 1; i >= 0; i--) {
											ve3.DeletePage(delete[i] + 1);
										}
										if (!ve3.Save(file.fileName)) {
											ve3.Close();
											return "";
										}
									}
									ve3.Close();
									if (file.fileData != null) {
										ve.Open(file.fileData); 
									}
									else {
										ve.Open(file.fileName);
									}
									pageSizes = ve.GetPageSizes();
								}
							}
							
							mdxRunner.ApplyOffsets(ve, rt, pageSizes); 
							// Each row entry maps an area name to a pair whose Key is the trimmed
							// value and whose Value is the raw text, as the anchor handling below
							// also builds them; most outputs use Key. Page shifts are not applied
							// in test mode.
							Dictionary<string, KeyValuePair<string, string>> newRow = 
                                mdxRunner.GetResult(ve, pageSizes, Path.GetFileName(origFile), inFolder, findArea, origFile,
								findArea + "\\" + Path.GetFileName(origFile), rt, true, rt.MinHeight, false, 
								rt.OcrLanguage, rt.Confidence, rt.OcrResolution, -1, testResult == null ? rt.PageShifts : null,
                                rt.BarcodeData);
							// A failed result ends the template loop with no match, so the file is
							// reported as unmatched with the Resources.anchorage text appended.
							if (newRow == null) {
								error = Resources.anchorage; 
								match = false; 
								break; 
							}
							
							// Search anchors, page by page: an anchor not yet filled, allowed on
							// this page by its page list ("$" meaning the last page), whose area
							// text matches its text fills its own area and its anchored areas from
							// this page. Until it is found, its anchored areas are cleared on
							// every page checked. filled is stored on the Anchor object, so pages
							// after the match do not overwrite it.
							if (rt.Anchors.SearchAnchors != null) {
								if (rt.Anchors.SearchAnchors.Length > 0) {
									Dictionary<string, RunnerArea> raDict = new Dictionary<string, RunnerArea>(); 
									foreach (RunnerArea ra in rt.AreaList) {
										raDict.Add(ra.Name, ra);
									}
									for (int i = 0; i < pageSizes.Length; i++) {
										Dictionary<string, KeyValuePair<string, string>> newRow2 =
                                            mdxRunner.GetResult(ve, pageSizes, Path.GetFileName(origFile), inFolder, findArea, origFile,
											findArea + "\\" + Path.GetFileName(origFile), rt, true, rt.MinHeight, false,
											rt.OcrLanguage, rt.Confidence, rt.OcrResolution, i, testResult == null ? rt.PageShifts : null,
                                            rt.BarcodeData);
										foreach (Anchor anchor in rt.Anchors.SearchAnchors) {
											bool found2 = false;
											if (anchor.filled) {
												continue;
											}
											if (newRow2.ContainsKey(anchor.Area) && CheckPage(i + 1, anchor.Pages.Replace("$", pageSizes.Length.ToString()))) {
												string text = newRow2[anchor.Area].Key.Trim(); 
												if (VintaEngine.MatchText(text.ToLower(), anchor.Text.ToLower(), 
                                                        anchor.AnchorWild, anchor.AnchorToler, anchor.Distance) > 0) {	
													found2 = true;
												}
												if (found2) {
													if (newRow2.ContainsKey(anchor.Area)) {
														newRow[anchor.Area] = new KeyValuePair<string, string>(mdxRunner.TrimField(text, rt, raDict[anchor.Area]), 
                                                                newRow2[anchor.Area].Value.Trim());
													}
													foreach (string aa in anchor.Anchored) {
														if (newRow2.ContainsKey(aa) && newRow.ContainsKey(aa)) {
															newRow[aa] = new KeyValuePair<string, string>(mdxRunner.TrimField(newRow2[aa].Value, rt, raDict[aa]), 
                                                                newRow2[aa].Value.Trim());
														}
													}
													anchor.filled = true;
												}
											}
											if (!found2) {
												foreach (string aa in anchor.Anchored) {
													newRow[aa] = new KeyValuePair<string, string>("", "");
												}
											}
										}
									}
								}
							}

							// Test mode repeats the anchor search using testFilled, recording the
							// anchor area and its anchored areas from the first matching page
							// under the page number mapped back by TranslatePage.
							if (testResult != null) {
								for (int i = 0; i < pageSizes.Length; i++) {
									Dictionary<string, KeyValuePair<string, string>> newRow2 =
                                        mdxRunner.GetResult(ve, pageSizes, Path.GetFileName(origFile), inFolder, findArea, origFile,
										findArea + "\\" + Path.GetFileName(origFile), rt, true, rt.MinHeight, false,
										rt.OcrLanguage, rt.Confidence, rt.OcrResolution, i, testResult == null ? rt.PageShifts : null,
                                        rt.BarcodeData);
									Dictionary<string, RunnerArea> raDict = new Dictionary<string, RunnerArea>();
									foreach (RunnerArea ra in rt.AreaList) {
										raDict.Add(ra.Name, ra);
									}
									if (rt.Anchors.SearchAnchors != null) {
										foreach (Anchor anchor in rt.Anchors.SearchAnchors) {
											if (anchor.testFilled) {
												continue;
											}
											if (newRow2.ContainsKey(anchor.Area) && CheckPage(i + 1, anchor.Pages.Replace("$", pageSizes.Length.ToString()))) {
												string text = newRow2[anchor.Area].Key.Trim(); 
												if (VintaEngine.MatchText(text.ToLower(), anchor.Text.ToLower(), 
                                                        anchor.AnchorWild, anchor.AnchorToler, anchor.Distance) == 0) {	
													continue; 
												}
												anchor.testFilled = true;
												if (newRow2.ContainsKey(anchor.Area)) {
													testResult.AddPageData(testResult.TranslatePage(i), anchor.Area, newRow2[anchor.Area].Value,
														newRow2[anchor.Area].Key);
												}
												foreach (string aa in anchor.Anchored) {
													if (newRow2.ContainsKey(aa) && newRow.ContainsKey(aa)) {
														testResult.AddPageData(testResult.TranslatePage(i), aa, newRow2[aa].Value,
															newRow2[aa].Key); 
													}
												}
											}
										}
									}
								}
							}

							// A document left without pages ends quietly with an empty result.
							if (ve.PageCount == 0) {
								return ""; 
							}

							// rq holds the CSV quote for each area: the template's IdxDelim for
							// untyped fields and nothing for typed ones, so with IdxDelim '"' a
							// text field is written "abc" while a number field stays 12.
							Dictionary<string, string> rq = new Dictionary<string, string>();
							foreach (RunnerArea ra in rt.AreaList) {
								string del = rt.IdxDelim;
								if (rt.Types.ContainsKey(ra.Id)) {
									if (rt.Types[ra.Id] != MdxFieldType.none) {
										del = ""; 
									}
								}
								rq.Add(ra.Name, del);
							}
							string outFileName = rt.FileName;
							string replUser = Environment.UserName; 
							string replPc = Environment.MachineName; 
							string replDateFormat = rt.DateFormat; 
							string replTimeFormat = rt.TimeFormat; 
							// The template's date and time patterns are mapped onto .NET format
							// letters: "DD.mm.YYYY" becomes "dd.MM.yyyy" and "hh:MM:SS" becomes
							// "HH:mm:ss".
							replDateFormat = replDateFormat.Replace('Y', 'y'); 
							replDateFormat = replDateFormat.Replace('m', 'M'); 
							replDateFormat = replDateFormat.Replace('D', 'd'); 
							replTimeFormat = replTimeFormat.Replace('h', 'H'); 
							replTimeFormat = replTimeFormat.Replace('M', 'm'); 
							replTimeFormat = replTimeFormat.Replace('S', 's'); 
							
							// The Idx values and the plain values both use the current time; the
							// creation values come from fd.Dt.
							string outDateIdx = DateTime.Now.ToString(replDateFormat); 
							string outTimeIdx = DateTime.Now.ToString(replTimeFormat); 
							string outDate = DateTime.Now.ToString(replDateFormat);
							string outTime = DateTime.Now.ToString(replTimeFormat);
							string outDateCreate = fd.Dt.ToString(replDateFormat);
							string outTimeCreate = fd.Dt.ToString(replTimeFormat);

							// Data files go to DataFolder when set, otherwise to the template's
							// OutputFolder.
							string outputFolder = rt.DataFolder;
							if (outputFolder.Length == 0) {
								outputFolder = rt.OutputFolder; 
							}

							string outputLink = rt.OutputLink;
							bool writeXml = rt.OutputXml;
							string recordLine = rt.IdxSyntax;
							string recordLine2 = rt.IdxSyntax;
							string recordExt = rt.IdxExt;
							string recordSep = rt.IdxSep;
							string hdelim = rt.IdxDelim; 
							string recordLine3 = rt.IdxSyntax; 
							string recordLine4 = rt.IdxSyntax; 
							bool writeHeader = rt.IdxHeader; 

							// Values that become part of a path go through ReplaceNotAllowed;
							// template and layout names are inserted as they are.
							findArea = findArea.Replace("%DATE%", ReplaceNotAllowed(outDate));
							findArea = findArea.Replace("%TIME%", ReplaceNotAllowed(outTime));
							findArea = findArea.Replace("%CREATION_DATE%", ReplaceNotAllowed(outDateCreate));
							findArea = findArea.Replace("%CREATION_TIME%", ReplaceNotAllowed(outTimeCreate));
							findArea = findArea.Replace("%USERNAME%", ReplaceNotAllowed(replUser));
							findArea = findArea.Replace("%WSNAME%", ReplaceNotAllowed(replPc));
							findArea = findArea.Replace("%TEMPLATE%", rtemplate.Key);
							findArea = findArea.Replace("%LAYOUT%", rtemplate.Value);
							foreach (string name in newRow.Keys) {
								findArea = ReplaceField(findArea, name, ReplaceNotAllowed(newRow[name].Key));
							}
							findArea = TrimUnsolvedFields(findArea); 

							outputFolder = outputFolder.Replace("%DATE%", ReplaceNotAllowed(outDate));
							outputFolder = outputFolder.Replace("%TIME%", ReplaceNotAllowed(outTime));
							outputFolder = outputFolder.Replace("%CREATION_DATE%", ReplaceNotAllowed(outDateCreate));
							outputFolder = outputFolder.Replace("%CREATION_TIME%", ReplaceNotAllowed(outTimeCreate));
							outputFolder = outputFolder.Replace("%USERNAME%", ReplaceNotAllowed(replUser));
							outputFolder = outputFolder.Replace("%WSNAME%", ReplaceNotAllowed(replPc));
							outputFolder = outputFolder.Replace("%TEMPLATE%", rtemplate.Key);
							outputFolder = outputFolder.Replace("%LAYOUT%", rtemplate.Value);
							foreach (string name in newRow.Keys) {
								outputFolder = ReplaceField(outputFolder, name, ReplaceNotAllowed(newRow[name].Key));
							}
							outputFolder = TrimUnsolvedFields(outputFolder); 

							// recordLine is the CSV line: each placeholder becomes its value
							// wrapped in hdelim and followed by recordSep. recordLine2 is the XLS
							// line: value, then "$" with a type letter (D for dates and times, T
							// for text, N for numbers), then a tab; the cells are split apart
							// later.
							recordLine = recordLine.Replace("%DATE%", hdelim + outDateIdx + hdelim + recordSep);
							recordLine = recordLine.Replace("%TIME%", hdelim + outTimeIdx + hdelim + recordSep);
							recordLine = recordLine.Replace("%CREATION_DATE%", hdelim + outDateCreate + hdelim + recordSep);
							recordLine = recordLine.Replace("%CREATION_TIME%", hdelim + outTimeCreate + hdelim + recordSep);
							recordLine = recordLine.Replace("%USERNAME%", hdelim + replUser + hdelim + recordSep);
							recordLine = recordLine.Replace("%WSNAME%", hdelim + replPc + hdelim + recordSep);
							recordLine = recordLine.Replace("%TEMPLATE%", hdelim + rtemplate.Key + hdelim + recordSep);
							recordLine = recordLine.Replace("%LAYOUT%", hdelim + rtemplate.Value + hdelim + recordSep);

							recordLine2 = recordLine2.Replace("%DATE%", outDateIdx + "$D\t");
							recordLine2 = recordLine2.Replace("%TIME%", outTimeIdx + "$D\t");
							recordLine2 = recordLine2.Replace("%CREATION_DATE%", outDateCreate + "$D\t");
							recordLine2 = recordLine2.Replace("%CREATION_TIME%", outTimeCreate + "$D\t");
							recordLine2 = recordLine2.Replace("%USERNAME%", replUser + "$T\t");
							recordLine2 = recordLine2.Replace("%WSNAME%", replPc + "$T\t");
							recordLine2 = recordLine2.Replace("%TEMPLATE%", rtemplate.Key + "$T\t");
							recordLine2 = recordLine2.Replace("%LAYOUT%", rtemplate.Value + "$T\t");

							// Copies taken before any field is filled; group rows below are built
							// from them.
							string recordLine1A = recordLine;
							string recordLine2A = recordLine2;

							bool allGroup = true; 
							foreach (RunnerArea ra in rt.AreaList) {
								if (!ra.Group) {
									allGroup = false; 
									break; 
								}
							}

							// Without groups the field values are filled now. In the CSV line a
							// value's own separators and delimiters become '_': with separator ";"
							// the value "a;b" is written as a_b.
							if (!rt.DefineGroup) {
								foreach (string name in newRow.Keys) {
									recordLine = ReplaceField(recordLine, name, rq[name] + string.Join("_", newRow[name].Key.Split(new string[] { recordSep, hdelim }, StringSplitOptions.None)) + rq[name] + recordSep);
									string id = "T"; 
									foreach (RunnerArea ra in rt.AreaList) {
										if (ra.Name == name) {
											MdxFieldType fieldType = rt.Types[ra.Id];
											if (fieldType == MdxFieldType.datetime) {
												id = "D"; 
											}
											if (fieldType == MdxFieldType.number) {
												id = "N";
											}
										}
									}
									recordLine2 = ReplaceField(recordLine2, name, newRow[name].Key + "$" + id + "\t");
								}
							}
							recordLine += "\r\n";
							recordLine2 += "\r\n";

							// recordLine3 and recordLine4 are the header lines for CSV and XLS,
							// built from the same syntax with each placeholder replaced by its own
							// name.
							recordLine3 = recordLine3.Replace("%DATE%", hdelim + "DATE" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%TIME%", hdelim + "TIME" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%CREATION_DATE%", hdelim + "CREATION_DATE" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%CREATION_TIME%", hdelim + "CREATION_TIME" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%USERNAME%", hdelim + "USERNAME" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%WSNAME%", hdelim + "WSNAME" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%PROFILE-CATEGORY%", hdelim + "PROFILE-CATEGORY" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%TEMPLATE%", hdelim + "TEMPLATE" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%LAYOUT%", hdelim + "LAYOUT" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%FILENAME%", hdelim + "FILENAME" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%FOLDER%", hdelim + "FOLDER" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%FULLPATH%", hdelim + "FULLPATH" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%OUTFILENAME%", hdelim + "OUTFILENAME" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%OUTFOLDER%", hdelim + "OUTFOLDER" + hdelim + recordSep);
							recordLine3 = recordLine3.Replace("%OUTPATH%", hdelim + "OUTPATH" + hdelim + recordSep);
							foreach (RunnerArea ra in rt.AreaList) {
								recordLine3 = ReplaceField(recordLine3, ra.Name, hdelim + ra.Name + hdelim + recordSep);
							}

							recordLine4 = recordLine4.Replace("%DATE%", "DATE\t");
							recordLine4 = recordLine4.Replace("%TIME%", "TIME\t");
							recordLine4 = recordLine4.Replace("%CREATION_DATE%", "CREATION_DATE\t");
							recordLine4 = recordLine4.Replace("%CREATION_TIME%", "CREATION_TIME\t");
							recordLine4 = recordLine4.Replace("%USERNAME%", "USERNAME\t");
							recordLine4 = recordLine4.Replace("%WSNAME%", "WSNAME\t");
							recordLine4 = recordLine4.Replace("%PROFILE-CATEGORY%", "PROFILE-CATEGORY\t");
							recordLine4 = recordLine4.Replace("%TEMPLATE%", "TEMPLATE\t");
							recordLine4 = recordLine4.Replace("%LAYOUT%", "LAYOUT\t");
							recordLine4 = recordLine4.Replace("%FILENAME%", "FILENAME\t");
							recordLine4 = recordLine4.Replace("%FOLDER%", "FOLDER\t");
							recordLine4 = recordLine4.Replace("%FULLPATH%", "FULLPATH\t");
							recordLine4 = recordLine4.Replace("%OUTFILENAME%", "OUTFILENAME\t");
							recordLine4 = recordLine4.Replace("%OUTFOLDER%", "OUTFOLDER\t");
							recordLine4 = recordLine4.Replace("%OUTPATH%", "OUTPATH\t");
							foreach (RunnerArea ra in rt.AreaList) {
								recordLine4 = ReplaceField(recordLine4, ra.Name, ra.Name + "\t");
							}

							// Stamp names get header cells only in the XLS header.
							foreach (RunnerArea stampedArea in rt.StampList) {
								recordLine4 = ReplaceField(recordLine4, stampedArea.StampName, stampedArea.StampName + "\t");
							}
							
							// The PDF output folder, or the web-service folder, is created first;
							// a failure sends the input to the error folder with Resources.output.
							if (!dataOnly && testResult == null) {
								try {
									if (testResult == null) {
										if (webServiceFolder.Length > 0) {
											CreateFolder(webServiceFolder); 
										}
										else {
											CreateFolder(findArea);
										}
									}
								}
								catch {
									ve.Close();
									string temp = Resources.output;
									string inPath = HandleError(file.fileName, errFolder, errLog, temp, dataOnly, replacePath, primary, false);
									if ((rt.KeepDate) && (inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
										File.SetCreationTime(inPath, fd.Dt);
									}
									return temp;
								}
							}

							// Then the data folder is created; a failure reports Resources.data.
							// In test mode no folders are created.
							try {
								if (testResult == null) {
									if (webServiceFolder.Length > 0) {
										CreateFolder(webServiceFolder);
									}
									else {
										CreateFolder(outputFolder);
									}
								}
							}
							catch {
								ve.Close();
								string temp = Resources.data;
								string inPath = HandleError(file.fileName, errFolder, errLog, temp, dataOnly, replacePath, primary, false);
								if ((rt.KeepDate) && (inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
									File.SetCreationTime(inPath, fd.Dt);
								}
								return temp;
							}
							

							// IDX output is two files in the data folder named after the template:
							// .txt holds the header and .idx the data lines.
							string deIdxFile = outputFolder + "\\" + rtemplate.Key + ".txt";
                            string recordFile = outputFolder + "\\" + rtemplate.Key + ".idx";

							outFileName = outFileName.Replace("%DATE%", ReplaceNotAllowed(outDate));
							outFileName = outFileName.Replace("%TIME%", ReplaceNotAllowed(outTime));
							outFileName = outFileName.Replace("%CREATION_DATE%", ReplaceNotAllowed(outDateCreate));
							outFileName = outFileName.Replace("%CREATION_TIME%", ReplaceNotAllowed(outTimeCreate));
							outFileName = outFileName.Replace("%USERNAME%", ReplaceNotAllowed(replUser));
							outFileName = outFileName.Replace("%WSNAME%", ReplaceNotAllowed(replPc));
							outFileName = outFileName.Replace("%FILENAME%", Path.GetFileNameWithoutExtension(file.fileName));
							outFileName = outFileName.Replace("%TEMPLATE%", rtemplate.Key);
							outFileName = outFileName.Replace("%LAYOUT%", rtemplate.Value);
							// %COUNTER% is a per-template counter written with four digits and
							// then increased: a stored 7 gives "0007" and stores 8.
							if (outFileName.IndexOf("%COUNTER%") >= 0) {
								int c = MdxCounter.GetCounter(rtemplate.Key); 
								outFileName = outFileName.Replace("%COUNTER%", c.ToString("0000"));
								MdxCounter.SetCounter(rtemplate.Key, c + 1); 
							}

							XmlElement docNode = null;
							XmlElement docFieldsNode = null; 
							// In web-service mode the shared XML root is emptied first, so the
							// saved XML describes only this document.
							if (testResult == null) {
								if (webServiceFolder.Length > 0) {
									List<XmlNode> children = new List<XmlNode>(); 
									foreach (XmlNode node in outXml.DocumentElement.ChildNodes) {
										children.Add(node); 
									}
									foreach (XmlNode child in children) {
										outXml.DocumentElement.RemoveChild(child); 										
									}
								}

								docNode = outXml.CreateElement("document");
								xmlRoot.AppendChild(docNode);
								docFieldsNode = outXml.CreateElement("document-fields");
								xmlRoot.AppendChild(docFieldsNode);
								XmlAttribute docTemplate = outXml.CreateAttribute("template");
								docTemplate.Value = rtemplate.Key;
								docNode.Attributes.Append(docTemplate);
								XmlAttribute docLayout = outXml.CreateAttribute("layout");
								docLayout.Value = rtemplate.Value;
								docNode.Attributes.Append(docLayout);
								XmlAttribute docInname = outXml.CreateAttribute("inname");
								docInname.Value = Path.GetFileNameWithoutExtension(file.fileName);
								docNode.Attributes.Append(docInname);
								XmlAttribute docDate = outXml.CreateAttribute("date");
								docDate.Value = outDateIdx;
								docNode.Attributes.Append(docDate);
								XmlAttribute docTime = outXml.CreateAttribute("time");
								docTime.Value = outTimeIdx;
								docNode.Attributes.Append(docTime);
								// Page size is taken from the first page; the document element
								// carries the unit "mm".
								XmlElement pageSizeNode = outXml.CreateElement("pagesize");
								docNode.AppendChild(pageSizeNode);
								XmlAttribute docWidth = outXml.CreateAttribute("width");
								docWidth.Value = pageSizes[0].Size.Width.ToString("0.##");
								pageSizeNode.Attributes.Append(docWidth);
								XmlAttribute docHeight = outXml.CreateAttribute("height");
								docHeight.Value = pageSizes[0].Size.Height.ToString("0.##");
								pageSizeNode.Attributes.Append(docHeight);
								XmlAttribute docUnit = outXml.CreateAttribute("unit");
								docUnit.Value = "mm";
								docNode.Attributes.Append(docUnit);
							}

							foreach (string name in newRow.Keys) {
								outFileName = ReplaceField(outFileName, name, ReplaceNotAllowed(newRow[name].Key));
							}
							outFileName = TrimUnsolvedFields(outFileName); 

							// Stamp texts are filled with raw values (Value) and also stored in
							// the row under the stamp name. The filled text is written back into
							// the template's stamp area, so it stays on that object.
							foreach (RunnerArea stampedArea in rt.StampList) {
								stampedArea.StampText = stampedArea.StampText.Replace("%DATE%", outDateIdx);
								stampedArea.StampText = stampedArea.StampText.Replace("%TIME%", outTimeIdx);
								stampedArea.StampText = stampedArea.StampText.Replace("%USERNAME%", replUser);
								stampedArea.StampText = stampedArea.StampText.Replace("%WSNAME%", replPc);
								stampedArea.StampText = stampedArea.StampText.Replace("%FILENAME%", Path.GetFileNameWithoutExtension(file.fileName));
								stampedArea.StampText = stampedArea.StampText.Replace("%TEMPLATE%", rtemplate.Key);
								stampedArea.StampText = stampedArea.StampText.Replace("%LAYOUT%", rtemplate.Value);

								foreach (string name in newRow.Keys) {
									stampedArea.StampText = ReplaceField(stampedArea.StampText, name, newRow[name].Value);
								}

								stampedArea.StampText = TrimUnsolvedFields(stampedArea.StampText);
								newRow[stampedArea.StampName] = new KeyValuePair<string, string>(stampedArea.StampText, stampedArea.StampText);
							}


							// Data-only runs report replacePath as the output and write no PDF.
							// Otherwise a name clash adds _1, _2 and so on, checked at the real
							// web-service location: if "inv.pdf" exists, "inv_1.pdf" is tried
							// next.
							string outPath = "";
							if (dataOnly) {
								outPath = replacePath;  
							}
							else {
								outPath = findArea + "\\" + outFileName + Path.GetExtension(file.fileName);
							}
							
							string realOutPath = GetRealFilePath(findArea, outPath, webServiceFolder);

							if (!dataOnly && File.Exists(realOutPath)) {
								for (int i = 1; ; i++) {
									outPath = findArea + "\\" + outFileName + "_" + i.ToString() + Path.GetExtension(file.fileName);
									realOutPath = GetRealFilePath(findArea, outPath, webServiceFolder);
									if (!File.Exists(realOutPath)) {
										break;
									}
								}
							}
							// tempOutPath keeps the path under findArea, which goes into the XML
							// and names the data files, while outPath becomes the real location.
							string tempOutPath = outPath;
							outPath = realOutPath; 
							if (testResult == null) {
								XmlAttribute docOutname = outXml.CreateAttribute("outname");
								docOutname.Value = Path.GetFileNameWithoutExtension(outPath);
								docNode.Attributes.Append(docOutname);
								XmlAttribute docOutpath = outXml.CreateAttribute("outpath");
								docOutpath.Value = tempOutPath;
								docNode.Attributes.Append(docOutpath);
							}
							string idxHeader = "";
							string idxData = "";
							// Areas the result did not cover get empty values, so every lookup by
							// area name below finds an entry.
							foreach (RunnerArea ra in rt.AreaList) {
								if (!newRow.ContainsKey(ra.Name)) {
									newRow.Add(ra.Name, new KeyValuePair<string, string>("", ""));  
								}
							}

							string idxdataAllOutput = ""; 
							// The IDX header lists every area as %name%; followed by %PATH%. The
							// data line holds the non-group values and then the real output path;
							// when every area is a group area no single data line is written.
							foreach (RunnerArea ra in rt.AreaList) {
								idxHeader = idxHeader + "%" + ra.Name + "%;";
								if (ra.Group)  { 
									continue;
								}
								if (allGroup) { 
									continue;
								}
								
								idxdataAllOutput = idxdataAllOutput + newRow[ra.Name].Key + ";";
								if (testResult == null) {
									XmlElement pageElm = outXml.CreateElement("area");
									XmlAttribute parName = outXml.CreateAttribute("name");
									parName.Value = ra.Name;
									pageElm.Attributes.Append(parName);
									XmlAttribute parValue = outXml.CreateAttribute("value");
									parValue.Value = newRow[ra.Name].Key;
									pageElm.Attributes.Append(parValue);
									XmlAttribute parPage = outXml.CreateAttribute("page");
									parPage.Value = (ra.Page + 1).ToString();
									pageElm.Attributes.Append(parPage);
									XmlElement topElm = outXml.CreateElement("start");
									pageElm.AppendChild(topElm);
									XmlAttribute parTL = outXml.CreateAttribute("left");
									parTL.Value = ra.Rect.X.ToString("0.##");
									topElm.Attributes.Append(parTL);
									XmlAttribute parTT = outXml.CreateAttribute("top");
									parTT.Value = ra.Rect.Y.ToString("0.##");
									topElm.Attributes.Append(parTT);
									XmlElement sizeElm = outXml.CreateElement("size");
									pageElm.AppendChild(sizeElm);
									XmlAttribute parSW = outXml.CreateAttribute("width");
									parSW.Value = ra.Rect.Width.ToString("0.##");
									sizeElm.Attributes.Append(parSW);
									XmlAttribute parSH = outXml.CreateAttribute("height");
									parSH.Value = ra.Rect.Height.ToString("0.##");
									sizeElm.Attributes.Append(parSH);
									docFieldsNode.AppendChild(pageElm);
								}
							}
							idxHeader += "%PATH%";

							if (idxdataAllOutput.Length > 0) {
								idxData = idxData + idxdataAllOutput + realOutPath + "\r\n";
							}
							if (testResult == null) {
								XmlAttribute dataPath = outXml.CreateAttribute("output-path");
								dataPath.Value = outPath;
								xmlRoot.Attributes.Append(dataPath);
							}

							// Group extraction scans each page for repeated rows: y starts at
							// TopGroup and moves in 0.2 steps while the group still fits above
							// BottomGroup. At each y the group conditions are tested; on a hit,
							// offsets from -2 to 2 around y are tried and for each field the
							// longest value among matching positions is kept.
							bool foundGroups = false; 
							if (rt.DefineGroup) {
								XmlElement xmlGroups = outXml.CreateElement("group-fields");
								xmlRoot.AppendChild(xmlGroups);
								List<RunnerArea> newAreas = new List<RunnerArea>(); 
								foreach (RunnerArea ra in rt.AreaList) {
									if (ra.Group) {
										newAreas.Add(ra);
										foundGroups = true;  
									}
								}
								mdxRunner.ApplyOffsets(ve, rt, pageSizes); 
								int grIndex = 1;
								for (int i = 0; i < pageSizes.Length; i++) {
									int i2 = i;
									if (testResult != null) {
										i2 = testResult.TranslatePage(i); 
									}
									for (float y = rt.TopGroup; y < (rt.BottomGroup - (rt.GroupBottom - rt.GroupTop)); y += 0.2F) {
										Dictionary<string, KeyValuePair<string, string>> newRow2Group =
												mdxRunner.GetGroupResult(newAreas, rt, ve, pageSizes, Path.GetFileName(origFile), inFolder, findArea,
													origFile, findArea + "\\" + Path.GetFileName(origFile), rtemplate.Key, rtemplate.Value, true, rt.MinHeight, i, y - rt.GroupTop, rt.OcrLanguage,
                                                    rt.OcrResolution);
										if (mdxRunner.MatchCondition(newAreas, ve, rt.GroupConditions.Conditions.Length == 0 ? null : rt.GroupConditions,
											pageSizes, rt, true, rt.MinHeight, y - rt.GroupTop, -1, i, "G", rtemplate.Value) == "") {
											float yt; 
											for (yt = -2; yt < 2.0; yt += 0.2F) {
												Dictionary<string, KeyValuePair<string, string>> newRow2Group2 =
													mdxRunner.GetGroupResult(newAreas, rt, ve, pageSizes, Path.GetFileName(origFile), inFolder, findArea,
														origFile, findArea + "\\" + Path.GetFileName(origFile), rtemplate.Key, rtemplate.Value, true, rt.MinHeight, i, y + yt - rt.GroupTop, rt.OcrLanguage,
                                                        rt.OcrResolution);
												if (mdxRunner.MatchCondition(newAreas, ve, rt.GroupConditions.Conditions.Length == 0 ? null : rt.GroupConditions,
													pageSizes, rt, true, rt.MinHeight, y + yt - rt.GroupTop, -1, i, "G", rtemplate.Value) == "") {
													foreach (string key in newRow2Group2.Keys) {
														if (newRow2Group.ContainsKey(key)) {
															if (newRow2Group2[key].Key.Length > newRow2Group[key].Key.Length) {
																newRow2Group[key] = newRow2Group2[key];
															}
														}
													}
												}
											}
											// SkipGroup: on the first group row found, the
											// single-document data and record lines are discarded,
											// so only group rows are written.
											if (foundGroups) {
												if (rt.SkipGroup) {
													idxData = "";
													idxdataAllOutput = "";
													recordLine = "";
													recordLine2 = "";
													foundGroups = false;  
												}
											}
											if (testResult != null) {
												TestPage newPage = testResult.GetPage(i2); 
												TestGroup newGroup = new TestGroup(i2); 
												foreach (string key in newRow2Group.Keys) {
													foreach (RunnerArea ra in newAreas) {
														if (ra.Name == key) {
															newGroup.AddTriade(new TestTriade(key, newRow2Group[key].Value, newRow2Group[key].Key)); 
															break; 
														}
													}
												}
												newPage.AddGroup(newGroup); 
											}
											// Each group row becomes a numbered record under
											// group-fields; areas without a group value fall back
											// to the row value.
											if (testResult == null) {
												XmlElement grElm = outXml.CreateElement("record");
												XmlAttribute grIndexElm = outXml.CreateAttribute("index");
												grIndexElm.Value = grIndex.ToString();
												grIndex++;
												grElm.Attributes.Append(grIndexElm);
												xmlGroups.AppendChild(grElm);
												foreach (RunnerArea ra in newAreas) {
													XmlElement pageElm = outXml.CreateElement("area");
													XmlAttribute parName = outXml.CreateAttribute("name");
													parName.Value = ra.Name;
													pageElm.Attributes.Append(parName);
													XmlAttribute parValue = outXml.CreateAttribute("value");
													parValue.Value = newRow[ra.Name].Key;
													foreach (string newKey in newRow2Group.Keys) {
														if (newKey == ra.Name) {
															parValue.Value = newRow2Group[newKey].Key;
															break;
														}
													}
													pageElm.Attributes.Append(parValue);
													XmlAttribute parPage = outXml.CreateAttribute("page");
													parPage.Value = (i + 1).ToString();
													pageElm.Attributes.Append(parPage);
													XmlElement topElm = outXml.CreateElement("start");
													pageElm.AppendChild(topElm);
													XmlAttribute parTL = outXml.CreateAttribute("left");
													parTL.Value = ra.Rect.X.ToString("0.##");
													topElm.Attributes.Append(parTL);
													XmlAttribute parTT = outXml.CreateAttribute("top");
													parTT.Value = (y + yt).ToString("0.##");
													topElm.Attributes.Append(parTT);
													XmlElement sizeElm = outXml.CreateElement("size");
													pageElm.AppendChild(sizeElm);
													XmlAttribute parSW = outXml.CreateAttribute("width");
													parSW.Value = ra.Rect.Width.ToString("0.##");
													sizeElm.Attributes.Append(parSW);
													XmlAttribute parSH = outXml.CreateAttribute("height");
													parSH.Value = ra.Rect.Height.ToString("0.##");
													sizeElm.Attributes.Append(parSH);
													grElm.AppendChild(pageElm);
												}
											}
	
											// Group row lines start from the unfilled copies; each
											// value comes from the group result or, failing that,
											// the row's raw Value.
											string idxHeader3 = idxHeader;
											idxHeader3 = idxHeader3.Replace("%PATH%", outPath);
											string idxHeader4 = recordLine1A;
											string idxHeader5 = recordLine2A;
											foreach (string name in newRow.Keys) {
												string newVal = newRow[name].Value; 
												foreach (string newKey in newRow2Group.Keys) {
													if (newKey == name) {
														newVal = newRow2Group[newKey].Key;
														break;
													}
												}
												idxHeader4 = ReplaceField(idxHeader4, name, rq[name] + newVal + rq[name] + recordSep);
												string id = "T";
												foreach (RunnerArea ra in rt.AreaList) {
													if (ra.Name == name) {
														MdxFieldType fieldType = rt.Types[ra.Id];
														if (fieldType == MdxFieldType.datetime) {
															id = "D";
														}
														if (fieldType == MdxFieldType.number) {
															id = "N";
														}
													}
												}
												idxHeader5 = ReplaceField(idxHeader5, name, newVal + "$" + id + "\t");
					
												idxHeader3 = idxHeader3.Replace("%" + name + "%", newVal);
											}

											idxData = idxData + idxHeader3 + "\r\n";
											recordLine = recordLine + idxHeader4 + "\r\n";
											recordLine2 = recordLine2 + idxHeader5 + "\r\n";
											// After a hit y jumps by the smallest group-area
											// height, capped at 10, on top of the loop step: with
											// heights 6 and 4 the next probe is 4.2 further.
											float areaMax = 10; 
											foreach (RunnerArea ra0 in newAreas) {
												if (ra0.Group) {
													if (ra0.Rect.Height < areaMax) {
														areaMax = ra0.Rect.Height;
													}
												}
											}
											y += areaMax;

										}
									}
								}
							}

							string outError = "";
							// Data-only and test runs produce no PDF; the engine is closed here.
							if (dataOnly || testResult != null) {
								ve.Close(); 
							}
							else {
								// The output PDF is the input copied from disk or written from
								// memory; a failure removes any partial output and reports
								// Resources.copy.
								try {
									if (file.fileData != null) { 
										File.WriteAllBytes(outPath, file.fileData.ToArray()); 
									}
									else {
										File.Copy(file.fileName, outPath, true);
									}
									if (files != null) {
										files.Add(outPath); 
									}
								}
								catch {
									ve.Close();
									string temp = Resources.copy;
									string inPath = HandleError(file.fileName, errFolder, errLog, temp, dataOnly, replacePath, primary, false);
									if ((rt.KeepDate) && (inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
										File.SetCreationTime(inPath, fd.Dt);
									}
									try {
										File.Delete(outPath);
									}
									catch {
									}
									return temp;
								}

								// Metadata order is Author, Creator, Keywords, Subject, Title, as
								// AddStationery expects. With KeepInfo the source's values are
								// used as read; otherwise template values get their placeholders
								// filled, %SOURCE-METADATA% taking the source value at the same
								// position.
								string[] md = new string[5];
								md[0] = rt.MetaAuthor;
								md[1] = rt.MetaCreator;
								md[2] = rt.MetaKeywords;
								md[3] = rt.MetaSubject;
								md[4] = rt.MetaTitle;

								if ((rt.KeepInfo) && (fd.Loaded)) {

									md[0] = fd.Author; 
									md[1] = fd.Creator;
									md[2] = fd.Keywords; 
									md[3] = fd.Subject;
									md[4] = fd.Title; 
								}
								else {
									for (int i = 0; i < 5; i++) {
										if (testResult == null) {
											md[i] = md[i].Replace("%SOURCE-METADATA%", omd[i]);
											md[i] = md[i].Replace("%DATE%", outDateIdx);
											md[i] = md[i].Replace("%TIME%", outTimeIdx);
											md[i] = md[i].Replace("%USERNAME%", replUser);
											md[i] = md[i].Replace("%WSNAME%", replPc);
											md[i] = md[i].Replace("%TEMPLATE%", rtemplate.Key);
											md[i] = md[i].Replace("%LAYOUT%", rtemplate.Value);
										}
										foreach (string name in newRow.Keys) {
											string val = newRow[name].Key;
											md[i] = ReplaceField(md[i], name, val);
										}
									}
								}

								if (testResult == null) {
									bool useUnderlay = rt.UseUnderlay;
									bool useOverlay = rt.UseOverlay;
									string underlayPath = rt.UnderlayPath;
									string overlayPath = rt.OverlayPath;
									string newError = errFolder; 
									
									// Multiple stationery chooses underlay and overlay per
									// document. Every entry needs a file path and a condition
									// area. Entries are tried in order and the first match per
									// type wins; the condition area's page-1 text, lowercased, is
									// compared with the entry value by exact match, contains,
									// starts-with or ends-with.
									if (rt.MultiStationery == true) {

										newError = rt.MultiError.Length > 0 ? rt.MultiError : errFolder; 
										useUnderlay = false;
										useOverlay = false;
										underlayPath = "";
										overlayPath = "";

										bool errMulti = false; 
										if (!errMulti) {
											try {
												if (rt.MultiStationaries.Count == 0) {
													errMulti = true; 
												}
												if (!errMulti) {
													foreach (MultiStationery multi in rt.MultiStationaries) {
														if ((multi.FilePath.Length) == 0 || (multi.Condition.Length == 0)) {
															errMulti = true; 
															break; 
														}
													}
												}
												if (!errMulti) {
													foreach (MultiStationery multi in rt.MultiStationaries) {

														if (multi.Overlay == MultiStationery.typeEnum.underlay && underlayPath.Length > 0) {
															continue; 
														}

														if (multi.Overlay == MultiStationery.typeEnum.overlay && overlayPath.Length > 0) {
															continue; 
														}

														string val2 = multi.Value.ToLower(); 

														foreach (RunnerArea ra in rt.AreaList) {
															if (ra.Name.ToLower() == multi.Condition.ToLower()) {
																string val1 = mdxRunner.GetText(ve, ra.Name, pageSizes[0], 0, rt).ToLower();
																bool found2 = false; 
																if (multi.Mode == MultiStationery.modeEnum.match) {
																	if (val1 == val2) {
																		found2 = true; 
																	}
																}
																else if (multi.Mode == MultiStationery.modeEnum.contains) {
																	found2 = val1.Contains(val2);
																}
																else if (multi.Mode == MultiStationery.modeEnum.strart) {
																	found2 = val1.StartsWith(val2); 
																}
																else if (multi.Mode == MultiStationery.modeEnum.end) {
																	found2 = val1.EndsWith(val2); 
																}

																if (found2) {
																	if (multi.Overlay == MultiStationery.typeEnum.underlay) {
																		underlayPath = multi.FilePath; 
																	}
																	else {
																		overlayPath = multi.FilePath; 
																	}
																	break; 
																}
															}
														}
													}
													if (underlayPath.Length == 0 && overlayPath.Length == 0) {
														errMulti = true; 
													}
													else {
														// Chosen paths may contain %area-name% placeholders,
														// filled with each area's lowercased, trimmed page-1
														// text; the resulting files must exist.
														foreach (RunnerArea ra in rt.AreaList) {
															string val1 = mdxRunner.GetText(ve, ra.Name, pageSizes[0], 0, rt).ToLower();
															val1 = mdxRunner.TrimField(val1, rt, ra);
															if (underlayPath.Length > 0) {
																underlayPath = ReplaceField(underlayPath, ra.Name, val1); 
															}
															if (overlayPath.Length > 0) {
																overlayPath = ReplaceField(overlayPath, ra.Name, val1);
															}
														}

														if (underlayPath.Length > 0) {												
															if (!File.Exists(underlayPath)) {
																errMulti = true; 
															}
														}
														if (!errMulti) {
															if (overlayPath.Length > 0) {												
																if (!File.Exists(overlayPath)) {
																	errMulti = true; 
																}
															}
														}
														if (!errMulti) {
															if (underlayPath.Length > 0) {
																useUnderlay = true; 
															}
															if (overlayPath.Length > 0) {
																useOverlay = true; 
															}
														}
													}
												}
												// Unless MultiIgnore is set, a failure sends the
												// input to MultiError (or the error folder) under
												// the planned output name with count and skip on,
												// then deletes the output copy and the input.
												if (errMulti && !rt.MultiIgnore) {
													outError = Resources.overlay + " " + outError; 
													ve.Close();
													string inPath = HandleError(file.fileName, newError, errLog, outError, dataOnly, outFileName + Path.GetExtension(file.fileName), primary, true, true);
													if ((rt.KeepDate) && (inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
														File.SetCreationTime(inPath, fd.Dt);
													}
													try {
														File.Delete(outPath);
														if (file.fileData == null) {
															File.Delete(file.fileName);
														}
														else {
															file.fileData.Dispose();
														}
													}
													catch {
													}
													return outError;
												}
											}
											catch (Exception ex) {
												// An exception here becomes outError, which skips
												// the stationery step and takes the error path
												// below.
												outError = ex.Message;
											}
										}
									}
									if (outError.Length == 0) {

										// omd is the array shared with the caller and with parts
										// processed after this one, so the source metadata written
										// here is what they see.
										if (rt.KeepInfo && fd.Loaded) {
											omd[0] = fd.Author; 
											omd[1] = fd.Creator;
											omd[2] = fd.Keywords; 
											omd[3] = fd.Subject;
											omd[4] = fd.Title; 
										}

										// AddStationery also writes the metadata, so it runs even
										// when neither layer is used.
										outError = AddStationery(useUnderlay, useOverlay, outPath, underlayPath, overlayPath, rt.StationeryMethod, rt.StationeryPages, md);
									}


									// After logging, this path deletes the output and returns an
									// empty string, so the caller does not receive the stationery
									// error text.
									if (outError.Length > 0) {
										ve.Close();
										string inPath = HandleError(file.fileName, errFolder, errLog, outError, dataOnly, "", primary, false);
										if ((rt.KeepDate) && (inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
											File.SetCreationTime(inPath, fd.Dt);
										}
										try {
											File.Delete(outPath);
										}
										catch {
										}
										return "";
									}



									// Stamps go on pages in each stamp's page list ("$" meaning
									// the last page), with %PAGE% and %PAGES% filled per page; in
									// outline mode characters above 255 become spaces.
									if (rt.StampList.Count > 0) {
										VintaPlugin.VintaEngine ve4 = new VintaEngine(); 
										if (ve4.Open(outPath) != null) {
											for (int i = 1; i <= ve4.PageCount; i++) {
												foreach (RunnerArea stampedArea in rt.StampList) {
													if (CheckPage(i, stampedArea.StampPages.Replace("$", ve4.PageCount.ToString()))) {
														string stampedText = stampedArea.StampText;
														stampedText = stampedText.Replace("%PAGE%", i.ToString());
														stampedText = stampedText.Replace("%PAGES%", ve4.PageCount.ToString());
														if (stampedArea.StampOutline) {
															for (int j = 0; j < stampedText.Length; j++) {
																if (stampedText[j] > 255) {
																	stampedText = stampedText.Replace(stampedText[j], ' ');
																}
															}
														}
														ve4.Stamp(i, stampedText, stampedArea.StampFont, 
														    stampedArea.StampFontSize, stampedArea.Rect, stampedArea.StampAlign, 
														    stampedArea.StampVertAlign, stampedArea.StampAngle, stampedArea.StampForeColor,
															stampedArea.StampOutline, stampedArea.StampBold, stampedArea.StampItalic, 
															stampedArea.StampUnderline, stampedArea.StampStrikeout, stampedArea.StampBarCode);
													}
												}
											}
											ve4.Save(outPath); 
											ve4.Close(); 
										}
									}
									
									// Signing runs last on the finished PDF; on failure the output
									// is deleted and the error returned.
									if (rt.SignDocument) {
										outError = SignDocument(outPath, rt); 
										if (outError.Length > 0) {
											ve.Close();
											string inPath = HandleError(file.fileName, errFolder, errLog, outError, dataOnly, replacePath, primary, false);
											if ((rt.KeepDate) && (inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
												File.SetCreationTime(inPath, fd.Dt);
											}
											try {
												File.Delete(outPath);
											}
											catch {
											}
											return outError;
										}
									}
								}
							}

							// Data file names follow the output PDF name inside the data folder.
							string outIdxPath = outputFolder + "\\" + Path.GetFileNameWithoutExtension(tempOutPath) + "." + recordExt;
							string outXlsPath = outputFolder + "\\" + Path.GetFileNameWithoutExtension(tempOutPath) + ".xls";
							string outXmlPath = outputFolder + "\\" + Path.GetFileNameWithoutExtension(tempOutPath) + ".xml";
							string recordSend = "";
							string recordSend2 = "";

							// Web-service mode forces XML output into the web-service folder and
							// turns off the CSV/XLS link; saveXml is set in both branches, so
							// writing XML then depends on writeXml.
							if (webServiceFolder.Length > 0) {
								outputLink = "";
								writeXml = true;
								saveXml = true;
								outXmlPath = GetRealFilePath(outputFolder, outXmlPath, webServiceFolder);
							}
							else {
								saveXml = true; 
							}

							if (outputLink == "XLS" || outputLink == "CSV") {

								// SingleCsv collects all documents of the template in one file
								// named by CsvName.
								if (rt.SingleCsv) {
									outIdxPath = outputFolder + "\\" + ReplaceNotAllowed(rt.CsvName) + "." + recordExt;
									outXlsPath = outputFolder + "\\" + ReplaceNotAllowed(rt.CsvName) + ".xls";
									if (webServiceFolder.Length > 0) {
										outIdxPath = GetRealFilePath(outputFolder, outIdxPath, webServiceFolder);
										outXlsPath = GetRealFilePath(outputFolder, outXlsPath, webServiceFolder);
									}
								}

								int idxo = recordLine.IndexOf('\n'); 
								if (idxo > 0 && idxo > recordLine.Length) {
									string firstLine = recordLine.Substring(0, idxo - 1); 
									int id2 = 0; 
									foreach (char c in firstLine) {
										if ((c == '%')) {
											id2++;
										}
									}
									if (id2 > 1) {
										recordLine = recordLine.Substring(idxo + 1);
									}
								}

								// Fixed placeholders and fields are filled into the CSV line;
								// fields still unresolved keep an empty delimited column.
								recordSend = recordLine.Replace("%FILENAME%", hdelim + Path.GetFileName(file.fileName) + hdelim + recordSep);
                                recordSend = recordSend.Replace("%FOLDER%", hdelim + Path.GetDirectoryName(file.fileName) + hdelim + recordSep);
                                recordSend = recordSend.Replace("%FULLPATH%", hdelim + file.fileName + hdelim + recordSep);
                                recordSend = recordSend.Replace("%OUTFILENAME%", hdelim + Path.GetFileNameWithoutExtension(outPath) + hdelim + recordSep);
                                recordSend = recordSend.Replace("%OUTFOLDER%", hdelim + Path.GetDirectoryName(outPath) + hdelim + recordSep);
                                recordSend = recordSend.Replace("%OUTPATH%", hdelim + outPath + hdelim + recordSep);
                                recordSend = recordSend.Replace("%TEMPLATE%", hdelim + rtemplate.Key + hdelim + recordSep);
                                recordSend = recordSend.Replace("%LAYOUT%", hdelim + rtemplate.Value + hdelim + recordSep);
								foreach (string name in newRow.Keys) {
									string val = newRow[name].Key;
									recordSend = ReplaceField(recordSend, name, hdelim + val + hdelim + recordSep);
								}
								recordSend = TrimUnsolvedFields(recordSend, hdelim, hdelim, recordSep); 

								// The XLS line gets the same values, with paths and names marked
								// as text.
								recordSend2 = recordLine2.Replace("%FILENAME%", Path.GetFileName(file.fileName) + "$T\t");
								recordSend2 = recordSend2.Replace("%FOLDER%", Path.GetDirectoryName(file.fileName) + "$T\t");
								recordSend2 = recordSend2.Replace("%FULLPATH%", file.fileName + "$T\t");
                                recordSend2 = recordSend2.Replace("%OUTFILENAME%", Path.GetFileNameWithoutExtension(outPath) + "$T\t");
								recordSend2 = recordSend2.Replace("%OUTFOLDER%", Path.GetDirectoryName(outPath) + "$T\t");
								recordSend2 = recordSend2.Replace("%OUTPATH%", outPath + "$T\t");
                                recordSend2 = recordSend2.Replace("%TEMPLATE%", rtemplate.Key + "$T\t");
                                recordSend2 = recordSend2.Replace("%LAYOUT%", rtemplate.Value + "$T\t");
								foreach (string name in newRow.Keys) {

									string id = "T";
									foreach (RunnerArea ra in rt.AreaList) {
										if (ra.Name == name) {
											MdxFieldType fieldType = rt.Types[ra.Id];
											if (fieldType == MdxFieldType.datetime) {
												id = "D";
											}
											if (fieldType == MdxFieldType.number) {
												id = "N";
											}
										}
									}

									string val = newRow[name].Key;
									recordSend2 = ReplaceField(recordSend2, name, val + "$" + id + "\t");
								}
								recordSend2 = TrimUnsolvedFields(recordSend2, "", "", "\t"); 

								// A header line goes first only when the target file does not
								// exist yet and the template wants headers; every XLS header cell
								// is marked as text.
								if ((outputLink == "CSV" && !File.Exists(outIdxPath)) || (outputLink == "XLS" && !File.Exists(outXlsPath))) {
									if (writeHeader) {
										recordSend = recordLine3 + "\r\n" + recordSend; 
										recordSend2 = recordLine4.Replace("%%", "%\t%").Replace("\t", "$T\t") + "\r\n" + recordSend2; 
									}
								}
							}

							// Mail goes out only when the template sends mail, the caller allows
							// it and this is not a test; errors from all mail steps are collected
							// and handled together.
							if (rt.SendEmail && allowEmail && testResult == null) {
								List<string> newErrors = new List<string>(); 
								try {
									if (rt.EMailSettings.EmailExtraction) {
										// Page mode collects addresses found in the full text of
										// each listed page, without repeats (ignoring case) and
										// without excluded ones, then appends the configured To
										// addresses.
										if (rt.EMailSettings.PageMode) {
											List<string> newEmails = new List<string>(); 
											for (int i = 0; i < pageSizes.Length; i++) {
												if (!CheckPage(i + 1, rt.EMailSettings.PagesList.Replace("$", pageSizes.Length.ToString()))) {
													continue; 
												}
												string found = ve.GetText(i, new RectangleF(new PointF(0, 0), pageSizes[i].Size), true, rt.MinHeight, rt.OcrLanguage,
                                                    rt.EMailSettings.OcrSettings, rt.Confidence, rt.OcrResolution, rt.BarcodeData.Barcodes.ContainsKey("<PAGE>") ? rt.BarcodeData.Barcodes["<PAGE>"].ToArray() : null);
												string [] addrs = EMailHelper.ExtractAddresses(found);
												foreach (string found2 in addrs) {
													bool add = false; 
													foreach (string address in newEmails) {
														if (found2.ToLower() == address.ToLower()) {
															add = true; 
															break; 
														}
													}

													foreach (string address in rt.EMailSettings.ExcludeList) {
														if (found2.ToLower() == address.ToLower()) {
															add = true; 
															break; 
														}
													}
													if (!add) {
														newEmails.Add(found2); 
													}
												}
											}
											foreach (string address in rt.EMailSettings.To) {
												newEmails.Add(address); 
											}
											rt.EMailSettings.To = newEmails.ToArray(); 
										}
										else {
											// Field mode: the configured field holds the
											// recipient, or with Key set a key looked up in the
											// first sheet of a spreadsheet. Row 0 names the key
											// and address columns; the first data row whose key
											// equals the field value, ignoring case and leading
											// spaces and zeros, gives the single To address, so
											// "00123" finds "123". Lookup errors are ignored.
											string emailValue = ""; 
											emailValue = newRow[rt.EMailSettings.Field].Key; 
											if (emailValue.Length > 0) {
												if (rt.EMailSettings.Key) {
													if (File.Exists(rt.EMailSettings.EmailPath)) {
														try {
															Workbook w = new Workbook(rt.EMailSettings.EmailPath); 
															Worksheet ws = w.Worksheets[0]; 
															int keyCol = -1;
															int emailCol = -1; 
															for (int c = 0; c <= ws.Cells.MaxColumn; c++) {
																if (ws.Cells[0, c].Value.ToString().ToLower() == rt.EMailSettings.KeyCol.ToLower()) {
																	keyCol = c; 
																}
																if (ws.Cells[0, c].Value.ToString().ToLower() == rt.EMailSettings.EmailCol.ToLower()) {
																	emailCol = c; 
																}
															}

															if (keyCol >= 0 && emailCol >= 0) {
																for (int r = 1; r <= ws.Cells.MaxRow; r++) {
																	if (ws.Cells[r, keyCol].Value.ToString().ToLower().TrimStart(new char[] {' ', '0'}) 
																		== emailValue.ToLower().TrimStart(new char[] { ' ', '0' })) {
																		rt.EMailSettings.To = new string[1]; 
																		rt.EMailSettings.To[0] = ws.Cells[r, emailCol].Value.ToString(); 
																		break; 
																	}
																}
															}
														}
														catch {
														}
													}
												}
											}
										}
									}
									// To entries may contain field placeholders, filled with the
									// addresses found in that field, joined by ';'. Cc and Bcc
									// placeholders take a field value only when it is itself a
									// valid address. Invalid results are dropped with a message
									// each.
									if (rt.EMailSettings.To != null && rt.EMailSettings.To.Length > 0) {
										foreach (string name in newRow.Keys) {

											string val = newRow[name].Key;
											string[] adrs = EMailHelper.ExtractAddresses(val);
											if (adrs.Length == 0) {
												val = "";  
											}
											else {
												val = ""; 
												foreach (string adr in adrs) {
													val = val + adr + ";";
												}
												val = val.TrimEnd(new char[] { ':' });
											}
											for (int i = 0; i < rt.EMailSettings.To.Length; i++) {
												rt.EMailSettings.To[i] = ReplaceField(rt.EMailSettings.To[i], name, val); 
											}
										}
										rt.EMailSettings.To = TestValidAddresses(rt.EMailSettings.To, newErrors);

										// All changes to To, Cc, Bcc, subject and bodies are made
										// on the template's own settings object.
										if (rt.EMailSettings.To != null && rt.EMailSettings.To.Length > 0) {
											if (rt.EMailSettings.Cc != null) {
												foreach (string name in newRow.Keys) {
													string val = newRow[name].Key;											
													if (!EMailHelper.ValidateAddress(val)) {
														val = "";  
													}
													for (int i = 0; i < rt.EMailSettings.Cc.Length; i++) {
														rt.EMailSettings.Cc[i] = ReplaceField(rt.EMailSettings.Cc[i], name, val); 
													}
												}
												rt.EMailSettings.Cc = TestValidAddresses(rt.EMailSettings.Cc, newErrors);
											}
											if (rt.EMailSettings.Bcc != null) {
												foreach (string name in newRow.Keys) {

													string val = newRow[name].Key;
													if (!EMailHelper.ValidateAddress(val)) {
														val = "";  
													}
													for (int i = 0; i < rt.EMailSettings.Bcc.Length; i++) {
														rt.EMailSettings.Bcc[i] = ReplaceField(rt.EMailSettings.Bcc[i], name, val); 
													}
												}
												rt.EMailSettings.Bcc = TestValidAddresses(rt.EMailSettings.Bcc, newErrors);
											}
											// Line breaks are removed from the HTML body, and
											// field values inserted there are HTML-encoded.
											rt.EMailSettings.HtmlBody = rt.EMailSettings.HtmlBody.Replace("\n", "").Replace("\r", "");
											foreach (string name in newRow.Keys) {
												string val = newRow[name].Key;
												rt.EMailSettings.Subject = ReplaceField(rt.EMailSettings.Subject, name, val);
												rt.EMailSettings.TextBody = ReplaceField(rt.EMailSettings.TextBody, name, val);
												rt.EMailSettings.HtmlBody = ReplaceField(rt.EMailSettings.HtmlBody, name, HtmlEncode(val));
											}

											rt.EMailSettings.Subject = TrimUnsolvedFields(rt.EMailSettings.Subject); 
											rt.EMailSettings.TextBody = TrimUnsolvedFields(rt.EMailSettings.TextBody); 
											rt.EMailSettings.HtmlBody = TrimUnsolvedFields(rt.EMailSettings.HtmlBody); 

											rt.EMailSettings.Subject = rt.EMailSettings.Subject.Replace("%DATE%", outDateIdx);
											rt.EMailSettings.TextBody = rt.EMailSettings.TextBody.Replace("%DATE%", outDateIdx);
											rt.EMailSettings.HtmlBody = rt.EMailSettings.HtmlBody.Replace("%DATE%", outDateIdx);
											rt.EMailSettings.Subject = rt.EMailSettings.Subject.Replace("%TIME%", outTimeIdx);
											rt.EMailSettings.TextBody = rt.EMailSettings.TextBody.Replace("%TIME%", outTimeIdx);
											rt.EMailSettings.HtmlBody = rt.EMailSettings.HtmlBody.Replace("%TIME%", outTimeIdx);
											rt.EMailSettings.Subject = rt.EMailSettings.Subject.Replace("%USERNAME%", replUser);
											rt.EMailSettings.TextBody = rt.EMailSettings.TextBody.Replace("%USERNAME%", replUser);
											rt.EMailSettings.HtmlBody = rt.EMailSettings.HtmlBody.Replace("%USERNAME%", replUser);
											rt.EMailSettings.Subject = rt.EMailSettings.Subject.Replace("%WSNAME%", replPc);
											rt.EMailSettings.TextBody = rt.EMailSettings.TextBody.Replace("%WSNAME%", replPc);
											rt.EMailSettings.HtmlBody = rt.EMailSettings.HtmlBody.Replace("%WSNAME%", replPc);
											string fileName = Path.GetFileNameWithoutExtension(file.fileName);
											rt.EMailSettings.Subject = rt.EMailSettings.Subject.Replace("%FILENAME%", fileName);
											rt.EMailSettings.TextBody = rt.EMailSettings.TextBody.Replace("%FILENAME%", fileName);
											rt.EMailSettings.HtmlBody = rt.EMailSettings.HtmlBody.Replace("%FILENAME%", fileName);

											rt.EMailSettings.Subject = rt.EMailSettings.Subject.Replace("%FILEPATH%", dataOnly ? replacePath : origFile);
											rt.EMailSettings.TextBody = rt.EMailSettings.TextBody.Replace("%FILEPATH%", dataOnly ? replacePath : origFile);
											rt.EMailSettings.HtmlBody = rt.EMailSettings.HtmlBody.Replace("%FILEPATH%", dataOnly ? replacePath : origFile);

											rt.EMailSettings.Subject = rt.EMailSettings.Subject.Replace("%TEMPLATE%", rtemplate.Key);
											rt.EMailSettings.Subject = rt.EMailSettings.Subject.Replace("%LAYOUT%", rtemplate.Value);
											rt.EMailSettings.TextBody = rt.EMailSettings.TextBody.Replace("%TEMPLATE%", rtemplate.Key);
											rt.EMailSettings.TextBody = rt.EMailSettings.TextBody.Replace("%LAYOUT%", rtemplate.Value);
											rt.EMailSettings.HtmlBody = rt.EMailSettings.HtmlBody.Replace("%TEMPLATE%", rtemplate.Key);
											rt.EMailSettings.HtmlBody = rt.EMailSettings.HtmlBody.Replace("%LAYOUT%", rtemplate.Value);
											
											// The output PDF is attached after the template's own
											// attachments.
											List<string> attachments = new List<string>(rt.EMailSettings.Attachments);
											attachments.Add(outPath);
											int port = 25;
											Int32.TryParse(Settings.GetValue("smtp-port", "25"), out port);

											string from = Settings.GetValue("email-address", "");
											if (rt.EMailSettings.CustomFrom && EMailHelper.ValidateAddress(rt.EMailSettings.From)) {
												from = rt.EMailSettings.From; 
											}

											try {

												// Address replacement: a file of "old;new" lines
												// rewrites matching recipients, ignoring case; the
												// template's own setting, when on, takes the place
												// of the global one.
												bool rea = Settings.GetValue("replace-addresses", "false") == "true"; 
												string rf = ""; 
												if (rea) { 
													rf = Settings.GetValue("replacement-file", ""); 
												}
												if (rt.EMailSettings.ReplaceAddresses) { 
													rea = true; 
													rf = rt.EMailSettings.ReplacementFile; 
												}
												if (rea && rf.Length > 0) {
													if (File.Exists(rf)) {
														try {
															string [] lines = File.ReadAllLines(rf); 
															foreach (string line in lines) {
																string[] addrDict = line.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
																if (addrDict.Length == 2) {
																	for (int i = 0; i < rt.EMailSettings.To.Length; i++) {
																		if (rt.EMailSettings.To[i].ToLower() == addrDict[0].ToLower()) {
																			rt.EMailSettings.To[i] = addrDict[1]; 
																		}
																	}
																	for (int i = 0; i < rt.EMailSettings.Cc.Length; i++) {
																		if (rt.EMailSettings.Cc[i].ToLower() == addrDict[0].ToLower()) {
																			rt.EMailSettings.Cc[i] = addrDict[1]; 
																		}
																	}
																	for (int i = 0; i < rt.EMailSettings.Bcc.Length; i++) {
																		if (rt.EMailSettings.Bcc[i].ToLower() == addrDict[0].ToLower()) {
																			rt.EMailSettings.Bcc[i] = addrDict[1]; 
																		}
																	}
																}
															}
														}
														catch {
														}
													}
												}

												// Negative list: if any recipient appears as a whole
												// line in the list file, ignoring case, the
												// template's fixed attachments are dropped and only
												// the output PDF is sent.
												bool negative = false; 
												bool nega = Settings.GetValue("negative-list", "false") == "true"; 
												string negf = "";
												if (nega) { 
													negf = Settings.GetValue("negative-file", ""); 
												}
												if (rt.EMailSettings.NegativeList) { 
													nega = true; 
													negf = rt.EMailSettings.NegativeFile; 
												}
												
												if (nega  && negf.Length > 0) {
													if (File.Exists(negf)) {
														try {
															string[] negatives = File.ReadAllLines(negf);
															foreach (string line in negatives) {
																foreach (string to in rt.EMailSettings.To) {
																	if (to.ToLower() == line.ToLower()) {
																		negative = true; 
																		break; 
																	}
																}
																if (!negative) {
																	foreach (string cc in rt.EMailSettings.Cc) {
																		if (cc.ToLower() == line.ToLower()) {
																			negative = true; 
																			break; 
																		}
																	}
																}
																if (!negative) {
																	foreach (string bcc in rt.EMailSettings.Bcc) {
																		if (bcc.ToLower() == line.ToLower()) {
																			negative = true; 
																			break; 
																		}
																	}
																}
															}
														}
														catch { 
														}
													}
												}

												string[] outerAttachments = rt.EMailSettings.Attachments; 

												if (negative) {
													List<string> newAttachments = new List<string>(attachments); 
													attachments.Clear();
													foreach (string attachment in newAttachments) {
														bool found = true;
														foreach (string attachment2 in rt.EMailSettings.Attachments) {
															if (attachment.ToLower() == attachment2.ToLower()) {
																found = false;
																break;
															}
														}
														if (found) {
															attachments.Add(attachment);
														}
													}
												}

												rt.EMailSettings.SendSMPTMessage(
													Settings.GetValue("smtp-server", ""),
													from,										
													Settings.GetValue("email-user", ""),
													Decrypt(Settings.GetValue("email-password", "")),
													port,
													Settings.GetValue("ssl-encryption", "false") == "true",
													rt.EMailSettings.To,
													rt.EMailSettings.Cc,
													rt.EMailSettings.Bcc,
													rt.EMailSettings.Subject,
													rt.EMailSettings.HtmlBody,
													rt.EMailSettings.TextBody,
													attachments.ToArray(),
													rt.EmbedAll);
											}
											catch (Exception e) {
												newErrors.Add(e.Message); 
											}
										}
										else {
											newErrors.Add(Resources.to); 
										}
									}
									else {
										newErrors.Add(Resources.to); 
									}
								}
								catch (Exception er) {
									newErrors.Add(er.Message); 
								}
								// Any collected error sends the input to the error folder, deletes
								// the output and returns the messages joined by spaces.
								if (newErrors.Count > 0) {
									outError = ""; 
									foreach (string errorx in newErrors) {
										outError += errorx + " "; 
									}
									ve.Close();
									string inPath = HandleError(file.fileName, errFolder, errLog, outError, dataOnly, replacePath, primary, false);
									if ((rt.KeepDate) && (inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
										File.SetCreationTime(inPath, fd.Dt);
									}
									try {
										File.Delete(outPath);
									}
									catch {
									}									
									return outError;
								}
							}

							if (testResult == null) {
								try {
									// Each record ends with exactly one line break.
									recordSend = recordSend.TrimEnd(new char[] { '\n', '\r' }) + "\r\n"; 
									recordSend2 = recordSend2.TrimEnd(new char[] {'\n', '\r'} ) + "\r\n";
									
									// SingleCsv appends CSV text, or adds rows after the last used
									// row of an existing workbook; otherwise the per-document file
									// is rewritten. Text files are UTF-16 when utf16 is set, else
									// UTF-8.
									if (rt.SingleCsv) {
										if (outputLink == "CSV") {
											File.AppendAllText(outIdxPath, recordSend, utf16 ? Encoding.Unicode : Encoding.UTF8);
										}
										if (outputLink == "XLS") {
											string[] lines = recordSend2.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
											if (lines.Length > 0) {
												Workbook wb; 
												Worksheet ws;
												int row = 0; 
												if (File.Exists(outXlsPath)) {
													wb = new Workbook(outXlsPath); 
													ws = wb.Worksheets[0]; 
													row = ws.Cells.MaxDataRow + 1; 
												}
												else {
													wb = new Workbook();
													ws = wb.Worksheets[0];
													ws.Name = "ZalvoVel";
												}
												foreach (string line in lines) {

													// Each tab-separated cell ends with "$T", "$N" or
													// "$D"; the suffix is cut off and picks the cell's
													// style number, 49 for text and, depending on the
													// branch, 22 or 14 for dates and 2 or 1 for numbers.
													string[] cells = line.Split(new string[] { "\t" }, StringSplitOptions.None);

													for (int idx = 0; idx < cells.Length; idx++) {
														string val = cells[idx];
														string type = "T";

														if (val.EndsWith("$T")) {
															val = val.Substring(0, val.Length - 2);
														}
														else if (val.EndsWith("$N")) {
															type = "N";
															val = val.Substring(0, val.Length - 2);
														}
														else if (val.EndsWith("$D")) {
															type = "D";
															val = val.Substring(0, val.Length - 2);
														}
														ws.Cells[row, idx].Value = val;
														Aspose.Cells.Style st = new Style();
														st.Number = 49;
														if (type == "D") {
															st.Number = 22;
														}
														if (type == "N") {
															st.Number = 2;
														}
														ws.Cells[row, idx].SetStyle(st);
													}
													row++;
												}
												ws.AutoFitColumns();
												wb.Save(outXlsPath); 
											}
										}
									}
									else {
										if (outputLink == "CSV") {
											File.WriteAllText(outIdxPath, recordSend, utf16 ? Encoding.Unicode : Encoding.UTF8);
										}
										else if (outputLink == "XLS") {
											string[] lines = recordSend2.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
											if (lines.Length > 0) {
												int line = 0; 
												if (File.Exists(outXlsPath)) {
													try {
														File.Delete(outXlsPath);	
													}
													catch {
													}
												}
												Workbook wb = new Workbook();
												Worksheet ws = wb.Worksheets[0];
												ws.Name = "ZalvoVel";
												foreach (string l in lines) {

													string[] cells = l.Split(new string[] { "\t" }, StringSplitOptions.None);

													for (int idx = 0; idx < cells.Length; idx++) {
														string val = cells[idx];
														string type = "T";

														if (val.EndsWith("$T")) {
															val = val.Substring(0, val.Length - 2);
														}
														else if (val.EndsWith("$N")) {
															type = "N";
															val = val.Substring(0, val.Length - 2);
														}
														else if (val.EndsWith("$D")) {
															type = "D";
															val = val.Substring(0, val.Length - 2);
														}
														ws.Cells[line, idx].Value = val;
														Aspose.Cells.Style st = new Style();
														st.Number = 49;
														if (type == "D") {
															st.Number = 14;
														}
														if (type == "N") {
															st.Number = 1;
															st.HorizontalAlignment = TextAlignmentType.Right; 
														}
														ws.Cells[line, idx].SetStyle(st);
													}
													line++;
												}
												ws.AutoFitColumns();
												wb.Save(outXlsPath); 
											}
										}
									}
								}
								catch (Exception er2) {
									ve.Close();
									string temp = Resources.txt + ": " + er2.Message;
									string inPath = HandleError(file.fileName, errFolder, errLog, temp, dataOnly, replacePath, primary, false);
									if ((rt.KeepDate) && (inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
										File.SetCreationTime(inPath, fd.Dt);
									}
									try {
										File.Delete(outPath);
									}
									catch {
									}
									return temp;
								}
								// XML is saved when both flags are set; a failure reports
								// Resources.xml and deletes the output.
								if (saveXml && writeXml) {
									try {
										outXml.Save(outXmlPath);
									}
									catch (Exception er2) {
										ve.Close();
										string temp = Resources.xml + ": " + er2.Message;
										string inPath = HandleError(file.fileName, errFolder, errLog, temp, dataOnly, replacePath, primary, false);
										if ((rt.KeepDate) && (inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
											File.SetCreationTime(inPath, fd.Dt);
										}
										try {
											File.Delete(outPath);
										}
										catch {
										}
										return temp;
									}
								}
								// IDX: the header file is rewritten each time without its '%'
								// signs, while data lines are appended.
								if (outputLink == "IDX") {
									try {
										File.WriteAllText(deIdxFile, idxHeader.Replace("%", ""), Encoding.UTF8);
										File.AppendAllText(recordFile, idxData, utf16 ? Encoding.Unicode : Encoding.UTF8);
									}
									catch (Exception er2) {
										ve.Close();
										string temp = Resources.txt + ": " + er2.Message;
										string inPath = HandleError(file.fileName, errFolder, errLog, temp, dataOnly, replacePath, primary, false);
										if ((rt.KeepDate) && (inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
											File.SetCreationTime(inPath, fd.Dt);
										}
										try {
											File.Delete(outPath);
										}
										catch {
										}
										return temp;
									}
								}

								// Pdfa 1, 2 or 3 converts the finished output in place with the
								// PDF/A-1b, 2b or 3b converter.
								if (rt.Pdfa > 0) {
									if (rt.Pdfa == 1) {
										PdfA1bConverter converter = new PdfA1bConverter();
										converter.LzwFixupCompression = (Vintasoft.Imaging.Pdf.PdfCompression)16;
										converter.Convert(outPath);
									}
									if (rt.Pdfa == 2) {
										PdfA2bConverter converter = new PdfA2bConverter();
										converter.LzwFixupCompression = (Vintasoft.Imaging.Pdf.PdfCompression)16;
										converter.Convert(outPath);
									}
									if (rt.Pdfa == 3) {
										PdfA3bConverter converter = new PdfA3bConverter();
										converter.LzwFixupCompression = (Vintasoft.Imaging.Pdf.PdfCompression)16;
										converter.Convert(outPath);
									}
								}

								// KeepDate gives the output the input's creation time.
								if ((rt.KeepDate) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
									File.SetCreationTime(outPath, fd.Dt);
								}
							}
						}
						// After success the input is removed only when an error folder is
						// configured or this is a test copy; data-only runs keep it.
						ve.Close();
						if (!dataOnly) {	
							if (errFolder.Length > 0 || testResult != null) {
								if (file.fileData == null) {
									File.Delete(file.fileName);
								}
								else {
									file.fileData.Dispose();
								}
							}
						}
						match = true;
						if (testResult != null) {
							testResult.Match = true;
							testResult.Template = rtemplate.Key;
							testResult.Layout = rtemplate.Value; 
						}
						break;
					}
				}
				// No template matched: the file goes to the error folder with Resources.temp plus
				// any collected error text.
				if (!match) {
					string temp = Resources.temp;
					if (error.Length > 0) {
						temp = temp + ": " + error;
					}
					ve.Close();
					string inPath = HandleError(file.fileName, errFolder, errLog, temp, dataOnly, replacePath, primary, false);
					if ((inPath.Length > 0) && (fd.Dt != DateTime.MaxValue) && (testResult == null)) {
						File.SetCreationTime(inPath, fd.Dt);
					}
					return temp;
				}
			}

			return "";
		}

		
		/// <summary>
		/// Returns the 1-based first page of each part a PDF would be cut into by its first
		/// matching stationery layout that splits, using the same split rules as ProcessFile but
		/// writing nothing. With 10 pages and SplitCount 3 the result is {1, 4, 7, 10}; without a
		/// split it is {1}.
		/// </summary>
		public static int[] Split(string templatesFolder, string pdfPath, string [] stationeries, ref string error) {

			VintaPlugin.VintaEngine ve = new VintaPlugin.VintaEngine(); 
			if (ve == null) {
				throw new Exception("Cannot create the text engine"); 
			}
			
			if (ve.Open(pdfPath) != null) {

                ZalvoVelRunner mdxRunner = new ZalvoVelRunner();
				PageSize[] pageSizes = ve.GetPageSizes();
				Dictionary<KeyValuePair<string, string>, RunnerTemplate> tDic = new Dictionary<KeyValuePair<string, string>, RunnerTemplate>();

				// tDic is shared across template files, so after each file every layout loaded so
				// far is matched again in dictionary order.
				foreach (string mdxFile in Directory.GetFiles(templatesFolder, "*.pmdx")) {
					string templateKey = Path.GetFileNameWithoutExtension(mdxFile); 
					MdxTemplate mdxTemplate = new MdxTemplate();
					mdxTemplate.Load(templateKey, mdxFile);

					foreach (MdxLayout mdxLayout in mdxTemplate.Layouts) {
						foreach (string stationery in stationeries) {
							if (stationery.ToLower() == mdxLayout.Name.ToLower()) {
								RunnerTemplate rt2 = mdxRunner.LoadRunnerTemplate(templateKey, mdxLayout.Name, templatesFolder, ref error);
								if (rt2 != null) {
									tDic.Add(new KeyValuePair<string, string>(templateKey, mdxLayout.Name), rt2);
								}
							}
						}
					}
					foreach (KeyValuePair<string, string> template in tDic.Keys) {
						RunnerTemplate rt = tDic[template];
						mdxRunner.ApplyOffsets(ve, rt, pageSizes); 
                        string area2 = mdxRunner.MatchTemplate(ve, pageSizes, rt, false, true, rt.MinHeight, ref error, "", -1, template.Value);
						if (area2.Length > 0) {
							List<Split> splits = new List<Split>();
							Split resultSplit = new Split(0, null);

							if (rt.SplitDocument) {
								if (rt.SplitPages) {
									int splitCount = rt.SplitCount;
									if (splitCount < 1) {
										splitCount = 1;
									}
									int newPageCount = pageSizes.Length;
									for (int i = splitCount; i < pageSizes.Length; i += splitCount) {
										splits.Add(new Split(i, null));
									}
								}
								if (rt.SplitOnChange) {
									if (rt.SplitArea.Length > 0) {
										string current = "";
										mdxRunner.ApplyOffsets(ve, rt, pageSizes); 
										for (int i = 0; i < pageSizes.Length; i++) {
											string tmp = mdxRunner.GetText(ve, rt.SplitArea, pageSizes[i], i, rt);
											if (current == "") {
												current = tmp;
											}
											else {
												if (tmp.Length > 0) {
													if (current != tmp) {
														current = tmp;
														bool found = false;
														foreach (Split split in splits) {
															if (split.Page == i) {
																found = true;
																break;
															}
														}
														if (!found) {
															splits.Add(new Split(i, null));
														}
													}
												}
											}
										}
									}
								}
								if (rt.SplitOnCondition) {
									for (int i = 0; i < pageSizes.Length; i++) {
										if (mdxRunner.MatchCondition(rt.AreaList, ve, 
                                            rt.SplitConditions.Conditions.Length == 0 ? null : rt.SplitConditions.Conditions[0],
                                            pageSizes, rt, true, rt.MinHeight, 0, -1, i, "S", template.Value) == "") {
											bool found = false;
											foreach (Split split in splits) {
												if (split.Page == i) {
													found = true;
													break;
												}
											}
											if (!found) {
												splits.Add(new Split(i, null));
											}
										}
									}
								}
								if (splits.Count > 0) {
									splits.Sort();
									if (splits[0].Page == 0) {
										splits.RemoveAt(0);
									}
									int idx = 0;

									List<int> intList = new List<int>(); 
									
									for (int i = 0; i <= splits.Count; i++) {
										int endPage = 0;
										if (i < splits.Count) {
											endPage = splits[i].Page - 1;
										}
										else {
											endPage = pageSizes.Length - 1;
										}
										// intList receives idx + 1, the 1-based first page of each
										// part; the Pages lists filled alongside are not returned.
										intList.Add(idx + 1); 
										if (i == 0) {
											for (int j = idx + 1; j < endPage + 2; j++) {
												resultSplit.Pages.Add(j);
											}
										}
										else {
											for (int j = idx + 1; j < endPage + 2; j++) {
												splits[i - 1].Pages.Add(j);
											}
										}
										idx = endPage + 1;
									}
									return intList.ToArray();
								}
							}
						}
					}
				}
			}

			return new int[] { 1 }; 
		}
	}
}
