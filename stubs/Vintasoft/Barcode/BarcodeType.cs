// Stand-in for the barcode SDK's barcode kinds (the SDK can't be had): a flags enum with the
// names the suite uses and stores, plus the kinds ZXing.Net reads and writes. Code39 is the value 32, the default
// type that the editor gives a new barcode field (BcItem) as everything else defaults to Code39.
using System;

namespace Vintasoft.Barcode
{
    [Flags]
    public enum BarcodeType
    {
        None = 0,
        Code39 = 1 << 5,
        Code93 = 1 << 1,
        Code128 = 1 << 2,
        Codabar = 1 << 3,
        EAN8 = 1 << 4,
        EAN13 = 1 << 0,
        UPCA = 1 << 6,
        UPCE = 1 << 7,
        Interleaved2of5 = 1 << 8,
        RSS14 = 1 << 9,
        RSSExpanded = 1 << 10,
        MSI = 1 << 11,
        QR = 1 << 12,
        DataMatrix = 1 << 13,
        PDF417 = 1 << 14,
        MicroPDF417 = 1 << 15,
        AztecCode = 1 << 16,
        MaxiCode = 1 << 17,
        Code49 = 1 << 18,
        Code16K = 1 << 19,
        HanXin = 1 << 20,
        OneDimensional = Code39 | Code93 | Code128 | Codabar | EAN8 | EAN13 | UPCA | UPCE | Interleaved2of5 | RSS14 | RSSExpanded | MSI,
        TwoDimensional = QR | DataMatrix | PDF417 | MicroPDF417 | AztecCode | MaxiCode | Code49 | Code16K | HanXin
    }

    public enum ThresholdMode
    {
        Automatic,
        MinMax
    }
}
