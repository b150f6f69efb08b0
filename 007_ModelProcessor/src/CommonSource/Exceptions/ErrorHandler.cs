/*
 * Turns exceptions from loading files into error reports: each public Report method picks a pair
 * of translation keys for title and message, builds a detail string from the exception and, for
 * file-based errors, the file's whole text, and hands everything to ReportNoncriticalError. That
 * method logs the keys, the optional path and the details on the "File IO" NLog logger and then
 * shows a modal message box with the translated texts. Because it is virtual, a subclass can
 * replace the output while keeping every Report method's key choice and detail building.
 */
using ModelProcessor.CommonSource.Data;
using ModelProcessorControls.Translator;
using NLog;
using System;
using System.IO;
using System.Windows;
using System.Xml;
using CyraRel.Exceptions;

namespace ModelProcessor.CommonSource.Exceptions;

public class ErrorHandler : IErrorHandler
{
    /// <summary>
    /// The message box shows only the translated message, a newline and the path, under the
    /// translated title; the exception details reach only the log. A blank or null filePath skips
    /// the "in file" log line.
    /// </summary>
    protected virtual void ReportNoncriticalError(string titleKey, string filePath, string errorMessageKey, string detailedErrorMessage)
    {
        Logger? logger = LogManager.GetLogger("File IO");
        logger.Error("Non-Critical Error: {ErrorTitleKey}", titleKey);
        if (!string.IsNullOrWhiteSpace(filePath))
            logger.Error("in file {ErrorFile}", filePath);
        logger.Error("{ErrorMessageKey}", errorMessageKey);
        logger.Error("{ErrorDetailedMessage}", detailedErrorMessage);
        // MessageBox.Show blocks the calling thread until the user presses OK.
        MessageBox.Show(GTLangUtil.GetTranslation(errorMessageKey) + "\n" + filePath, GTLangUtil.GetTranslation(titleKey), MessageBoxButton.OK, MessageBoxImage.Error);
    }

    public void ReportXmlExceptionOnLoad(XmlException e)
    {
        //load file as text and add to the error details
        string? persistedText = null;
        // When SourceUri is blank, persistedText stays null, so the detail ends with an empty
        // "File Content:" section instead of the "(no file provided)" text that the other readers
        // use.
        if (!string.IsNullOrWhiteSpace(e.SourceUri))
        {
            try
            {
                // Any read failure is caught and its text is put in place of the content, so a
                // broken or missing file never stops the report itself.
                persistedText = File.ReadAllText(e.SourceUri);
            }
            catch (Exception ex)
            {
                persistedText = $"Could not read file: {ex}";
            }
        }

        this.ReportNoncriticalError("Error_Title_MalformedXmlFile", e.SourceUri, "Error_MalformedXmlFile",
            $"Line number {e.LineNumber}:{e.LinePosition}\n{e.Message}\n{e}\n\n" +
            $"File Content:\n{persistedText}");
    }

    public void ReportXmlExceptionOnLoad(AnnotatedXmlException e)
    {
        //load file as text and add to the error details
        string? persistedText;
        // The path is read without a blank check; a null or empty e.File makes ReadAllText throw,
        // which lands in the catch below and is reported as an unreadable file.
        try
        {
            persistedText = File.ReadAllText(e.File);
        }
        catch (Exception ex)
        {
            persistedText = $"Could not read file: {ex}";
        }

        // The position comes from the wrapped XmlException in e.Inner, while the message is the
        // annotated exception's own.
        this.ReportNoncriticalError("Error_Title_MalformedXmlFile", e.File, "Error_MalformedXmlFile",
            $"Line number {e.Inner.LineNumber}:{e.Inner.LinePosition}\n{e.Message}\n{e}\n\n" +
            $"File Content:\n{persistedText}");
    }

    public void ReportXmlTypeNotFoundExceptionOnTaskListLoad(XmlTypeNotFoundException e)
    {
        //load file as text and add to the error details
        string persistedText = "(no file provided)";
        // The file is read only when a name is given; otherwise the detail carries "(no file
        // provided)".
        if (!string.IsNullOrWhiteSpace(e.FileName))
        {
            try
            {
                persistedText = File.ReadAllText(e.FileName);
            }
            catch (Exception ex)
            {
                persistedText = $"Could not read file: {ex}";
            }
        }

        this.ReportNoncriticalError("Error_Title_NotAnTaskList", e.FileName, "Error_NotAnTaskList",
            $"{e.Message}\n{e}\n\n" +
            $"File Content:\n{persistedText}");
    }

    public void ReportLegacyTaskList(LegacyTaskListException e)
    {
        string persistedText = "(no file provided)";
        if (!string.IsNullOrWhiteSpace(e.Path))
        {
            try
            {
                persistedText = File.ReadAllText(e.Path);
            }
            catch (Exception ex)
            {
                persistedText = $"Could not read file: {ex}";
            }
        }

        this.ReportNoncriticalError("Error_Title_LegacyTaskList", e.Path, "Error_LegacyTaskList",
            $"{e.Message}\n{e}\n\n" +
            $"File Content:\n{persistedText}");
    }

    /// <summary>
    /// Takes the same exception type as ReportLegacyTaskList and differs only in its keys, so the
    /// caller picks the wording by where the legacy list was found.
    /// </summary>
    public void ReportLegacyActionListInMPZ(LegacyTaskListException e)
    {
        string persistedText = "(no file provided)";
        if (!string.IsNullOrWhiteSpace(e.Path))
        {
            try
            {
                persistedText = File.ReadAllText(e.Path);
            }
            catch (Exception ex)
            {
                persistedText = $"Could not read file: {ex}";
            }
        }

        this.ReportNoncriticalError("Error_Title_MPZWithLegacyTaskList", e.Path, "Error_MPZWithLegacyTaskList",
            $"{e.Message}\n{e}\n\n" +
            $"File Content:\n{persistedText}");
    }

