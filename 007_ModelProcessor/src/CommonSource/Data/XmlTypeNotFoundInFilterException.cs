/*
 * Exception wrapping an XmlTypeNotFoundException, exposed through its own InnerException property,
 * not through the base constructor.
 */
using CyraRel.Exceptions;

namespace ModelProcessor.CommonSource.Data;

public class XmlTypeNotFoundInFilterException (XmlTypeNotFoundException innerException)
	: Exception
{
	public XmlTypeNotFoundException InnerException => innerException;
}
