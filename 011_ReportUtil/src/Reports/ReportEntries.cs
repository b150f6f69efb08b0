/*
 * Collects report entries from one or more JSON files and groups them by the file name that each
 * entry reports. ReadFromJson parses a root array and dispatches each object on its Kind string to
 * the matching ReportEntry subclass. It then prepends the new entry to the list for that entry's
 * FileName. Repeated calls add to the same dictionary, so reading several files merges their
 * entries for lookup through AllFileNames and GetReportEntriesFor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace ReportUtil.Reports
{

    public class ReportEntries
    {
        /// <summary>
        /// This is the live key collection of the dictionary, so it reflects later reads and must
        /// not be enumerated while a read adds a new file name.
        /// </summary>
        public Dictionary<string, LinkedList<ReportEntry>>.KeyCollection AllFileNames => _reportEntries.Keys;
        public LinkedList<ReportEntry> GetReportEntriesFor(string fileName)
        {
            // For an unknown name, a fresh empty list is returned but not stored, so adding to it
            // does not register the file.
            return _reportEntries.GetValueOrDefault(fileName, new LinkedList<ReportEntry>());
        }

        public void ReadFromJson(Stream jsonFile)
        {
            using JsonDocument doc = JsonDocument.Parse(jsonFile);
            JsonElement root = doc.RootElement;

            if (root.ValueKind != JsonValueKind.Array)
            {
                throw new InvalidJsonException($"Expected a JSON Array as Root Element, got a {root.ValueKind}");
            }

            foreach (JsonElement element in root.EnumerateArray())
            {
                if (element.ValueKind != JsonValueKind.Object)
                {
                    throw new InvalidJsonException($"Expected a JSON Object as child of the root array, got a {element.ValueKind}");
                }

                JsonElement elementKind;
                try
                {
                    // GetProperty throws KeyNotFoundException when the key is absent. It is
                    // rewrapped so that a missing Kind surfaces as InvalidJsonException, like the
                    // other shape errors.
                    elementKind = element.GetProperty("Kind");
                }
                catch (KeyNotFoundException ex)
                {
                    throw new InvalidJsonException("Missing Key: Kind", ex);
                }

                if (elementKind.ValueKind != JsonValueKind.String)
                {
                    throw new InvalidJsonException($"Expected the Kind to be a valid string, got a {elementKind.ValueKind}");
                }

                // Kind matching is exact and case-sensitive, so any other string, such as
                // "parameterreport", throws. Entries built from earlier elements stay in the
                // dictionary.
                ReportEntry currentEntry = elementKind.GetString() switch
                {
                    "ParameterReport" => new ParameterReportEntry(element),
                    "ModelDataReport" => new ModelDataReportEntry(element),
                    "DrawingDataReport" => new DrawingDataReportEntry(element),
                    "RelationsReport" => new RelationsReportEntry(element),
                    "UniversalReport" => new UniversalReportEntry(element),
                    "MockReport" => new ReportEntry.MockReportEntry(element),
                    "MaterialsReport" => new MaterialsReportEntry(element),
                    "DependenciesReport" => new DependenciesReportEntry(element),
                    "FeaturesReport" => new FeaturesReportEntry(element),
                    "LayersReport" => new LayersReportEntry(element),
                    "GeometryPropertiesReport" => new GeometryPropertiesEntry(element),
                    "FamilyTableReport" => new FamilyTableReportEntry(element),
                    "CombinedStatesReport" => new CombinedStatesReportEntry(element),
                    "BomBalloonsReport" => new ReportBomBalloonsEntry(element),
                    "ProProgramReport" => new ProProgramReportEntry(element),
                    "DimensionsReport" => new DimensionsReportEntry(element),
                    "AnnotationsReport" => new AnnotationsReportEntry(element),
                    "DrawingFormatsReport" => new DrawingFormatsReportEntry(element),
                    "DrawingTablesReport" => new DrawingTablesReportEntry(element),
                    "FeaturePositionsReport" => new FeaturePositionsReportEntry(element),
                    _ => throw new InvalidJsonException($"Unknown Report Kind: {elementKind.GetString()}"),
                };

                // AddFirst stores entries in reverse read order: elements A, B, C for one file
                // name give the list C, B, A, and a file read later puts its entries ahead of
                // earlier ones.
                if (!_reportEntries.TryGetValue(currentEntry.FileName, out LinkedList<ReportEntry>? value))
                {
                    _reportEntries.Add(currentEntry.FileName, new LinkedList<ReportEntry>());
                    _reportEntries[currentEntry.FileName].AddFirst(currentEntry);
                }
                else
                {
                    value.AddFirst(currentEntry);
                }
            }
        }

        public void ReadFromJson(FileInfo jsonFilePath)
        {
            using Stream jsonFile = File.OpenRead(jsonFilePath.FullName);
            ReadFromJson(jsonFile);
        }

        public void ReadFromJsons(IList<string> files)
        {
            foreach (string jsonFile in files)
            {
                // Each path is checked just before it is read, so a missing file throws only after
                // all earlier files in the list were merged.
                if (!File.Exists(jsonFile))
                {
                    throw new FileNotFoundException("Internal Error - The report file was downloaded, but did not exist!", jsonFile);
                }
                ReadFromJson(new FileInfo(jsonFile));
            }
        }

        private readonly Dictionary<string, LinkedList<ReportEntry>> _reportEntries = new Dictionary<string, LinkedList<ReportEntry>> { };
    }

}
