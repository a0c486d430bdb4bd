/*
 * Reads field values from document pages by placing template rectangles on each page and asking a
 * VintaEngine for the text inside, and tests documents and pages against template conditions.
 * LoadRunnerTemplate builds a RunnerTemplate from an MDX template and layout, storing per-field
 * settings in dictionaries keyed by each RunnerArea's Id. ApplyOffsets records per-page anchor
 * offsets and zoom on the areas, and every reader applies them through GetOffset, GetZoom and
 * GetCenter, so it must run before reading for anchors to count. Each read also shifts the
 * rectangle by the page-size difference, then TrimField cleans the text; MatchTemplate and
 * DeletePages walk the condition trees.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using System.Drawing;
using System.Globalization;
using System.Threading;

using Vintasoft.Imaging.Ocr;

using VintaPlugin;
using System.Text.RegularExpressions;

namespace ZalvoVel
{
    /// <summary>
    /// Keeps only the template folder and the cached template list; the RunnerTemplate, engine and
    /// page sizes are passed into each call, and ApplyOffsets writes its results into the
    /// template's areas rather than into this object.
    /// </summary>
    public class ZalvoVelRunner
    {
        // available templates
        private string[] mdxTemplates = null;

        // folders
        private string mdxPath = "";

        /// <summary>
        /// Templates scans this folder under the shared application-data location; the path is
        /// joined with a backslash.
        /// </summary>
        public ZalvoVelRunner()
        {
            // initialize MDX folder
            mdxPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ZalvoVel";
        }

        // Zoom and offset Rectangle
        private RectangleF OffsetZoom(RectangleF rf, PointF offset, float zoom, PointF center)
        {
            // Zooms the rectangle about its own middle and then moves it by offset. The center
            // argument only decides whether zoom applies; its coordinates are not used. Example:
            // X=100, W=20, zoom 1.5 gives X = 100-20*0.5/2 = 95 and W = 30, so the middle stays at
            // 110. A zoom of 0 or 1 leaves the size alone, and the offset is added in every case.
            if (!center.IsEmpty && zoom != 1.0f && zoom != 0.0f)
            {
                rf = new RectangleF(rf.X - rf.Width * (zoom - 1) / 2, rf.Y - rf.Height * (zoom - 1) / 2, rf.Width * zoom, rf.Height * zoom);
            }
            rf.X += offset.X;
            rf.Y += offset.Y;
            return rf;
        }

        /// <summary>
        /// Single pass zone read (MDX version 1 behaviour)
        /// </summary>
        public Dictionary<string, KeyValuePair<string, string>> GetResult(VintaPlugin.VintaEngine mdxText,
            VintaPlugin.PageSize[] pageSizes,
            string filename,
            string inputFolder,
            string outputFolder,
            string inputPath,
            string outputPath,
            RunnerTemplate rt,
            bool includeHidden,
            float minHeight,
            bool group,
            OcrLanguage language,
            int confidence,
            int resolution,
            int page,
            int[] pageShifts,
            BarcodeData barcodes)
        {
            // get all fields
            Dictionary<string, KeyValuePair<string, string>> results = new Dictionary<string, KeyValuePair<string, string>>();

            // find matching factory info with xml criterions and add values to managed properties
            foreach (RunnerArea a in rt.AreaList)
            {
                // only take areas for this pass
                if (group && !a.Group)
                {
                    // A call handles either the sliding (grouped) areas or the fixed ones: with
                    // group true only areas whose Group flag is set are read, with group false
                    // only the others.
                    continue;
                }
                if (!group && a.Group)
                {
                    continue;
                }

                string value = "";
                int thePage = a.Page;

                // shifted pages
                if (pageShifts != null)
                {
                    // pageShifts is indexed by the 1-based template page and holds a 1-based
                    // document page. Example: a.Page 0 looks at pageShifts[1]; if that holds 3,
                    // the area is read from zero-based page 2. Areas whose index falls outside the
                    // array keep their template page.
                    if (pageShifts.Length > (thePage + 1))
                    {
                        thePage = pageShifts[thePage + 1] - 1;
                    }
                }

                // A non-negative page overrides both the template page and any shift, so every
                // area is read from that one page.
                if (page >= 0)
                {
                    //specifically match this page (primarily used in local learning)
                    thePage = page;
                }

                // no need to process 'constants'
                if (a.HasArea && thePage >= 0)
                {
                    // When the page lies beyond the document, value stays empty here and
                    // DefaultValue is used below. Both an area without a region and one whose page
                    // resolves below zero take DefaultText through Substitute in the else branch.
                    if (thePage < pageSizes.Length)
                    {
                        // adjustment for defined page sizes

                        float xAdjust = 0;
                        float yAdjust = 0;

                        // Reference sizes are keyed by 1-based page. The adjustment is actual
                        // minus reference size, e.g. a 216-wide page against a 210-wide reference
                        // gives xAdjust 6. Pages without a reference size get no adjustment.
                        if (rt.PageSizes.ContainsKey(thePage + 1))
                        {
                            SizeF storedSize = pageSizes[thePage].Size;
                            SizeF refSize = rt.PageSizes[thePage + 1];

                            xAdjust = storedSize.Width - refSize.Width;
                            yAdjust = storedSize.Height - refSize.Height;
                        }

                        // The position settings decide how much of that difference moves the
                        // rectangle: near keeps the area in place (0), center moves it by half (3
                        // in the example) and any other value by the whole difference (6).
                        if (rt.HorzPosition == TemplatePosition.near)
                        {
                            xAdjust = 0;
                        }
                        if (rt.HorzPosition == TemplatePosition.center)
                        {
                            xAdjust /= 2;
                        }
                        if (rt.VertPosition == TemplatePosition.near)
                        {
                            yAdjust = 0;
                        }
                        if (rt.VertPosition == TemplatePosition.center)
                        {
                            yAdjust /= 2;
                        }

                        RectangleF rf = a.Rect;
                        rf.Offset(xAdjust, yAdjust);
                        // The page-size shift is applied first and OffsetZoom second, so the zoom
                        // acts on the already shifted rectangle and the anchor offset for this
                        // page is added last. Per-page offset, zoom and center are those stored by
                        // ApplyOffsets.
                        rf = OffsetZoom(rf, a.GetOffset(thePage), a.GetZoom(thePage), a.GetCenter(thePage));

                        // get text from existing text
                        value = mdxText.GetText(thePage, rf, includeHidden, minHeight, language, a.OcrSettings, confidence, resolution, rt.Types[a.Id] == MdxFieldType.barcode ? rt.BarcodeData.Barcodes[a.Name].ToArray() : null);
                        // Barcode fields pass their expected barcode list from rt.BarcodeData,
                        // looked up by field name; other types pass null. Trimming happens before
                        // the emptiness test below, so a whitespace-only read also falls back to
                        // DefaultValue.
                        value = value.Trim();
                    }
                }
                else
                {
                    // take defaults
                    value = Substitute(a.DefaultText, filename, inputFolder, inputPath, rt.TemplateName, rt.LayoutName);
                }

                // Applies to constants too: if substitution leaves nothing, DefaultValue is used.
                if (value.Length == 0)
                {
                    value = a.DefaultValue;
                }

                // Trim values
                string valueTrim = TrimField(value, rt, a);

                // Several areas may share a name. The first entry stays unless its trimmed value
                // is empty, in which case a later area with the same name replaces it. Example:
                // two Total areas reading "" then "12" give Total = 12; reading "5" then "12" keep
                // 5.
                if (results.ContainsKey(a.Name))
                {
                    if (results[a.Name].Key.Length == 0)
                    {
                        results[a.Name] = new KeyValuePair<string, string>(valueTrim, value);
                    }
                }
                else
                {
                    // Key is the trimmed value from TrimField and Value the text as read, so
                    // callers can use either.
                    results.Add(a.Name, new KeyValuePair<string, string>(valueTrim, value));
                }
            }
            return results;
        }

        /// <summary>
        /// Two pass zone read (MDX version 2 behaviour)
        /// </summary>
        public Dictionary<string, KeyValuePair<string, string>> GetGroupResult(List<RunnerArea> groupList,
            RunnerTemplate rt,
            VintaPlugin.VintaEngine mdxText,
            VintaPlugin.PageSize[] pageSizes,
            string filename,
            string inputFolder,
            string outputFolder,
            string inputPath,
            string outputPath,
            string templateName,
            string layoutName,
            bool includeHidden,
            float minHeight,
            int page,
            float vertShift,
            OcrLanguage language,
            int resolution)
        {
            // get all grouped fields
            Dictionary<string, KeyValuePair<string, string>> groupResults = new Dictionary<string, KeyValuePair<string, string>>();

            // A null template returns an empty dictionary rather than failing.
            if (rt != null)
            {
                // find matching group
                foreach (RunnerArea a in groupList)
                {
                    string value = "";

                    // Unlike GetResult, no page shifts apply here: every area is read from the
                    // page argument, while the reference size is still looked up by the area's own
                    // template page, a.Page+1.
                    if (a.HasArea)
                    {
                        // If page is beyond the document the value stays empty; this method has no
                        // DefaultValue fallback.
                        if (page < pageSizes.Length)
                        {
                            // adjustment for defined page sizes
                            float xAdjust = 0;
                            float yAdjust = 0;

                            if (rt.PageSizes.ContainsKey(a.Page + 1))
                            {
                                SizeF storedSize = pageSizes[page].Size;
                                SizeF refSize = rt.PageSizes[a.Page + 1];

                                xAdjust = storedSize.Width - refSize.Width;
                                yAdjust = storedSize.Height - refSize.Height;
                            }

                            if (rt.HorzPosition == TemplatePosition.near)
                            {
                                xAdjust = 0;
                            }
                            if (rt.HorzPosition == TemplatePosition.center)
                            {
                                xAdjust /= 2;
                            }
                            if (rt.VertPosition == TemplatePosition.near)
                            {
                                yAdjust = 0;
                            }
                            if (rt.VertPosition == TemplatePosition.center)
                            {
                                yAdjust /= 2;
                            }

                            RectangleF rf = a.Rect;
                            // vertShift moves the whole group down (or up if negative) so the same
                            // template rows can be read at a later position on the page; it is
                            // added before OffsetZoom, like the page-size shift.
                            rf.Offset(xAdjust, yAdjust + vertShift);
                            rf = OffsetZoom(rf, a.GetOffset(page), a.GetZoom(page), a.GetCenter(page));

                            // get text from existing text
                            value = mdxText.GetText(page, rf, includeHidden, minHeight, language, a.OcrSettings, rt.Confidence, resolution, rt.Types[a.Id] == MdxFieldType.barcode ? rt.BarcodeData.Barcodes[a.Name].ToArray() : null);
                            value = value.Trim();

                            if (value.Length > 0 && a.Name == "Date")
                            {
                                value = mdxText.GetText(page, rf, includeHidden, minHeight, language, a.OcrSettings, rt.Confidence, resolution, rt.Types[a.Id] == MdxFieldType.barcode ? rt.BarcodeData.Barcodes[a.Name].ToArray() : null);
                            }
                        }
                    }
                    else
                    {
                        // Constants are substituted with the templateName and layoutName
                        // arguments, not with the names stored in rt.
                        value = Substitute(a.DefaultText, filename, inputFolder, inputPath, templateName, layoutName);
                    }
                    // Names must be unique within groupList, because Add throws on a duplicate.
                    // Key holds the trimmed value and Value the text as read, as in GetResult.
                    groupResults.Add(a.Name, new KeyValuePair<string, string>(TrimField(value, rt, a), value));
                }
            }
            return groupResults;
        }

        // substitution of %TIME%, %DATE%, etc...
        private string Substitute(string str, string filename, string inputFolder, string inputPath, string template, string layout)
        {
            // The clock is read once, so %TIME% and %DATE% in the same string come from the same
            // instant.
            DateTime dt = DateTime.Now;
            // In .NET custom formats ':' and '/' stand for the current culture's time and date
            // separators, so the output can differ from the literal pattern on other cultures.
            str = str.Replace("%TIME%", dt.ToString("HH:mm:ss"));
            str = str.Replace("%DATE%", dt.ToString("yyyy/MM/dd"));
            str = str.Replace("%FILENAME%", filename);
            str = str.Replace("%INPUT-FOLDER%", inputFolder);
            // Both output tokens are replaced with empty text.
            str = str.Replace("%OUTPUT-FOLDER%", "");
            str = str.Replace("%INPUT-PATH%", inputPath);
            str = str.Replace("%OUTPUT-PATH%", "");
            str = str.Replace("%TEMPLATE%", template);
            str = str.Replace("%LAYOUT%", layout);

            return str;
        }

        #region MDX Helper functions

        // get list of available templates
        public string[] Templates
        {
            get
            {
                // The list is built on first access and cached for the life of this object; files
                // added later are not seen. Directory.GetFiles throws if the folder does not
                // exist.
                if (mdxTemplates == null)
                {
                    List<string> mdxr = new List<string>();

                    // find all templates
                    foreach (string sfn in Directory.GetFiles(mdxPath))
                    {
                        // The extension check is lower-cased, so .PMX also counts; names are
                        // returned without folder or extension.
                        if (Path.GetExtension(sfn).ToLower() == ".pmx")
                        {
                            mdxr.Add(Path.GetFileNameWithoutExtension(sfn));
                        }
                    }

                    // complete
                    mdxTemplates = mdxr.ToArray();
                }

                return mdxTemplates;
            }
        }

        // check conditions only use sliders
        private bool TrimCondition(Dictionary<string, bool> tags, MdxCondition condition)
        {
            // Keeps only the parts of a condition tree that mention a field in tags (the sliding
            // fields), recursing into each child. A child stays when its Field is a key of tags or
            // when any descendant qualifies; kept nodes and their parent are marked Tagged. Tagged
            // is only set here, never cleared, so a node already tagged stays. Returns whether
            // anything under condition qualified.
            bool bIsNeeded = false;

            foreach (MdxCondition cond in condition.Conditions)
            {
                // check on field (filter sliding only), otherwise check child conditions
                if (tags.ContainsKey(cond.Field) || TrimCondition(tags, cond))
                {
                    bIsNeeded = true;
                    cond.Tagged = true;
                    condition.Tagged = true;
                }
            }

            // if not tagged remove
            List<MdxCondition> mcl = new List<MdxCondition>();
            foreach (MdxCondition cond in condition.Conditions)
            {
                if (cond.Tagged)
                {
                    mcl.Add(cond);
                }
            }
            // Removal is done by clearing and re-adding the tagged children, which keeps their
            // original order.
            condition.Clear();
            foreach (MdxCondition cond in mcl)
            {
                condition.AddCondition(cond);
            }

            return bIsNeeded;
        }

        // trim split
        private bool TrimSplit(MdxCondition condition, bool split)
        {
            // Prunes a condition tree to the leaves for one pass: with split true it keeps
            // Condition leaves whose Type contains S, with split false those whose Type contains
            // D. Children with any other name, such as AND or OR blocks, are tagged and kept whole
            // without being descended into. Returns whether a Condition child qualified.
            bool bIsNeeded = false;

            foreach (MdxCondition cond in condition.Conditions)
            {
                if (cond.Name == "Condition")
                {
                    // && binds tighter than ||, so this reads (split and S) or (not split and D)
                    // or a qualifying descendant.
                    if (split && cond.Type.Contains("S") || !split && cond.Type.Contains("D") || TrimSplit(cond, split))
                    {
                        bIsNeeded = true;
                        cond.Tagged = true;
                        condition.Tagged = true;
                    }
                }
                else
                {
                    cond.Tagged = true;
                }
            }

            // if not tagged remove
            List<MdxCondition> mcl = new List<MdxCondition>();
            foreach (MdxCondition cond in condition.Conditions)
            {
                if (cond.Tagged)
                {
                    mcl.Add(cond);
                }
            }
            condition.Clear();
            foreach (MdxCondition cond in mcl)
            {
                condition.AddCondition(cond);
            }

            return bIsNeeded;
        }

        /// <summary>
        /// load template for runner
        /// use template & layout
        /// </summary>
        public RunnerTemplate LoadRunnerTemplate(string templateName, string layoutName, string folder, ref string error)
        {
            // Returns null when the template file fails to load, with the message in error. If the
            // layout name is not found, the template is returned with only its names and barcode
            // data set, and no areas.
            RunnerTemplate rt = new RunnerTemplate(templateName, layoutName);

            // load XML
            MdxTemplate mdx = new MdxTemplate();
            string path = "";
            // With an empty folder the path stays empty and Load gets only the template name;
            // otherwise the file is folder\name.pmdx.
            if (folder.Length > 0)
            {
                path = folder + "\\" + templateName + ".pmdx";
            }
            error = mdx.Load(templateName, path);
            if (error.Length == 0)
            {
                mdx.UseDefault();

                // find layout
                MdxLayout layout = null;
                // Layout names compare exactly, case included; the first match is used.
                foreach (MdxLayout mdxl in mdx.Layouts)
                {
                    if (mdxl.Name == layoutName)
                    {
                        layout = mdxl;
                        break;
                    }
                }

                // get barcode details
                rt.BarcodeData = mdx.GetBarcodeData();

                if (layout != null)
                {
                    // go through all classes add to compare list
                    MdxField[] mdxfields = mdx.GetFields(true, false);
                    MdxField[] mdxstamps = mdx.GetFields(false, true);

                    // use these pls
                    Dictionary<MdxField, MdxFieldLayout> fields = new Dictionary<MdxField, MdxFieldLayout>();

                    foreach (MdxField fld in mdxfields)
                    {
                        // The layout area for each field is fetched once and kept in fields, so
                        // the loops below and the anchored-field search reuse it. Any field with
                        // SearchAnchor switches search anchoring on for the whole template.
                        MdxFieldLayout fl = layout.GetArea(fld.Name);

                        if (fl.SearchAnchor)
                        {
                            rt.Anchors.SearchAnchorage = true;
                        }

                        // fields is keyed by the MdxField object itself; Add throws if the same
                        // object appears twice across data fields and stamps.
                        fields.Add(fld, fl);
                    }
                    foreach (MdxField fld in mdxstamps)
                    {
                        MdxFieldLayout fl = layout.GetArea(fld.Name);
                        fields.Add(fld, fl);
                    }

                    // store once
                    List<Anchor> lAnchors = new List<Anchor>();

                    // assign main template parameters
                    rt.BottomGroup = layout.SlidingBottom * 25.4f;
                    // Template-wide settings are copied into rt; the position, OCR, tolerance and
                    // separator values among them are what the readers in this class consult.
                    rt.CertAlignement = mdx.CertAlignement;
                    rt.CertContactInfo = mdx.CertContactInfo;
                    rt.Certificate = mdx.Certificate;
                    rt.CertImage = mdx.CertImage;
                    rt.CertLocation = mdx.CertLocation;
                    rt.CertMode = mdx.CertMode;
                    rt.CertPage = mdx.CertPage;
                    rt.CertPerc = mdx.CertPerc;
                    rt.CertPosition = mdx.CertPosition;
                    rt.CertReason = mdx.CertReasson;
                    rt.CertSize = mdx.CertSize;
                    rt.CertVisible = mdx.CertVisible;
                    rt.Conditions = mdx.Condition;
                    // Both copies are taken before any trimming, so SplitConditions and
                    // GroupConditions start from the full tree; SplitConditions then keeps its S
                    // leaves and Conditions its D leaves.
                    rt.Conditions.CopyTo(rt.SplitConditions);
                    rt.Conditions.CopyTo(rt.GroupConditions);
                    TrimSplit(rt.SplitConditions, true);
                    TrimSplit(rt.Conditions, false);

                    // go through conditions
                    Dictionary<string, bool> tags = new Dictionary<string, bool>();

                    rt.CsvName = mdx.CsvName;
                    rt.DataFolder = mdx.DataFolder;
                    rt.DateFormat = mdx.DateFormat;
                    rt.TimeFormat = mdx.TimeFormat;
                    rt.SkipGroup = mdx.SkipGroup;
                    // 0 selects a point as decimal separator; any other value selects a comma.
                    // TrimField filters and parses numbers with this string.
                    rt.DecimalSeparator = mdx.DecimalSeparator == 0 ? @"." : @",";
                    rt.HorzPosition = (TemplatePosition)mdx.HorzPosition;
                    rt.IdxDelim = mdx.IdxDelim;
                    rt.IdxExt = mdx.IdxExt;
                    rt.IdxHeader = mdx.IdxHeader;
                    rt.IdxSep = mdx.IdxSep;
                    rt.IdxSyntax = mdx.IdxSyntax;
                    rt.MetaAuthor = mdx.MetaAuthor;
                    rt.MetaCreator = mdx.MetaCreator;
                    rt.MetaKeywords = mdx.MetaKeywords;
                    rt.MetaSubject = mdx.MetaSubject;
                    rt.MetaTitle = mdx.MetaTitle;
                    rt.MinHeight = mdx.MinHeight;
                    rt.OcrLanguage = mdx.OcrLanguage;
                    rt.OcrResolution = mdx.OcrResolution;
                    rt.OcrSettings = mdx.OcrSettings;
                    rt.OutputFolder = mdx.OutputFolder;
                    rt.MergeResult = mdx.MergeResult;
                    rt.FileName = mdx.FileName;
                    rt.OutputLink = mdx.OutputLink;
                    rt.OutputXml = mdx.OutputXml;
                    rt.White = mdx.White;
                    rt.Perc = mdx.Perc;
                    rt.OverlayPath = rt.OverlayPath;

                    rt.EMailSettings = mdx.EmailSettings;
                    rt.SendEmail = mdx.EmailSettings.EnableEmail;
                    rt.EmbedAll = mdx.EmailSettings.EmbedAll;

                    rt.SignDocument = mdx.SignDocument;
                    rt.Pdfa = mdx.Pdfa;

                    rt.SingleCsv = mdx.SingleCsv;
                    rt.SplitArea = mdx.SplitArea;
                    rt.SplitCount = mdx.SplitCount;
                    rt.SplitDocument = mdx.SplitDocument;
                    rt.RemoveBlank = mdx.RemoveBlank;
                    rt.CheckText = mdx.CheckText;
                    rt.RemovePages = mdx.RemovePages;
                    rt.Pages = mdx.Pages;
                    rt.SplitOnChange = mdx.SplitOnChange;
                    rt.SplitOnCondition = mdx.SplitOnCondition;
                    rt.SplitPages = mdx.SplitPages;
                    rt.StationeryMethod = mdx.StationeryMethod;
                    rt.StationeryPages = mdx.StationeryPages;
                    // 0 means no thousands separator (an empty string, which TrimField then
                    // skips), 1 a point and anything else a comma.
                    rt.ThousandsSeparator = mdx.ThousandsSeparator == 0 ? @"" : mdx.ThousandsSeparator == 1 ? @"." : @",";
                    rt.Tolerance = mdx.Tolerance;
                    rt.StopOnError = mdx.StopOnError;
                    rt.TopGroup = layout.SlidingTop * 25.4f;
                    rt.MultiStationery = mdx.MultiStationery;
                    rt.MultiStationaries = mdx.MultiStationaries;
                    rt.MultiError = mdx.MultiError;
                    rt.MultiIgnore = mdx.MultiIgnore;
                    rt.OverlayPath = mdx.OverlayPath;
                    rt.UnderlayPath = mdx.UnderlayPath;
                    rt.UseOverlay = mdx.UseOverlay;
                    rt.UseUnderlay = mdx.UseUnderlay;
                    rt.VertPosition = (TemplatePosition)mdx.VertPosition;
                    rt.KeepInfo = mdx.KeepInfo;
                    rt.KeepDate = mdx.KeepDate;

                    // initialize group
                    rt.GroupTop = 1000;
                    // GroupTop starts at 1000 and GroupBottom at 0 so the first sliding field sets
                    // both; the field loop keeps the smallest top and largest bottom in layout
                    // units, scaled by 25.4 after the loop. With no sliding fields they stay 1000
                    // and 0 before scaling.
                    rt.GroupBottom = 0;

                    rt.PageShifts = layout.PageShifts;

                    //now the fields
                    for (int i = 0; i < mdxfields.Length; i++)
                    {
                        // The index i in mdxfields becomes the area Id and the key for every
                        // per-field dictionary below, which is how TrimField and the readers find
                        // a field's settings from a.Id.
                        MdxField fld = mdxfields[i];

                        // Any sliding field marks the template as having a group; tags.Add throws
                        // if two sliding fields share a name.
                        if (fld.Sliding)
                        {
                            rt.DefineGroup = true;
                            tags.Add(fld.Name, fld.Sliding);
                        }

                        MdxFieldLayout fl = fields[fld];

                        RunnerArea area = new RunnerArea(i);
                        area.DefaultValue = fld.DefValue;
                        area.DefaultText = fl.Value;
                        area.Group = fld.Sliding;
                        // Layout pages are 1-based with 0 meaning no page: page 3 gives HasArea
                        // true and Page 2, page 0 gives HasArea false and Page -1, which GetText
                        // and MatchDelete treat as a constant.
                        area.HasArea = fl.Page > 0;
                        area.Name = fld.Name;
                        area.OcrSettings = mdx.OcrSettings;
                        area.Page = fl.Page - 1;
                        area.PageSize = fl.PageSize;
                        // Layout rectangles are scaled by 25.4 here; the anchor rectangle below
                        // gets the same scaling.
                        area.Rect = new RectangleF(fl.Rect.Left * 25.4f, fl.Rect.Top * 25.4f, fl.Rect.Width * 25.4f, fl.Rect.Height * 25.4f);
                        area.Regex = fld.Regex;
                        area.Resolution = mdx.OcrResolution;
                        area.AnchorRect = new RectangleF(fl.AnchorRect.Left * 25.4f, fl.AnchorRect.Top * 25.4f, fl.AnchorRect.Width * 25.4f, fl.AnchorRect.Height * 25.4f);
                        area.AnchorText = fl.AnchorText;
                        area.AnchorWild = fl.AnchorWild;
                        area.AnchorZoom = fl.AnchorZoom;
                        area.AnchorToler = fl.AnchorToler;
                        area.Distance = fl.AnchorDistance;
                        area.AnchorPerc = fl.AnchorPerc;
                        area.AnchorInst = fl.AnchorInst;

                        rt.AreaList.Add(area);

                        // Each of these Add calls uses i as key, which is unique per field, so
                        // every dictionary gets exactly one entry per data field.
                        rt.Allowed.Add(i, fld.Additional);
                        rt.BlockEnd.Add(i, fld.BlockEnd);
                        rt.BlockStart.Add(i, fld.BlockStart);
                        rt.IgnoreCase.Add(i, fld.IgnoreCase);
                        rt.Regex.Add(i, fld.Regex);
                        rt.Match.Add(i, fld.Match);
                        rt.RemoveSpaces.Add(i, fld.RemoveSpaces);
                        rt.RemoveZero.Add(i, fld.RemoveZero);
                        rt.Replace.Add(i, fld.Replace);
                        rt.Substring.Add(i, fld.Substring);
                        rt.SubstringFrom.Add(i, fld.SubstringFrom);
                        rt.SubstringTo.Add(i, fld.SubstringTo);
                        rt.TrimEnd.Add(i, fld.TrimEnd);
                        rt.TrimStart.Add(i, fld.TrimStart);
                        rt.Types.Add(i, fld.Type);
                        rt.DateIn.Add(i, fld.DateIn);
                        rt.DateOut.Add(i, fld.DateOut);

                        // build page sizes
                        if (fl.Page > 0)
                        {
                            // Reference sizes are keyed by the 1-based layout page; when several
                            // fields lie on one page the last field's size wins.
                            rt.PageSizes[fl.Page] = new SizeF(fl.PageSize.Width, fl.PageSize.Height);
                        }

                        // build search anchor
                        if (fl.SearchAnchor)
                        {
                            // Each search-anchor field gets its own Anchor record carrying the
                            // layout's anchor text and matching options plus its page filter.
                            Anchor anchor = new Anchor();

                            //defining anchor
                            anchor.Area = fld.Name;
                            anchor.Text = fl.AnchorText;
                            anchor.AnchorWild = fl.AnchorWild;
                            anchor.AnchorZoom = fl.AnchorZoom;
                            anchor.AnchorToler = fl.AnchorToler;
                            anchor.Distance = fl.AnchorDistance;
                            anchor.AnchorPerc = fl.AnchorPerc;
                            anchor.AnchorInst = fl.AnchorInst;
                            anchor.Pages = fl.Pages;

                            // Collects every data field whose layout names this field as its
                            // anchor; ApplyOffsets gives those fields the same offset as the
                            // anchor field on each page where it is found.
                            List<String> anchored = new List<String>();

                            // find anchored objects
                            for (int j = 0; j < mdxfields.Length; j++)
                            {
                                MdxField f2 = mdxfields[j];
                                MdxFieldLayout fl2 = fields[f2];

                                if (fl2.Anchor == fld.Name)
                                {
                                    anchored.Add(f2.Name);
                                }
                            }

                            // store shifted parameters
                            anchor.Anchored = anchored.ToArray();

                            // add to anchored
                            lAnchors.Add(anchor);
                        }

                        // Look for page anchor
                        if (fl.PageAnchor)
                        {
                            // Only one page anchor is kept: if several fields are marked, the last
                            // one in field order wins.
                            rt.Anchors.PageArea = fld.Name;
                            rt.Anchors.PageText = fl.AnchorText;
                            rt.Anchors.PageWild = fl.AnchorWild;
                            rt.Anchors.PageZoom = fl.AnchorZoom;
                            rt.Anchors.PageToler = fl.AnchorToler;
                            rt.Anchors.PageDistance = fl.AnchorDistance;
                            rt.Anchors.PagePerc = fl.AnchorPerc;
                            rt.Anchors.PageInst = fl.AnchorInst;
                        }

                        // grouped areas
                        if (fld.Sliding)
                        {
                            // Compared in unscaled layout units; the scaling happens after both
                            // loops.
                            if (fl.Rect.Top < rt.GroupTop)
                            {
                                rt.GroupTop = fl.Rect.Top;
                            }
                            if (fl.Rect.Bottom > rt.GroupBottom)
                            {
                                rt.GroupBottom = fl.Rect.Bottom;
                            }
                        }
                    }

                    //now the stamps
                    for (int i = 0; i < mdxstamps.Length; i++)
                    {
                        MdxField fld = mdxstamps[i];

                        // Stamp area ids restart at 0, so they can equal data-field ids; stamps go
                        // to StampList and only the rectangle is taken from the layout.
                        RunnerArea area = new RunnerArea(i);

                        area.StampName = fld.Name;
                        area.StampAlign = fld.StampAlign;
                        area.StampBarCode = fld.StampBarCode;
                        area.StampBold = fld.StampBold;
                        area.StampFont = fld.StampFont;
                        area.StampAngle = fld.StampAngle;
                        area.StampFontSize = fld.StampFontSize;
                        area.StampForeColor = fld.StampForeColor;
                        area.StampItalic = fld.StampItalic;
                        area.StampOutline = fld.StampOutline;
                        area.StampPages = fld.StampPages;
                        area.StampText = fld.StampText;
                        area.StampUnderline = fld.StampUnderline;
                        area.StampStrikeout = fld.StampStrikeout;
                        area.StampVertAlign = fld.StampVertAlign;

                        MdxFieldLayout fl = fields[fld];

                        area.Rect = new RectangleF(fl.Rect.Left * 25.4f, fl.Rect.Top * 25.4f, fl.Rect.Width * 25.4f, fl.Rect.Height * 25.4f);

                        rt.StampList.Add(area);
                    }

                    // Scaled once here, after all sliding fields have widened the bounds.
                    rt.GroupBottom *= 25.4f;
                    rt.GroupTop *= 25.4f;

                    // Page and search anchors are published together; TrimCondition then strips
                    // GroupConditions down to leaves about sliding fields, using the tags filled
                    // in the field loop.
                    rt.Anchors.SearchAnchors = lAnchors.ToArray();

                    // delete tags from group conditions
                    TrimCondition(tags, rt.GroupConditions);
                    rt.PageShifts = layout.PageShifts;
                }
            }
            else
            {
                // A failed Load returns null, so callers check the result and read error.
                return null;
            }

            return rt;
        }

        // convert XML to MDX condition
        private void LoadConditions(XmlElement el, MdxCondition cond)
        {
            // Turns XML children into condition nodes: Condition elements become leaves built from
            // their type, text, pages and area attributes, and any other element becomes a block
            // whose name is the element name upper-cased, e.g. <or> becomes OR, filled
            // recursively.
            foreach (XmlNode node in el.ChildNodes)
            {
                XmlElement cEl = node as XmlElement;

                if (cEl.Name == "Condition")
                {
                    // wildcards and toler are true only for the exact value yes; distance defaults
                    // to 2, and int.Parse throws on a non-numeric value.
                    bool wild = false;
                    if (cEl.HasAttribute("wildcards"))
                    {
                        if (cEl.Attributes["wildcards"].Value == "yes")
                        {
                            wild = true;
                        }
                    }
                    string layout = "";
                    if (cEl.HasAttribute("layout"))
                    {
                        layout = cEl.Attributes["layout"].Value;
                    }
                    // tolerance
                    bool toler = false;
                    int distance = 2;
                    if (cEl.HasAttribute("toler"))
                    {
                        toler = (cEl.Attributes["toler"].Value == "yes");
                    }
                    if (cEl.HasAttribute("distance"))
                    {
                        distance = int.Parse(cEl.Attributes["distance"].Value);
                    }

                    cond.AddCondition(new MdxCondition(cEl.Attributes["type"].Value, "Condition",
                        cEl.Attributes["text"].Value, cEl.Attributes["pages"].Value, cEl.Attributes["area"].Value, wild, layout, toler, distance));
                }
                else
                {
                    // create condition block
                    MdxCondition sub = new MdxCondition("", cEl.Name.ToUpper(), "", "", "", false, "", false, 2);
                    // Blocks carry empty type, text, pages and area, no wildcards and the default
                    // distance, and are added to the parent before their children are loaded.
                    cond.AddCondition(sub);
                    LoadConditions(cEl, sub);
                }
            }
        }

        // get text from area (used for barcodes)
        public string GetText(VintaPlugin.VintaEngine mdxText, string area, VintaPlugin.PageSize pageSize, int page, RunnerTemplate rt)
        {
            // Returns the text of the first area with the given name, read from page with hidden
            // text included and the template's own height, language and resolution settings, or an
            // empty string when no area has that name.
            string result = "";

            foreach (RunnerArea a in rt.AreaList)
            {
                if (a.Name == area)
                {
                    // A negative template page means the area has no region; its DefaultText is
                    // returned as is, without Substitute.
                    if (a.Page < 0)
                    {
                        result = a.DefaultText;
                    }
                    else
                    {
                        float xAdjust = 0;
                        float yAdjust = 0;

                        // The reference size is looked up by the requested page, and no page
                        // shifts apply.
                        if (rt.PageSizes.ContainsKey(page + 1))
                        {
                            SizeF storedSize = pageSize.Size;
                            SizeF refSize = rt.PageSizes[page + 1];

                            xAdjust = storedSize.Width - refSize.Width;
                            yAdjust = storedSize.Height - refSize.Height;
                        }

                        if (rt.HorzPosition == TemplatePosition.near)
                        {
                            xAdjust = 0;
                        }
                        if (rt.HorzPosition == TemplatePosition.center)
                        {
                            xAdjust /= 2;
                        }
                        if (rt.VertPosition == TemplatePosition.near)
                        {
                            yAdjust = 0;
                        }
                        if (rt.VertPosition == TemplatePosition.center)
                        {
                            yAdjust /= 2;
                        }

                        RectangleF rf = a.Rect;
                        rf.Offset(xAdjust, yAdjust);
                        rf = OffsetZoom(rf, a.GetOffset(page), a.GetZoom(page), a.GetCenter(page));

                        // get text from existing text
                        result = mdxText.GetText(page, rf, true, rt.MinHeight, rt.OcrLanguage, a.OcrSettings, rt.Confidence, rt.OcrResolution, rt.Types[a.Id] == MdxFieldType.barcode ? rt.BarcodeData.Barcodes[a.Name].ToArray() : null);
                        result = result.Trim();
                        // Runs of spaces are collapsed to single spaces, e.g. 'A   B' becomes 'A
                        // B'; the result is trimmed but not passed through TrimField.
                        while (result.Contains("  "))
                        {
                            result = result.Replace("  ", " ");
                        }
                    }
                    break;
                }
            }

            return result.Trim();
        }

        // check condition text
        public string MatchCondition(List<RunnerArea> areaList, VintaPlugin.VintaEngine mdxText, MdxCondition cond, VintaPlugin.PageSize[] pageSizes, RunnerTemplate rt, bool includeHidden, float minHeight, float yShift, int forcedPage, int thisPage, string kind, string layout)
        {
            // Evaluates a condition tree and returns an empty string on a match,
            // Resources.condMatch when nothing matched, and other messages for a null condition,
            // missing page sizes, an empty page list or a bad page range. Callers test for the
            // empty string.
            if (cond == null)
            {
                return Resources.condErr;
            }
            // A Root node evaluates only its first child; a Root without children counts as a
            // match.
            if (cond.Name == "Root")
            {
                if (cond.Conditions.Length == 0)
                {
                    return "";
                }
                return MatchCondition(areaList, mdxText, cond.Conditions[0], pageSizes, rt, includeHidden, minHeight, yShift, forcedPage, thisPage, kind, layout);
            }
            if (pageSizes == null)
            {
                return Resources.cannotRead;
            }
            // OR this
            if (cond.Name == "OR")
            {
                // OR returns on the first matching child. A plain no-match is skipped so later
                // children are tried, but any other message stops the loop and is returned.
                // Example: children giving condMatch, outOfRange, "" yield outOfRange.
                string error = Resources.condMatch;
                foreach (MdxCondition child in cond.Conditions)
                {
                    string err = MatchCondition(areaList, mdxText, child, pageSizes, rt, includeHidden, minHeight, yShift, forcedPage, thisPage, kind, layout);
                    if (err == "")
                    {
                        return "";
                    }
                    if (err != Resources.condMatch)
                    {
                        error = err;
                        break;
                    }
                }
                return error;
            }
            // AND this
            if (cond.Name == "AND")
            {
                // AND needs every child to match and returns the first non-empty result; an AND
                // with no children matches.
                foreach (MdxCondition child in cond.Conditions)
                {
                    string err = MatchCondition(areaList, mdxText, child, pageSizes, rt, includeHidden, minHeight, yShift, forcedPage, thisPage, kind, layout);
                    if (err != "")
                    {
                        return err;
                    }
                }
                return "";
            }

            // fail if wrong layout
            if (cond.Layout.Length > 0)
            {
                // A leaf bound to a layout fails as a plain no-match under a different layout, so
                // an enclosing OR moves on.
                if (layout != cond.Layout)
                {
                    return Resources.condMatch;
                }
            }

            // get pages
            List<RunnerPair> pageRanges = new List<RunnerPair>();

            // A given thisPage limits the check to that page, written as a 1-based range such as
            // 3-3 for page index 2; the condition's own pages are ignored.
            if (thisPage >= 0)
            {
                RunnerPair rp = new RunnerPair();
                rp.SetPair((thisPage + 1).ToString() + "-" + (thisPage + 1).ToString());
                pageRanges.Add(rp);
            }
            else
            {
                // Pages may be separated by commas or semicolons.
                string[] pages = cond.Pages.Split(",;".ToCharArray());
                // An empty page list falls back to the page of the area named in Field, as 1-based
                // text; the first area with that name is used.
                if (pages[0].Length == 0 && cond.Field.Length > 0)
                {
                    // allow for area pages (sliding)
                    foreach (RunnerArea area in areaList)
                    {
                        if (area.Name == cond.Field)
                        {
                            pages = new string[1];
                            pages[0] = (area.Page + 1).ToString();
                            break;
                        }
                    }
                }

                // Still no pages after the fallback ends evaluation with a plain message rather
                // than a resource string.
                if (pages[0].Length == 0)
                {
                    return "no page selected";
                }

                for (int i = 0; i < pages.Length; i++)
                {
                    // $ stands for the page count: with 5 pages, 2-$ becomes 2-5.
                    pages[i] = pages[i].Replace("$", pageSizes.Length.ToString());
                }

                foreach (string ps in pages)
                {
                    RunnerPair rp = new RunnerPair();
                    // Any entry RunnerPair cannot parse makes the whole condition fail with
                    // outOfRange.
                    if (!rp.SetPair(ps))
                    {
                        return Resources.outOfRange;
                    }
                    pageRanges.Add(rp);
                }
            }

            // check our type
            bool tok = false;
            // The leaf applies when its Type shares at least one letter with kind, ignoring case.
            // Example: Type DS with kind d matches, Type R with kind D does not.
            foreach (char cc in cond.Type.ToLower().ToCharArray())
            {
                foreach (char cc2 in kind.ToLower().ToCharArray())
                {
                    if (cc == cc2)
                    {
                        tok = true;
                        break;
                    }
                }
                if (tok)
                {
                    break;
                }
            }
            if (!tok)
            {
                return Resources.condMatch;
            }

            // go through all pages
            for (int i = 0; i < pageSizes.Length; i++)
            {
                // Pages are walked by zero-based index and tested against each range with Check;
                // with thisPage set only that index is visited.
                if (thisPage >= 0 && i != thisPage)
                {
                    continue;
                }
                foreach (RunnerPair rp in pageRanges)
                {
                    if (rp.Check(i))
                    {
                        // A non-negative forcedPage further restricts the match to that one page.
                        if (forcedPage < 0 || i == forcedPage)
                        {
                            // A whole-page condition searches the text of each page in range.
                            if (cond.Field == "<PAGE>")
                            {
                                // check page text
                                bool barc = false;
                                foreach (RunnerArea a in areaList)
                                {
                                    if (cond.Field == a.Name)
                                    {
                                        barc = rt.Types[a.Id] == MdxFieldType.barcode;
                                    }
                                }

                                // The whole page is read; a barcode list under the <PAGE> key is
                                // passed only if some area is itself named <PAGE> with barcode
                                // type. Both texts are lower-cased, so page matches ignore case.
                                string pageText = mdxText.GetText(i, new RectangleF(new PointF(0, 0), pageSizes[i].Size), includeHidden, minHeight, rt.OcrLanguage, rt.OcrSettings, rt.Confidence, rt.OcrResolution, barc ? rt.BarcodeData.Barcodes["<PAGE>"].ToArray() : null);
                                string condText = cond.Text.ToLower();

                                pageText = pageText.ToLower();

                                if (cond.Toler)
                                {
                                    // With tolerance on, IndexOf within the allowed distance
                                    // decides; otherwise MatchText must return more than 0. A miss
                                    // moves on to the next range or page.
                                    if (VintaEngine.IndexOf(pageText, condText, cond.Distance) >= 0)
                                    {
                                        return "";
                                    }
                                }
                                else
                                {
                                    if (VintaEngine.MatchText(pageText, condText, cond.Wild, cond.Toler, cond.Distance) > 0)
                                    {
                                        return "";
                                    }
                                }
                                continue;
                            }
                            // Same page-size shift as in GetResult, computed for page i; yShift is
                            // added afterwards so a sliding group can be tested at its current
                            // position.
                            float xAdjust = 0;
                            float yAdjust = 0;

                            if (rt.PageSizes.ContainsKey(i + 1))
                            {
                                SizeF storedSize = pageSizes[i].Size;
                                SizeF refSize = rt.PageSizes[i + 1];

                                xAdjust = storedSize.Width - refSize.Width;
                                yAdjust = storedSize.Height - refSize.Height;
                            }


                            if (rt.HorzPosition == TemplatePosition.near)
                            {
                                xAdjust = 0;
                            }
                            if (rt.HorzPosition == TemplatePosition.center)
                            {
                                xAdjust /= 2;
                            }
                            if (rt.VertPosition == TemplatePosition.near)
                            {
                                yAdjust = 0;
                            }
                            if (rt.VertPosition == TemplatePosition.center)
                            {
                                yAdjust /= 2;
                            }

                            // Every area with the field's name is tried; the first whose cleaned
                            // text matches ends the search with a match.
                            foreach (RunnerArea area in areaList)
                            {
                                if (cond.Field == area.Name)
                                {
                                    // get rectangle for area size
                                    RectangleF rf = area.Rect;
                                    rf.Offset(xAdjust, yAdjust + yShift);
                                    rf = OffsetZoom(rf, area.GetOffset(i), area.GetZoom(i), area.GetCenter(i));

                                    // get text from rectangle
                                    string areaText = mdxText.GetText(i, rf, includeHidden, minHeight, rt.OcrLanguage, area.OcrSettings, rt.Confidence,
                                        rt.OcrResolution, rt.Types[area.Id] == MdxFieldType.barcode ? rt.BarcodeData.Barcodes[area.Name].ToArray() : null).Trim();
                                    // The read text goes through TrimField before comparison, so
                                    // the condition text is matched against the cleaned value, not
                                    // the raw text.
                                    areaText = TrimField(areaText, rt, area);

                                    // compare text in area with condition text using wildcards and tolerance
                                    string condText = cond.Text.Trim();

                                    // match case setting
                                    if (rt.IgnoreCase[area.Id])
                                    {
                                        // Case folding follows the field's IgnoreCase setting;
                                        // otherwise the condition text is only trimmed.
                                        areaText = areaText.ToLower();
                                        condText = condText.ToLower();
                                    }

                                    // compare text
                                    if (VintaEngine.MatchText(areaText, condText, cond.Wild, cond.Toler, cond.Distance) > 0)
                                    {
                                        return "";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no page and no range produced a match.
            return Resources.condMatch;
        }

        // check delete condition
        public bool MatchDelete(List<RunnerArea> areaList, VintaPlugin.VintaEngine mdxText, MdxCondition cond, VintaPlugin.PageSize pageSize, RunnerTemplate rt, int page, bool before)
        {
            // Decides whether one page matches a page-removal condition, returning true on a match
            // and false otherwise, including for a null tree.
            if (cond == null)
            {
                return false;
            }
            // As in MatchCondition, a Root node is decided by its first child only, and an empty
            // Root matches nothing.
            if (cond.Name == "Root")
            {
                if (cond.Conditions.Length == 0)
                {
                    return false;
                }
                return MatchDelete(areaList, mdxText, cond.Conditions[0], pageSize, rt, page, before);
            }

            // OR this
            if (cond.Name == "OR")
            {
                // An OR returns true as soon as one child matches.
                foreach (MdxCondition child in cond.Conditions)
                {
                    if (MatchDelete(areaList, mdxText, child, pageSize, rt, page, before))
                    {
                        return true;
                    }
                }
            }
            // AND this
            if (cond.Name == "AND")
            {
                // An AND is true only if it has children and all of them match; an empty AND is
                // false, unlike in MatchCondition.
                foreach (MdxCondition child in cond.Conditions)
                {
                    if (!MatchDelete(areaList, mdxText, child, pageSize, rt, page, before))
                    {
                        return false;
                    }
                }
                return cond.Conditions.Length > 0;
            }

            // filter for kind
            if (!cond.Type.Contains("R"))
            {
                // Only leaves whose Type contains R take part in page removal.
                return false;
            }
            // B in the Type marks a leaf for the before pass: with before true only B leaves
            // count, with before false only leaves without B. Example: RB is checked only when
            // before is true, R only when it is false.
            if (before && !cond.Type.Contains("B"))
            {
                return false;
            }
            if (!before && cond.Type.Contains("B"))
            {
                return false;
            }

            // check page
            if (cond.Field == "<PAGE>")
            {
                // get text from existing text 
                string pageText = mdxText.GetText(page, new RectangleF(new PointF(0, 0), pageSize.Size), false, 1f, rt.OcrLanguage, rt.OcrSettings, rt.Confidence, rt.OcrResolution, null);

                // compare text in page with condition text using wildcards and tolerance
                string condText = cond.Text.Trim();

                // NO MATCH CASE SETTING FOR PAGE

                pageText = pageText.ToLower();
                condText = condText.ToLower();

                // compare text
                if (cond.Toler)
                {
                    // The page was read without hidden text, with minimum height 1 and no barcode
                    // list; with tolerance on, IndexOf within Distance decides, otherwise
                    // MatchText must exceed 0.
                    if (VintaEngine.IndexOf(pageText, condText, cond.Distance) >= 0)
                    {
                        return true;
                    }
                }
                else
                {
                    if (VintaEngine.MatchText(pageText, condText, cond.Wild, cond.Toler, cond.Distance) > 0)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // find area
                RunnerArea area = null;

                // The first area named by Field is used; its DefaultText serves when it has no
                // template page.
                foreach (RunnerArea a in areaList)
                {
                    if (cond.Field == a.Name)
                    {
                        area = a;
                        break;
                    }
                }

                // build page sizes
                SizeF storedSize = pageSize.Size;

                // get text
                string areaText = area.DefaultText;

                if (area.Page >= 0)
                {
                    float xAdjust = 0;
                    float yAdjust = 0;

                    // The shift is computed from the area's own template page against this page's
                    // size; with no reference size it stays zero.
                    if (rt.PageSizes.ContainsKey(area.Page + 1))
                    {
                        SizeF refSize = rt.PageSizes[area.Page + 1];

                        xAdjust = storedSize.Width - refSize.Width;
                        yAdjust = storedSize.Height - refSize.Height;

                        if (rt.HorzPosition == TemplatePosition.near)
                        {
                            xAdjust = 0;
                        }
                        if (rt.HorzPosition == TemplatePosition.center)
                        {
                            xAdjust /= 2;
                        }
                        if (rt.VertPosition == TemplatePosition.near)
                        {
                            yAdjust = 0;
                        }
                        if (rt.VertPosition == TemplatePosition.center)
                        {
                            yAdjust /= 2;
                        }
                    }

                    RectangleF rf = area.Rect;
                    rf.Offset(xAdjust, yAdjust);
                    rf = OffsetZoom(rf, area.GetOffset(page), area.GetZoom(page), area.GetCenter(page));

                    // get text from existing text
                    areaText = mdxText.GetText(page, rf, false, 1f, rt.OcrLanguage, area.OcrSettings, rt.Confidence, rt.OcrResolution, rt.Types[area.Id] == MdxFieldType.barcode ? rt.BarcodeData.Barcodes[area.Name].ToArray() : null).Trim();
                }
                areaText = TrimField(areaText, rt, area);

                // An empty cleaned value never matches, so a blank area cannot trigger removal
                // even with a wildcard pattern.
                if (areaText.Length == 0)
                {
                    return false;
                }

                // compare text in area with condition text using wildcards and tolerance
                string condText = cond.Text.Trim();

                // match case setting
                if (rt.IgnoreCase[area.Id])
                {
                    areaText = areaText.ToLower();
                    condText = condText.ToLower();
                }

                // compare text
                if (VintaEngine.MatchText(areaText, condText, cond.Wild, cond.Toler, cond.Distance) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        // rotate a rectangle to landscape if necessary
        public RectangleF Rotate(VintaPlugin.PageSize pageSize, RectangleF rect)
        {
            // Maps a template rectangle onto a page reported as rotated by 90, 180 or 270; any
            // other rotation returns it unchanged.
            RectangleF rf1 = rect;
            // Example for 90: page Size 200 x 300 and rect X 10, Y 20, W 30, H 40 give X =
            // 300-20-40 = 240, Y = 10, W 40, H 30.
            if (pageSize.Rotation == 90)
            {
                rf1.X = pageSize.Size.Height - rect.Y - rect.Height;
                rf1.Y = rect.X;
                rf1.Width = rect.Height;
                rf1.Height = rect.Width;
            }
            // 180 mirrors both axes and keeps the size: with the page above, X = 200-10-30 = 160
            // and Y = 300-20-40 = 240.
            if (pageSize.Rotation == 180)
            {
                rf1.X = pageSize.Size.Width - rect.X - rect.Width;
                rf1.Y = pageSize.Size.Height - rect.Y - rect.Height;
            }
            // 270 with the same values gives X = 20 and Y = 200-10-30 = 160, with width and height
            // swapped.
            if (pageSize.Rotation == 270)
            {
                rf1.X = rect.Y;
                rf1.Y = pageSize.Size.Width - rect.X - rect.Width;
                rf1.Width = rect.Height;
                rf1.Height = rect.Width;
            }
            return rf1;
        }

        // apply anchor offsets
        public void ApplyOffsets(VintaPlugin.VintaEngine mdxText, RunnerTemplate rt, VintaPlugin.PageSize[] pageSizes)
        {
            // clear any defined offsets
            foreach (RunnerArea area in rt.AreaList)
            {
                // Offsets from an earlier document are cleared first, so pages where no anchor is
                // found below keep no offset.
                area.ClearOffsets();
            }
            foreach (RunnerArea area in rt.StampList)
            {
                area.ClearOffsets();
            }

            // setting page anchors here

            // build cache
            Dictionary<string, RunnerArea> cache = new Dictionary<string, RunnerArea>();
            // Lookup by area name; Add throws if two areas share a name.
            foreach (RunnerArea area in rt.AreaList)
            {
                cache.Add(area.Name, area);
            }

            // page anchor
            if (rt.Anchors.PageArea != null && rt.Anchors.PageArea.Length > 0)
            {
                foreach (RunnerArea area in rt.AreaList)
                {
                    if (area.Name == rt.Anchors.PageArea)
                    {
                        RunnerArea ra = cache[area.Name];
                        // Pages are searched in order from the first; the anchor rectangle is
                        // rotated to match each page.
                        for (int i = 0; i < pageSizes.Length; i++)
                        {
                            RectangleF rf = ra.AnchorRect;

                            // find anchor - rotate if necessary!
                            RectangleF rf2 = mdxText.GetRectangle(rt.Anchors.PageText.Trim(), i, pageSizes[i].Size,
                                Rotate(pageSizes[i], rf), rt.MinHeight, rt.OcrLanguage, rt.OcrSettings, rt.Confidence, rt.OcrResolution,
                                rt.Anchors.PageWild, area.AnchorToler, area.Distance, 0);

                            // stop at the first page without the anchor
                            if (rf2.IsEmpty)
                            {
                                break;
                            }

                            // The offset is the distance between the centers of the found and the
                            // template anchor rectangles. Example: template center (50, 20) and
                            // found center (53, 18) give (3, -2).
                            PointF pToZero = new PointF(rf2.Left + rf2.Width / 2 - rf.Left - rf.Width / 2, rf2.Top + rf2.Height / 2 - rf.Top - rf.Height / 2);
                            // Zoom is the width ratio found/template, e.g. 24/20 = 1.2, but it is
                            // reset to 1 unless the area enables AnchorZoom. The center passed on
                            // is the found rectangle's middle.
                            float zoomToZero = rf2.Width / rf.Width;
                            PointF centerToZero = new PointF(rf2.Left + rf2.Width / 2, rf2.Top + rf2.Height / 2);

                            if (!ra.AnchorZoom)
                            {
                                zoomToZero = 1;
                            }

                            // set offsets
                            foreach (RunnerArea area2 in rt.AreaList)
                            {
                                // A page anchor moves every data area and every stamp on that page
                                // by the same amount.
                                area2.SetOffset(i, pToZero, zoomToZero, centerToZero);
                            }
                            foreach (RunnerArea area2 in rt.StampList)
                            {
                                area2.SetOffset(i, pToZero, zoomToZero, centerToZero);
                            }
                        }
                    }
                }
            }

            // separate anchors
            if (rt.Anchors.SearchAnchorage && rt.Anchors.SearchAnchors.Length > 0)
            {
                foreach (Anchor anchor in rt.Anchors.SearchAnchors)
                {
                    // Areas with a regex are skipped, and so are anchors with blank text or areas
                    // without an anchor rectangle.
                    RunnerArea ar = cache[anchor.Area];

                    // get text if not searching by location
                    if (ar.Regex.Length > 0)
                    {
                        continue;
                    }

                    if (anchor.Text.Trim().Length > 0)
                    {
                        // search only in this area
                        RectangleF search = ar.AnchorRect;
                        // Only pages selected by the anchor's page filter are searched, with $
                        // replaced by the page count.
                        if (!search.IsEmpty)
                        {
                            for (int i = 0; i < pageSizes.Length; i++)
                            {
                                // check page is on this one
                                if (ZalvoVelHelper.CheckPage(i + 1, anchor.Pages.Replace("$", pageSizes.Length.ToString())))
                                {
                                    // AnchorInst is passed through to GetRectangle; a width of 0
                                    // in the result is taken as not found.
                                    RectangleF rf = mdxText.GetRectangle(anchor.Text.Trim(), i, pageSizes[i].Size,
                                        Rotate(pageSizes[i], search), rt.MinHeight, rt.OcrLanguage, rt.OcrSettings, rt.Confidence,
                                        rt.OcrResolution, anchor.AnchorWild, anchor.AnchorToler, anchor.Distance, anchor.AnchorInst);

                                    if (rf.Width > 0)
                                    {
                                        // Offset and zoom are computed as for the page anchor, but
                                        // the center passed on is the template search rectangle's
                                        // middle, not the found one.
                                        PointF pToZero = new PointF(rf.Left + rf.Width / 2 - search.Left - search.Width / 2, rf.Top + rf.Height / 2 - search.Top - search.Height / 2);
                                        float zoomToZero = rf.Width / search.Width;
                                        PointF centerToZeroOrigin = new PointF(search.Left + search.Width / 2, search.Top + search.Height / 2);

                                        if (!ar.AnchorZoom)
                                        {
                                            zoomToZero = 1;
                                        }

                                        // set offsets
                                        cache[anchor.Area].SetOffset(i, pToZero, zoomToZero, centerToZeroOrigin);

                                        // iterate through any subordinate anchors
                                        foreach (string anchored in anchor.Anchored)
                                        {
                                            // Fields listed as anchored to this one get the same
                                            // offset, zoom and center on this page.
                                            cache[anchored].SetOffset(i, pToZero, zoomToZero, centerToZeroOrigin);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // get trimmed field
        public string TrimField(string str, RunnerTemplate rt, RunnerArea a)
        {
            // Cleans a raw value by the field's settings in a fixed order: regex or space
            // collapsing, replacements, space removal, trims, type-based character filter,
            // leading-zero removal, date or number validation, then substring. Empty input returns
            // empty at once.
            if (str.Length == 0)
            {
                return "";
            }

            // get the type
            MdxFieldType type = 0;
            // Each setting is read by area Id with a default (type 0, empty strings, false, no
            // replacements) when the Id has no entry.
            if (rt.Types.ContainsKey(a.Id))
            {
                type = rt.Types[a.Id];
            }

            // get allowed
            string allowed = "";
            if (rt.Allowed.ContainsKey(a.Id))
            {
                allowed = rt.Allowed[a.Id];
            }

            // get regex
            string regex = "";
            if (rt.Regex.ContainsKey(a.Id))
            {
                regex = rt.Regex[a.Id];
            }
            int match = 0;
            if (rt.Match.ContainsKey(a.Id))
            {
                match = rt.Match[a.Id];
            }

            // get trim-start
            string trimStart = "";
            if (rt.TrimStart.ContainsKey(a.Id))
            {
                trimStart = rt.TrimStart[a.Id];
            }
            string trimEnd = "";
            if (rt.TrimEnd.ContainsKey(a.Id))
            {
                trimEnd = rt.TrimEnd[a.Id];
            }
            bool blockStart = false;
            if (rt.BlockStart.ContainsKey(a.Id))
            {
                blockStart = rt.BlockStart[a.Id];
            }
            bool blockEnd = false;
            if (rt.BlockEnd.ContainsKey(a.Id))
            {
                blockEnd = rt.BlockEnd[a.Id];
            }
            bool ignoreCase = false;
            if (rt.IgnoreCase.ContainsKey(a.Id))
            {
                ignoreCase = rt.IgnoreCase[a.Id];
            }
            bool removeZero = false;
            if (rt.RemoveZero.ContainsKey(a.Id))
            {
                removeZero = rt.RemoveZero[a.Id];
            }
            bool rs = false;
            if (rt.RemoveSpaces.ContainsKey(a.Id))
            {
                rs = rt.RemoveSpaces[a.Id];
            }
            Dictionary<string, string> replacements = new Dictionary<string, string>();
            if (rt.Replace.ContainsKey(a.Id))
            {
                replacements = rt.Replace[a.Id];
            }

            // do regex and RS
            if (regex.Length > 0)
            {
                string tr = "";
                // The pattern is compiled on every call; when a regex is set it decides the whole
                // value and the space collapsing below is skipped.
                Regex r = new Regex(regex);
                // Match 0 picks the longest match, the earliest among equal lengths; match n picks
                // the n-th match counting from 1. Example: \d+ on 'ab 12 345 6' gives 345 for 0
                // and 6 for 3. No match, or fewer than n, leaves an empty value.
                if (match == 0)
                {
                    foreach (Match mm in r.Matches(str))
                    {
                        if (tr.Length < mm.Value.Length)
                        {
                            tr = mm.Value;
                        }
                    }
                }
                else
                {
                    foreach (Match mm in r.Matches(str))
                    {
                        match--;
                        if (match == 0)
                        {
                            tr = mm.Value;
                            break;
                        }
                    }
                }
                str = tr;
            }
            else
            {
                // Without a regex the value is trimmed and runs of spaces collapsed to one.
                str = str.Trim();
                while (str.Contains("  "))
                {
                    str = str.Replace("  ", " ");
                }
            }

            // do replacements
            foreach (string s in replacements.Keys)
            {
                // Replacements run in dictionary enumeration order, each on the result of the
                // previous one.
                str = str.Replace(s, replacements[s]);
            }

            //removing all spaces (removespace)
            if (rs)
            {
                // RemoveSpaces drops every space character, but not tabs or other whitespace.
                while (str.IndexOf(' ') >= 0)
                {
                    str = str.Replace(" ", "");
                }
            }

            // do substring
            bool sub = false;
            int sub1 = 0;
            int sub2 = 0;
            // Substring bounds are read now and applied last, after type checks.
            if (rt.Substring.ContainsKey(a.Id))
            {
                sub = rt.Substring[a.Id];
                sub1 = rt.SubstringFrom[a.Id];
                sub2 = rt.SubstringTo[a.Id];
            }

            // check dates
            string dformat = "";
            string doformat = "";

            // process by type
            if (type == MdxFieldType.datetime)
            {
                // filter out any incorrect date for parsing
                dformat = rt.DateIn[a.Id].Trim();
                doformat = rt.DateOut[a.Id].Trim();
                // Date patterns may be written with YYYY, mm and DD; they become .NET's yyyy, MM
                // and dd, e.g. DD/mm/YYYY becomes dd/MM/yyyy. This happens only when both input
                // and output patterns are set.
                if (dformat.Length > 0 && doformat.Length > 0)
                {
                    dformat = dformat.Replace(@"YYYY", @"yyyy");
                    dformat = dformat.Replace(@"mm", @"MM");
                    dformat = dformat.Replace(@"DD", @"dd");
                    doformat = doformat.Replace(@"YYYY", @"yyyy");
                    doformat = doformat.Replace(@"mm", @"MM");
                    doformat = doformat.Replace(@"DD", @"dd");
                }
                // For dates the allowed characters are replaced by the input pattern without its
                // tokens plus digits: dd/MM/yyyy gives //0123456789, so only separators and digits
                // survive the filter below.
                allowed = dformat;
                allowed = allowed.Replace(@"yyyy", "");
                allowed = allowed.Replace(@"MM", "");
                allowed = allowed.Replace(@"dd", "");
                allowed += "0123456789";
            }

            // trim start
            if (trimStart.Length > 0)
            {
                // Block mode removes trimStart once as an exact prefix, honouring IgnoreCase, and
                // only if the value is longer than it. Example: No. on No.123 gives 123, but a
                // value of just No. is kept.
                if (blockStart)
                {
                    if (str.Length > trimStart.Length)
                    {
                        bool found = false;
                        if (ignoreCase)
                        {
                            if (trimStart.ToLower() == str.Substring(0, trimStart.Length).ToLower())
                            {
                                found = true;
                            }
                        }
                        else
                        {
                            if (trimStart == str.Substring(0, trimStart.Length))
                            {
                                found = true;
                            }
                        }
                        if (found)
                        {
                            str = str.Substring(trimStart.Length);
                        }
                    }
                }
                else
                {
                    // Character mode strips any leading characters found in trimStart: #: on #:#12
                    // gives 12.
                    str = str.TrimStart(trimStart.ToCharArray());
                }
            }

            // trim end
            if (trimEnd.Length > 0)
            {
                if (blockEnd)
                {
                    // Block mode removes trimEnd once as an exact suffix, under the same length
                    // and case rules as the prefix.
                    if (str.Length > trimEnd.Length)
                    {
                        bool found = false;
                        if (ignoreCase)
                        {
                            if (trimEnd.ToLower() == str.Substring(str.Length - trimEnd.Length).ToLower())
                            {
                                found = true;
                            }
                        }
                        else
                        {
                            if (trimEnd == str.Substring(str.Length - trimEnd.Length))
                            {
                                found = true;
                            }
                        }
                        if (found)
                        {
                            str = str.Substring(0, str.Length - trimEnd.Length);
                        }
                    }
                }
                else
                {
                    // Character mode strips trailing characters in the set, e.g. '.-' turns 12.-
                    // into 12.
                    str = str.TrimEnd(trimEnd.ToCharArray());
                }
            }

            // remove spaces for numbers
            if (type == MdxFieldType.number)
            {
                // Number fields lose all spaces before filtering, so 1 234 becomes 1234.
                str = str.Replace(" ", "");
            }

            // remove any disallowed characters
            if (type != MdxFieldType.none && type != MdxFieldType.barcode)
            {
                // Fields typed none or barcode skip filtering; other types keep characters from
                // allowed plus digits for number and alphanum, the first character of each
                // separator for number, and letters for alpha and alphanum.
                string res = "";
                foreach (char c in str)
                {
                    if (allowed.IndexOf(c) >= 0)
                    {
                        res += c.ToString();
                        continue;
                    }

                    // Example for number with decimal ',' and thousands '.': €1.234,50 keeps
                    // 1.234,50 unless allowed lists the currency sign.
                    if (type == MdxFieldType.number || type == MdxFieldType.alphanum)
                    {
                        if (Char.IsDigit(c))
                        {
                            res += c.ToString();
                            continue;
                        }
                        if (type == MdxFieldType.number)
                        {
                            if (rt.ThousandsSeparator.Length > 0 && c == rt.ThousandsSeparator[0])
                            {
                                res += c.ToString();
                                continue;
                            }
                            if (rt.DecimalSeparator.Length > 0 && c == rt.DecimalSeparator[0])
                            {
                                res += c.ToString();
                                continue;
                            }
                        }
                    }

                    if (type == MdxFieldType.alpha || type == MdxFieldType.alphanum)
                    {
                        if (Char.IsLetter(c))
                        {
                            res += c.ToString();
                        }
                    }
                }

                // Except for dates, separator characters are trimmed from both ends, decimal
                // first: with decimal ',' and thousands '.', .12,5, becomes 12,5.
                if (type != MdxFieldType.datetime)
                {
                    if (rt.DecimalSeparator.Length > 0)
                    {
                        res = res.Trim(rt.DecimalSeparator[0]);
                    }
                    if (rt.ThousandsSeparator.Length > 0)
                    {
                        res = res.Trim(rt.ThousandsSeparator[0]);
                    }
                }

                str = res;
            }

            // Leading zeros go, and a value of only zeros becomes empty: 007 gives 7, 000 gives an
            // empty string.
            if (removeZero)
            {
                while (str.Length > 0 && str[0] == '0')
                {
                    str = str.Substring(1);
                }
            }

            // char count
            if (str.Length == 0)
            {
                return str;
            }

            // process by type
            if (type == MdxFieldType.datetime)
            {
                // remove non alpha digit at the beginning
                while (str.Length > 0 && !Char.IsLetterOrDigit(str[0]))
                {
                    // Dates lose leading non-alphanumeric characters, then are parsed exactly with
                    // the input pattern under the invariant culture and rewritten with the output
                    // pattern; a value that does not parse becomes empty.
                    str = str.Substring(1);
                }
                if (str.Length == 0)
                {
                    return str;
                }

                // check dates
                if (dformat.Length > 0 && doformat.Length > 0)
                {
                    DateTime t = DateTime.Now;

                    if (DateTime.TryParseExact(str, dformat, CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                    {
                        str = t.ToString(doformat);
                    }
                    else
                    {
                        str = "";
                    }
                }
            }

            if (type == MdxFieldType.number)
            {
                // remove non num at the beginning
                while (str.Length > 0 && !Char.IsDigit(str[0]))
                {
                    // Leading non-digits, such as characters admitted through allowed, are removed
                    // before parsing.
                    str = str.Substring(1);
                }
                if (str.Length == 0)
                {
                    return str;
                }
                // The current culture is cloned so its separators can be overridden for this
                // template without affecting the thread.
                CultureInfo ci = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                NumberStyles ns = NumberStyles.None;
                // articulate separators for this template
                if (rt.DecimalSeparator.Length > 0)
                {
                    ns |= NumberStyles.AllowDecimalPoint;
                    ci.NumberFormat.NumberDecimalSeparator = rt.DecimalSeparator;
                }
                if (rt.ThousandsSeparator.Length > 0)
                {
                    ns |= NumberStyles.AllowThousands;
                    ci.NumberFormat.NumberGroupSeparator = rt.ThousandsSeparator;
                }
                float resf = 0;
                // The parse only validates: NumberStyles.None plus separator flags admits no sign
                // or whitespace. On success the text is kept as is, e.g. 1.234,50; on failure it
                // becomes empty.
                if (!float.TryParse(str, ns, ci, out resf))
                {
                    str = "";
                }
            }

            if (sub)
            {
                // do substring
                if (sub1 < sub2)
                {
                    // Positions are 1-based and inclusive. Nothing happens unless from < to, from
                    // > 0 and the value is longer than from. Example: ABCDEFG with 2..4 gives BCD;
                    // ABC with 2..5, shorter than 5, gives the rest, BC.
                    if (str.Length > sub1 && sub1 > 0)
                    {
                        if (str.Length < sub2)
                        {
                            str = str.Substring(sub1 - 1);
                        }
                        else
                        {
                            str = str.Substring(sub1 - 1, sub2 - sub1 + 1);
                        }
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// Turns bracket repeaters into regex quantifiers: [c,n] becomes c{n} and [c,min,max]
        /// becomes c{min,max}, where c is a single character. Braces already present are escaped
        /// first, e.g. x{ becomes x\{.
        /// </summary>
        static string ProcessRepeaters(string key)
        {
            // escape existing curly brackets
            key = key.Replace(@"{", @"\{");
            key = key.Replace(@"}", @"\}");

            int pos = 0;

            // Brackets are handled left to right from pos; the first bracket that is unclosed or
            // does not fit the rules stops the loop and leaves the rest unchanged.
            while (pos < key.Length)
            {
                int i1 = key.IndexOf('[', pos);
                if (i1 < 0)
                {
                    break;
                }
                int i2 = key.IndexOf(']', i1 + 1);
                if (i2 > i1)
                {
                    string str = key.Substring(i1 + 1, i2 - i1 - 1);

                    string[] parts = str.Split(",".ToCharArray());

                    // For two parts, n must be an integer from 1 to 998; A[x,3]B becomes Ax{3}B.
                    if (parts.Length == 2 || parts.Length == 3)
                    {
                        if (parts[0].Length == 1)
                        {
                            // initialize values
                            int min = 1;
                            int max = 999;

                            // process string 
                            if (parts.Length == 2)
                            {
                                if (parts[1].Length > 0)
                                {
                                    if (int.TryParse(parts[1], out max))
                                    {
                                        if (max > 0 && max < 999)
                                        {
                                            key = key.Substring(0, i1) + parts[0] + "{" + parts[1] + "}" + key.Substring(i2 + 1);
                                            // pos moves just past the new closing brace: in
                                            // Ax{3}B, i1 is 1 and pos = 1+3+1 = 5, the index of B.
                                            pos = i1 + 3 + parts[1].Length;
                                            continue;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (parts[1].Length > 0 || parts[2].Length > 0)
                                {
                                    if (parts[1].Length == 0)
                                    {
                                        // An empty bound defaults to 1 or 999, but at least one
                                        // bound must be given; [d,2,] becomes d{2,999}.
                                        parts[1] = "1";
                                    }
                                    if (parts[2].Length == 0)
                                    {
                                        parts[2] = "999";
                                    }

                                    if (int.TryParse(parts[1], out min) && int.TryParse(parts[2], out max))
                                    {
                                        if (min > 0 && max < 1000 && min < max)
                                        {
                                            key = key.Substring(0, i1) + parts[0] + "{" + parts[1] + "," + parts[2] + "}" + key.Substring(i2 + 1);
                                            // Needs min > 0, max < 1000 and min < max; for [d,2,]
                                            // at index 0, pos = 0+4+1+3 = 8, the end of d{2,999}.
                                            pos = i1 + 4 + parts[1].Length + parts[2].Length;
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            }

            return key;
        }

        // defer to VintaEngine!
        public static int MatchWild(string key, string text)
        {
            // Wildcard matching is left to VintaEngine.MatchWild.
            return VintaEngine.MatchWild(key, text);
        }

        // assess each page to see if it matches deletion criteria
        public int[] DeletePages(List<RunnerArea> areaList, VintaPlugin.VintaEngine mdxText, VintaPlugin.PageSize[] pageSizes, RunnerTemplate rt, bool before)
        {
            // Collects zero-based indexes of pages for which MatchDelete reports a match on
            // rt.Conditions in the given pass.
            List<int> deletions = new List<int>();

            for (int i = 0; i < pageSizes.Length; i++)
            {
                if (MatchDelete(areaList, mdxText, rt.Conditions, pageSizes[i], rt, i, before))
                {
                    deletions.Add(i);
                }
            }

            return deletions.ToArray();
        }

        // assess theh document as a whole
        public string MatchTemplate(VintaPlugin.VintaEngine mdxText, VintaPlugin.PageSize[] pageSizes, RunnerTemplate rt, bool force, bool includeHidden, float minHeight, ref string error, string redirectFolder, int page, string layout)
        {
            // check pagesizes first
            for (int i = 0; i < pageSizes.Length; i++)
            {
                // With page set only that page's size is checked; pages without a reference size
                // are not checked.
                if (page >= 0 && i != page)
                {
                    continue;
                }
                if (rt.PageSizes.ContainsKey(i + 1))
                {
                    SizeF refSize = rt.PageSizes[i + 1];
                    SizeF storedSize = pageSizes[i].Size;
                    // A width or height off by more than Tolerance rejects the template: reference
                    // 210 against 212 with tolerance 1 fails, with 211 it passes. error is set and
                    // an empty string returned.
                    if (Math.Abs(storedSize.Width - refSize.Width) > rt.Tolerance || Math.Abs(storedSize.Height - refSize.Height) > rt.Tolerance)
                    {
                        error = Resources.pageSize;
                        return "";
                    }
                }
            }

            // if force, just do this
            if (force || rt.Conditions.Conditions.Length == 0)
            {
                // On success the result is the redirect folder if given, else the template's
                // output folder, else a single space, so a match never returns an empty string.
                if (redirectFolder.Length > 0)
                {
                    return redirectFolder;
                }
                else
                {
                    if (rt.OutputFolder.Length == 0)
                    {
                        return " ";
                    }
                    else
                    {
                        return rt.OutputFolder;
                    }
                }
            }

            // check overall condition
            if (rt.Conditions.Conditions.Length > 0)
            {
                // The first child of rt.Conditions is evaluated as kind D with no vertical shift
                // and no forced page, restricted to page when it is set.
                string match = MatchCondition(rt.AreaList, mdxText, rt.Conditions.Conditions.Length == 0 ? null : rt.Conditions.Conditions[0],
                    pageSizes, rt, includeHidden, minHeight, 0, -1, page, "D", layout);

                if (match == "")
                {
                    error = "";
                    if (redirectFolder.Length > 0)
                    {
                        return redirectFolder;
                    }
                    else
                    {
                        if (rt.OutputFolder.Length == 0)
                        {
                            return " ";
                        }
                        else
                        {
                            return rt.OutputFolder;
                        }
                    }
                }
            }

            // Any non-empty result from MatchCondition, including error messages, ends here as
            // noMatch with an empty return.
            error = Resources.noMatch;
            return "";
        }
        #endregion

    }
}
