/*
 * Describes an image referenced by an HTML body and collects such images from the markup.
 * GetImages takes each double-quoted img src value and classifies it as a web URL, an inline
 * Base64 data image or an existing local file, recording its path, extension, embedded data and
 * media type.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;

namespace ZalvoVel
{
    internal class BodyHtmlImages
    {
        public ImageSrcType type;
        public string path = "";
        public string ext = "";
        public string dataImage = "";
        public string mediaType = "image/jpeg";

        public BodyHtmlImages()
        { }

        public BodyHtmlImages(ImageSrcType type, string path)
        {
            this.type = type;
            this.path = path;
            // A dot at index 0 is ignored, so "pic.gif" gives ext "gif" and image/gif, while
            // ".gif" gives no extension.
            int n = path.LastIndexOfAny(new char[] { '.' });
            if (n > 0)
                ext = path.Substring(n + 1);

            SetMediaType("." + ext);
        }

        public void SetMediaType(string extension)
        {
            // The comparison is exact and includes the dot, so ".tiff" or ".GIF" fall back to
            // JPEG.
            mediaType = "image/jpeg";
            if (extension == ".tif")
                mediaType = "image/tiff";
            if (extension == ".gif")
                mediaType = "image/gif";
        }

        public BodyHtmlImages(ImageSrcType type)
        {
            this.type = type;
            path = "";
        }

        internal static List<BodyHtmlImages> GetImages(string html)
        {
            List<BodyHtmlImages> images = new List<BodyHtmlImages>();
            // The lookbehind only finds double-quoted src values after "<img" on the same line,
            // because "." does not cross newlines without Singleline.
            for (Match m = Regex.Match(html, "(?<=<img.*?src=\")[^\"]*", RegexOptions.IgnoreCase); m.Success; m = m.NextMatch())
            {
                string s = m.Value;
                BodyHtmlImages bImg = null;
                // Each scheme may appear anywhere in the value; if both a web scheme and
                // "data:image" appear, the data image branch runs last and wins.
                int nHttp = s.ToLower().IndexOf("http:/", 0);
                int nHttps = s.ToLower().IndexOf("https:/", 0);
                int nBase64 = s.ToLower().IndexOf("data:image", 0);

                bool relativeSrc = true;
                if (nHttp >= 0 || nHttps >= 0 || nBase64 >= 0)
                {
                    if (nHttp >= 0 || nHttps >= 0)
                        bImg = new BodyHtmlImages(ImageSrcType.url, s);
                    if (nBase64 >= 0)
                    {
                        bImg = new BodyHtmlImages(ImageSrcType.dataImage);
                        // The data pattern takes the Base64 text up to a closing quote or the end
                        // of the captured src value.
                        string p = "data:image/(.*?);base64,(.*?)(?:['\"]|$)";
                        var data = Regex.Matches(s, p, RegexOptions.IgnoreCase);
                        if (data.Count > 0 && data[0].Groups.Count > 2)
                        {
                            // For "data:image/png;base64,AAAA" group 1 gives ext "png" and group 2
                            // gives "AAAA".
                            string extension = data[0].Groups[1].Value;
                            string img = data[0].Groups[2].Value;
                            bImg.ext = extension;
                            bImg.dataImage = img;
                        }
                    }
                    images.Add(bImg);
                    relativeSrc = false;
                }

                if (relativeSrc)
                {
                    // Any other source is parsed as an absolute URI; a relative path is used as
                    // the file path directly.
                    Uri uri;
                    string localFile = Uri.TryCreate(s, UriKind.Absolute, out uri) ? Uri.UnescapeDataString(uri.LocalPath) : Uri.UnescapeDataString(s);

                    bImg = new BodyHtmlImages(ImageSrcType.local, localFile);
                    // A missing file is silently dropped; a relative path is checked against the
                    // current directory.
                    if (File.Exists(localFile))
                        images.Add(bImg);
                }
            }

            return images;
        }

        
    }
}
