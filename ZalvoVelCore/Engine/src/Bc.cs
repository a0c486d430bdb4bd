/*
 * Pairs a name with an integer type and id, and prints the name with every "Barcode1DWriter"
 * substring cut out, so "XBarcode1DWriter" shows as "X".
 */
using System;

namespace ZalvoVel
{
    public class Bc
    {
        public string Name { get; set; }
        public int Type { get; set; }
        public int Id { get; set; }

        public Bc(string name, int type, int id)
        {
            this.Name = name;
            this.Type = type;
            this.Id = id;
        }

        public override string ToString()
        {
            return Name.Replace("Barcode1DWriter", "");
        }
    }
}
