/*
 * An IOException for an element tag that maps to no known type. It stores the file and tag, and
 * the message names the tag first and then the file.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace CyraRel.Exceptions;

[Serializable]
public class XmlTypeNotFoundException : IOException {
    private const string MSG = "The tag {0} could not be associated with any known data type in file {1}!";

    public XmlTypeNotFoundException (string fileName , string tagName) : base ( string.Format ( MSG , tagName , fileName ) ) {
        FileName = fileName;
        TagName  = tagName;
    }

    protected XmlTypeNotFoundException (SerializationInfo info , StreamingContext context) : base ( info , context ) {
        FileName = null;
        TagName  = null;
    }

    /// <summary>
    /// With no file name, FileName becomes "", so the message ends "in file !".
    /// </summary>
    public XmlTypeNotFoundException (string tagName) : this ( "" , tagName ) {
    }

    public string? FileName { get; set; }

    public string? TagName { get; set; }
}
