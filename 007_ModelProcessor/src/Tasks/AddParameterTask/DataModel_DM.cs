/*
 * Holds two GTXml-tagged parameter enums: ParameterType for the value kind and Unit for an
 * optional unit. The Unit members run from None = 0 to Degrees = 41 with no explicit numbers, so
 * their integers depend on declaration order.
 */
using ModelProcessor.Tasks.Attributes;
using ModelProcessorControls.DataClasses;
using System;
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.AddParameterTask
{
	/// <summary>
	/// The member names end in Type but their GTXml strings do not; for example, StringType is
	/// tagged "String" and DoubleType is tagged "Double".
	/// </summary>
	[GTXmlType("ParameterType")]
    public enum ParameterType
    {
        [GTXmlEnumValue("String")]
        StringType,

        [GTXmlEnumValue("Double")]
        DoubleType,

        [GTXmlEnumValue("Integer")]
        IntegerType,

        [GTXmlEnumValue("Boolean")]
        BooleanType,
    }

	/// <summary>
	/// Every member except None carries a UnitText string equal to its GTXml string; for example,
	/// Kg has "kg" for both.
	/// </summary>
	[GTXmlType("Unit")]
	public enum Unit
	{
		/// <summary>
		/// None is tagged "no_unit" and has no UnitText, so a UnitText lookup on it finds no
		/// attribute.
		/// </summary>
		[GTXmlEnumValue("no_unit")]
		None,

		[GTXmlEnumValue("in")]
		[UnitText("in")]
		Inch,

		[GTXmlEnumValue("m")]
		[UnitText("m")]
		Meters,

		[GTXmlEnumValue("cm")]
		[UnitText("cm")]
		Centimeters,

		[GTXmlEnumValue("mm")]
		[UnitText("mm")]
		Millimeters,

		[GTXmlEnumValue("micron")]
		[UnitText("micron")]
		Micron,

		[GTXmlEnumValue("mil")]
		[UnitText("mil")]
		Mil,

		[GTXmlEnumValue("ft")]
		[UnitText("ft")]
		Ft,

		[GTXmlEnumValue("km")]
		[UnitText("km")]
		Km,

		/// <summary>
		/// Nm is tagged "nm" in lower case; the strings keep their own casing rather than the
		/// member name's, as with Kn, which is tagged "kN".
		/// </summary>
		[GTXmlEnumValue("nm")]
		[UnitText("nm")]
		Nm,

		[GTXmlEnumValue("mile")]
		[UnitText("mile")]
		Mile,

		[GTXmlEnumValue("lbm")]
		[UnitText("lbm")]
		Lbm,

		[GTXmlEnumValue("kg")]
		[UnitText("kg")]
		Kg,

		[GTXmlEnumValue("g")]
		[UnitText("g")]
		G,

		[GTXmlEnumValue("mg")]
		[UnitText("mg")]
		Mg,

		[GTXmlEnumValue("tonne")]
		[UnitText("tonne")]
		Tonne,

		[GTXmlEnumValue("ounce-m")]
		[UnitText("ounce-m")]
		OunceM,

		[GTXmlEnumValue("slug")]
		[UnitText("slug")]
		Slug,

		[GTXmlEnumValue("ton-m")]
		[UnitText("ton-m")]
		TonM,

		[GTXmlEnumValue("IPS_mass_unit")]
		[UnitText("IPS_mass_unit")]
		IpsMassUnit,

		[GTXmlEnumValue("lbf")]
		[UnitText("lbf")]
		Lbf,

		[GTXmlEnumValue("N")]
		[UnitText("N")]
		N,

		[GTXmlEnumValue("kN")]
		[UnitText("kN")]
		Kn,

		[GTXmlEnumValue("dyne")]
		[UnitText("dyne")]
		Dyne,

		[GTXmlEnumValue("kg-f")]
		[UnitText("kg-f")]
		KgF,

		[GTXmlEnumValue("ounce-f")]
		[UnitText("ounce-f")]
		OunceF,

		[GTXmlEnumValue("kip")]
		[UnitText("kip")]
		Kip,

		[GTXmlEnumValue("ton")]
		[UnitText("ton")]
		Ton,

		[GTXmlEnumValue("sec")]
		[UnitText("sec")]
		Sec,

		[GTXmlEnumValue("msec")]
		[UnitText("msec")]
		Msec,

		[GTXmlEnumValue("micro-sec")]
		[UnitText("micro-sec")]
		MicroSec,

		[GTXmlEnumValue("min")]
		[UnitText("min")]
		Min,

		[GTXmlEnumValue("hr")]
		[UnitText("hr")]
		Hr,

		[GTXmlEnumValue("day")]
		[UnitText("day")]
		Day,

		[GTXmlEnumValue("week")]
		[UnitText("week")]
		Week,

		[GTXmlEnumValue("nsec")]
		[UnitText("nsec")]
		Nsec,

		[GTXmlEnumValue("F")]
		[UnitText("F")]
		F,

		[GTXmlEnumValue("C")]
		[UnitText("C")]
		C,

		[GTXmlEnumValue("K")]
		[UnitText("K")]
		K,

		[GTXmlEnumValue("R")]
		[UnitText("R")]
		R,

		[GTXmlEnumValue("rad")]
		[UnitText("rad")]
		Radians,

		[GTXmlEnumValue("deg")]
		[UnitText("deg")]
		Degrees,
	}
}
