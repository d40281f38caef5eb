/*
 * Keeps a list of buff trigger data and merges another instance's list into it by buffTriggerID. A
 * matching entry is replaced in place, and any other entry is appended.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Modsettings
{
    [System.Serializable]
    public class ModBuffTrigger
    {
        [HideInInspector] public List<Data.BuffTriggerData> buffTriggerDatas = new List<Data.BuffTriggerData>();

        public void ApplyFrom(ModBuffTrigger other)
        {
            if (other.buffTriggerDatas == null) return;

            for(int i = 0,j=other.buffTriggerDatas.Count; i < j; i++)
            {
                Data.BuffTriggerData currentData = other.buffTriggerDatas[i];
                // Find also sees entries appended earlier in this loop. So two source entries that
                // share a new ID 5 leave one entry here, holding the second of them.
                Data.BuffTriggerData dataInThis = buffTriggerDatas.Find(x => x.buffTriggerID == currentData.buffTriggerID);
                if(dataInThis!=null)
                {
                    int currentIndex = buffTriggerDatas.IndexOf(dataInThis);
                    buffTriggerDatas[currentIndex] = currentData;
                }
                else
                {
                    buffTriggerDatas.Add(currentData);
                }
            }
        }
    }
}
