/*
 * A MonoBehaviour that stores an ECS entity number on a GameObject. GetWorld hands that number to
 * EcsWorld.GetPackedWorld to look up the EcsWorld.
 */
using Leopotam.EcsLite;
using UnityEngine;

public class UnityEntity : MonoBehaviour {
    [Tooltip("The ECS entity that this Unity objects belongs to")]
    [HideInInspector]
    public int entity;

    public EcsWorld GetWorld() {
        return EcsWorld.GetPackedWorld(entity, true);
    }

    public int GetEntity() {
        return entity;
    }
}
