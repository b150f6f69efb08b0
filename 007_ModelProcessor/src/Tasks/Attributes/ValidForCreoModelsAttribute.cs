/*
 * Lists the Creo model kinds a task class applies to; the array passed is kept and returned as is,
 * and an empty argument list yields an empty array.
 */
using ModelProcessor.CommonSource;
using System;

namespace ModelProcessor.Tasks.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ValidForCreoModelsAttribute : Attribute
    {
        #region Properties

        private CreoModelKind[] _modelTypes;

        public CreoModelKind[] ModelTypes => _modelTypes;

        #endregion Properties

        #region Constructor

        public ValidForCreoModelsAttribute(params CreoModelKind[] models)
        {
            _modelTypes = models;
        }

        #endregion Constructor
    }

}
