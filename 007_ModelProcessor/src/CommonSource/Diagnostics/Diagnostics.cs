/*
 * Defines diagnostic records. Each derives from AbsDiagnostics and gives resource keys for its
 * name and description, a fixed severity Level, and serialized state in GTXmlField-marked fields
 * under a GTXmlType tag. Every property setter goes through the inherited SetProperty. Clone
 * builds a fresh instance and calls CloneFrom, which copies the fields through those setters, so a
 * clone equals its source. Equality compares the serialized fields and hash codes are built from
 * the same fields, so equal records hash alike.
 */
using System;
using ModelProcessor.CommonSource.MPZDataModels;
using ModelProcessor.Settings;
using ModelProcessor.Tasks;
using ModelProcessorControls;
using ModelProcessorControls.DataClasses;
using GTViewModelPalette;
using CyraRel.Attributes;

namespace ModelProcessor.CommonSource.Diagnostics
{
	/// <summary>
	/// Display an XML attribute is missing, and the default value should be used.
	/// </summary>
	[GTXmlType("DiagMissingXmlAttribute")]
	public sealed class MissingXmlAttribute : AbsDiagnostics, IDeepCopyable<MissingXmlAttribute>
	{
		/// <summary>
		/// These are resource keys, not display text, and the Level is fixed at Warning for every
		/// instance.
		/// </summary>
		public override string NameKey => "Diagnostics_MissingXmlAttribute_Name";
		public override string DescriptionKey => "Diagnostics_MissingXmlAttribute_Description";
		public override DiagnosticsKind Level => DiagnosticsKind.Warning;

		/// <summary>
		/// Serialized under the field name "AttributeName". It starts as an empty string rather
		/// than null because Equals and GetHashCode call into it.
		/// </summary>
		[GTXmlField("AttributeName")]
		string _attributeName = "";
		public string AttributeName
		{
			get => _attributeName;
			set => SetProperty(ref _attributeName, value);
		}

		public override MissingXmlAttribute Clone()
		{
			var clone = new MissingXmlAttribute();
			clone.CloneFrom(this);
			return clone;
		}

		public override void CloneFrom(object instance)
		{
			// The direct cast throws InvalidCastException if instance is another diagnostic type;
			// the one field is copied through its setter.
			var source = (MissingXmlAttribute)instance;
			AttributeName = source.AttributeName;
		}

		public bool Equals(MissingXmlAttribute? other)
		{
            // String.Equals here is ordinal and case-sensitive, so "Width" and "width" give two
            // different diagnostics.
            return other is not null && this.AttributeName.Equals(other.AttributeName);
		}

		public override bool Equals(object? obj)
		{
			// A same-reference match returns early; otherwise only another MissingXmlAttribute can
			// be equal, so a different diagnostic type with the same name is not.
			return ReferenceEquals(this, obj) || obj is MissingXmlAttribute other && Equals(other);
		}

		public override int GetHashCode()
		{
			// Uses the same field as Equals, so equal instances get equal hashes.
			return AttributeName.GetHashCode();
		}

		public override string ToString()
		{
			return $"Missing XML Attribute: {AttributeName}";
		}
	}

	/// <summary>
	/// A field name was used in an expression, but couldn't be converted to an MTE field.
	/// </summary>
	[GTXmlType("DiagMTEFieldNotFound")]
    public sealed class MTEFieldNotFound : AbsDiagnostics, IDeepCopyable<MTEFieldNotFound>
	{
		public override string NameKey => "Diagnostics_MTEFieldNotFound_Name";
		public override string DescriptionKey => "Diagnostics_MTEFieldNotFound_Description";
		/// <summary>
		/// A field that could not be converted is reported at Error level, not as a warning.
		/// </summary>
		public override DiagnosticsKind Level => DiagnosticsKind.Error;

		[GTXmlField("FieldName")]
		string _fieldName = "";
		public string FieldName
		{
			get => _fieldName;
			set => SetProperty(ref _fieldName, value);
		}

		public override MTEFieldNotFound Clone()
		{
			var clone = new MTEFieldNotFound();
			clone.CloneFrom(this);
			return clone;
		}

		public override void CloneFrom(object instance)
		{
			var source = (MTEFieldNotFound)instance;
			FieldName = source.FieldName;
		}

		public bool Equals(MTEFieldNotFound? other)
		{
            // Ordinal, case-sensitive match on FieldName alone.
            return other is not null && this.FieldName.Equals(other.FieldName);
		}

		public override bool Equals(object? obj)
		{
			return ReferenceEquals(this, obj) || obj is MTEFieldNotFound other && Equals(other);
		}

		public override int GetHashCode()
		{
			return FieldName.GetHashCode();
		}

		public override string ToString()
		{
			return $"MTE Field not found: {FieldName}";
		}
	}

