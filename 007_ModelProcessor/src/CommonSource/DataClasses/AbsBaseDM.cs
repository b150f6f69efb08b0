namespace ModelProcessorControls.DataClasses
{
    /// <summary>
    /// Base of small saved data models that keep all their state themselves: the base part of two
    /// models of the same type is always equal.
    /// </summary>
    public abstract class AbsBaseDM<T> where T : AbsBaseDM<T>
    {
        public override bool Equals(object? obj) => obj is T;

        public override int GetHashCode() => typeof(T).GetHashCode();
    }
}
