/*
 * Records one error occurrence: its timestamp, optional names for context, a required code and
 * message, a severity, and an optional tag address and value. All nine values come in through the
 * single constructor and are read back through get-only properties. Structural equality and
 * hashing are passed to RecordHelpers along with this instance and, where one is given, the
 * caller's comparer. ToString uses F# %A structured formatting. Optional members use FSharpOption,
 * where None is null at runtime and Some wraps the value.
 */
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// Represents an error log event captured during a work.
/// </summary>
[global::System.Serializable]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(
    global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class ErrorLogEvent :
    global::System.IEquatable<ErrorLogEvent>
    , global::System.Collections.IStructuralEquatable
{
    /// <summary>
    /// Fields are internal and not readonly, so code in this assembly can assign them after
    /// construction, which also changes the hash and equality of the instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::System.DateTime _timestamp;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public global::System.DateTime Timestamp
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _timestamp;
        }
    }

    /// <summary>
    /// None means no call name was recorded; test with IsSome or IsNone instead of reading Value,
    /// which throws on None.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<string> _callName;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public global::Microsoft.FSharp.Core.FSharpOption<string> CallName
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _callName;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<string> _workName;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public global::Microsoft.FSharp.Core.FSharpOption<string> WorkName
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _workName;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<string> _deviceName;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public global::Microsoft.FSharp.Core.FSharpOption<string> DeviceName
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _deviceName;
        }
    }

    /// <summary>
    /// Unlike the name fields, the code and text are plain strings with no option wrapper, and the
    /// constructor stores them without checks.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string _errorCode;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public string ErrorCode
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _errorCode;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal string _errorText;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public string ErrorText
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _errorText;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal ErrorSeverity _severity;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public ErrorSeverity Severity
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _severity;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<string> _tagAddress;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public global::Microsoft.FSharp.Core.FSharpOption<string> TagAddress
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _tagAddress;
        }
    }

    /// <summary>
    /// The value is boxed into object, so any tag reading fits, e.g. Some(42) for an integer or
    /// Some("OK") for text.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(
        global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Core.FSharpOption<object> _tagValue;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(
        global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public global::Microsoft.FSharp.Core.FSharpOption<object> TagValue
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _tagValue;
        }
    }

    /// <summary>
    /// Copies each argument into its field in declaration order with no validation. The
    /// DynamicDependency attribute keeps fields and properties from being trimmed, because %A
    /// printing reads them by reflection.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
        global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
        | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(ErrorLogEvent))]
    public ErrorLogEvent(
        global::System.DateTime timestamp,
        global::Microsoft.FSharp.Core.FSharpOption<string> callName,
        global::Microsoft.FSharp.Core.FSharpOption<string> workName,
        global::Microsoft.FSharp.Core.FSharpOption<string> deviceName,
        string errorCode,
        string errorText,
        ErrorSeverity severity,
        global::Microsoft.FSharp.Core.FSharpOption<string> tagAddress,
        global::Microsoft.FSharp.Core.FSharpOption<object> tagValue)
    {
        this._timestamp = timestamp;
        this._callName = callName;
        this._workName = workName;
        this._deviceName = deviceName;
        this._errorCode = errorCode;
        this._errorText = errorText;
        this._severity = severity;
        this._tagAddress = tagAddress;
        this._tagValue = tagValue;
    }

    /// <summary>
    /// %+A prints the record with each field named and options shown as Some or None.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString<
            FSharpFunc<ErrorLogEvent, string>
        >(new global::Microsoft.FSharp.Core.PrintfFormat<
            global::Microsoft.FSharp.Core.FSharpFunc<ErrorLogEvent, string>,
            global::Microsoft.FSharp.Core.Unit, string, string, ErrorLogEvent>("%+A")).Invoke(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int GetHashCode(
        global::System.Collections.IEqualityComparer comp)
    {
        // Hashing goes to RecordHelpers with the caller's comparer, the same comparer the
        // comparer-based Equals passes on.
        return this == null ? 0 : RecordHelpers.HashErrorLogEvent(comp, this, null);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public sealed override int GetHashCode()
    {
        // The default hash supplies FSharp.Core's generic equality comparer to the structural
        // overload.
        return GetHashCode(
        global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ErrorLogEvent obj, global::System.Collections.IEqualityComparer comp)
    {
        // A null argument gives false without calling RecordHelpers; otherwise the field-by-field
        // comparison with comp is handed off.
        return this == null ? obj == null
        : !(obj == null)
        && RecordHelpers.EqualsErrorLogEventWithComparer(this, obj, comp, null);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(object obj,
        global::System.Collections.IEqualityComparer comp)
    {
        // Only a non-null ErrorLogEvent reaches the typed check; any other argument yields false.
        return obj is ErrorLogEvent objTyped
            && Equals(objTyped, comp);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(ErrorLogEvent obj)
    {
        // The field comparison goes to RecordHelpers.EqualsErrorLogEvent; no comparer is passed on
        // this path.
        return this == null ? obj == null
        : RecordHelpers.EqualsErrorLogEvent(this, obj, null);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public sealed override bool Equals(object obj)
    {
        // Null and other types give false; otherwise the IEquatable overload decides, so
        // Equals(object) and Equals(ErrorLogEvent) agree.
        return obj is ErrorLogEvent objTyped
            && Equals(objTyped);
    }
}
