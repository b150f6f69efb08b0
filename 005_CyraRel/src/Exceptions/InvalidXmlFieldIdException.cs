/*
 * Another InvalidIdException subtype with no added members, so handlers that catch
 * InvalidIdException also catch it.
 */
using System;
using System.Runtime.Serialization;

namespace CyraRel.Exceptions
{
    [Serializable]
    public class InvalidXmlFieldIdException : InvalidIdException
    {
        public InvalidXmlFieldIdException(string message) : base(message)
        {
        }

        /// <summary>
        /// Deserialization constructor that hands the stored state to the base.
        /// </summary>
        protected InvalidXmlFieldIdException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