	/// <summary>
	/// A script task that was ran before B0 time and is not supported.
	/// </summary>
	[GTXmlType("DiagRunBeforeB0Warning")]
	public sealed class RunBeforeB0Warning : AbsDiagnostics, IDeepCopyable<RunBeforeB0Warning>
	{
		public override string NameKey => "Diagnostics_RunBeforeB0Warning_Name";
		public override string DescriptionKey => "Diagnostics_RunBeforeB0Warning_Description";
		public override DiagnosticsKind Level => DiagnosticsKind.Warning;

		public override RunBeforeB0Warning Clone()
		{
			var clone = new RunBeforeB0Warning();
			clone.CloneFrom(this);
			return clone;
		}

		/// <summary>
		/// Nothing is copied, so a clone is just a new instance.
		/// </summary>
		public override void CloneFrom(object instance)
		{
			//This Diagnostic has no members to clone.
		}

        public bool Equals(RunBeforeB0Warning? other)
        {
            // With no state, any non-null RunBeforeB0Warning equals this one.
            return other is not null;
        }
		public override bool Equals(object? obj)
		{
			return ReferenceEquals(this, obj) || obj is RunBeforeB0Warning other && Equals(other);
		}

		public override int GetHashCode()
		{
			// Hashes by type, so all instances, which are all equal, share one hash code.
			return typeof(RunBeforeB0Warning).GetHashCode();
		}

        public override string ToString()
		{
			return $"A 'Run Before B0' script task has been converted.";
		}
	}

	/// <summary>
	/// A feature has been explicitly translated
	/// </summary>
	[GTXmlType("DiagTranslatedWarning")]
    public sealed class TranslatedWarning : AbsDiagnostics, IDeepCopyable<TranslatedWarning>
	{
		/// <summary>
		/// Each member name becomes the tail of DescriptionKey; None is the default value of a new
		/// warning.
		/// </summary>
		public enum Kinds
		{
			None,
			AccessDatabaseNotSupported,
			AssociativeLayerModelNotSupported,
			IndependentLayerModelNotSupported,
			ImportTaskListsNotSupported
		}

		public override string NameKey => "Diagnostics_TranslatedWarning_Name";
		/// <summary>
		/// Built from the enum member's name: AccessDatabaseNotSupported gives
		/// "Diagnostics_TranslatedWarning_AccessDatabaseNotSupported", and an unset warning gives
		/// "Diagnostics_TranslatedWarning_None".
		/// </summary>
		public override string DescriptionKey => $"Diagnostics_TranslatedWarning_{TranslationKey}";
		public override DiagnosticsKind Level => DiagnosticsKind.Warning;

		/// <summary>
		/// The enum value is serialized under the field name "AttributeName".
		/// </summary>
		[GTXmlField("AttributeName")]
		Kinds _translationKey;
		public Kinds TranslationKey
		{
			get => _translationKey;
			set => SetProperty(ref _translationKey, value);
		}

		public override TranslatedWarning Clone()
		{
			var clone = new TranslatedWarning();
			clone.CloneFrom(this);
			return clone;
		}

		public override void CloneFrom(object instance)
		{
			var source = (TranslatedWarning)instance;
			TranslationKey = source.TranslationKey;
		}

		public bool Equals(TranslatedWarning? other)
		{
            if (other is not null)
            {
                // Enum values are compared, so two warnings holding the same Kinds member are
                // equal.
                return this.TranslationKey.Equals(other.TranslationKey);
            }
            return false;
		}

		public override bool Equals(object? obj)
		{
			return ReferenceEquals(this, obj) || obj is TranslatedWarning other && Equals(other);
		}

		public override int GetHashCode()
		{
			return TranslationKey.GetHashCode();
		}

		public override string ToString()
		{
			// Shows the member name, for example "Warning: ImportTaskListsNotSupported".
			return $"Warning: {TranslationKey}";
		}
	}

	/// <summary>
	/// The component being imported had an addition XML attribute that isn't used in Model Processor.
	/// The file that had this attribute should still be usable in other programs.
	/// </summary>
	[GTXmlType("DiagUnmatchedXmlAttribute")]
	public sealed class UnmatchedXmlAttribute : AbsDiagnostics, IDeepCopyable<UnmatchedXmlAttribute>
	{
		public override string NameKey => "Diagnostics_UnmatchedXmlAttribute_Name";
		public override string DescriptionKey => "Diagnostics_UnmatchedXmlAttribute_Description";
		/// <summary>
		/// An unmatched attribute is only a warning, while an unmatched element is an Error.
		/// </summary>
		public override DiagnosticsKind Level => DiagnosticsKind.Warning;

		[GTXmlField("AttributeName")]
		string _attributeName = "";
		public string AttributeName
		{ 
			get => _attributeName;
			set => SetProperty(ref _attributeName, value);
		}

		[GTXmlField("AttributeValue")]
		string _attributeValue = "";
		public string AttributeValue
		{
			get => _attributeValue;
			set => SetProperty(ref _attributeValue, value);
		}

		public override UnmatchedXmlAttribute Clone()
		{
			var clone = new UnmatchedXmlAttribute();
			clone.CloneFrom(this);
			return clone;
		}

		public override void CloneFrom(object instance)
		{
			var source = (UnmatchedXmlAttribute)instance;
			AttributeName = source.AttributeName;
			AttributeValue = source.AttributeValue;
		}

