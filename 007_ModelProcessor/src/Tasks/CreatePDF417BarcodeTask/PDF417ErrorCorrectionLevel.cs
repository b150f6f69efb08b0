/*
 * PDF417 error correction levels, with Auto set to -1.
 */
namespace ModelProcessor.Tasks.CreatePDF417BarcodeTask
{
    public enum PDF417ErrorCorrectionLevel
    {
        Auto = -1,
        /// <summary>
        /// Implicitly 0, so each LevelN has integer value N.
        /// </summary>
        Level0,
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8,
    }
}
