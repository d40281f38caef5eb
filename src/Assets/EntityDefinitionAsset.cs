/*
 * Builds an entity definition from a Unity GameObject as an array of component data, and stores a
 * numeric type tag read from the asset's string ID. FromUnity fills the array in a fixed order: a
 * definition component with the asset ID and tag, then lights and effects gathered from the
 * object's children, then the data of each UnityComponent on the object. The first
 * TransformComponent found is then given default rotation and scale where they are unset. The tag
 * comes from the "prefix_suffix" parts of the string ID, and assets round-trip through
 * OdinSerializer binary.
 */
using OdinSerializer;
using System;
using System.Linq;
using UnityEngine;

namespace Assets
{

    public class EntityDefinitionAsset : Asset
    {
        public object[] components;
        public ulong ecsEntityTypeWithSubtypeTag;

        public EntityDefinitionAsset() : base() { }
        /// <summary>
        /// Fills this instance in place through the static FromUnity overload.
        /// </summary>
        public EntityDefinitionAsset(string stringID, GameObject gameObject) : base(stringID) {
            FromUnity(stringID, gameObject, this);
        }

        public static EntityDefinitionAsset FromUnity(string stringID, GameObject gameObject) {
            var asset = new EntityDefinitionAsset();
            FromUnity(stringID, gameObject, asset);
            return asset;
        }

        public static void FromUnity(string stringID, GameObject gameObject, EntityDefinitionAsset asset) {
            // The ID must be set before the definition component below reads asset.id and
            // asset.stringID.
            asset.SetID(stringID);
            var unityComponents = gameObject.GetComponents<Components.UnityComponent>();
            var customLights = gameObject.GetComponentsInChildren<Renderer.CustomLight>();
            var meshParticleEffect = gameObject.GetComponentsInChildren<Renderer.MeshParticleEffect>();

            // Reserves one slot for the definition plus one each for the lights and effect
            // components. With both arrays present and two UnityComponents, this gives 3 + 2 = 5
            // slots, and the UnityComponent data fills indices 3 and 4.
            int customComponentsAmount = (customLights!=null?1:0) + (meshParticleEffect!=null?1:0) + 1;
            int totalCount = unityComponents.Length + customComponentsAmount;


            asset.components = new object[totalCount];
            int componentsOffset = 0;
            var definition = new Components.EntityDefinitionComponent();
            {
                definition.entityDefinitionID = asset.id;
                definition.entityTypeWithSubtypeTag = GetEntityTypeWithSubtypeTagFromStringID(asset.stringID);
                asset.components[componentsOffset++] = definition;
            }
            if (customLights != null) {
                var lights = new Components.LightsComponent();
                lights.lights = new Components.LightsComponent.LightData[customLights.Length];
                for (int l = 0; l < customLights.Length; l++) {
                    var light = customLights[l];
                    lights.lights[l].FromCustomLight(light, false);
                }
                asset.components[componentsOffset++] = lights;
            }
            if (meshParticleEffect != null) {
                var effect = new Components.EffectComponent();
                effect.effects = new Components.EffectComponent.EffectData[meshParticleEffect.Length];
                for (int l = 0; l < meshParticleEffect.Length; l++) {
                    var particleEffect = meshParticleEffect[l];
                    effect.effects[l].FromMeshParticleEffect(particleEffect, false);
                }
                asset.components[componentsOffset++] = effect;
            }
            for (int i = 0; i < unityComponents.Length; i++) {
                var customInterface = unityComponents[i];
                // The offset places UnityComponent data after the fixed slots, so it never
                // overwrites the definition, lights or effect entries.
                asset.components[i+customComponentsAmount] = customInterface.GetData();
            }
            for (int i = 0; i < asset.components.Length; i++) {
                ref var component = ref asset.components[i];
                {
                    //explict transform handling
                    if (component is Components.TransformComponent) {
                        // The cast works on the component taken out of the object array, so the
                        // edits are stored back at the end of this block. That keeps them in the
                        // array whether the component is a value or a reference type.
                        var transformComponent = (Components.TransformComponent)component;
                        var rotation = transformComponent._rotation;
                        // An all-zero quaternion is not a usable rotation, so it is replaced by
                        // the identity.
                        if (rotation.x==0f && rotation.y==0f && rotation.z==0f && rotation.w==0f) {
                            rotation = Quaternion.identity;
                            transformComponent._rotation = rotation;
                        }
                        // Zero or negative scale falls back to 1 so the entity stays visible at
                        // its natural size.
                        if (transformComponent._uniformScale <= 0f) transformComponent._uniformScale = 1f;
                        asset.components[i] = transformComponent;
                        // Only the first TransformComponent is adjusted; any later one stays as it
                        // is.
                        break;
                    }
                }
            }
            asset.ecsEntityTypeWithSubtypeTag = definition.entityTypeWithSubtypeTag;
        }


