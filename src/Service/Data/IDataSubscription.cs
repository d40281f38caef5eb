/*
 * Declares the contract for a subscription tied to an owner and one watched entity. It has
 * creation, update and destruction callbacks and a registerInterest hook that takes an entity-data
 * bitmask by reference. Unsubscribe comes from the IUnsubscribable base.
 */
using Leopotam.EcsLite;

namespace Service.Data {
    public interface IDataSubscription : IUnsubscribable {
        /// <summary>
        /// State bits are 1, 2, 4, 8 and 16, one distinct bit each, so several can be set at once.
        /// </summary>
        public const int SUBSCRIPTION_STATE_ACTIVE = 1;
        public const int SUBSCRIPTION_STATE_MARK_FOR_REMOVAL = 2;
        public const int SUBSCRIPTION_STATE_DESTROYED = 1 << 2;
        
        public const int SUBSCRIPTION_STATE_CONTENT_CREATED = 1 << 3;
        public const int SUBSCRIPTION_STATE_CONTENT_REMOVED = 1 << 4;

        public object Owner { get; }
        public int WatchedEntity { get; }
        public int State { get; }
        public int Options { get; }

        /// <summary>
        /// Takes the dirty component by reference and reports with a bool.
        /// </summary>
        public bool _CheckForChangesAndTrigger(ref global::Components.DirtyComponent dirtyComponent);

        // NOTE: Don't call these directly. You might want to use _TriggerChangeAction
        public void _TriggerCreationCallback();
        public void _TriggerUpdateCallback();
        public void _TriggerDestructionCallback();
        public bool CheckStateBitsAll(int bitmask);
        public void _SetStateBits(int bitmask);
        public void _UnsetStateBits(int bitmask);

        public void SetOptionBits(int bitmask);
        public void UnsetOptionBits(int bitmask);

        public void _SetDestroyed();

        public bool IsDestroyed { get; }
        public bool IsActive { get; }
        public bool IsMarkedForDestruction { get; }

        void registerInterest(ref EcsWorld.EntityData.EntityDataBitmask interest);
    }
    
    public interface IUnsubscribable {
        void Unsubscribe();
    }
}
