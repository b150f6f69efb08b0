/*
 * A named feature-filter node in the project tree. It loads its filter definition from an XML file
 * under the project root but writes nothing when saving. Loading imports the XML as a plain filter
 * model and copies its contents into this node, so both filter node types share the same on-disk
 * format.
 */
using System;
using System.IO;
using System.Xml;
using CyraRel.Attributes;
using ModelProcessor.CommonSource.Data;
using ModelProcessor.CommonSource.MPZViewModels;
using ModelProcessorControls.DataClasses;
// ReSharper disable VirtualMemberCallInConstructor

namespace ModelProcessor.CommonSource.MPZDataModels;

[GTXmlType("NamedFeatureFilter")]
[MPZTreeViewModel(typeof(MPZFeatureFilterVM))]
public sealed class MPZFeatureFilterDM : AbsMPZFilterNodeDM, IDeepCopyable<MPZFeatureFilterDM> {
    [Obsolete("Constructor for Deserialization")]
    internal MPZFeatureFilterDM() : base("Untitled") { }

    internal MPZFeatureFilterDM(string nameWithoutExtension) : base(nameWithoutExtension) { }

    internal MPZFeatureFilterDM(string nameWithoutExtension, Filters.AbsFilterNodeDM filter) :
        base(nameWithoutExtension, filter) {
    }

    internal override void WriteMPX(string path, IDataWriter<XmlWriter> writer) { }

    internal override void ReadMPX(string mpzRootFolder, IDataReader<XmlReader> reader) {
        // Reads <root>/<FileName>.xml; a node named "holes" loads "holes.xml" from the root
        // folder.
        string xmlPath = Path.Combine(mpzRootFolder, FileName + ".xml");
        MPZFilterDM data = reader.ImportFilter(xmlPath);
        // CloneFrom overwrites this node's state with the imported data, so the instance already
        // in the tree is kept.
        CloneFrom(data);
    }

    /// <summary>
    /// The copy is built with the same name, and CloneFrom then copies the filter state.
    /// </summary>
    public override MPZFeatureFilterDM Clone() {
        MPZFeatureFilterDM val = new MPZFeatureFilterDM(FileName);
        val.CloneFrom(this);
        return val;
    }
}
