using System;
using System.Collections.Generic;

namespace SPACommon
{
    /// <summary>
    /// A task driver: converts a scheduling application's task into a task the analyzer reads.
    /// </summary>
    public interface IBelrovelTask
    {
        string UniqueID { get; set; }
        DateTime StatusDate { get; set; }
        List<IBelrovelTask> OutlineChildren { get; }

        bool CanConvert(object task);
        void Initialize();
        /// <summary>
        /// Call CanConvert first: MSProjectTask's Convert casts its argument without a check and
        /// throws on another type.
        /// </summary>
        bool Convert(object task, string fileName);
        IBelrovelTask Copy();
    }
}
