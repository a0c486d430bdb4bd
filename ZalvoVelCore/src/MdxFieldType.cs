namespace ZalvoVel
{
    /// <summary>
    /// The kind of value a field holds. The names are stored in template XML (attribute "type") and parsed back by
    /// name; the values are the item indices of the editor's type combo box, so their order must not change.
    /// </summary>
    public enum MdxFieldType
    {
        none = 0,
        number,
        alpha,
        alphanum,
        datetime,
        barcode,
        // A comment field (no value, no anchor options); not in the type combo.
        comment
    }
}
