/*
 * A set of project files from one scheduling application, each with its prefilter.
 */
using System;
using System.Collections.Generic;

namespace SPAInternal.Objects
{
    [Serializable]
    public class ProjectSetItem : SetBase
    {
        public ProjectSetType ProjectSetType { get; set; }
        public List<ProjectFileSet> ProjectFiles { get; set; } = new List<ProjectFileSet>();
    }
}
