/*
 * Immutable record holding the from and to pages; `required` forces callers to set both when
 * creating it.
 */
namespace ModelProcessor.ViewModels
{
    public record PageChangedEventArgs
    {
        public required AbsPageVM FromPage { get; init; }
        public required AbsPageVM ToPage { get; init; }
    }
}
