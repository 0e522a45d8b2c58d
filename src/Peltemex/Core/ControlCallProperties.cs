using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Properties for control flow call management
/// Provides universal call capabilities for event-driven control execution
/// </summary>
[Serializable]
public class ControlCallProperties : PropertiesBase<ControlCallProperties>
{
    /// <summary>
    /// Direction of the call relative to control (input/output)
    /// </summary>
    public string? CallDirection { get; set; }
    
    /// <summary>
    /// Whether to automatically retry failed calls
    /// </summary>
    public bool EnableRetry { get; set; } = false;
    
    /// <summary>
    /// Maximum number of retry attempts
    /// </summary>
    public int MaxRetryCount { get; set; } = 3;
    
    /// <summary>
    /// Delay between retry attempts in milliseconds
    /// </summary>
    public int RetryDelayMs { get; set; } = 1000;
    
    /// <summary>
    /// Timeout for call completion
    /// </summary>
    public Microsoft.FSharp.Core.FSharpOption<TimeSpan> CallTimeout { get; set; } = FSharpOption<TimeSpan>.None;
    
    /// <summary>
    /// Whether to wait for call completion before proceeding
    /// </summary>
    public bool WaitForCompletion { get; set; } = true;
    
    /// <summary>
    /// Whether to enable conditional execution based on call results
    /// </summary>
    public bool EnableConditional { get; set; } = false;
    
    /// <summary>
    /// Expression for conditional call execution
    /// </summary>
    public Microsoft.FSharp.Core.FSharpOption<string> ConditionExpression { get; set; } = FSharpOption<string>.None;
    
    /// <summary>
    /// Counts of named signals
    /// </summary>
    public Dictionary<string, int> SignalCounts { get; set; } = new();
}
