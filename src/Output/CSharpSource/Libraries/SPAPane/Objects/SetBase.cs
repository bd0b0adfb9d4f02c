using System;
using System.Xml.Serialization;

namespace SPAInternal.Objects
{
    /// <summary>
    /// A set in the tree of sets; it names its derived classes for XmlSerializer.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ProjectSetItem))]
    public abstract class SetBase
    {
    }
}
