/*
 * Carries the text that failed to parse as a decimal in FaultyValue; the constructors differ only
 * in how they build the message and whether they keep an inner exception.
 */
using System;

namespace ModelProcessor.CommonSource.Exceptions;

public class InvalidDecimalFormatException : AbsMpBaseException
{
    public string FaultyValue { get; }

    /// <summary>
    /// For "1.2.3" the template gives: The Decimal Value "1.2.3" was not a valid decimal number!
    /// </summary>
    private const string ERRORMSG = "The Decimal Value \"{0}\" was not a valid decimal number!";

    public InvalidDecimalFormatException(string faultyValue, Exception innerException) :base(String.Format(ERRORMSG, faultyValue), innerException)
    {
        this.FaultyValue = faultyValue;
    }

    public InvalidDecimalFormatException(string message, string faultyValue) : base(message + " " + faultyValue)
    {
        this.FaultyValue = faultyValue;
    }

    public InvalidDecimalFormatException(string message, string faultyValue, Exception innerException) :
        base(message, innerException)
    {
        this.FaultyValue = faultyValue;
    }

    public InvalidDecimalFormatException(string faultyValue) :base(String.Format(ERRORMSG, faultyValue))
    {
        this.FaultyValue = faultyValue;
    }
}
