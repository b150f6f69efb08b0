using System;

namespace ModelProcessor.CommonSource
{
    public static class VersionChannelHelper
    {
        /// <summary>
        /// The lower-case name of the channel as it appears in update and help paths, e.g. "beta".
        /// </summary>
        public static string ToChannelName(VersionChannel channel)
        {
            return channel switch
            {
                VersionChannel.Nightly => "nightly",
                VersionChannel.Beta => "beta",
                VersionChannel.Release => "release",
                _ => throw new ArgumentOutOfRangeException(nameof(channel), channel, null),
            };
        }
    }
}
