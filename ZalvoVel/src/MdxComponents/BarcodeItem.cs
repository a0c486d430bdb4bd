/*
 * Holds one barcode choice for a combo box: a display name plus integer type and id, shown through
 * ToString.
 */
using System;

namespace MdxComponents
{
    /// <summary>
    /// item for Barcode type combo box
    /// </summary>
    public class BarcodeItem // barcode
    {
        public string Name {get; set;}
        public int Type { get; set; }
        public int Id {get; set;}

        public BarcodeItem(string name, int type, int id)
        {
            this.Name = name;
            Type = type;
            Id = id;
        }

        /// <summary>
        /// Replacements run in order, so a name like Barcode1DWriterCode39 displays as Code39.
        /// </summary>
        public override string ToString()
        {
            // readable names
            return Name.Replace("Barcode1DWriter", "").Replace("QrCode", "QR-Code").Replace("MicroMicro", "Micro ");
        }
    }
}
