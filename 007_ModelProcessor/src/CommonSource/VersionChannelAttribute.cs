using System;

namespace ModelProcessor.CommonSource
{
    /// <summary>
    /// Names the update channel an assembly belongs to; the program reads it from its own assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class VersionChannelAttribute : Attribute
    {
        public VersionChannelAttribute(VersionChannel channel)
        {
            Channel = channel;
        }

        public VersionChannel Channel { get; }
    }
}
