using System;
using System.Net.Mime;
using System.Net.Mail;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace ZalvoVel
{
    class BodyHtmlImages
    {
        public ImageSrcType type;
        public String path = "";
        public String ext = "";
        public String dataImage = "";
        public String mediaType = "image/jpeg";

        public BodyHtmlImages() { }

        public BodyHtmlImages(ImageSrcType type, String path)
        {
            this.type = type;
            this.path = path;
            int ix = path.LastIndexOfAny(new Char[] { '.' });
            if (ix > 0)
            {
                this.ext = path.Substring(ix + 1);
            }
            SetMediaType("." + ext);
        }

        public void SetMediaType(String extension)
        {
            mediaType = "image/jpeg";
            if (extension == ".tif" ) { mediaType = "image/tiff"; }
            if (extension == ".gif") { mediaType = "image/gif"; }
        }

        public BodyHtmlImages(ImageSrcType type)
        {
            this.type = type;
            this.path = "";
        }

        internal static List<BodyHtmlImages> GetImages(String html)
        {
            List<BodyHtmlImages> ret = new List<BodyHtmlImages>();
            for (Match match = Regex.Match(html, "(?<=<img.*?src=\")[^\"]*", RegexOptions.IgnoreCase); match.Success; match = match.NextMatch())
            {
                String url = match.Value;
                BodyHtmlImages img = null;
                int ixHttp = url.ToLower().IndexOf("http:/", 0);
                int ixhttps = url.ToLower().IndexOf("https:/", 0);
                int ixData = url.ToLower().IndexOf("data:image", 0);
                bool local = true;
                if ((ixHttp >= 0) || (ixhttps >= 0) || (ixData >= 0))
                {
                    if ((ixHttp >= 0) || (ixhttps >= 0))
                    {
                        img = new BodyHtmlImages(ImageSrcType.url, url);
                    }
                    if (ixData >= 0)
                    {
                        img = new BodyHtmlImages(ImageSrcType.dataImage);
                        String pattern = @"data:image/(.*?);base64,(.*?)['""""]";
                        MatchCollection regexMatchs = Regex.Matches(url, pattern, RegexOptions.IgnoreCase);
                        if ((regexMatchs.Count > 0) && regexMatchs[0].Groups.Count > 2)
                        {
                            string extn = regexMatchs[0].Groups[1].Value;
                            string data = regexMatchs[0].Groups[2].Value;
                            img.ext = extn;
                            img.dataImage = data;
                        }
                    }
                    ret.Add(img);
                    local = false;
                }

                if (local)
                {
                    Uri url2 = new Uri(url);
                    string path = Uri.UnescapeDataString(url2.LocalPath);

                    img = new BodyHtmlImages(ImageSrcType.local, path);
                    if (File.Exists(path))
                        ret.Add(img);
                }
            }
            return ret;
        }
    }
}
