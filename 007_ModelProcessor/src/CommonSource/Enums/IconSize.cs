/*
 * Five button presentations: small or large size, each with or without a command label, plus a
 * small labelled button without an icon; every GTXmlEnumValue tag repeats its member name.
 */
using CyraRel.Attributes;
// ReSharper disable InconsistentNaming

namespace ModelProcessor.CommonSource.Enums
{
    [GTXmlType("IconSize")]
    public enum IconSize
    {
        [GTXmlEnumValue("SmallButtonWithCommandLabel")]
        SmallButtonWithCommandLabel,

        [GTXmlEnumValue("LargeButtonWithCommandLabel")]
        LargeButtonWithCommandLabel,

        [GTXmlEnumValue("SmallButtonWithoutCommandLabel")]
        SmallButtonWithoutCommandLabel,

        [GTXmlEnumValue("LargeButtonWithoutCommandLabel")]
        LargeButtonWithoutCommandLabel,

        [GTXmlEnumValue("SmallButtonWithCommandLabelWithoutIcon")]
        SmallButtonWithCommandLabelWithoutIcon
    }
}
