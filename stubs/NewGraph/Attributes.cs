// Stand-in for the node-graph editor NewGraph, which no registry here serves: the markers that graph
// nodes and their fields carry for the editor. They only mark; nothing reads them here.
using System;

namespace NewGraph
{
    public interface INode { }

    public enum DisplayType
    {
        Unspecified,
        Hide,
        Inspector,
        NodeView,
        BothViews,
        Path,
        Description,
        Checklist,
        Text,
    }

    public enum Editability
    {
        Unspecified,
        None,
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class NodeAttribute : Attribute
    {
        public string categories;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class PortAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class PortListAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class GraphDisplayAttribute : Attribute
    {
        public DisplayType displayType;
        public Editability editability;
        public bool createGroup;

        public GraphDisplayAttribute(DisplayType displayType = DisplayType.Unspecified, Editability editability = Editability.Unspecified, bool createGroup = false)
        {
            this.displayType = displayType;
            this.editability = editability;
            this.createGroup = createGroup;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class GraphVariableAttribute : Attribute
    {
        public bool allowLocal;
        public bool showClearButton;

        public GraphVariableAttribute(bool allowLocal = true)
        {
            this.allowLocal = allowLocal;
        }
    }
}
