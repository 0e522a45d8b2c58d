namespace Peltemex.Core
{
    /// <summary>
    /// Kind of an abnormal record. Records compare and hash by the underlying integer value, so the
    /// order of the members is part of the sort order.
    /// </summary>
    public enum AbnormalKind
    {
        SensorOpen,
        SensorShort,
        /// <summary>An expected signal did not arrive within its timing window.</summary>
        Timeout
    }

    /// <summary>
    /// Decides whether an abnormal record is reported, given the last record seen for the same latch.
    /// </summary>
    public interface ILatchPolicy
    {
        bool ShouldEmit(Microsoft.FSharp.Core.FSharpOption<AbnormalRecord> previous, AbnormalRecord current);
    }
}
