/*
 * A named filter node in the project tree that saves and loads its filter definition as an XML
 * file named after the node. Both directions go through the data reader and writer interfaces.
 * Loading copies the imported model into this instance rather than replacing it.
 */
using System;
using System.IO;
using System.Xml;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessor.Filters;
using ModelProcessorControls.DataClasses;
// ReSharper disable VirtualMemberCallInConstructor

namespace ModelProcessor.CommonSource.MPZDataModels;

[GTXmlType("NamedFilter")]
[MPZTreeViewModel(typeof(MPZFilterVM))]
public sealed class MPZFilterDM : AbsMPZFilterNodeDM, IDeepCopyable<MPZFilterDM> {
    [Obsolete("Constructor for Deserialization")]
    internal MPZFilterDM() : base("Untitled") { }

    internal MPZFilterDM(string nameWithoutExtension) : base(nameWithoutExtension) { }

    public MPZFilterDM(string nameWithoutExtension, AbsFilterNodeDM filter) : base(nameWithoutExtension, filter) { }

    internal override void WriteMPX(string path, IDataWriter<XmlWriter> writer) {
        // Writes <path>/<FileName>.xml; a node named "parts" becomes "parts.xml".
        string xmlPath = Path.Combine(path, FileName + ".xml");
        writer.ExportFilter(this, xmlPath);
    }

    internal override void ReadMPX(string mpzRootFolder, IDataReader<XmlReader> reader) {
        string xmlPath = Path.Combine(mpzRootFolder, FileName + ".xml");
        // The imported model is copied into this node, so the node's identity in the tree is
        // unchanged.
        MPZFilterDM data = reader.ImportFilter(xmlPath);
        CloneFrom(data);
    }

    /// <summary>
    /// The name goes to the constructor, and CloneFrom copies the filter state.
    /// </summary>
    public override MPZFilterDM Clone() {
        MPZFilterDM val = new MPZFilterDM(FileName);
        val.CloneFrom(this);
        return val;
    }
}
