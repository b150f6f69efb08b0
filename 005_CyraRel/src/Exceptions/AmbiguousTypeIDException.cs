/*
 * Thrown when the same GTXmlType attribute value is used by more than one type. Because it is an
 * InvalidIdException, it can also be caught as an ArgumentException.
 */
namespace CyraRel.Exceptions;

internal class AmbiguousTypeIDException : InvalidIdException {
    private const string MESSAGE_TEMPLATE =
        "The {0} attribute value \"{1}\" was ambiguous! Please make sure your XML Type IDs are unique!";

    public AmbiguousTypeIDException (string typeId) : base ( string.Format ( MESSAGE_TEMPLATE , "GTXmlType" , typeId ) ) {
    }
}