        public static byte[] ToBytes(EntityDefinitionAsset asset) {
            return SerializationUtility.SerializeValue(asset, DataFormat.Binary);
        }

        public static EntityDefinitionAsset FromBytes(byte[] bytes) {
            return SerializationUtility.DeserializeValue<EntityDefinitionAsset>(bytes, DataFormat.Binary);
        }

        public override void Dispose() {
            base.Dispose();
            // Drops the component array after the base cleanup.
            components = null;
        }

        /// <summary>
        /// Splits the ID on '_' and maps the first part to an EntityType; some prefixes return a
        /// subtype tag parsed from the second part instead. For example, "effect_fire" returns
        /// EntityType.effect, while "fire" has no second part and logs an error and returns notype.
        /// Parsing is case-sensitive.
        /// </summary>
        public static ulong GetEntityTypeWithSubtypeTagFromStringID(string stringID) {
            var splitted = stringID.Split('_');
            if (splitted.Length >= 2) {
                // The prefix must parse as an EntityType name before any of the prefix checks
                // below are reached.
                if (Enum.TryParse<EntityType>(splitted[0], out var outType)) {
                    // Buildings always return the bare BUILDING type, whatever the subtype.
                    if (splitted[0] == "building") {
                        return EcsEntityType.BUILDING;
                    }
                    if (splitted[0] == "resource") {
                        // A known resource subtype returns its own tag value; an unknown one falls
                        // back to the plain resource type.
                        if (Enum.TryParse<ResourceTypeTags>(splitted[1], out var outResource)) {
                            if (outResource == ResourceTypeTags.settlerCorpse) {
                                Debug.Log($"Found corpse!");
                            }
                            return (ulong)outResource;
                        }
                        return (ulong)EntityType.resource;
                    }
                    if (splitted[0] == "settler") {
                        // Settlers return their subtype tag, or the unit type when the subtype
                        // does not parse.
                        if (Enum.TryParse<SettlerTypeTags>(splitted[1], out var outResource)) {
                            return (ulong)outResource;
                        }
                        return (ulong)EntityType.unit;
                    }
                    if (splitted[0] == "resourceslot") {
                        if (Enum.TryParse<ResourceSlotTags>(splitted[1], out var outResource)) {
                            return (ulong)outResource;
                        }
                        return (ulong)EntityType.resourceslot;
                    }
                    if (splitted[0] == "effect") {
                        return (ulong)EntityType.effect;
                    }
                    if (splitted[0] == "ruinSet") {
                        return (ulong)EntityType.ruinSet;
                    }
                    // Any other valid prefix returns its parsed EntityType value.
                    return (ulong)outType;
                } else {
                    var message = $"Cannot detect entity-type from '{stringID}' '{splitted}'! Chosing NoType";
                    Debug.LogError(message);
                    return (ulong)EntityType.notype;
                }
            } else {
                var message = $"Cannot detect entity-type from '{stringID}' '{splitted}'! Chosing NoType";
                Debug.LogError(message);
                return (ulong)EntityType.notype;
            }
        }
    }
}
