namespace Peltemex.Core
{
    /// <summary>
    /// The four states of a work or call. The numbers are fixed: orderings and comparisons read
    /// the declared values, not the names.
    /// </summary>
    public enum Status4
    {
        Ready = 0,
        Going = 1,
        Finish = 2,
        Homing = 3
    }
}
