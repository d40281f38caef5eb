/*
 * Holds an entity's data subscriptions together with a combined interest bitmask built from each
 * subscription's registerInterest. Callers mark a dispatch with SetInProgress. While it is set,
 * new subscriptions go to a side queue, and removals only mark the subscription and raise
 * CheckForRemovalAfterExecution. After the dispatch, _RemoveMarkedSubscriptions drops the marked
 * entries and _ApplyQueuedSubscriptions moves the queued ones in, so the main list stays unchanged
 * for the whole dispatch.
 */
using System;
using System.Collections.Generic;
using Leopotam.EcsLite;
using Service;
using Service.Data;
using Generator;

namespace Components
{
    [Serializable]
    [EZComponent("EZEcsWorld", 3, InitialPoolSize = 16, Serialize = false, DontExposeToUnity = true)]
    [EZComponent("EZMiscWorld", 3, DontExposeToUnity = true, InitialPoolSize = 4, Serialize = false)]
    [EZComponent("EZInterWorld", 3, InitialPoolSize = 16, Serialize = false, DontExposeToUnity = true)]
    [EZComponent("EZVegetationWorld", 3, InitialPoolSize = 16, Serialize = false, DontExposeToUnity = true)]
    public struct DataWatchComponent
    {
        /// <summary>
        /// Union of the interests of the subscriptions. Adding a subscription can only widen it, so
        /// removals rebuild it from scratch in UpdateInterests.
        /// </summary>
        EcsWorld.EntityData.EntityDataBitmask interestedInTagsAndComponents;
        List<IDataSubscription> subscriptions;

        /// <summary>
        /// Holds subscriptions added while inProgress is set. It is created together with
        /// subscriptions, so it is non-null whenever subscriptions is.
        /// </summary>
        List<IDataSubscription> addAfterProgress;

        bool inProgress;

        /*
         *Upon executing OnDataChanged watches we would like to end it as quickly as possible
         * Therefore we mark all watches for removal, so that all watches woth component filters which
         * are watched here will be removed last
         */
        public List<IDataSubscription> Subscriptions
        {
            get => subscriptions;
        }

        bool checkForRemovalAfterExecution;

        /// <summary>
        /// Counts only the main list, not queued subscriptions, and is 0 before the first add.
        /// </summary>
        public int SubscriptionAmount => subscriptions?.Count ?? 0;

        /// <summary>
        /// False when the queue was never created, because null compared with 0 yields false.
        /// </summary>
        public bool HasQueuedAddSubscriptions => addAfterProgress?.Count > 0;

        public bool InProgress
        {
            get => inProgress;
        }

        public bool CheckForRemovalAfterExecution
        {
            get => checkForRemovalAfterExecution;
        }

        public void SetInProgress(bool inProgress)
        {
            this.inProgress = inProgress;
        }

        public void SetCheckForRemovalAfterExecution()
        {
            checkForRemovalAfterExecution = true;
        }


        public void AddSubscription(IDataSubscription subscription)
        {
            if (subscriptions == null)
            {
                subscriptions = new List<IDataSubscription>();
                addAfterProgress = new List<IDataSubscription>();
            }

            // During a dispatch the subscription is parked in the queue, but its interest is still
            // registered right away below.
            List<IDataSubscription> subscriptionsToAppendTo = inProgress ? addAfterProgress : subscriptions;
            subscriptionsToAppendTo.Add(subscription);

            // Register our interest
            subscription.registerInterest(ref interestedInTagsAndComponents);
        }


        /// <summary>
        /// A full rebuild is needed because several subscriptions may set the same bits, so
        /// clearing one subscription's bits could drop interests another still uses.
        /// </summary>
        void UpdateInterests()
        {
            // Reset our interests
            interestedInTagsAndComponents = default;

            // Update our interests
            for (int i = 0, iMax = subscriptions.Count; i < iMax; i++)
                subscriptions[i].registerInterest(ref interestedInTagsAndComponents);
        }

        public bool InterestedInTag(ulong tag)
        {
            // The low four bits are cleared before the test, so they never affect the answer. For
            // example, tag 0x13 becomes 0x10 and is true only if bit 4 is set in tagBitMask, while
            // any tag below 16 becomes 0 and returns true.
            var cTag = tag & 0xFFFFFFFFFFFFFFF0UL;

            return (interestedInTagsAndComponents.tagBitMask & cTag) == cTag;
        }

        public void RemoveSubscription(IDataSubscription subscription)
        {
            if (subscriptions == null)
            {
                return;
            }

            // The state bits are set before the inProgress check, so a deferred removal can later
            // be found by _RemoveMarkedSubscriptions through WatchRemoved.
            subscription._SetStateBits(DataSubStateBits.WatchRemoved);
            subscription._UnsetStateBits(DataSubStateBits.WatchAdded);
            
            if(inProgress)
            {
                SetCheckForRemovalAfterExecution();
                return;
            }
            
            subscriptions.Remove(subscription);
            subscription._SetDestroyed();
            
            UpdateInterests();
        }

        public void _RemoveMarkedSubscriptions()
        {
            // Walks backwards so that RemoveAt does not shift entries that have not been visited
            // yet.
            for (int i = subscriptions.Count - 1; i >= 0; i--)
            {
                var sub = subscriptions[i];

                if (sub.CheckStateBitsAll(DataSubStateBits.WatchRemoved))
                {
                    subscriptions.RemoveAt(i);
                    
                    sub._SetDestroyed();
                }
            }

            checkForRemovalAfterExecution = false;
            UpdateInterests();
        }
        
        public void _ApplyQueuedSubscriptions()
        {
            // The count is taken up front so the loop covers exactly the entries queued before the
            // call. With inProgress cleared, each one lands in the main list and gets its interest
            // registered.
            var itemCount =
                addAfterProgress
                    .Count; // Backup amount of added subscriptions. The addSubscription will modify the list. So abort in the middle of the subscriptions. It stalls the game.
            // Add our new subscriptions
            for (int i = 0; i < itemCount; i++)
            {
                AddSubscription(addAfterProgress[i]);
            }
            
            addAfterProgress.Clear();
        }
    }
}
