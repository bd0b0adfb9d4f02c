namespace SPACommon
{
    /// <summary>
    /// A field that a criterion reads, and the kind of value it holds.
    /// </summary>
    public class CriteriaInput
    {
        /// <summary>
        /// ProjectCriteriaManager sets InputType from the name of FieldType.
        /// </summary>
        public CriteriaFieldType FieldType { get; set; }
        public CriteriaInputType InputType { get; set; }
    }
}
