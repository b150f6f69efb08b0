/*
 * Defines a base for collectors that produce sequences of file paths, and ChainAll links several
 * of them into a pipeline where each receives the previous one's output.
 */
using System.Collections.Generic;
using System.Threading;

namespace ModelProcessor.Collector
{
    public abstract class AbsFileCollector
    {
        protected List<string> Cache { get; set; } = [];

        public abstract IEnumerable<string> Collect(IEnumerable<string> chain, CancellationToken? token = null);

        public abstract IEnumerable<string> CollectPreview(CancellationToken? token = null);

        /// <summary>
        /// As an iterator, this runs no collector until the result is first enumerated.
        /// </summary>
        public static IEnumerable<string> ChainAll(IEnumerable<AbsFileCollector> collectors, CancellationToken? token = null)
        {
            // Starts null, so the first collector gets a null chain and must produce its own
            // files.
            IEnumerable<string> files = null;
            foreach (var collector in collectors) {
                files = collector.Collect(files, token);
            }

            // Reached when collectors is empty, giving an empty sequence.
            if(files is null)
                yield break;
        
            foreach (var file in files)
                yield return file;
        }

        protected AbsFileCollector LatestCachedCollector { get; set; } = null;

        public override bool Equals(object? obj) {
            if(obj is not AbsFileCollector collector) return false;
            return Equals(collector);
        }

        private bool Equals(AbsFileCollector other) {
            if(other is null) return false;
            return true;
        }

        public override string ToString() {
            return $"File Collector";
        }

    }
}
