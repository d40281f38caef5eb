// Stand-in for the game's graph editor tools (GraphTools), which are not here: the markers that pick
// objects and draw handles in the scene view for a node's fields. They only mark; nothing reads them here.
using System;

namespace GraphTools
{
    public static class GraphAttributeUtils
    {
        public enum HandleTypeEnum
        {
            Simple,
            Both,
        }

        public enum VisualizeTypeEnum
        {
            Explorer,
            Object,
            Position,
            Quaternion,
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class ObjectSelectionAttribute : Attribute
    {
        public enum ClassTypeEnum
        {
            Unspecified,
            Entity_NPC,
            Interactable,
            NodeLink,
            Transform,
        }

        public ClassTypeEnum classType;

        public ObjectSelectionAttribute(ClassTypeEnum classType = ClassTypeEnum.Unspecified)
        {
            this.classType = classType;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TransformHandleAttribute : Attribute
    {
        public GraphAttributeUtils.HandleTypeEnum handleType;
        public GraphAttributeUtils.VisualizeTypeEnum visualizeType;
        public string objectFieldName;

        public TransformHandleAttribute(GraphAttributeUtils.HandleTypeEnum handleType, GraphAttributeUtils.VisualizeTypeEnum visualizeType, string objectFieldName = null)
        {
            this.handleType = handleType;
            this.visualizeType = visualizeType;
            this.objectFieldName = objectFieldName;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class MoveOnPathAttribute : Attribute
    {
        public GraphAttributeUtils.VisualizeTypeEnum visualizeType;
        public string[] fieldNames;

        public MoveOnPathAttribute(GraphAttributeUtils.VisualizeTypeEnum visualizeType, params string[] fieldNames)
        {
            this.visualizeType = visualizeType;
            this.fieldNames = fieldNames;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class BoundingBoxHandleAttribute : Attribute { }
}
