/*
 * The four QR error correction levels, lowest to highest, numbered 0 to 3.
 */
namespace ModelProcessor.Tasks.SetQRCodeTask
{
    public enum QRCodeErrorCorrectionLevel
    {
        Low = 0,
        Medium = 1,
        Quartile = 2,
        High = 3,
    }
}
