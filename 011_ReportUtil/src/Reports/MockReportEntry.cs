/*
 * Test entry of Kind.MockReport built from JSON that holds MockID and Timestamp, with an optional
 * ModelFile.
 */
using System.Text.Json;

namespace ReportUtil.Reports;

public abstract partial class ReportEntry
{
    public sealed class MockReportEntry : ReportEntry
    {
        public const string FILENAME = @"C:\Users\SampleUser\Documents\mock.csv";

        public override Kind ReportKind => Kind.MockReport;

        public int MockId { get; }

        /// <summary>
        /// The base receives fixed placeholders; Timestamp is then replaced from JSON, and
        /// ModelFile only when that key exists.
        /// </summary>
        public MockReportEntry(JsonElement fromJson) : base(FILENAME, DateTime.Now, "MockDefinition", "mock.asm", "xyz")
        {
            MockId = ExpectIntValue(fromJson, "MockID");
            Timestamp = ExpectTimestampValue(fromJson, "Timestamp");
            var maybeModelFile = MaybeExpectStringValue(fromJson, "ModelFile");
            if (maybeModelFile is not null)
            {
                ModelFile = maybeModelFile;
            }
        }
    }
}
