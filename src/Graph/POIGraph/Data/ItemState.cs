namespace Graph.POIGraph.Data {
    /// <summary>
    /// Values follow the item's progress, from not found through found and used to placed.
    /// </summary>
    public enum ItemState {
        NotFound = 0,  // BIS icon is in the scene
        Found    = 1,  // Item icon is in the inventory (next to eQ icon)
        Used     = 2,  // Has been used to lower quicksand level or searched a wall
        Placed   = 3   // Placed in the wall
    }
}
