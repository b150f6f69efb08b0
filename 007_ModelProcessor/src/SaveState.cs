/*
 * Outcome codes for a save, from SAVED (0) to ABORTED (5).
 */
namespace ModelProcessor
{
    public enum SaveState
    {
        SAVED = 0,
        ABANDONED = 1,
        CANCELED = 2,
        FAILED = 3,
        UNKNOWN = 4,
        ABORTED = 5,
    }
}
