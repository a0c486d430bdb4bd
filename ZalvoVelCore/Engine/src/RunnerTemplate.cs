/*
 * Holds the full set of options for one processing run as a plain mutable object. The options
 * cover OCR language, resolution and confidence, index-file and CSV output, document splitting and
 * grouping, underlay and overlay stationery, digital signing, PDF metadata, and per-field text
 * clean-up rules. The constructor is the only logic: it stores the template and layout names and
 * picks German OCR when the culture name starts with "de". Everything else is stored in fields
 * behind properties (plus two auto-properties), and no setter checks the values it receives.
 * Lists, maps and condition trees are handed out by reference, so callers fill them in place and
 * every holder of the same instance sees the same contents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Net.Mail;
using Vintasoft.Imaging.Ocr;
using Vintasoft.Imaging.Ocr.Results;
using System.Text.RegularExpressions;
using System.Web;
using VintaPlugin;

namespace ZalvoVel
{
    /// <summary>
    /// No member locks or otherwise coordinates access, so an instance that is changed on one
    /// thread while it is read on another has no ordering guarantees.
    /// </summary>
    public class RunnerTemplate
    {
        /// <summary>
        /// Both format strings start empty, and nothing here checks that a value assigned later is
        /// a valid date or time pattern.
        /// </summary>
        private String dateFormat = "";
        private String timeFormat = "";
        /// <summary>
        /// Starts as null, so BarcodeData returns null until a caller assigns an instance.
        /// </summary>
        private BarcodeData barcodes = null;
        /// <summary>
        /// Field initializers run before the constructor body, so English is already set when the
        /// culture check runs, and that check can only switch it to German.
        /// </summary>
        private OcrLanguage ocrLanguage = OcrLanguage.English;

        public String DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }

        }

        public String TimeFormat
        {
            get { return timeFormat; }
            set { timeFormat = value; }

        }

        public BarcodeData BarcodeData
        {
            get { return barcodes; }
            set { barcodes = value; }

        }

        /// <summary>
        /// Assigning this after construction replaces whatever the culture check chose, so an
        /// explicit value always takes effect over the thread culture.
        /// </summary>
        public OcrLanguage OcrLanguage
        {
            get { return this.ocrLanguage; }
            set { this.ocrLanguage = value; }
        }

        /// <summary>
        /// The template and layout names are set only here and are read-only afterwards.
        /// </summary>
        public RunnerTemplate(String templateName, String layoutName)
        {
            // The first two letters of the culture name select German OCR. Any other culture keeps
            // English. A culture with an empty name (the invariant culture) also keeps English.
            if (Thread.CurrentThread.CurrentCulture.Name.StartsWith("de", StringComparison.Ordinal))
            {
                // The check reads CurrentCulture of the thread that calls the constructor, not the
                // UI culture. For example, "de-DE" and "de-CH" both give German, and "en-US" stays
                // English.
                this.ocrLanguage = OcrLanguage.German;
            }

            // A null argument is stored as null, not replaced by the empty-string initializers
            // further down, because those initializers run before this body.
            this.templateName = templateName;
            this.layoutName = layoutName;

        }

        /// <summary>
        /// The constructor always overwrites this empty default, so it never survives construction.
        /// </summary>
        private String templateName = "";
        /// <summary>
        /// There is no setter, and the only assignment in this class is in the constructor. As a
        /// result, the name stays fixed for the life of the instance.
        /// </summary>
        public String TemplateName
        {
            get { return this.templateName; }
        }

        private String layoutName = "";
        public String LayoutName
        {
            get { return this.layoutName; }
        }

        /// <summary>
        /// A plain flag with no dependency on DefineGroup or the group conditions in this class.
        /// </summary>
        private Boolean skipGroup = false;
        public Boolean SkipGroup
        {
            get { return this.skipGroup; }
            set { this.skipGroup = value; }
        }

        /// <summary>
        /// OCR runs at 300 by default.
        /// </summary>
        private int ocrResolution = 300;
        /// <summary>
        /// The setter accepts any int, including zero or negative values, and stores it unchanged.
        /// </summary>
        public int OcrResolution
        {
            get { return this.ocrResolution; }
            set { this.ocrResolution = value; }
        }

        /// <summary>
        /// The default confidence threshold is 60.
        /// </summary>
        private int confidence = 60;
        /// <summary>
        /// No range is enforced, so a value such as 150 or -5 is stored exactly as given.
        /// </summary>
        public int Confidence
        {
            get { return this.confidence; }
            set { this.confidence = value; }
        }

        /// <summary>
        /// Each template gets its own Anchorage. The setter can replace it, including with null,
        /// and later reads of Anchors then return that value.
        /// </summary>
        private Anchorage anchorage = new Anchorage();
        public Anchorage Anchors
        {
            get {return this.anchorage;}
            set { this.anchorage = value; }
        }

        private String dataFolder = "";
        public String DataFolder
        {
            get { return this.dataFolder; }
            set { this.dataFolder = value; }
        }

        private Boolean outputXml = false;
        public Boolean OutputXml
        {
            get { return this.outputXml; }
            set { this.outputXml = value; }
        }

        private Boolean white = false;
        public Boolean White
        {
            get { return this.white; }
            set { this.white = value; }
        }

        /// <summary>
        /// Starts at 95 and is used together with White.
        /// </summary>
        private float perc =  95;
        /// <summary>
        /// Stored as a float with no clamping, so values above 100 or below 0 are kept as set.
        /// </summary>
        public float Perc
        {
            get { return this.perc; }
            set { this.perc = value; }
        }

        /// <summary>
        /// The default output link is "XLS".
        /// </summary>
        private String outputLink = "XLS";
        /// <summary>
        /// Stored as a free string. Nothing here limits it to "XLS" or any other fixed set of
        /// values.
        /// </summary>
        public String OutputLink
        {
            get { return this.outputLink; }
            set { this.outputLink = value; }
        }

        /// <summary>
        /// Starts empty, and nothing in this class builds or parses it.
        /// </summary>
        private String idxSyntax = "";
        public String IdxSyntax
        {
            get { return this.idxSyntax; }
            set { this.idxSyntax = value; }
        }

        /// <summary>
        /// These index-file defaults give a CSV file separated by semicolons, with quoted values
        /// and a header line.
        /// </summary>
        private String idxExt = "csv";
        /// <summary>
        /// The extension is kept without a leading dot.
        /// </summary>
        public String IdxExt
        {
            get { return this.idxExt; }
            set { this.idxExt = value; }
        }

        private String idxSep = ";";
        public String IdxSep
        {
            get { return this.idxSep; }
            set { this.idxSep = value; }
        }

        /// <summary>
        /// The delimiter is a one-character string holding a double quote, not an empty string.
        /// </summary>
        private String idxDelim = "\"";
        public String IdxDelim
        {
            get { return this.idxDelim; }
            set { this.idxDelim = value; }
        }


        private Boolean idxHeader = true;
        public Boolean IdxHeader
        {
            get { return this.idxHeader; }
            set { this.idxHeader = value; }
        }

        /// <summary>
        /// An empty name is the starting state, and nothing here derives it from FileName or the
        /// template name.
        /// </summary>
        private String csvName = "";
        public String CsvName
        {
            get { return this.csvName; }
            set { this.csvName = value; }
        }

        private Boolean singleCsv = false;
        public Boolean SingleCsv
        {
            get { return this.singleCsv; }
            set { this.singleCsv = value; }
        }

        /// <summary>
        /// The split flags below are independent booleans, and nothing here prevents several of
        /// them from being on at once.
        /// </summary>
        private Boolean splitDocument = false;
        public Boolean SplitDocument
        {
            get { return this.splitDocument; }
            set { this.splitDocument = value; }
        }

        private Boolean removeBlank = false;
        public Boolean RemoveBlank
        {
            get { return this.removeBlank; }
            set { this.removeBlank = value; }
        }

        private Boolean checkText = false;
        public Boolean CheckText
        {
            get { return this.checkText; }
            set { this.checkText = value; }
        }

        private Boolean removePages = false;
        public Boolean RemovePages
        {
            get { return this.removePages; }
            set { this.removePages = value; }
        }

        /// <summary>
        /// Starts at 1. No lower bound is checked here.
        /// </summary>
        private int pages = 1;
        public int Pages
        {
            get { return this.pages; }
            set { this.pages = value; }
        }

        private Boolean splitPages = false;
        public Boolean SplitPages
        {
            get { return this.splitPages; }
            set { this.splitPages = value; }
        }

        private Boolean splitOnChange = false;
        public Boolean SplitOnChange
        {
            get { return this.splitOnChange; }
            set { this.splitOnChange = value; }
        }

        private Boolean splitOnCondition = false;
        public Boolean SplitOnCondition
        {
            get { return this.splitOnCondition; }
            set { this.splitOnCondition = value; }
        }

        /// <summary>
        /// Starts at 1. A value of zero or less is not rejected here.
        /// </summary>
        private int splitCount = 1;
        public int SplitCount
        {
            get { return this.splitCount; }
            set { this.splitCount = value; }
        }

        /// <summary>
        /// Starts empty. Nothing here ties it to an entry in AreaList.
        /// </summary>
        private String splitArea = "";
        public String SplitArea
        {
            get { return this.splitArea; }
            set { this.splitArea = value; }
        }

        private Boolean stopOnError = false;
        public Boolean StopOnError
        {
            get { return this.stopOnError; }
            set { this.stopOnError = value; }
        }

        /// <summary>
        /// The default decimal separator is a period, and there is no thousands separator.
        /// </summary>
        private String decimalSeparator = ".";
        /// <summary>
        /// The separators are strings, not chars, so they may hold several characters or none.
        /// Nothing here checks that the two differ.
        /// </summary>
        public String DecimalSeparator
        {
            get { return this.decimalSeparator; }
            set { this.decimalSeparator = value; }
        }

        private String thousandsSeparator = "";
        public String ThousandsSeparator
        {
            get { return this.thousandsSeparator; }
            set { this.thousandsSeparator = value; }
        }

        private String outputFolder = "";
        public String OutputFolder
        {
            get { return this.outputFolder; }
            set { this.outputFolder = value; }
        }

        /// <summary>
        /// One MergeSettings is created per template. The setter can swap in another instance,
        /// which callers holding the old reference will not see.
        /// </summary>
        private MergeSettings mergeResults = new MergeSettings();
        public MergeSettings MergeResult
        {
            get { return this.mergeResults; }
            set { this.mergeResults = value; }
        }

        /// <summary>
        /// %FILENAME% is the default placeholder for the output name.
        /// </summary>
        private String fileName = "%FILENAME%";
        /// <summary>
        /// The placeholder is kept as literal text, and nothing in this class expands it.
        /// </summary>
        public String FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        /// <summary>
        /// Both axes default to centered placement.
        /// </summary>
        private TemplatePosition horzPosition = TemplatePosition.center;
        public TemplatePosition HorzPosition
        {
            get { return this.horzPosition; }
            set { this.horzPosition = value; }
        }

        private TemplatePosition vertPosition = TemplatePosition.center;
        public TemplatePosition VertPosition
        {
            get { return this.vertPosition; }
            set { this.vertPosition = value; }
        }

        /// <summary>
        /// Tolerance starts at 1 and MinHeight at 0, and neither setter rejects negative values.
        /// </summary>
        private float tolerance = 1;
        public float Tolerance
        {
            get { return this.tolerance; }
            set { this.tolerance = value; }
        }

        private float minHeight = 0;
        public float MinHeight
        {
            get { return this.minHeight; }
            set { this.minHeight = value; }
        }

        /// <summary>
        /// Each condition tree starts as a separate "Root" instance with the same arguments, so
        /// changing one does not change the others.
        /// </summary>
        private MdxCondition conditions = new MdxCondition("", "Root", "", "", "", false, "", false, 2);
        /// <summary>
        /// The getter returns the live tree, so nodes added through it change this template. The
        /// setter replaces the whole tree at once.
        /// </summary>
        public MdxCondition Conditions
        {
            get { return this.conditions; }
            set { this.conditions = value; }
        }

        /// <summary>
        /// Holds the conditions for splitting, separate from Conditions and GroupConditions, and
        /// can be replaced the same way.
        /// </summary>
        private MdxCondition splitConditions = new MdxCondition("", "Root", "", "", "", false, "", false, 2);
        public MdxCondition SplitConditions
        {
            get { return this.splitConditions; }
            set { this.splitConditions = value; }
        }

        private MdxCondition groupConditions = new MdxCondition("", "Root", "", "", "", false, "", false, 2);
        public MdxCondition GroupConditions
        {
            get { return this.groupConditions; }
            set { this.groupConditions = value; }
        }

        /// <summary>
        /// This list and the stamp list have getters only. Callers change the contents but cannot
        /// replace the list.
        /// </summary>
        private List<RunnerArea> areaList = new List<RunnerArea>();
        public List<RunnerArea> AreaList
        {
            get { return this.areaList; }

        }

        /// <summary>
        /// Uses the same element type as AreaList but is a separate list, so adding an area to one
        /// does not add it to the other.
        /// </summary>
        private List<RunnerArea> stampList = new List<RunnerArea>();
        public List<RunnerArea> StampList
        {
            get { return this.stampList; }

        }

        /// <summary>
        /// Keyed by page number. It is filled elsewhere and has no setter.
        /// </summary>
        private Dictionary<int, SizeF> pageSizes = new Dictionary<int, SizeF>();
        /// <summary>
        /// Writing through the indexer overwrites an existing page entry, while Add with a page
        /// number that is already present throws ArgumentException.
        /// </summary>
        public Dictionary<int, SizeF> PageSizes
        {
            get { return this.pageSizes; }
        }

        /// <summary>
        /// This flag and EMailSettings are stored separately, and turning it on does not create the
        /// settings object.
        /// </summary>
        private Boolean sendEmail = false;
        public Boolean SendEmail
        {
            get { return this.sendEmail; }
            set { this.sendEmail = value; }
        }

        /// <summary>
        /// Defaults to false, independent of SendEmail.
        /// </summary>
        private Boolean embedAll = false;
        public Boolean EmbedAll
        {
            get { return this.embedAll; }
            set { this.embedAll = value; }
        }

        /// <summary>
        /// Null until it is assigned, so check it before use when SendEmail is on.
        /// </summary>
        private EmailSettings emailSettings = null;
        public EmailSettings EMailSettings
        {
            get { return this.emailSettings; }
            set { this.emailSettings = value; }
        }

        private Boolean defineGroup = false;
        public Boolean DefineGroup
        {
            get { return this.defineGroup; }
            set { this.defineGroup = value; }
        }

        /// <summary>
        /// Default group band limits are 20 and 120. GroupTop and GroupBottom below are separate
        /// auto-properties that start at 0.
        /// </summary>
        private float topGroup = 20;
        /// <summary>
        /// Nothing here checks that TopGroup stays below BottomGroup, so an inverted pair such as
        /// 120 and 20 is stored as given.
        /// </summary>
        public float TopGroup
        {
            get { return this.topGroup; }
            set { this.topGroup = value; }
        }

        private float bottomGroup = 120;
        public float BottomGroup
        {
            get { return this.bottomGroup; }
            set { this.bottomGroup = value; }
        }

        /// <summary>
        /// These two hold their own values, so writing GroupTop does not change TopGroup and
        /// writing TopGroup does not change GroupTop.
        /// </summary>
        public float GroupTop { get; set; }
        public float GroupBottom { get; set; }

        /// <summary>
        /// The flag and UnderlayPath are set separately. The path stays empty unless assigned, even
        /// when this flag is on.
        /// </summary>
        private Boolean useUnderlay = false;
        public Boolean UseUnderlay
        {
            get { return this.useUnderlay; }
            set { this.useUnderlay = value; }
        }
        /// <summary>
        /// MultiStationery, MultiError and MultiIgnore are stored independently, and nothing here
        /// links them to the MultiStationaries list.
        /// </summary>
        private Boolean multiStationery = false;
        public Boolean MultiStationery
        {
            get { return this.multiStationery; }
            set { this.multiStationery = value; }
        }

        private String multiError = "";
        public String MultiError
        {
            get { return this.multiError; }
            set { this.multiError = value; }
        }

        private Boolean multiIgnore = false;
        public Boolean MultiIgnore
        {
            get { return this.multiIgnore; }
            set { this.multiIgnore = value; }
        }

        /// <summary>
        /// A setter is provided, so the list can be replaced as a whole.
        /// </summary>
        private List<MultiStationery> multiStationaries = new List<MultiStationery>();
        public  List<MultiStationery> MultiStationaries
        {
            get { return this.multiStationaries; }
            set { this.multiStationaries = value; }
        }

        private String underlayPath = "";
        public String UnderlayPath
        {
            get { return this.underlayPath; }
            set { this.underlayPath = value; }
        }

        /// <summary>
        /// As with the underlay, the flag and OverlayPath are set separately, and the path starts
        /// empty.
        /// </summary>
        private Boolean useOverlay = false;
        public Boolean UseOverlay
        {
            get { return this.useOverlay; }
            set { this.useOverlay = value; }
        }

        private String overlayPath = "";
        public String OverlayPath
        {
            get { return this.overlayPath; }
            set { this.overlayPath = value; }
        }

        /// <summary>
        /// Stationery method 0 is the default. Page count starts at 1.
        /// </summary>
        private int stationeryMethod = 0;
        public  int StationeryMethod
        {
            get { return this.stationeryMethod; }
            set { this.stationeryMethod = value; }
        }

        /// <summary>
        /// Accepts any int, including zero or negative counts.
        /// </summary>
        private int stationeryPages = 1;
        public int StationeryPages
        {
            get { return this.stationeryPages; }
            set { this.stationeryPages = value; }
        }

        /// <summary>
        /// Turning this on does not fill Certificate or any other signature field. Each one keeps
        /// its own default until set.
        /// </summary>
        private Boolean signDocument = false;
        public Boolean SignDocument
        {
            get { return this.signDocument; }
            set { this.signDocument = value; }
        }

        /// <summary>
        /// Starts at 0.
        /// </summary>
        private int pdfa = 0;
        public int Pdfa
        {
            get { return this.pdfa; }
            set { this.pdfa = value; }
        }

        private String certificate = "";
        public String Certificate
        {
            get { return this.certificate; }
            set { this.certificate = value; }
        }

        private String certContactInfo = "";
        public String CertContactInfo
        {
            get { return this.certContactInfo; }
            set { this.certContactInfo = value; }
        }

        private String certLocation = "";
        public String CertLocation
        {
            get { return this.certLocation; }
            set { this.certLocation = value; }
        }

        /// <summary>
        /// The field spelled certReasson is exposed as CertReason, so code outside this class uses
        /// the property name.
        /// </summary>
        private String certReasson = "";
        public String CertReason
        {
            get { return this.certReasson; }
            set { this.certReasson = value; }
        }

        private String certImage = "";
        public String CertImage
        {
            get { return this.certImage; }
            set { this.certImage = value; }
        }

        /// <summary>
        /// The signature position and size both start at zero.
        /// </summary>
        private Point certPosition = new Point(0,0);
        /// <summary>
        /// Point is a struct and the getter returns a copy, so assigning CertPosition.X directly
        /// does not compile. Assign a whole new Point instead.
        /// </summary>
        public Point CertPosition
        {
            get { return this.certPosition; }
            set { this.certPosition = value; }
        }

        private int certAlignement = 0;
        public int CertAlignement
        {
            get { return this.certAlignement; }
            set { this.certAlignement = value; }
        }

        /// <summary>
        /// Size is also a struct, so changing the signature size means assigning a complete new
        /// Size, not changing Width or Height through the property.
        /// </summary>
        private Size certSize = new Size(0,0);
        public Size CertSize
        {
            get { return this.certSize; }
            set { this.certSize = value; }
        }

        /// <summary>
        /// Unlike Perc, which is a float, this percentage is an int and starts at 0.
        /// </summary>
        private int certPerc = 0;
        public int CertPerc
        {
            get { return this.certPerc; }
            set { this.certPerc = value; }
        }

        private int certMode = 0;
        public int CertMode
        {
            get { return this.certMode; }
            set { this.certMode = value; }
        }

        private Boolean certVisible = false;
        public Boolean CertVisible
        {
            get { return this.certVisible; }
            set { this.certVisible = value; }
        }

        /// <summary>
        /// The value -1 is the starting state before a signature page is chosen.
        /// </summary>
        private int certPage = -1;
        public int CertPage
        {
            get { return this.certPage; }
            set { this.certPage = value; }
        }

        /// <summary>
        /// KeepInfo and KeepDate are separate flags and do not change the Meta fields or FileDate
        /// here.
        /// </summary>
        private Boolean keepInfo = false;
        public Boolean KeepInfo
        {
            get { return this.keepInfo; }
            set { this.keepInfo = value; }
        }

        private Boolean keepDate = false;
        public Boolean KeepDate
        {
            get { return this.keepDate; }
            set { this.keepDate = value; }
        }

        /// <summary>
        /// Every metadata field defaults to the %SOURCE-METADATA% placeholder.
        /// </summary>
        private String metaTitle = "%SOURCE-METADATA%";
        public String MetaTitle
        {
            get { return this.metaTitle; }
            set { this.metaTitle = value; }
        }

        private String metaAuthor = "%SOURCE-METADATA%";
        public String MetaAuthor
        {
            get { return this.metaAuthor; }
            set { this.metaAuthor = value; }
        }

        private String metaSubject = "%SOURCE-METADATA%";
        public String MetaSubject
        {
            get { return this.metaSubject; }
            set { this.metaSubject = value; }
        }

        private String metaKeywords = "%SOURCE-METADATA%";
        public String MetaKeywords
        {
            get { return this.metaKeywords; }
            set { this.metaKeywords = value; }
        }

        /// <summary>
        /// DateTime.MinValue is the starting value before a file date is assigned.
        /// </summary>
        private DateTime fileDate = DateTime.MinValue;
        public DateTime FileDate
        {
            get { return this.fileDate; }
            set { this.fileDate = value; }
        }

        private String metaCreator = "%SOURCE-METADATA%";
        public String MetaCreator
        {
            get { return this.metaCreator; }
            set { this.metaCreator = value; }
        }

        /// <summary>
        /// Null until it is assigned, so check it before indexing.
        /// </summary>
        int[] pageShifts = null;

        /// <summary>
        /// The setter stores the caller's array reference without copying it, so later changes to
        /// that array show through this property.
        /// </summary>
        public int[] PageShifts
        {
            get { return this.pageShifts; }
            set { this.pageShifts = value; }
        }

        /// <summary>
        /// The per-field maps below are keyed by field number and have no setters. A field missing
        /// from a map has no entry for that option.
        /// </summary>
        private Dictionary<int, MdxFieldType> types = new Dictionary<int, MdxFieldType>();
        public Dictionary<int, MdxFieldType> Types
        {
            get { return this.types; }
         }

        /// <summary>
        /// Holds a string per field number, and a field may have an entry here without one in
        /// Types.
        /// </summary>
        private Dictionary<int, String> allowed = new Dictionary<int, String>();
        public Dictionary<int, String> Allowed
        {
            get { return this.allowed; }
        }

        private Dictionary<int, String> regex = new Dictionary<int, String>();
        public Dictionary<int, String> Regex
        {
            get { return this.regex; }
        }

        /// <summary>
        /// The private map named matches is exposed as Match, and its values are ints keyed by
        /// field number.
        /// </summary>
        private Dictionary<int, int> matches = new Dictionary<int, int>();
        public Dictionary<int, int> Match
        {
            get { return this.matches; }
        }

        /// <summary>
        /// The trim maps hold a string per field. TrimStart and TrimEnd are separate maps, so a
        /// field may have only one of them.
        /// </summary>
        private Dictionary<int, String> trimStart = new Dictionary<int, String>();
        public Dictionary<int, String> TrimStart
        {
            get { return this.trimStart; }
        }
        private Dictionary<int, String> trimEnd = new Dictionary<int, String>();
        public Dictionary<int, String> TrimEnd
        {
            get { return this.trimEnd; }
        }

        /// <summary>
        /// BlockStart and BlockEnd are independent flags per field, and nothing here requires a
        /// matching end for a start.
        /// </summary>
        private Dictionary<int, bool> blockStart = new Dictionary<int, bool>();
        public Dictionary<int, bool> BlockStart
        {
            get { return this.blockStart; }
        }
        private Dictionary<int, bool> blockEnd = new Dictionary<int, bool>();
        public Dictionary<int, bool> BlockEnd
        {
            get { return this.blockEnd; }
        }

        /// <summary>
        /// Reading a field that has no entry through the indexer throws KeyNotFoundException, so
        /// use TryGetValue or ContainsKey when a field may be absent.
        /// </summary>
        private Dictionary<int, bool> ignoreCase = new Dictionary<int, bool>();
        public Dictionary<int, bool> IgnoreCase
        {
            get { return this.ignoreCase; }
        }

        private Dictionary<int, bool> removeZero = new Dictionary<int, bool>();
        public Dictionary<int, bool> RemoveZero
        {
            get { return this.removeZero; }
        }

        private Dictionary<int, bool> removeSpaces = new Dictionary<int, bool>();
        public Dictionary<int, bool> RemoveSpaces
        {
            get { return this.removeSpaces; }
        }

        /// <summary>
        /// An int that starts at 0, with no range check on assignment.
        /// </summary>
        private int ocrSettings = 0;
        public int OcrSettings
        {
            get { return this.ocrSettings; }
            set { this.ocrSettings = value; }
        }




        /// <summary>
        /// For each field, maps text to its replacement.
        /// </summary>
        private Dictionary<int, Dictionary<String, String>> replace = new Dictionary<int, Dictionary<String, String>>();
        /// <summary>
        /// Each inner map is created by the caller. With the default comparer its string keys are
        /// case-sensitive, so "abc" and "ABC" are separate entries.
        /// </summary>
        public Dictionary<int, Dictionary<String, String>> Replace
        {
            get { return this.replace; }
        }

        private Dictionary<int, bool> substring = new Dictionary<int, bool>();
        public Dictionary<int, bool> Substring
        {
            get { return this.substring; }
        }

        /// <summary>
        /// From and To pair with the Substring flag for the same field key.
        /// </summary>
        private Dictionary<int, int> substringFrom = new Dictionary<int, int>();
        /// <summary>
        /// Nothing here checks that From is not greater than To, or that either value is
        /// non-negative.
        /// </summary>
        public Dictionary<int, int> SubstringFrom
        {
            get { return this.substringFrom; }
        }

        private Dictionary<int, int> substringTo = new Dictionary<int, int>();
        public Dictionary<int, int> SubstringTo
        {
            get { return this.substringTo; }
        }

        /// <summary>
        /// DateIn and DateOut pair by field key.
        /// </summary>
        private Dictionary<int, String> dateIn = new Dictionary<int, String>();
        /// <summary>
        /// Each map holds a format string per field, and a field can be present in DateIn without
        /// an entry in DateOut.
        /// </summary>
        public Dictionary<int, String> DateIn
        {
            get { return this.dateIn; }
        }

        private Dictionary<int, String> dateOut = new Dictionary<int, String>();
        public Dictionary<int, String> DateOut
        {
            get { return this.dateOut; }
        }

        
    }
}
