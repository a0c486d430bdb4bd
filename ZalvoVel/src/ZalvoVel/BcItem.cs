/*
 * Holds a field string and a barcode-type list seeded with one entry; ToString yields the field.
 */
using System.Collections.Generic;
using Vintasoft.Barcode;

namespace ZalvoVel
{
    class BcItem
    {
        private List<BarcodeType> codes = new List<BarcodeType>();
        private string field = "";

        internal BcItem(string field)
        {
            this.field = field;
            codes.Add((BarcodeType)32);
        }

        /// <summary>
        /// Returns the live list, so callers adding or removing types change this item directly.
        /// </summary>
        internal List<BarcodeType> Codes
        {
            get { return codes; }
        }

        internal string Field
        {
            get { return field; }
        }

        public override string ToString()
        {
            return field;
        }
    }
}
