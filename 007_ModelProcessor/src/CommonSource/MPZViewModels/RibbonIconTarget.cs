/*
 * Says which ribbon icon size a setting applies to: small, large, or both.
 */
namespace ModelProcessor.CommonSource.MPZViewModels
{
    public enum RibbonIconTarget
    {
        Small,
        Large,
        Both,
    }
}
