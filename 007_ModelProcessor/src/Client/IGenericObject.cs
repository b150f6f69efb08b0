/*
 * Wraps a NativeGenObject message and reports a type name for it.
 */
namespace ModelProcessor.Client
{
    public interface IGenericObject
    {
        string GetTypeName();

        MPClient.NativeGenObject NativeGenObject { get; set; }
    }
}
