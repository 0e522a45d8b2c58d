using System;

namespace Peltemex.LightHouse.Diagnostics
{
    /// <summary>
    /// Records a knowledge-base entry found out of date: the file, sheet and strategy it came
    /// from, the scope and kind of the stale item, why, and when it was seen. Ordering and hashing
    /// live in DiagnosticComparers.
    /// </summary>
    [Serializable]
    public sealed class StaleEntry
    {
        internal string file;
        internal string sheet;
        internal string strategy;
        internal string scope;
        internal string kind;
        internal string reason;
        internal string detail;
        internal DateTime detectedAt;

        public StaleEntry(string @file, string sheet, string strategy, string scope, string kind, string reason, string detail, DateTime detectedAt)
        {
            this.file = @file;
            this.sheet = sheet;
            this.strategy = strategy;
            this.scope = scope;
            this.kind = kind;
            this.reason = reason;
            this.detail = detail;
            this.detectedAt = detectedAt;
        }
    }
}
