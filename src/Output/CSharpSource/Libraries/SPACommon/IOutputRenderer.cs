namespace SPACommon
{
    /// <summary>
    /// Writes the analyzer's results to an output target.
    /// </summary>
    public interface IOutputRenderer
    {
        /// <summary>
        /// GetOutputRenderer looks a renderer up by this Id.
        /// </summary>
        string Id { get; }
    }
}
