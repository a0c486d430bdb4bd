using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Mail;
using System.IO;
using System.Drawing;

namespace ZalvoVel
{
    public static class EmbeddedImages
    {
        private static char[] splitChars = new char[] { ';' };

        /// <summary>
        /// Processes the embedding of images from HTML (Embedded Magik)
        /// </summary>
        /// <param name="htmlEmailBody"></param>
        /// <param name="htmlNewBody">HTML OUT</param>
        /// <returns></returns>
        private static List<AlternateView> ProcessEmbeddingImages(string htmlEmailBody, out string htmlNewBody)
        {
            Hashtable imageLinkedResources = new Hashtable();
            List<AlternateView> alternateViews = new List<AlternateView>();

            string newHtmlEmailBody = PadSrcDataImage(htmlEmailBody, out imageLinkedResources);
            if (imageLinkedResources.Count > 0)
            {
                // A view is only built when at least one data image was found, so the caller gets
                // an empty list otherwise.
                AlternateView htmlView = AlternateView.CreateAlternateViewFromString(newHtmlEmailBody, System.Text.Encoding.Default, "text/html");
                htmlView.ContentId = "htmlView";
                htmlView.TransferEncoding = System.Net.Mime.TransferEncoding.SevenBit;
                foreach (DictionaryEntry item in imageLinkedResources)
                {
                    // The key is split back into the index and the extension written by
                    // PadSrcDataImage. An extension that itself contains "-" would lose its
                    // remainder here.
                    string[] itemPair = ((string)item.Key).Split('-');
                    int imageKey = int.Parse(itemPair[0]);
                    string imageExtention = itemPair[1];
                    // A value that is not valid base64 throws here, and ProcessEmbeddingImages
                    // does not catch it.
                    LinkedResource current = new LinkedResource(new MemoryStream(Convert.FromBase64String((string)item.Value)));
                    // This content id must match the "cid:MyImg" + index text that PadSrcDataImage
                    // wrote into the body.
                    current.ContentId = "MyImg" + imageKey;
                    current.TransferEncoding = System.Net.Mime.TransferEncoding.Base64;
                    current.ContentType = new System.Net.Mime.ContentType("image/" + imageExtention);
                    htmlView.LinkedResources.Add(current);
                }
                alternateViews.Add(htmlView);
            }
            htmlNewBody = newHtmlEmailBody;

            return alternateViews;
        }

