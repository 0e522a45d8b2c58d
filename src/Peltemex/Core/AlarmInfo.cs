/*
 * Holds one alarm in a mutable, serializable class: identity, time, severity, source, message and
 * acknowledgement state.
 */
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Reflection;
using Peltemex.Core;

namespace Peltemex.Core {
  /// <summary>
  /// Represents an alarm in the system.
  /// </summary>
  [Serializable]
  public class AlarmInfo {
    public Guid AlarmId { get; set; }
    public DateTime Timestamp { get; set; }
    public AlarmSeverity Severity { get; set; }
    public string Source { get; set; }
    public string Message { get; set; }
    public bool IsAcknowledged { get; set; }
    /// <summary>
    /// Who acknowledged the alarm and when are F# options, so both can be None while the alarm is
    /// unacknowledged.
    /// </summary>
    public FSharpOption<string> AcknowledgedBy { get; set; }
    public FSharpOption<DateTime> AcknowledgedAt { get; set; }
  }
}
