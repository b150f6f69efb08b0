/*
 * Replaces the message box with log-only output for runs without a UI: the same four entries go to
 * the "File IO" logger, but the title key is logged without the "Non-Critical Error:" prefix.
 */
using NLog;

namespace ModelProcessor.CommonSource.Exceptions;

public class ErrorHandlerHeadless : ErrorHandler
{
    protected override void ReportNoncriticalError(string titleKey, string filePath, string errorMessageKey, string detailedErrorMessage)
    {
        Logger logger = LogManager.GetLogger("File IO");
        logger.Error("{ErrorTitleKey}", titleKey);
        if (!string.IsNullOrWhiteSpace(filePath))
            logger.Error("in file {ErrorFile}", filePath);
        logger.Error("{ErrorMessageKey}", errorMessageKey);
        logger.Error("{ErrorDetailedMessage}", detailedErrorMessage);
    }
}
