/*
 * Carries one integrity check's outcome in a mutable, serializable class: when it ran, its status,
 * the expected and actual checksum strings, and the items found modified.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Peltemex.Core;

namespace Peltemex.Core {
  /// <summary>
  /// Represents the result of an integrity check.
  /// </summary>
  [Serializable]
  public class IntegrityCheckResult {
    public DateTime CheckTimestamp { get; set; }
    public IntegrityStatus Status { get; set; }
    public string ExpectedChecksum { get; set; }
    public string ActualChecksum { get; set; }
    public string[] ModifiedItems { get; set; }
  }
}
