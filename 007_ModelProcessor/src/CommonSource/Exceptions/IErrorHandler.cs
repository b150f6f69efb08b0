using System;
using System.IO;
using System.Xml;
using ModelProcessor.CommonSource.Data;
using CyraRel.Exceptions;

namespace ModelProcessor.CommonSource.Exceptions;

/// <summary>
/// One handler method per failure kind so each can be reported to the user separately.
/// </summary>
public interface IErrorHandler
{
    /// <summary>
    /// This code will be executed when an <see cref="XmlException"/> occurs in the controller during the loading of a mpx file.
    /// </summary>
    public void ReportXmlExceptionOnLoad(XmlException e);

    /// <summary>
    /// This code will be executed when an <see cref="AnnotatedXmlException"/> occurs in the controller during the loading of a mpx file.
    /// </summary>
    public void ReportXmlExceptionOnLoad(AnnotatedXmlException e);

    /// <summary>
    /// This code will be executed when an <see cref="XmlTypeNotFoundException"/> occurs during the loading of a task list.
    /// </summary>
    public void ReportXmlTypeNotFoundExceptionOnTaskListLoad(XmlTypeNotFoundException e);

    /// <summary>
    /// This code will be executed when a <see cref="FileNotFoundException"/> occurs.
    /// </summary>
    public void ReportFileNotFound(FileNotFoundException e);

    /// <summary>
    /// Called when an old task list format is detected.
    /// </summary>
    public void ReportLegacyTaskList(LegacyTaskListException e);

    public void ReportLegacyActionListInMPZ(LegacyTaskListException e);

    /// <summary>
    /// Corrupt archives surface as InvalidDataException.
    /// </summary>
    public void ReportCorruptedZipFile(InvalidDataException e);

    public void ReportPathTooLong(PathTooLongException e);

    public void ReportDirectoryNotFound(DirectoryNotFoundException e);

    public void ReportUnauthorizedAccess(UnauthorizedAccessException e);
    
    public void ReportXmlTypeNotFoundExceptionOnFilterLoad(XmlTypeNotFoundException e);
    
    /// <summary>
    /// Used when no specific load context applies, unlike the task list and filter variants.
    /// </summary>
    public void ReportXmlTypeNotFoundException(XmlTypeNotFoundException e);
    
    public void ReportUnexpectedTypeException(UnexpectedTypeException e);

    public void ReportFilterInsteadOfActionList(ExpectedTaskListGotFilterException e);

    public void ReportActionListInsteadOfFilter(ExpectedFilterGotTaskListException e);

    public void ReportUnexpectedFieldException(InvalidXmlFieldIdException e);

    public void ReportUnexpectedXmlToken(UnexpectedTokenException e);

    public void ReportUnexpectedNullDataException(UnexpectedNullDataException e);

    public void ReportIOException(IOException e);

    public void ReportObjectDisposedException(ObjectDisposedException e);

    /// <summary>
    /// Fallback for exceptions without a dedicated report method.
    /// </summary>
    public void ReportGeneralException(Exception e);
}