        /// <summary>
        /// Replaces the srcData from the body with images specified by the CID in the corresponding LinkedResource base64 null.
        /// If Outlook needs base64 padding to be done.
        /// </summary>
        /// <param name="sHtml"></param>
        /// <param name="oLinkedResources"></param>
        /// <returns></returns>
        private static string PadSrcDataImage(string sHtml, out Hashtable oLinkedResources)
        {
            List<Point> pList = new List<Point>();
            oLinkedResources = new Hashtable();
            string pattern = "src=['\"\"]data:image/(.*?);base64,(.*?)['\"\"]";

            foreach (Match m in Regex.Matches(sHtml, pattern, RegexOptions.IgnoreCase))//find src=data:image...base64
            {
                if (m.Groups.Count > 2)
                {
                    string imageExtesion = m.Groups[1].Value;
                    string srcValue = m.Groups[2].Value;

                    // if it ends with %3D%3D change it with == if not there are problems delivering image
                    string lastChars = srcValue.Length >= 6 ? srcValue.Substring(srcValue.Length - 6) : "";
                    // A URL-encoded "==" ending is turned back into "==" so that
                    // Convert.FromBase64String can read the value later. The length test keeps a
                    // value made only of the escape from turning into padding alone.
                    if (srcValue.Length > 7 && lastChars == "%3D%3D")
                    {
                        srcValue = srcValue.Substring(0, srcValue.Length - 6) + "==";
                    }

                    // Keys are "index-extension", for example "0-png" and "1-jpeg". The index is
                    // the match order, which lets the rebuild below refer to the same image as
                    // MyImg0, MyImg1 and so on.
                    oLinkedResources.Add(oLinkedResources.Count + "-" + imageExtesion, srcValue);// make hash of base64/image
                    // Start points back at "data:image/" so the cut begins inside the src quotes;
                    // end stops after the base64, leaving the closing quote in place.
                    int start = m.Groups[1].Index - "data:image/".Length; //index of start image base64
                    int end = m.Groups[2].Index + m.Groups[2].Length;// end of base64 image
                    Point oPoint = new Point(start, end); // save image
                    pList.Add(oPoint); //save data:image... positions
                }
            }
            string newSHtml = "";
            if (pList.Count == 1)//if only one image , replace once only, no need to replace second time
            {
                Point oPoint = (Point)pList[0];
                string sHtmlPart1 = sHtml.Substring(0, oPoint.X); //html before base64
                string sHtmlPart2 = sHtml.Substring(oPoint.Y);//html after base64
                newSHtml = sHtmlPart1 + "cid:" + "MyImg0" + sHtmlPart2;
            }
            else if (pList.Count > 1) //more than ony image
            {
                for (int i = 0; i < pList.Count; i++)
                {
                    Point oPoint = (Point)pList[i];
                    int currPosition = oPoint.X;
                    if (i == 0)//first img html
                    {
                        string sHtmlPart1 = sHtml.Substring(0, currPosition);
                        newSHtml += sHtmlPart1 + "cid:" + "MyImg" + i;
                    }
                    else
                    {
                        int lastPos = ((Point)pList[i - 1]).Y;
                        // Copies the HTML between the end of the previous image and the start of
                        // this one, so the pieces stay in source order. This relies on the matches
                        // being listed left to right, with no overlap.
                        string sHtmlPart2 = sHtml.Substring(lastPos, currPosition - lastPos);
                        newSHtml += sHtmlPart2 + "cid:" + "MyImg" + i;
                        // The tail after the final image is only added on the last pass, because
                        // each earlier pass stops at the start of the next image.
                        if (i == pList.Count - 1) //last image html
                        {
                            string sHtmlPart3 = sHtml.Substring(oPoint.Y);
                            newSHtml += sHtmlPart3;
                        }
                    }
                }
            }
            // When nothing matched, newSHtml stays empty and the input HTML is returned unchanged.
            if (newSHtml.Trim().Length > 0)
                return newSHtml;
            else
                return sHtml;
        }
        /// <summary>
        /// Embedding imaged in a system.Net mail message.
        /// html and text
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="embedAll"></param>
        /// <param name="textBody"></param>
        /// <returns></returns>
        public static List<IDisposable> EmbedImages(MailMessage msg, bool embedAll, string textBody)
        {
            // The caller must dispose these after sending. The list is empty when the body is not
            // HTML or is empty.
            List<IDisposable> disposables = new List<IDisposable>();
            if (msg.IsBodyHtml && msg.Body.Length > 0)
            {

                List<BodyHtmlImages> images = BodyHtmlImages.GetImages(msg.Body);
                List<LinkedResource> resources = new List<LinkedResource>();

                foreach (BodyHtmlImages item in images)
                {
                    if (item.type == ImageSrcType.local)
                    {
                        try
                        {
                            LinkedResource curHtmlTag = new LinkedResource(item.path, item.mediaType);
                            // Mono gives no content id of its own (.NET makes one on first read).
                            curHtmlTag.ContentId = Guid.NewGuid().ToString();
                            resources.Add(curHtmlTag);
                            // Every occurrence of the path in the body is replaced, so repeated
                            // references to one file share a single resource.
                            msg.Body = msg.Body.Replace(item.path, "cid:" + curHtmlTag.ContentId);
                            disposables.Add(curHtmlTag);
                        }
                        catch { }
                    }

                    if (item.type == ImageSrcType.url && embedAll)
                    {
                        using (WebClient web = new WebClient())
                        {
                            try
                            {
                                MemoryStream stream = new MemoryStream(web.DownloadData(item.path));
                                LinkedResource curHtmlTag = new LinkedResource(stream, item.mediaType);
                                // Mono gives no content id of its own (.NET makes one on first read).
                                curHtmlTag.ContentId = Guid.NewGuid().ToString();
                                resources.Add(curHtmlTag);
                                msg.Body = msg.Body.Replace(item.path, "cid:" + curHtmlTag.ContentId);
                                disposables.Add(curHtmlTag);
                                // The stream is handed back with the resource, because the
                                // resource reads it when the message is sent; it must stay open
                                // until then.
                                disposables.Add(stream);
                            }
                            catch { continue; }
                        }
                    }
                }
                AlternateView htmlView = null;

                htmlView = AlternateView.CreateAlternateViewFromString(msg.Body, Encoding.UTF8, "text/html");
                foreach (System.Net.Mail.LinkedResource item in resources)
                {
                    try
                    {
                        htmlView.LinkedResources.Add(item);
                    }
                    catch { }
                }

                string newHtmlBody = "";
                // The data-image pass runs on the body after the cid rewrites, so both kinds of
                // replacement end up in msg.Body.
                List<AlternateView> views = ProcessEmbeddingImages(msg.Body, out newHtmlBody);
                if (views.Count > 0)
                {
                    msg.Body = newHtmlBody;
                    foreach (AlternateView view in views)
                    {
                        foreach (LinkedResource item in resources)
                            view.LinkedResources.Add(item);
                        msg.AlternateViews.Add(view);
                        disposables.Add(view);
                    }
                    htmlView = null;
                }
                if (htmlView != null)
                    msg.AlternateViews.Add(htmlView);

                try
                {


                    // When textBody is empty, the HTML body itself is used as the plain-text part.
                    AlternateView plainView = AlternateView.CreateAlternateViewFromString((textBody.Length > 0 ? textBody : msg.Body), Encoding.UTF8, "text/plain");
                    msg.AlternateViews.Insert(0, plainView);
                }
                catch { }
                return disposables;
            }
            return disposables;
        }
    }
}
