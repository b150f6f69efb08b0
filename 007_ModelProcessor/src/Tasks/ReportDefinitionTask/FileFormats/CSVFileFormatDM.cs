/*
 * Holds the CSV output options for the report definition task on top of the shared CSV format
 * settings. It adds two flags that are saved to and loaded from XML through attributes on their
 * backing fields. Equality, cloning and the text form each run the base behavior first and then
 * handle these two flags.
 */
using CyraRel.Attributes;

using ModelProcessor.CommonSource.AbsFileFormats;
using ModelProcessorControls.DataClasses;
using System;

namespace ModelProcessor.Tasks.ReportDefinitionTask.FileFormats
{
	/// <summary>
	/// CSV file needed for ReportDefinitionTask
	/// </summary>
	[GTXmlType("CSVFileFormat")]
	public sealed class CSVFileFormatDM : AbsCSVFileFormatDM, IEquatable<CSVFileFormatDM>, IDeepCopyable<CSVFileFormatDM>, ICloneable
	{
		#region Properties

		#region XML-Serialized

		/// <summary>
		/// The field target puts the XML attribute on the compiler-generated backing field rather
		/// than on the property.
		/// </summary>
		[field: GTXmlField("SeparateModelsByEmptyLine")]
		public bool SeparateModelsByEmptyLine { get; set; }

		[field: GTXmlField("ReplaceDecimalDotByComma")]
		public bool ReplaceDecimalDotByComma { get; set; }

		#endregion XML-Serialized

		#endregion Properties

		#region Equality

		public bool Equals(CSVFileFormatDM other)
		{
			if(other == null) { return false; }
			if(ReferenceEquals(this, other)) { return true; }

			return base.Equals(other)
				&& this.SeparateModelsByEmptyLine == other.SeparateModelsByEmptyLine
				&& this.ReplaceDecimalDotByComma == other.ReplaceDecimalDotByComma;
		}

		/// <summary>
		/// Null or an object of any other type fails the as cast and yields false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(ReferenceEquals(this, obj)) { return true; }

			var item = obj as CSVFileFormatDM;
			return item != null && Equals(item);
		}

		#endregion Equality

		object ICloneable.Clone()
		=> this.Clone();

		public override void CloneFrom(object instance)
		{
			var copyFrom = (CSVFileFormatDM)instance;
			base.CloneFrom(copyFrom);

			this.ReplaceDecimalDotByComma = copyFrom.ReplaceDecimalDotByComma;
			this.SeparateModelsByEmptyLine = copyFrom.SeparateModelsByEmptyLine;
		}

		/// <summary>
		/// Builds an empty instance and fills it through CloneFrom, so the copy logic lives in one
		/// place; passing anything but this type to CloneFrom throws on its cast.
		/// </summary>
		public override CSVFileFormatDM Clone()
		{
			var clone = new CSVFileFormatDM();
			clone.CloneFrom(this);
			return clone;
		}

		public override string ToString()
		{
			// For example, base text "X" with the flags true and false gives "X True False".
			return $"{base.ToString()} {SeparateModelsByEmptyLine} {ReplaceDecimalDotByComma}";
		}
	}
}
