namespace Service.Data
{
    /// <summary>
    /// The state bits that a data watch sets on its subscriptions: a watched subscription is
    /// active, and a removed one is marked for removal.
    /// </summary>
    public static class DataSubStateBits
    {
        public const int WatchAdded = IDataSubscription.SUBSCRIPTION_STATE_ACTIVE;
        public const int WatchRemoved = IDataSubscription.SUBSCRIPTION_STATE_MARK_FOR_REMOVAL;
    }
}
