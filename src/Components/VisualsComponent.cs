/*
 * Holds one mesh asset id for an entity, tagged as a mesh string id that may not be none. It is
 * declared for all four worlds with order 5.
 */
using System;
using UnityEngine;

namespace Components
{
    [Serializable]
    [Generator.EZComponent(world: "EZInterWorld", order: 5)]
    [Generator.EZComponent(world: "EZMiscWorld", order: 5, InitialPoolSize = 4)]
    [Generator.EZComponent(world: "EZEcsWorld", order: 5)]
    [Generator.EZComponent(world: "EZVegetationWorld", order: 5)]
    public struct VisualsComponent
    {
        [StringIDAttribute(idType: StringIDAttribute.StringIDType.Mesh, allowNone: false)]
        public int meshAssetID;
    }
}
