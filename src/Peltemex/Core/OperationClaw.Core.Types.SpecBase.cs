/*
 * Supplies the identity, revision and audit fields shared by every spec type. The constraint makes
 * T the deriving class itself, so PropertiesBase receives the concrete spec type.
 */
using System;

namespace Peltemex.Core
{
    /// <summary>
    /// Abstract class SpecBase.
    /// </summary>
    [Serializable]
    public abstract class SpecBase<T> : PropertiesBase<T> where T : SpecBase<T>
    {
        public string Id { get; set; } = "";
        public string SchemaVersion { get; set; } = "";
        public int Revision { get; set; } = 0;
        /// <summary>
        /// DateTime.MinValue is the starting value until a caller sets it.
        /// </summary>
        public DateTime UpdatedAt { get; set; } = DateTime.MinValue;
        public string UpdatedBy { get; set; } = "";
        public bool Enabled { get; set; } = false;
        /// <summary>
        /// Starts as a shared empty array rather than null, so callers can enumerate it at once.
        /// </summary>
        public string[] Tags { get; set; } = Array.Empty<string>();
    }
}
