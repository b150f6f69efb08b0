/*
 * Exception wrapping an XmlTypeNotFoundException; its InnerException property returns that wrapped
 * instance directly.
 */
using CyraRel.Exceptions;

namespace ModelProcessor.CommonSource.Data;

public class XmlTypeNotFoundInTaskListException (XmlTypeNotFoundException innerException)
	: Exception
{
	public XmlTypeNotFoundException InnerException => innerException;
}
