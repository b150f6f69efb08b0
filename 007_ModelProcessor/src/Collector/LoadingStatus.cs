/*
 * Three loading states: Uninitialized, Loading and Finished.
 */
namespace ModelProcessor.Collector
{
    public enum LoadingStatus
    {
        Uninitialized = 0,
        Loading = 1,
        Finished = 2,
    }
}
