// Stand-in for Asc.exe, the signing program ZalvoVelHelper.SignDocument starts (the program can't be had).
// It takes the quoted KEY=value arguments SignDocument passes (FILE, PAGE, CERTIFICATE, IMAGE, X, Y, WIDTH,
// HEIGHT, INFO, LOCATION, REASON, ALIGN, MODE, PERC, VISIBLE and the ID), refuses them unless the ID checks
// out over the other arguments, and signs FILE in place with the named certificate from the certificate
// store (CurrentUser, then LocalMachine, "My") through PDFsharp's digital signatures. Position and size are
// in mm from the corner ALIGN names (tl, tr, bl, br); a visible signature shows IMAGE fitted by MODE
// (best, width, height, stretch, perc with PERC percent), or a frame without an image. PAGE 0 is the last page.
// Exit codes: 0 signed, 1 wrong arguments or signing failed, 2 ID refused.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace Asc
{
    static class Program
    {
        static int Main(string[] args)
        {
            // Started from the folder of its host (ZalvoVelCore.dll), whose library versions may be newer than the
            // ones this program was built with, and by a path written with backslashes, which Mono does not take
            // as the program's folder: a library is then taken by name from the folder of this program.
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string path = Path.Combine(folder, new System.Reflection.AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? System.Reflection.Assembly.LoadFrom(path) : null;
            };
            return Run(args);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static int Run(string[] args)
        {
            try
            {
                if (!CheckId(args))
                {
                    Console.Error.WriteLine("Asc: invalid ID");
                    return 2;
                }
                Dictionary<string, string> a = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string arg in args)
                {
                    int eq = arg.IndexOf('=');
                    if (eq > 0)
                        a[arg.Substring(0, eq)] = arg.Substring(eq + 1);
                }
                Sign(a);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Asc: " + e.Message);
                return 1;
            }
        }

        // The ID is seven hex positions into the other arguments joined, then a byte sum of the characters
        // at those positions plus their indexes; the arguments pass only when that sum matches.
        static bool CheckId(string[] args)
        {
            string id = null;
            StringBuilder body = new StringBuilder();
            foreach (string arg in args)
            {
                if (arg.StartsWith("ID=", StringComparison.Ordinal))
                    id = arg.Substring(3);
                else
                    body.Append(arg);
            }
            if (id == null || id.Length != 16)
                return false;
            byte check = 0;
            for (int i = 0; i < 7; i++)
            {
                int x = int.Parse(id.Substring(2 * i, 2), NumberStyles.HexNumber);
                if (x >= body.Length)
                    return false;
                check += (byte)(body[x] + i);
            }
            return id.Substring(14) == check.ToString("X2");
        }

        static string Text64(Dictionary<string, string> a, string key)
        {
            string v;
            return a.TryGetValue(key, out v) && v.Length > 0 ? Encoding.UTF8.GetString(Convert.FromBase64String(v)) : "";
        }

        static double Number(Dictionary<string, string> a, string key, double def)
        {
            string v;
            double d;
            return a.TryGetValue(key, out v) && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : def;
        }

        static X509Certificate2 FindCertificate(string name)
        {
            foreach (StoreLocation location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                X509Store store = new X509Store(StoreName.My, location);
                store.Open(OpenFlags.ReadOnly);
                try
                {
                    foreach (X509Certificate2 c in store.Certificates)
                    {
                        if (c.HasPrivateKey && (string.Equals(c.Subject, name, StringComparison.OrdinalIgnoreCase)
                            || string.Equals(c.GetNameInfo(X509NameType.SimpleName, false), name, StringComparison.OrdinalIgnoreCase)
                            || string.Equals(c.FriendlyName, name, StringComparison.OrdinalIgnoreCase)))
                            return c;
                    }
                }
                finally
                {
                    store.Close();
                }
            }
            throw new InvalidOperationException("no certificate with a private key named \"" + name + "\"");
        }

        static void Sign(Dictionary<string, string> a)
        {
            string file = a["FILE"];
            X509Certificate2 cert = FindCertificate(a["CERTIFICATE"]);
            byte[] data = File.ReadAllBytes(file);
            MemoryStream signedPdf = new MemoryStream();
            using (PdfDocument doc = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Modify))
            {
                int page = (int)Number(a, "PAGE", 1);
                if (page <= 0 || page > doc.PageCount)
                    page = doc.PageCount;
                PdfPage p = doc.Pages[page - 1];
                XRect rect = new XRect();
                IAnnotationAppearanceHandler appearance = null;
                string visible;
                if (a.TryGetValue("VISIBLE", out visible) && visible == "yes")
                {
                    double w = XUnit.FromMillimeter(Number(a, "WIDTH", 50)).Point;
                    double h = XUnit.FromMillimeter(Number(a, "HEIGHT", 20)).Point;
                    double x = XUnit.FromMillimeter(Number(a, "X", 0)).Point;
                    double y = XUnit.FromMillimeter(Number(a, "Y", 0)).Point;
                    string align;
                    a.TryGetValue("ALIGN", out align);
                    if (align == "tr" || align == "br")
                        x = p.Width.Point - x - w;
                    if (align == "tl" || align == "tr" || string.IsNullOrEmpty(align))
                        y = p.Height.Point - y - h;
                    // The rectangle is in PDF page space: origin at the bottom left.
                    rect = new XRect(x, y, w, h);
                    string image, mode;
                    a.TryGetValue("IMAGE", out image);
                    a.TryGetValue("MODE", out mode);
                    appearance = new ImageAppearance(image, mode, Number(a, "PERC", 100));
                }
                DigitalSignatureOptions options = new DigitalSignatureOptions
                {
                    ContactInfo = Text64(a, "INFO"),
                    Location = Text64(a, "LOCATION"),
                    Reason = Text64(a, "REASON"),
                    AppName = "ZalvoVel",
                    PageIndex = page - 1,
                    Rectangle = rect,
                    AppearanceHandler = appearance,
                };
                PdfSharpDefaultSigner signer = new PdfSharpDefaultSigner(cert, PdfMessageDigestType.SHA256, null);
                DigitalSignatureHandler.ForDocument(doc, signer, options);
                doc.Save(signedPdf, false);
            }
            File.WriteAllBytes(file, signedPdf.ToArray());
        }

        /// <summary>Draws the signature image fitted into the signature rectangle, or a frame when there is none.</summary>
        sealed class ImageAppearance : IAnnotationAppearanceHandler
        {
            readonly string image;
            readonly string mode;
            readonly double perc;

            public ImageAppearance(string image, string mode, double perc)
            {
                this.image = image;
                this.mode = mode ?? "best";
                this.perc = perc;
            }

            public void DrawAppearance(XGraphics gfx, XRect rect)
            {
                // The appearance is a form of the rectangle's size: it is drawn from its own origin.
                rect = new XRect(0, 0, rect.Width, rect.Height);
                if (string.IsNullOrEmpty(image) || !File.Exists(image))
                {
                    gfx.DrawRectangle(XPens.Black, rect);
                    return;
                }
                using (XImage img = XImage.FromFile(image))
                {
                    double iw = img.PointWidth, ih = img.PointHeight;
                    double w = rect.Width, h = rect.Height;
                    if (mode == "best")
                    {
                        double s = Math.Min(rect.Width / iw, rect.Height / ih);
                        w = iw * s;
                        h = ih * s;
                    }
                    else if (mode == "width")
                    {
                        h = ih * rect.Width / iw;
                    }
                    else if (mode == "height")
                    {
                        w = iw * rect.Height / ih;
                    }
                    else if (mode == "perc")
                    {
                        w = iw * perc / 100;
                        h = ih * perc / 100;
                    }
                    gfx.DrawImage(img, rect.X, rect.Y, w, h);
                }
            }
        }
    }
}
