/*
 * Holds an entity's sound choices in two independent groups, ambient and animation. Each group has
 * a hidden hash field, an optional custom clip and a flag that picks between them. SoundHash and
 * AnimSoundHash are the read side: each returns the custom clip when its own flag is set and the
 * hash field otherwise, so callers read one int without checking the flag. The struct is
 * registered under id 21 in four worlds, with Serialize = false on each.
 */
using Generator;
using StringIDType = StringIDAttribute.StringIDType;

namespace Components
{
    [System.Serializable]
    [EZComponent("EZEcsWorld", 21, InitialPoolSize = 95, Serialize = false)]
    [EZComponent("EZVegetationWorld", 21, InitialPoolSize = 12, Serialize = false)]
    [EZComponent("EZMiscWorld", 21, InitialPoolSize = 4, Serialize = false)]
    [EZComponent("EZInterWorld", 21, InitialPoolSize = 12, Serialize = false)]
    public struct AudioAmbientComponent
    {
        [UnityEngine.Tooltip("Set to true if you want to use the assigned audioClip instead of the generic one that needs to follow naming conventions.")]
        [UnityEngine.Header("Ambient")]
        public bool useCustomClip;
        [StringID(StringIDType.SFX)]
        [UnityEngine.Tooltip("Custom clip! Set useCustomClip to true if you want to use the one that is assigned here.")] 
        public int customClip;
        [GenerateHash(GenerateHashType.AmbientSound)] 
        [UnityEngine.HideInInspector]
        public int ambientSoundHash;
        public Data.DisabledOn ambientDisabledOn;

        [UnityEngine.Tooltip("Set to true if you want to use the assigned audioClip instead of the generic one that needs to follow naming conventions.")]
        [UnityEngine.Header("Animation")]
        public bool useCustomAnimClip;
        [StringID(StringIDType.SFX)]
        [UnityEngine.Tooltip("Custom clip! Set useCustomClip to true if you want to use the one that is assigned here.")] 
        public int customAnimClip;
        [GenerateHash(GenerateHashType.Animation)] 
        [UnityEngine.HideInInspector]
        public int animSoundHash;
        public Data.DisabledOn animDisabledOn;

        /// <summary>
        /// Example: with useCustomClip false, the hidden ambientSoundHash is returned even if
        /// customClip holds a value.
        /// </summary>
        public int SoundHash
        {
            get
            {
                if (useCustomClip)
                {
                    return customClip;
                }

                return ambientSoundHash;
            }
        }

        /// <summary>
        /// Uses useCustomAnimClip, not useCustomClip, so the animation choice is made apart from
        /// the ambient one.
        /// </summary>
        public int AnimSoundHash
        {
            get
            {
                if (useCustomAnimClip)
                {
                    return customAnimClip;
                }

                return animSoundHash;
            }
        }
    }
}
