/*
 * Serializable subtype of InvalidIdException that only forwards its message to the base
 * constructor.
 */
using System;
using System.Runtime.Serialization;

namespace CyraRel.Exceptions
{
    [Serializable]
    public class InvalidXmlActiveFlagException : InvalidIdException
    {
        public InvalidXmlActiveFlagException(string message) : base(message)
        {
        }

        /// <summary>
        /// Required by the [Serializable] contract to rebuild the exception from SerializationInfo
        /// during deserialization.
        /// </summary>
        protected InvalidXmlActiveFlagException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
