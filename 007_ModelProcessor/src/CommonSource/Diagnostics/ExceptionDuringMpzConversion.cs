/*
 * Holds the details of one exception raised while converting MPZ content to MPX as an error-level
 * diagnostic: the element name, the markup text, and the exception's type, message and full text,
 * all as strings. Each property writes through SetProperty into a GTXmlField-tagged backing field.
 * Clone builds an empty instance and fills it with CloneFrom, and Equals, GetHashCode and ToString
 * all work on the same five values.
 */
using System;
using System.CodeDom;
using CyraRel.Attributes;
using ModelProcessorControls.DataClasses;

namespace ModelProcessor.CommonSource.Diagnostics;

[GTXmlType("DiagExceptionDuringMpzConversion")]
public sealed class ExceptionDuringMpzConversion : AbsDiagnostics, IDeepCopyable<ExceptionDuringMpzConversion>, IEquatable<ExceptionDuringMpzConversion>
{
    public string MarkupText { get => _markupText; set => this.SetProperty(ref _markupText, value); }
    public string ExceptionMessage { get => _exceptionMessage; set => this.SetProperty(ref _exceptionMessage, value); }
    public string ExceptionText { get => _exceptionText; set => this.SetProperty(ref _exceptionText, value); }
    public string ExceptionType { get => _exceptionType; set => this.SetProperty(ref _exceptionType, value); }

    public override string NameKey => "Diagnostics_ExceptionDuringMpzConversion_Name";
    public override string DescriptionKey => "Diagnostics_ExceptionDuringMpzConversion_Description";
    public override DiagnosticsKind Level => DiagnosticsKind.Error;
    public string ElementName { get => _elementName; set => this.SetProperty(ref _elementName, value); }

    /// <summary>
    /// Every backing field starts as an empty string, so a freshly created instance, such as the
    /// one Clone builds, has non-null values before anything is copied in.
    /// </summary>
    [GTXmlField("ElementName")]
    private string _elementName = "";
    [GTXmlField("MarkupText")]
    private string _markupText = "";
    [GTXmlField("ExceptionType")]
    private string _exceptionType = "";
    [GTXmlField("ExceptionMessage")]
    private string _exceptionMessage = "";
    [GTXmlField("ExceptionText")]
    private string _exceptionText = "";
    
    public override ExceptionDuringMpzConversion Clone()
    {
        var diag = new ExceptionDuringMpzConversion();
        diag.CloneFrom(this);
        return diag;
    }

    /// <summary>
    /// The hard cast throws InvalidCastException when instance is any other type; the five strings
    /// are shared rather than duplicated, which is enough because strings are immutable.
    /// </summary>
    public override void CloneFrom(object instance)
    {
        this.ElementName = ((ExceptionDuringMpzConversion)instance).ElementName;
        this.MarkupText = ((ExceptionDuringMpzConversion)instance).MarkupText;
        this.ExceptionMessage = ((ExceptionDuringMpzConversion)instance).ExceptionMessage;
        this.ExceptionText = ((ExceptionDuringMpzConversion)instance).ExceptionText;
        this.ExceptionType = ((ExceptionDuringMpzConversion)instance).ExceptionType;
    }

    public bool Equals(ExceptionDuringMpzConversion? other)
    {
        return other != null && this.ElementName.Equals(other.ElementName) && this.MarkupText.Equals(other.MarkupText) && 
               this.ExceptionMessage.Equals(other.ExceptionMessage) && this.ExceptionText.Equals(other.ExceptionText) &&
               this.ExceptionType.Equals(other.ExceptionType);
    }


    /// <summary>
    /// Two references to the same object are equal at once. Otherwise the type is checked and the
    /// values are compared.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (this != obj)
            return obj is ExceptionDuringMpzConversion mpzConversion && Equals(mpzConversion);
        return true;
    }

    /// <summary>
    /// Hashes the same five values that Equals compares, so equal instances hash alike; since all
    /// of them are settable, editing one changes the hash of an instance already held in a hashed
    /// collection.
    /// </summary>
    public override int GetHashCode()
    {
        return HashCode.Combine(ElementName, MarkupText, ExceptionMessage, ExceptionText, ExceptionType);
    }

    public override string ToString()
    {
        // For type IOException, message "m" and element E the text starts "A IOException exception
        // occurred during MPZ to MPX conversion: m in E with XML Text", followed by the markup and
        // the exception text.
        return "A " + this.ExceptionType + 
               " exception occurred during MPZ to MPX conversion: " + this.ExceptionMessage
               + " in " + this.ElementName + " with XML Text " + this.MarkupText + ", Exception Text " + this.ExceptionText;
    }
}
