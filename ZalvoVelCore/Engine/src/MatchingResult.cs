/*
 * Read-only result records: a MatchingResult names a template and a layout and holds MatchingValue
 * entries, each pairing a field name with a raw and a processed value. Constructors are internal
 * and setters private, so only this assembly creates them and other code can only read them.
 */
namespace ZalvoVel
{
    public class MatchingValue
    {
        public string FieldName { get; private set; }
        public string Value { get; private set; }
        public string ProcessedValue { get; private set; }
        internal MatchingValue(string fieldName, string value, string processedValue)
        {
            FieldName = fieldName;
            Value = value;
            ProcessedValue = processedValue;
        }
    }

    public class MatchingResult
    {
        public string TemplateName { get; private set; }
        public string LayoutName { get; private set; }

        public MatchingValue[] MatchingValues { get; private set; }

        internal MatchingResult(string templateName, string layoutName, MatchingValue[] matchingValues)
        {
            TemplateName = templateName;
            LayoutName = layoutName;
            MatchingValues = matchingValues;
        }
    }
}
