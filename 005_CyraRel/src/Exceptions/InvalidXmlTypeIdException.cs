/*
 * Internal InvalidIdException for a bad XML type ID, carrying the caller's message.
 */
namespace CyraRel.Exceptions;

internal class InvalidXmlTypeIdException : InvalidIdException {
    public InvalidXmlTypeIdException (string message) : base ( message ) {
    }
}