		public bool Equals(UnmatchedXmlAttribute? other)
		{
            // Both name and value must match exactly, so the same attribute with another value
            // counts as a separate diagnostic.
            return other is not null 
				&& this.AttributeName.Equals(other.AttributeName) 
				&& this.AttributeValue.Equals(other.AttributeValue);
		}

		public override bool Equals(object? obj)
		{
			return ReferenceEquals(this, obj) || obj is UnmatchedXmlAttribute other && Equals(other);
		}

		public override int GetHashCode()
		{
			// HashCode.Combine over the two fields that Equals compares.
			return HashCode.Combine(AttributeName, AttributeValue);
		}

		public override string ToString()
		{
			// Name "Color" with value "red" prints as Unmatched XML Attribute: Color="red".
			return $"Unmatched XML Attribute: {AttributeName}=\"{AttributeValue}\"";
		}
	}

	/// <summary>
	/// The component being imported had an addition XML element that isn't used in Model Processor.
	/// The file that had this element should be considered "corrupt."
	/// </summary>
	[GTXmlType("DiagUnmatchedXmlElement")]
	public sealed class UnmatchedXmlElement : AbsDiagnostics, IDeepCopyable<UnmatchedXmlElement>
	{
		public override string NameKey => "Diagnostics_UnmatchedXmlElement_Name";
		public override string DescriptionKey => "Diagnostics_UnmatchedXmlElement_Description";
		public override DiagnosticsKind Level => DiagnosticsKind.Error;

		[GTXmlField("ElementName")]
		string _elementName = "";
		public string ElementName
		{
			get => _elementName;
			set => SetProperty(ref _elementName, value);
		}

		[GTXmlField("MarkupText")]
		string _markupText = "";
		/// <summary>
		/// The markup text takes part in equality and hashing along with the element name.
		/// </summary>
		public string MarkupText
		{
			get => _markupText;
			set => SetProperty(ref _markupText, value);
		}

		public override UnmatchedXmlElement Clone()
		{
			var clone = new UnmatchedXmlElement();
			clone.CloneFrom(this);
			return clone;
		}

		public override void CloneFrom(object instance)
		{
			var source = (UnmatchedXmlElement)instance;
			ElementName = source.ElementName;
			MarkupText = source.MarkupText;
		}

		public bool Equals(UnmatchedXmlElement? other)
		{
            return other is not null
				&& this.ElementName.Equals(other.ElementName)
				&& this.MarkupText.Equals(other.MarkupText);
		}

		public override bool Equals(object? obj)
		{
			return ReferenceEquals(this, obj) || obj is UnmatchedXmlElement other && Equals(other);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(ElementName, MarkupText);
		}

		public override string ToString()
		{
			return $"Unmatched XML Element: {ElementName} with XML Text {MarkupText}";
		}
	}

	/// <summary>
	/// More information about an unsupported legacy task. Not all legacy tasks will have this diagnostics, since only
	/// unhandled ones do.
	/// </summary>
	[GTXmlType("UnsupportedLegacyTask")]
	public sealed class UnsupportedLegacyTask : AbsDiagnostics, IDeepCopyable<UnsupportedLegacyTask>
    {
        /// <summary>
        /// MessageKey and MarkupText both start empty and are the only serialized state; this
        /// type's XML tag has no "Diag" prefix, unlike the others in this file.
        /// </summary>
        [GTXmlField("MessageKey")]
        private string _messageKey = "";
        public string MessageKey
        {
            get => _messageKey;
            set => SetProperty(ref _messageKey, value);
        }

        [GTXmlField("MarkupText")]
        private string _markupText = "";
        public string MarkupText
        {
            get => _markupText;
            set => SetProperty(ref _markupText, value);
        }

        public override string NameKey => "Diagnostics_UnsupportedLegacyTask_Name";
        public override string DescriptionKey => "Diagnostics_UnsupportedLegacyTask_Description";
        /// <summary>
        /// Always Error level, whatever the message key.
        /// </summary>
        public override DiagnosticsKind Level => DiagnosticsKind.Error;

        public override UnsupportedLegacyTask Clone()
        {
            var clone = new UnsupportedLegacyTask();
            clone.CloneFrom(this);
            return clone;
        }

        public override void CloneFrom(object instance)
		{
            var source = (UnsupportedLegacyTask)instance;
            MessageKey = source.MessageKey;
            // Both fields are copied so the clone passes Equals against its source.
            MarkupText = source.MarkupText;
        }

        public bool Equals(UnsupportedLegacyTask? other)
        {
            return other is not null
                   && this.MessageKey.Equals(other.MessageKey)
                   && this.MarkupText.Equals(other.MarkupText);
        }

        public override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj) || obj is UnsupportedLegacyTask other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(MessageKey, MarkupText);
        }

        public override string ToString()
        {
            // Inlines both fields, for example a message key followed by the raw task markup.
            return $"Unsupported legacy task encountered: {MessageKey} with XML Text {MarkupText}";
        }
    }
}
