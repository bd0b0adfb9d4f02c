using System.Collections.Generic;

namespace SPACommon
{
    /// <summary>
    /// Runs filters in the scheduling application that holds the tasks.
    /// </summary>
    public interface ITaskProvider
    {
        string Id { get; }
        /// <summary>
        /// After a call that returned false, this holds the reason.
        /// </summary>
        string LastError { get; }

        bool RunFilter(string filterName);
        bool RunCustomFilter(List<string> arguments);
    }
}
