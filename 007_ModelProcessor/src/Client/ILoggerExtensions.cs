/*
 * Extension methods that send a message to an NLog logger at a chosen level. Log takes the level
 * as a LogTree enum value. LogAutodetect reads the level from a leading bracketed tag such as
 * "[Warn]" and strips the tag. It falls back to Info when the tag is unknown or missing.
 */
using System;
using LogTree;
using NLog;
using LogLevel = LogTree.LogLevel;

namespace ModelProcessor.Client
{
    public static class ILoggerExtensions
    {
        /// <summary>
        /// Maps the LogTree severity onto the matching NLog call; any unlisted level falls back to
        /// Info.
        /// </summary>
        public static void Log(this ILogger logger, LogLevel level, string message)
        {
            switch (level)
            {
                case LogLevel.Trace:
                    logger.Trace(message);
                    break;
                case LogLevel.Debug:
                    logger.Debug(message);
                    break;
                case LogLevel.Info:
                    logger.Info(message);
                    break;
                case LogLevel.Warn:
                    logger.Warn(message);
                    break;
                case LogLevel.Error:
                    logger.Error(message);
                    break;
                case LogLevel.Fatal:
                    logger.Fatal(message);
                    break;
                default:
                    logger.Info(message);
                    break;
            }
        }

        public static void LogAutodetect(this ILogger logger, string message)
        {
            // The prefix test ignores leading whitespace but the split below does not: for "
            // [Warn] x" the first part is empty, so the default case logs "[Warn] x" at Info.
            if (message.TrimStart().StartsWith("["))
            {
                // Splits only at the first space, so "[Error] disk full" gives "[Error]" and "disk
                // full"; a message like "[Error]" with no space gives one part and is logged whole
                // at Info.
                string[] arr = message.Split(" ", 2);
                if (arr != null && arr.Length == 2)
                {
                    switch (arr[0])
                    {
                        case "[Trace]":
                            logger.Trace(arr[1]);
                            break;
                        case "[Debug]":
                            logger.Debug(arr[1]);
                            break;
                        case "[Info]":
                            logger.Info(arr[1]);
                            break;
                        case "[Warn]":
                            logger.Warn(arr[1]);
                            break;
                        case "[Error]":
                            logger.Error(arr[1]);
                            break;
                        case "[Fatal]":
                            logger.Fatal(arr[1]);
                            break;
                        default:
                            logger.Info(arr[1]);
                            break;
                    }
                    return;
                }
            }
            logger.Info(message);
        }
    }
}
