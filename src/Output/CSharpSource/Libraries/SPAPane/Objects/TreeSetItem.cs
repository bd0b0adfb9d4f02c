/*
 * Node in an XML-serializable tree of SetBase items. Only SetItem and Children are written,
 * because Parent and Selected are marked XmlIgnore, so the parameterless constructor leaves Parent
 * null when a tree is read back.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace SPAInternal.Objects
{
    [Serializable]
    public class TreeSetItem
    {
        private SetBase setItem;
        private ObservableCollection<TreeSetItem> children;

        public SetBase SetItem
        {
            get { return setItem; }
            set { setItem = value; }
        }

        [XmlIgnore]
        public TreeSetItem Parent { get; set; }

        [XmlIgnore]
        public bool Selected { get; set; }

        public ObservableCollection<TreeSetItem> Children
        {
            get
            {
                // Children is created on demand, so the getter never returns null, even after
                // Children was set to null.
                if (children == null)
                {
                    children = new ObservableCollection<TreeSetItem>();
                }
                return children;
            }

            set { children = value; }
        }

        public TreeSetItem() { }
        public TreeSetItem(SetBase setItem, TreeSetItem parentItem)
        {
            this.setItem = setItem;
            Parent = parentItem;
        }
    }
}
