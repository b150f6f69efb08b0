/*
 * Abstract data model for a project-tree leaf that holds a filter tree and a free-text
 * description, both marked as XML fields named Root and Description. The filter root starts as an
 * AnyFilterDM and can be replaced through a constructor or the internal property, and neither
 * accepts null, so HasChildren can always read it. CloneFrom replaces the root with a Clone of the
 * source's root and copies its description.
 */
using System;
using CyraRel.Attributes;
using ModelProcessor.Filters;
using ModelProcessor.Filters.ComplexFilters;

namespace ModelProcessor.CommonSource.MPZDataModels
{
    public abstract class AbsMPZFilterNodeDM: AbsMPZNodeDM
    {
        #region Constructor
        
        protected AbsMPZFilterNodeDM(string fileNameWithoutExtension): base(fileNameWithoutExtension)
        {
        }

        /// <summary>
        /// Chains to the name-only constructor first, so the default AnyFilterDM is created and
        /// then overwritten by the given filter.
        /// </summary>
        protected AbsMPZFilterNodeDM(string nameWithoutExtension, AbsFilterNodeDM filter)
            : this(nameWithoutExtension)
        {
            _filterRoot = filter ?? throw new ArgumentNullException(nameof(filter));
        }
        
        #endregion
        
        #region Data Model -----

        [GTXmlField("Root")]
        private AbsFilterNodeDM _filterRoot = new AnyFilterDM();
        
        
        [GTXmlField("Description")]
        private string _description = "";


        public override bool CanBeDeleted => true;

        internal AbsFilterNodeDM FilterRoot
        {
            get => _filterRoot;
            set => _filterRoot = value ?? throw new ArgumentNullException("FilterRoot");
        }

        public string Description
        {
            get => _description;
            set => _description = value;
        }

        /// <summary>
        /// Answers from the filter tree, so a node reports children even though IsLeaf is true.
        /// </summary>
        internal override bool HasChildren => _filterRoot.HasChildren;

        #endregion Data Model -----

        #region Methods

        public override void CloneFrom(object instance)
        {
            base.CloneFrom(instance);
            // The cast throws InvalidCastException when instance is not a filter node.
            _filterRoot = ((AbsMPZFilterNodeDM)instance)._filterRoot.Clone();
            _description = ((AbsMPZFilterNodeDM)instance)._description;
        }

        #endregion Methods

        internal override bool IsSubFolder => false;
        internal override bool IsLeaf => true;
    }
} 
