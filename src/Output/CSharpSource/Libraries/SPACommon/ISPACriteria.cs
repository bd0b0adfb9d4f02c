using System.Collections.Generic;

namespace SPACommon
{
    /// <summary>
    /// A criterion that the analyzer scores a schedule against.
    /// </summary>
    public interface ISPACriteria
    {
        string CriteriaName();
        string Author();
        string Description();
        string Version();
        /// <summary>
        /// SPACriteriaWrapper exposes each of these methods as a property of the same name.
        /// </summary>
        string id();
        bool HasInputs();
        List<CriteriaInput> GetInputs();
    }
}
