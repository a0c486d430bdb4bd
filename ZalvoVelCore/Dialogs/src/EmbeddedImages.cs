using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Mime;
using System.Collections;
using System.Net.Mail;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;

namespace ZalvoVel
{
    public class EmbeddedImages
    {
        private static char[] splitChars = new char[] { ';' };
        public List<AlternateView> ProcessEmbeddingImages(String htmlEmailBody, out String htmlNewBody)
        {
            Hashtable oLinkedResources = null;
            List<AlternateView> oAlternateViews = new List<AlternateView>();
            String sNewHtml = PadSrcDataImage(htmlEmailBody, out oLinkedResources);
            if (oLinkedResources.Count > 0)
            {
                AlternateView htmlView = AlternateView.CreateAlternateViewFromString(sNewHtml, System.Text.Encoding.Default, "text/html");
                htmlView.ContentId = "htmlView";
                htmlView.TransferEncoding = System.Net.Mime.TransferEncoding.SevenBit;

                foreach (DictionaryEntry linkedRes in oLinkedResources)
                {
                    String[] s = ((String)linkedRes.Key).Split(new Char[] { '-' });
                    int iOrdinal = int.Parse(s[0]);
                    String e = s[1]; //extension

                    LinkedResource imgLinkRes = new LinkedResource(new MemoryStream(Convert.FromBase64String((String)linkedRes.Value)));
                    imgLinkRes.ContentId = "MyImg" + iOrdinal;
                    imgLinkRes.TransferEncoding = TransferEncoding.Base64;
                    imgLinkRes.ContentType = new ContentType("image/" + e);
                    htmlView.LinkedResources.Add(imgLinkRes);
                }
                oAlternateViews.Add(htmlView);
            }
            htmlNewBody = sNewHtml;
            return oAlternateViews;
        }

        private String PadSrcDataImage(String sHtml, out Hashtable oLinkedResources)
        {
            List<Point> lstImgStringPositions = new List<Point>();
            oLinkedResources = new Hashtable();
            String pattern = @"src=['""""]data:image/(.*?);base64,(.*?)['""""]";
            foreach (Match m in Regex.Matches(sHtml, pattern, RegexOptions.IgnoreCase))
            {
                if (m.Groups.Count > 2)
                {
                    string sExtn = m.Groups[1].Value;
                    string sData = m.Groups[2].Value;
                    string lastSixChrs = sData.Length >= 6 ? sData.Substring(sData.Length - 6) : sData;

                    //Cleanup the %3D padding at the end of each sData element
                    if (sData.Length > 7 && lastSixChrs == "%3D%3D")
                        sData = sData.Substring(0, sData.Length - 6) + "==";

                    oLinkedResources.Add(oLinkedResources.Count.ToString() + "-" + sExtn, sData);

                    int iStart = m.Groups[1].Index - "data:image/".Length;
                    int iEnd = m.Groups[2].Index + m.Groups[2].Length;

                    Point pt = new Point(iStart, iEnd);
                    lstImgStringPositions.Add(pt);
                }
            }

            //now build the new html string with the content ID's instead of the actual data...
            String sNewHtml = "";
            if (lstImgStringPositions.Count == 1)
            {
                Point pt = (Point)lstImgStringPositions[0];
                String sBeginning = sHtml.Substring(0, pt.X);
                String sEnd = sHtml.Substring(pt.Y);
                sNewHtml = sBeginning + "cid:MyImg0" + sEnd;
            }
            else if (lstImgStringPositions.Count > 1)
            {
                for (int ii = 0; ii < lstImgStringPositions.Count; ii++)
                {
                    Point pt = (Point)lstImgStringPositions[ii];
                    int iStart = pt.X; // Beginning of data:image
                    if (ii == 0)
                    {
                        // no previous EndIndex
                        String sBeginning = sHtml.Substring(0, iStart);
                        sNewHtml += sBeginning + "cid:MyImg" + ii;
                    }
                    else
                    {
                        int iPrevEnd = ((Point)lstImgStringPositions[ii - 1]).Y;
                        String sMiddle = sHtml.Substring(iPrevEnd, iStart - iPrevEnd);
                        sNewHtml += sMiddle + "cid:MyImg" + ii;

                        if (ii == lstImgStringPositions.Count - 1)
                        {
                            //end of the string as well
                            sNewHtml += sHtml.Substring(pt.Y);
                        }
                    }
                }
            }
            if (sNewHtml.Trim().Length > 0)
            {
                return sNewHtml;
            }
            else
            {
                return sHtml;
            }
        }

        private void PrepareSmtpMsg(MailMessage msg, Boolean embedAll)
        {
            if (msg.IsBodyHtml && msg.Body.Length > 0)
            {
                List<BodyHtmlImages> images = BodyHtmlImages.GetImages(msg.Body);
                List<LinkedResource> resources = new List<LinkedResource>();

                // embed only local files...
                // mail clients usually block mails with images embedded from other systems (you might not want to get notified if someone reads your mail)
                foreach (BodyHtmlImages i in images)
                {
                    if (i.type == ImageSrcType.local)
                    {
                        try
                        {
                            LinkedResource lr = new LinkedResource(i.path, i.mediaType);
                            resources.Add(lr);
                            msg.Body = msg.Body.Replace(i.path, "cid:" + lr.ContentId);
                        }
                        catch
                        {
                            //Handle file reading errors
                        }
                    }
                }
                AlternateView altView = null;
                altView = AlternateView.CreateAlternateViewFromString(msg.Body, System.Text.Encoding.UTF8, "text/html");
                foreach (LinkedResource lr in resources)
                {
                    try
                    {
                        altView.LinkedResources.Add(lr);
                    }
                    catch
                    {
                        //Handle file reading errors
                    }
                }
                
                String htmlOut = "";                
                List<AlternateView> views = this.ProcessEmbeddingImages(msg.Body, out htmlOut);
                if (views.Count > 0)
                {
                    msg.Body = htmlOut; 
                    foreach (AlternateView av in views)
                    {
                        //Add the alternate views instead of using msg.Attachments.Add(attachment);
                        msg.AlternateViews.Add(av);
                    }                    
                }
                if (altView != null) msg.AlternateViews.Add(altView);
            }
        }
    }
}
