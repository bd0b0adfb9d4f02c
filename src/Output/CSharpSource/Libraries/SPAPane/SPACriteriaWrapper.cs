/*
 * Wraps an ISPACriteria so that its method-based metadata (name, author, description, version, id
 * and inputs) can be read as properties.
 */
using System;
using System.Collections.Generic;
using SPACommon;

namespace SPAInternal
{
    public class SPACriteriaWrapper
    {
        /// <summary>
        /// The criteria is not checked for null; if it is null, every property except SPACriteria
        /// throws NullReferenceException.
        /// </summary>
        public SPACriteriaWrapper(ISPACriteria spaCriteria)
        {
            this.spaCriteria = spaCriteria;
        }

        ISPACriteria spaCriteria;
        public ISPACriteria SPACriteria
        {
            get
            {
                return this.spaCriteria;
            }
        }
        public String CriteriaName
        {
            // Each getter calls the wrapped criteria on every read. Nothing is cached, so the
            // values follow the wrapped object.
            get { return spaCriteria.CriteriaName(); }
        }
        public String Author
        {
            get { return spaCriteria.Author(); }
        }
        public String Description
        {
            get { return spaCriteria.Description(); }
        }
        public string Version
        {
            get { return spaCriteria.Version(); }
        }
        /// <summary>
        /// A Guid representation of the criteria.
        /// </summary>
        public String id
        {
            get { return spaCriteria.id(); }
        }
        public bool HasInputs
        {
            get { return spaCriteria.HasInputs(); }
        }

        public List<CriteriaInput> GetInputs
        {
            get
            {
                return spaCriteria.GetInputs();
            }
        }

    }
}
