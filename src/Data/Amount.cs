/*
 * Three ordered levels, Low 0, Medium 1 and High 2, so they can be compared by value.
 */
#region



#endregion

namespace Data
{
    public enum Amount
    {
        Low,
        Medium,
        High,
    }
}
