using System.Threading;

namespace ModelProcessor.Collector
{
    /// <summary>
    /// The background thread collecting the files of a batch rule set, so that a headless run can
    /// wait for the file list to be complete.
    /// </summary>
    public static class FileCollectorThread
    {
        /// <summary>
        /// The collection started last; null before the first one.
        /// </summary>
        public static Thread? Thread { get; set; }
    }
}
