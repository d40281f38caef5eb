/*
 * Serializable data for one buff trigger: a numeric ID hidden from the Inspector, plus a nested
 * block holding two localization hashes for its name and description.
 */
using System;
using UnityEngine;

namespace Data
{
    [Serializable]
    public class BuffTriggerData
    {
        [Serializable]
        public class UIData
        {
            [LocaHashSelection]
            public int nameLocaHash;

            [LocaHashSelection]
            public int descriptionLocaHash;
        }

        [HideInInspector] public int buffTriggerID;

        public UIData uiData;
    }
}
