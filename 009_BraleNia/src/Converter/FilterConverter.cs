/*
 * Turns a legacy filter XML element into an MPZFilterVM. Each "filterop" child is looked up in
 * LegacyFilters by its type attribute and converted. The results are collected under an
 * AnyFilterDM, and a converter's nextIsSecond flag folds the following result together with the
 * previous one into an AllFilterDM. The file overload converts a saved filter's root element,
 * deletes the file and names the result after it.
 */
using System;
using System.IO;
using System.Xml;
using ModelProcessor.CommonSource.Diagnostics;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Filters;
using ModelProcessor.Filters.ComplexFilters;
using ModelProcessor.Filters.MissingFilter;
using NLog;

namespace BraleNia.Converter;

public class FilterConverter(Logger logger)
{
    private Logger log = logger;

    public MPZFilterVM Convert(FileInfo savedFilterFile)
    {
        log.Info("Converting saved filter {path}...", savedFilterFile.Name);

        var doc = new XmlDocument();
        doc.Load(savedFilterFile.FullName);

        var result = this.Convert(doc.DocumentElement ?? throw new FormatException("The saved filter " + savedFilterFile.Name + " had no root element!"));

        log.Info("Finished converting saved filter {path} - Deleting leftover files...", savedFilterFile.Name);
        // The file is deleted before returning, so the later pass over leftover archive files does
        // not move it.
        savedFilterFile.Delete();
        string name = savedFilterFile.Name;
        // Drops the four-character ".xml" ending, so "parts.xml" gives "parts".
        result.FileName = name.Substring(0, name.Length - 4);
        return result;
    }

    public MPZFilterVM Convert(XmlElement complexFilterNode)
    {
        AbsComplexFilterDM complexFilter = new AnyFilterDM();
        var second = false;
        foreach (var rawFilterOpNode in complexFilterNode.ChildNodes)
        {
            switch (rawFilterOpNode)
            {
                case XmlElement { Name: "filterop" } filterOpNode:
                {
                    // The type attribute is removed before conversion, so the converter gets the
                    // element without it. A missing type is looked up as "".
                    var typeAttr = filterOpNode.GetAttributeNode("type");
                    if (typeAttr is null)
                        log.Error("Missing type attribute!");
                    else
                        filterOpNode.RemoveAttributeNode(typeAttr);

                    var legacyType = typeAttr?.Value ?? "";
                    var converter = LegacyFilters.GetInstance()
                        .GetLegacyFilterFor(legacyType);
                    if (converter is not null)
                    {
                        try
                        {
                            // nextIsSecond tells the loop to attach the next successful result to
                            // this one.
                            var result = converter.Convert(filterOpNode, out var nextIsSecond);

                            // Trace with flags A=true, B=true, C=false, then D. A is added, giving
                            // [A]. B wraps A, giving [All(A,B)]. C joins that group, giving
                            // [All(A,B,C)]. D follows a false flag, giving [All(A,B,C), D]. If the
                            // previous child is itself an AllFilterDM, the next result goes into
                            // it rather than being wrapped.
                            if (second)
                            {
                                if (complexFilter.Children.Count == 0)
                                    complexFilter.AddChild(result.DataModel);
                                else
                                {
                                    var lastEl = complexFilter.Children[^1];
                                    switch (lastEl)
                                    {
                                        case AllFilterDM andChild:
                                            andChild.AddChild(result.DataModel);
                                            break;
                                        default:
                                            var previousFilter = complexFilter.RemoveChild((uint)(complexFilter.Count - 1));
                                            var newAndFilter = new AllFilterDM();
                                            newAndFilter.AddChild(previousFilter);
                                            newAndFilter.AddChild(result.DataModel);
                                            complexFilter.AddChild(newAndFilter);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                complexFilter.AddChild(result.DataModel);
                            }

                            // Updated only on success; after an exception the earlier flag still
                            // applies to the next filterop.
                            second = nextIsSecond;
                        }
                        catch (Exception e)
                        {
                            log.Error("Filter {filterName} could not be converted because an unhandled {excclass} occurred: {exc}", converter.GetType().Name, e.GetType().Name, e);
                            // A failing filterop leaves only this diagnostic on the container, and
                            // conversion goes on with the next one.
                            complexFilter.Diagnostics.Add(new ExceptionDuringMpzConversion
                            {
                                ElementName = typeAttr?.Value ?? "NULL",
                                MarkupText = filterOpNode.OuterXml,
                                ExceptionMessage = e.Message,
                                ExceptionText = e.ToString(),
                                ExceptionType = e.GetType().Name
                            });
                        }
                    }
                    else
                    {
                        log.Warn("Missing converter for filter type '{type}'", typeAttr?.Value ?? "");
                        // An unknown type keeps its raw markup in a placeholder child. The
                        // placeholder is never combined with the previous result and does not
                        // change the second flag.
                        complexFilter.AddChild(new MissingFilterDM
                        {
                            MarkupText = filterOpNode.OuterXml,
                            LegacyType = typeAttr?.Value ?? "",
                            IsNegated = true
                        });
                    }

                    break;
                }
                // Other elements are logged and skipped; text and comment nodes are ignored
                // without a message.
                case XmlElement child:
                    log.Error("Unknown element in {parent} filter node: {name}", complexFilterNode.Name, child.Name);
                    break;
            }
        }

        // When the only child is an AllFilterDM, that group becomes the root by itself instead of
        // sitting inside the AnyFilterDM.
        if (complexFilter is not null && complexFilter.Count == 1 && complexFilter.Children is var list
                                                                  && list is not null && list.Count == 1
                                                                  && list[0] is AllFilterDM ad)
            return new MPZFilterVM(new MPZFilterDM("", ad));
        else
            return new MPZFilterVM(new MPZFilterDM("", complexFilter));
    }
}
