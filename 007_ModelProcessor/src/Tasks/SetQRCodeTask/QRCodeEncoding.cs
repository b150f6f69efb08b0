/*
 * QR code data encoding modes, numbered 0 to 5.
 */
namespace ModelProcessor.Tasks.SetQRCodeTask
{
    public enum QRCodeEncoding
    {
        Numeric = 0,
        Alphanumeric = 1,
        EightBit = 2,
        Kanji = 3,
        Eci = 4,
        Fnc1FirstPosition = 5,
    }
}