    public void ReportXmlTypeNotFoundExceptionOnFilterLoad(XmlTypeNotFoundException e)
    {
        //load file as text and add to the error details
        string persistedText = "(no file provided)";
        if (!string.IsNullOrWhiteSpace(e.FileName))
        {
            try
            {
                persistedText = File.ReadAllText(e.FileName);
            }
            catch (Exception ex)
            {
                persistedText = $"Could not read file: {ex}";
            }
        }

        this.ReportNoncriticalError("Error_Title_NotAFilter", e.FileName, "Error_NotAFilter",
            $"{e.Message}\n{e}\n\n" +
            $"File Content:\n{persistedText}");
    }

    /// <summary>
    /// General variant for a missing XML type; the task-list and filter variants differ from it
    /// only in their translation keys.
    /// </summary>
    public void ReportXmlTypeNotFoundException(XmlTypeNotFoundException e)
    {
        //load file as text and add to the error details
        string persistedText = "(no file provided)";
        if (!string.IsNullOrWhiteSpace(e.FileName))
        {
            try
            {
                persistedText = File.ReadAllText(e.FileName);
            }
            catch (Exception ex)
            {
                persistedText = $"Could not read file: {ex}";
            }
        }

        this.ReportNoncriticalError("Error_Title_XmlTypeNotFound", e.FileName, "Error_XmlTypeNotFound",
            $"{e.Message}\n{e}\n\n" +
            $"File Content:\n{persistedText}");
    }

    /// <summary>
    /// e.FileName may be null; ReportNoncriticalError then skips the path log line, and string
    /// concatenation turns the null into an empty string in the message box.
    /// </summary>
    public void ReportFileNotFound(FileNotFoundException e)
    {
        this.ReportNoncriticalError("Error_Title_FileNotFound", e.FileName, "Error_FileNotFound", $"{e.Message}\n{e}");
    }

    public void ReportCorruptedZipFile(InvalidDataException e)
    {
        // Passes an empty path, so neither the log nor the message box names a file; the reports
        // below that pass "" behave the same way.
        this.ReportNoncriticalError("Error_Title_CorruptedZipFile", "", "Error_CorruptedZipFile", $"{e.Message}\n{e}");
    }

    public void ReportPathTooLong(PathTooLongException e)
    {
        this.ReportNoncriticalError("Error_Title_PathTooLong", "", "Error_PathTooLong", $"{e.Message}\n{e}");
    }

    public void ReportDirectoryNotFound(DirectoryNotFoundException e)
    {
        this.ReportNoncriticalError("Error_Title_DirectoryNotFound", "", "Error_DirectoryNotFound", $"{e.Message}\n{e}");
    }

    public void ReportUnauthorizedAccess(UnauthorizedAccessException e)
    {
        this.ReportNoncriticalError("Error_Title_UnauthorizedAccess", "", "Error_UnauthorizedAccess", $"{e.Message}\n{e}");
    }

    public void ReportUnexpectedTypeException(UnexpectedTypeException e)
    {
        this.ReportNoncriticalError("Error_Title_UnexpectedType", "", "Error_UnexpectedType", $"{e.Message}\n{e}");
    }

    public void ReportFilterInsteadOfActionList(ExpectedTaskListGotFilterException e)
    {
        this.ReportNoncriticalError("Error_Title_FilterAsTaskList", "","Error_FilterAsTaskList",$"{e.Message}\n{e}");
    }

    public void ReportActionListInsteadOfFilter(ExpectedFilterGotTaskListException e)
    {
        this.ReportNoncriticalError("Error_Title_TaskListAsFilter", "", "Error_TaskListAsFilter", $"{e.Message}\n{e}");
    }

    public void ReportUnexpectedFieldException(InvalidXmlFieldIdException e)
    {
        this.ReportNoncriticalError("Error_Title_UnexpectedField", "", "Error_UnexpectedField", $"{e.Message}\n{e}");
    }

    public void ReportUnexpectedXmlToken(UnexpectedTokenException e)
    {
        this.ReportNoncriticalError("Error_Title_UnexpectedToken", "", "Error_UnexpectedToken", $"{e.Message}\n{e}");
    }

    public void ReportUnexpectedNullDataException(UnexpectedNullDataException e)
    {
        // As in the annotated XML report, the path is read unchecked and any failure becomes the
        // "Could not read file" text.
        string persistedText;
        try
        {
            persistedText = File.ReadAllText(e.Path);
        }
        catch (Exception ex)
        {
            persistedText = $"Could not read file: {ex}";
        }
        this.ReportNoncriticalError("Error_Title_UnexpectedNull", e.Path, "Error_UnexpectedNull",
            $"{e.Message}\n{e}\n\n" + $"File Content:\n{persistedText}");
    }

    public void ReportIOException(IOException e)
    {
        this.ReportNoncriticalError("Error_Title_IO_Exception", "", "Error_IO", $"{e.Message}\n{e}");
    }

    public void ReportObjectDisposedException(ObjectDisposedException e)
    {
        this.ReportNoncriticalError("Error_Title_Object_Dispose_Exception", "", "Error_Object_Dispose", $"{e.Message}\n{e}");
    }

    /// <summary>
    /// Catch-all that uses only the generic keys; the detail is the message plus the full exception
    /// text, stack trace included.
    /// </summary>
    public void ReportGeneralException(Exception e)
    {
        this.ReportNoncriticalError("Error_Title_General_Exception", "", "Error_General_Exception", $"{e.Message}\n{e}");
    }
}
