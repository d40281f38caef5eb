/*
 * Keeps the playable variants of one sound, each with its clip, hashed string ID, filename and
 * decoded audio type. AddFilenameAndExtractMetaData fills or updates variants from filenames, and
 * GetRandomVariant picks one of them. Kill destroys the loaded clips and zeroes killAfterTime, but
 * it keeps the variant entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Data
{
    [Serializable]
    public class IngameSound
    {
        public class SoundVariant
        {
            public AudioClip audioClip;
            public int fullStringID;
            public string filename;
            public AudioType audioType;
            public bool compressed;
        }

        /// <summary>
        /// Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
        /// Count-1; an empty list makes index 0 out of range.
        /// </summary>
        public SoundVariant GetRandomVariant()
        {
            return variants[UnityEngine.Random.Range(0, variants.Count)];
        }

        public List<SoundVariant> GetAllVariants()
        {
            return variants;
        }

        /// <summary>
        /// Variants are matched by the hashed ID, so a repeated fullStringID updates that variant
        /// instead of adding another. Filename and ID are written before the extension check, so an
        /// unknown extension leaves the variant in the list with its audio type unchanged and
        /// returns false. The check is case-sensitive, so ".OGG" takes the error branch.
        /// </summary>
        public bool AddFilenameAndExtractMetaData(string filename, string fullStringID)
        {
            int fullID = Assets.StringToID.ToID(fullStringID);
            SoundVariant matchedVariant = null;

            foreach (var variant in variants)
            {
                if (variant.fullStringID == fullID)
                {
                    matchedVariant = variant;
                    break;
                }
            }

            if (matchedVariant == null)
            {
                matchedVariant = new SoundVariant();
                variants.Add(matchedVariant);
            }

            matchedVariant.filename = filename;
            matchedVariant.fullStringID = fullID;

            var ext = Path.GetExtension(filename);
            switch (ext)
            {
                case ".ogg":
                    matchedVariant.audioType = AudioType.OGGVORBIS;
                    matchedVariant.compressed = true;
                    break;
                case ".wav":
                    matchedVariant.audioType = AudioType.WAV;
                    matchedVariant.compressed = false;
                    break;
                default:
                    Debug.LogError("Unknown AudioFile-Extension:[" + ext + "] from file:" + filename);
                    return false;
            }

            return true;
        }

        public void Kill()
        {
            for (int i = 0, count = variants.Count; i < count; ++i)
            {
                var variant = variants[i];
                if (variant.audioClip != null)
                {
                    UnityEngine.Object.Destroy(variant.audioClip);
                    variant.audioClip = null;
                }
            }

            killAfterTime = 0;
        }

        [HideInInspector]
        public int soundID;

        [HideInInspector]
        public List<SoundVariant> variants = new();

        [HideInInspector]
        public float killAfterTime = 0;

        [Tooltip("Volume of the soundclip. Range: 0-1")]
        [Range(0f, 1f)]
        public float volume = 1;
    }
}
