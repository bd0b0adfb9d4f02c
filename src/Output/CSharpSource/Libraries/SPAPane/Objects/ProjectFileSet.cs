using System;

namespace SPAInternal.Objects
{
    /// <summary>
    /// A project file of a set, and the global prefilter that is run on it before its tasks are extracted.
    /// </summary>
    [Serializable]
    public class ProjectFileSet
    {
        public string FileName { get; set; }
        /// <summary>
        /// XmlSerializer saves this with the set tree, so every property needs a public getter and
        /// setter.
        /// </summary>
        public bool UsingPrefilter { get; set; }
        public bool UseQuickFilter { get; set; }
        public string CustomFilterName { get; set; }
        public string QuickFilterName { get; set; }
        public string OperatorType { get; set; }
        public string QuickFilterValue { get; set; }
    }
}
