/*
 * Unit choices for setting a model's units. They cover whether values are kept or changed on
 * conversion, a force-or-mass system kind, units for force, length, mass, temperature and time,
 * and named unit systems. In most enums each GTXmlEnumValue string equals the member name, so the
 * XML mirrors the identifiers; UnitSystemKind does not.
 */
using CyraRel.Attributes;

namespace ModelProcessor.Tasks.SetUnitsTask {
  /// <summary>
  /// KeepValues is value 0, so default(ConversionKind) is KeepValues.
  /// </summary>
  [GTXmlType("ConversionKind")]
  public enum ConversionKind {
    [GTXmlEnumValue("KeepValues")]
    KeepValues,

    [GTXmlEnumValue("ChangeValues")]
    ChangeValues
  }

  [GTXmlType("ForceKind")]
  public enum ForceKind {
    [GTXmlEnumValue("DYNE")]
    DYNE,

    [GTXmlEnumValue("KGF")]
    KGF,

    [GTXmlEnumValue("KIP")]
    KIP,

    [GTXmlEnumValue("KN")]
    KN,

    [GTXmlEnumValue("LBF")]
    LBF,

    [GTXmlEnumValue("N")]
    N,

    [GTXmlEnumValue("OUNCEF")]
    OUNCEF,

    [GTXmlEnumValue("TON")]
    TON
  }

  [GTXmlType("LengthKind")]
  public enum LengthKind {
    [GTXmlEnumValue("CM")]
    CM,

    [GTXmlEnumValue("FT")]
    FT,

    [GTXmlEnumValue("IN")]
    IN,

    [GTXmlEnumValue("M")]
    M,

    [GTXmlEnumValue("MICRON")]
    MICRON,

    [GTXmlEnumValue("MIL")]
    MIL,

    [GTXmlEnumValue("MM")]
    MM
  }

  [GTXmlType("MassKind")]
  public enum MassKind {
    [GTXmlEnumValue("G")]
    G,

    [GTXmlEnumValue("KG")]
    KG,

    [GTXmlEnumValue("LBM")]
    LBM,

    [GTXmlEnumValue("MG")]
    MG,

    [GTXmlEnumValue("OUNCEM")]
    OUNCEM,

    [GTXmlEnumValue("SLUG")]
    SLUG,

    [GTXmlEnumValue("TONM")]
    TONM,

    [GTXmlEnumValue("TONNE")]
    TONNE
  }

  [GTXmlType("SystemKind")]
  public enum SystemKind {
    [GTXmlEnumValue("ForceLengthTime")]
    ForceLengthTime,

    [GTXmlEnumValue("MassLengthTime")]
    MassLengthTime
  }

  [GTXmlType("TempKind")]
  public enum TempKind {
    [GTXmlEnumValue("C")]
    C,

    [GTXmlEnumValue("F")]
    F,

    [GTXmlEnumValue("K")]
    K,

    [GTXmlEnumValue("R")]
    R
  }

  [GTXmlType("TimeKind")]
  public enum TimeKind {
    [GTXmlEnumValue("DAY")]
    DAY,

    [GTXmlEnumValue("HR")]
    HR,

    [GTXmlEnumValue("MICROSEC")]
    MICROSEC,

    [GTXmlEnumValue("MIN")]
    MIN,

    [GTXmlEnumValue("MSEC")]
    MSEC,

    [GTXmlEnumValue("SEC")]
    SEC,

    [GTXmlEnumValue("WEEK")]
    WEEK
  }

  /// <summary>
  /// Members have long names but are written as short strings, for example mmKs for
  /// MillimeterKilogramSeconds. Reading or writing the XML must go by these strings, not the
  /// identifiers.
  /// </summary>
  [GTXmlType("UnitSystemKind")]
  public enum UnitSystemKind {
    [GTXmlEnumValue("mmKs")]
    MillimeterKilogramSeconds,

    [GTXmlEnumValue("CGS")]
    CentimeterGramSecond,

    [GTXmlEnumValue("mmNs")]
    MillimeterNewtonSeconds,

    [GTXmlEnumValue("FPS")]
    FootPoundSeconds,

    [GTXmlEnumValue("IPS")]
    InchPoundSeconds,

    /// <summary>
    /// Written as ProEDefault, which shares no text with the member name.
    /// </summary>
    [GTXmlEnumValue("ProEDefault")]
    InchIbmSeconds,

    [GTXmlEnumValue("MKS")]
    MeterKilogramSeconds,

    /// <summary>
    /// The string is spelled all in lower case.
    /// </summary>
    [GTXmlEnumValue("custom")]
    Custom
  }


}
