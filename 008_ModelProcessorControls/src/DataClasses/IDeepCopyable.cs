/*
 * Declares a deep-copy contract: a typed Clone alongside ICloneable's object Clone, plus copying
 * state into an existing instance.
 */
namespace ModelProcessorControls.DataClasses;

public interface IDeepCopyable<TCopiedType> : ICloneable where TCopiedType : class
{
    /// <summary>
    /// This differs from ICloneable.Clone only in return type, so implementers must implement one
    /// of the two explicitly.
    /// </summary>
    TCopiedType Clone();

    void CloneFrom(object instance);
}
