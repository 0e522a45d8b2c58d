/*
 * Defines two mutable event payload records: one for a status change of a work item and one for a
 * status change of a call. Each carries a session id, a model hash, a generation, a mode, the
 * item's id and name, the previous and new status as name and value pairs, and a millisecond clock
 * value; the call payload also carries a skipped flag. Records are built either with the full
 * constructor or with the empty one followed by property setters, and no input is validated.
 * Equality, ordering and hashing compare a few leading fields inline and pass the rest to
 * RecordComparison helpers, so any change to the field list must be matched there.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common;

/// <summary>
/// Work-item status change record: CLIMutable supplies the public setters and the parameterless
/// constructor, and the CompilationMapping field indices 0 to 10 fix the field order that the F#
/// tooling sees.
/// </summary>
[global::System.Serializable]
[global::Microsoft.FSharp.Core.CLIMutable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class RuntimeWorkStateChangedPayload : global::System.IEquatable<global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload>, global::System.IComparable, global::System.Collections.IStructuralComparable {
	/// <summary>
	/// Fields are internal and hidden from the debugger; the comparison methods read them straight
	/// from the other instance rather than through its properties.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _sessionId;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _modelHash;

	/// <summary>
	/// Generation is never examined inline in this record; it only enters equality and ordering
	/// through the RecordComparison helpers.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal int _generation;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _mode;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _workId;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _workName;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _previousStatusName;

	/// <summary>
	/// Status values sit beside their names, and nothing here checks that a name and its value
	/// agree.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal int _previousStatusValue;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _newStatusName;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal int _newStatusValue;

	/// <summary>
	/// Held as a 64-bit count, and no range or unit check is applied on construction or in the
	/// setter.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal long _clockMs;

	/// <summary>
	/// DynamicDependency keeps this type's fields and properties whenever trimming keeps this
	/// constructor, so reflection over them still works. Arguments are stored as given, with no
	/// null or range checks.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload))]
	public RuntimeWorkStateChangedPayload(string sessionId, string modelHash, int generation, string mode, string workId, string workName, string previousStatusName, int previousStatusValue, string newStatusName, int newStatusValue, long clockMs) {
		_sessionId = sessionId;
		_modelHash = modelHash;
		_generation = generation;
		_mode = mode;
		_workId = workId;
		_workName = workName;
		_previousStatusName = previousStatusName;
		_previousStatusValue = previousStatusValue;
		_newStatusName = newStatusName;
		_newStatusValue = newStatusValue;
		_clockMs = clockMs;
	}

	/// <summary>SessionId property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
	public string SessionId {
		// The setter can change SessionId after construction; since SessionId is compared inline
		// in Equals and CompareTo, mutating it moves the record in any sorted collection and
		// changes its equality.
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _sessionId;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_sessionId = value;
		}
	}

	/// <summary>ModelHash property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
	public string ModelHash {
		// ModelHash is the second key in CompareTo and in the structural Equals, so changing it
		// has the same effect on ordering as changing SessionId.
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _modelHash;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_modelHash = value;
		}
	}

	/// <summary>Generation property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
	public int Generation {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _generation;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_generation = value;
		}
	}

	/// <summary>Mode property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
	public string Mode {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _mode;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_mode = value;
		}
	}

	/// <summary>WorkId property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
	public string WorkId {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _workId;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_workId = value;
		}
	}

	/// <summary>WorkName property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
	public string WorkName {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _workName;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_workName = value;
		}
	}

	/// <summary>PreviousStatusName property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
	public string PreviousStatusName {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _previousStatusName;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_previousStatusName = value;
		}
	}

	/// <summary>PreviousStatusValue property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
	public int PreviousStatusValue {
		// The value is an int, and it is copied as is without being checked against
		// PreviousStatusName.
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _previousStatusValue;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_previousStatusValue = value;
		}
	}

	/// <summary>NewStatusName property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
	public string NewStatusName {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _newStatusName;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_newStatusName = value;
		}
	}

	/// <summary>NewStatusValue property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
	public int NewStatusValue {
		// As with the previous status, nothing ties NewStatusValue to NewStatusName.
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _newStatusValue;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_newStatusValue = value;
		}
	}

	/// <summary>ClockMs property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
	public long ClockMs {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _clockMs;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_clockMs = value;
		}
	}

	/// <summary>
	/// Leaves every string null and every number zero until the setters run; with a null SessionId,
	/// CompareOrdinal sorts this record before any record with a non-null SessionId, and
	/// String.Equals treats two null ids as equal.
	/// </summary>
	public RuntimeWorkStateChangedPayload() {
	}

	/// <summary>
	/// Renders the record through the FSharp.Core "%+A" structured format; a new PrintfFormat
	/// object is built on every call.
	/// </summary>
	public override string ToString() {
		return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Orders by SessionId, then by ModelHash, both using ordinal character codes, so "B" sorts
	/// before "a" (66 &lt; 97). Only a tie on both strings reaches the helper. A null argument puts
	/// this instance after it, with a return of 1.
	/// </summary>
	public int CompareTo(global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload obj) {
		object obj2 = this;
		if (obj2 != null) {
			if (obj != null) {
				// CompareOrdinal can return any negative or positive number, and that number is
				// passed through unchanged, so callers must use only its sign.
				int num = global::System.String.CompareOrdinal(_sessionId, obj._sessionId);
				if (num >= 0) {
					// Reaching this point means num is exactly zero; any nonzero num falls through
					// to one of the two identical returns below.
					if (num <= 0) {
						int num2 = global::System.String.CompareOrdinal(_modelHash, obj._modelHash);
						if (num2 >= 0) {
							if (num2 <= 0) {
								// SessionId and ModelHash are compared here with ordinal string
								// rules; the remaining fields are ordered by RecordComparison,
								// so the full ordering depends on that helper as well as these two
								// steps.
								return RecordComparison.CompareRuntimeWorkStateChangedPayload(this, obj, null);
							}
							return num2;
						}
						return num2;
					}
					return num;
				}
				return num;
			}
			// A non-null instance compared with null always sorts after it.
			return 1;
		}
		if (obj != null) {
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// The cast is direct: an argument of another type throws InvalidCastException, while null
	/// casts cleanly and gets 1 from the typed overload.
	/// </summary>
	public int CompareTo(object obj) {
		return CompareTo((global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload)obj);
	}

	/// <summary>
	/// Same SessionId and ModelHash steps as the typed CompareTo, but ties go to the Direct helper
	/// instead. The comp argument is not passed on, so a caller's comparer changes neither the
	/// inline steps nor the helper, which receives null.
	/// </summary>
	public int CompareTo(object obj, global::System.Collections.IComparer comp) {
		// Cast before any check: an object of another type throws here, before the comparison
		// starts.
		global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload runtimeWorkStateChangedPayload = (global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload)obj;
		object obj2 = this;
		if (obj2 != null) {
			if (runtimeWorkStateChangedPayload != null) {
				int num = global::System.String.CompareOrdinal(_sessionId, runtimeWorkStateChangedPayload._sessionId);
				if (num >= 0) {
					if (num <= 0) {
						int num2 = global::System.String.CompareOrdinal(_modelHash, runtimeWorkStateChangedPayload._modelHash);
						if (num2 >= 0) {
							if (num2 <= 0) {
								return RecordComparison.CompareRuntimeWorkStateChangedPayloadDirect(this, runtimeWorkStateChangedPayload, null);
							}
							return num2;
						}
						return num2;
					}
					return num;
				}
				return num;
			}
			return 1;
		}
		if (runtimeWorkStateChangedPayload != null) {
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// The whole hash comes from HashRuntimeWorkStateChangedPayload with null in place of comp, so
	/// this overload and the override give the same number for the same record.
	/// </summary>
	public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
		object obj = this;
		if (obj != null) {
			return RecordComparison.HashRuntimeWorkStateChangedPayload(this, null);
		}
		return 0;
	}

	/// <summary>
	/// The record is mutable, so its hash can change after a setter runs; a record that is mutated
	/// while it is a dictionary key or set member may no longer be found.
	/// </summary>
	public override int GetHashCode() {
		return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
	}

	/// <summary>
	/// Compares SessionId and then ModelHash with ordinal String.Equals, where two nulls count as
	/// equal, and passes the remaining decision to EqualsRuntimeWorkStateChangedPayloadFields; comp
	/// is not forwarded.
	/// </summary>
	public bool Equals(global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload obj, global::System.Collections.IEqualityComparer comp) {
		if (this != null) {
			if (obj != null) {
				if (global::System.String.Equals(_sessionId, obj._sessionId)) {
					if (global::System.String.Equals(_modelHash, obj._modelHash)) {
						return RecordComparison.EqualsRuntimeWorkStateChangedPayloadFields(this, obj, null);
					}
					return false;
				}
				return false;
			}
			return false;
		}
		return obj == null;
	}

	/// <summary>
	/// The "as" cast turns both null and a foreign type into null, so the result is false for
	/// either, with no exception.
	/// </summary>
	public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
		global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload runtimeWorkStateChangedPayload = this;
		global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload runtimeWorkStateChangedPayload2 = obj as global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload;
		if (runtimeWorkStateChangedPayload2 != null) {
			return runtimeWorkStateChangedPayload.Equals(runtimeWorkStateChangedPayload2, comp);
		}
		return false;
	}

	/// <summary>
	/// Only SessionId is checked inline here, whereas the structural overload above also checks
	/// ModelHash; everything after SessionId is decided by EqualsRuntimeWorkStateChangedPayload.
	/// </summary>
	public bool Equals(global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload obj) {
		if (this != null) {
			if (obj != null) {
				if (global::System.String.Equals(_sessionId, obj._sessionId)) {
					return RecordComparison.EqualsRuntimeWorkStateChangedPayload(this, obj, null);
				}
				return false;
			}
			return false;
		}
		return obj == null;
	}

	/// <summary>
	/// Delegates to the typed Equals; null or an object of any other type gives false.
	/// </summary>
	public override bool Equals(object obj) {
		global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload runtimeWorkStateChangedPayload = obj as global::Peltemex.Backend.Common.RuntimeWorkStateChangedPayload;
		if (runtimeWorkStateChangedPayload != null) {
			return Equals(runtimeWorkStateChangedPayload);
		}
		return false;
	}
}
/// <summary>
/// Call status change record, with the same layout as the work payload except that CallId and
/// CallName replace WorkId and WorkName, and an IsSkipped flag sits at index 10, which moves
/// ClockMs to index 11. Its equality and ordering check different fields inline than the work
/// record does.
/// </summary>
[global::System.Serializable]
[global::Microsoft.FSharp.Core.CLIMutable]
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class RuntimeCallStateChangedPayload : global::System.IEquatable<global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload>, global::System.IComparable, global::System.Collections.IStructuralComparable {
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _sessionId;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _modelHash;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal int _generation;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _mode;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _callId;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _callName;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _previousStatusName;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal int _previousStatusValue;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal string _newStatusName;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal int _newStatusValue;

	/// <summary>
	/// Stored independently of the status fields; nothing here links IsSkipped to NewStatusName or
	/// NewStatusValue.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal bool _isSkipped;

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	internal long _clockMs;

	/// <summary>
	/// Stores all twelve arguments unchanged, with no checks. The parameter order matches the
	/// CompilationMapping indices 0 to 11 on the properties.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload))]
	public RuntimeCallStateChangedPayload(string sessionId, string modelHash, int generation, string mode, string callId, string callName, string previousStatusName, int previousStatusValue, string newStatusName, int newStatusValue, bool isSkipped, long clockMs) {
		_sessionId = sessionId;
		_modelHash = modelHash;
		_generation = generation;
		_mode = mode;
		_callId = callId;
		_callName = callName;
		_previousStatusName = previousStatusName;
		_previousStatusValue = previousStatusValue;
		_newStatusName = newStatusName;
		_newStatusValue = newStatusValue;
		_isSkipped = isSkipped;
		_clockMs = clockMs;
	}

	/// <summary>SessionId property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
	public string SessionId {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _sessionId;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_sessionId = value;
		}
	}

	/// <summary>ModelHash property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
	public string ModelHash {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _modelHash;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_modelHash = value;
		}
	}

	/// <summary>Generation property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
	public int Generation {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _generation;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_generation = value;
		}
	}

	/// <summary>Mode property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
	public string Mode {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _mode;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_mode = value;
		}
	}

	/// <summary>CallId property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
	public string CallId {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _callId;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_callId = value;
		}
	}

	/// <summary>CallName property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
	public string CallName {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _callName;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_callName = value;
		}
	}

	/// <summary>PreviousStatusName property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
	public string PreviousStatusName {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _previousStatusName;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_previousStatusName = value;
		}
	}

	/// <summary>PreviousStatusValue property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
	public int PreviousStatusValue {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _previousStatusValue;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_previousStatusValue = value;
		}
	}

	/// <summary>NewStatusName property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
	public string NewStatusName {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _newStatusName;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_newStatusName = value;
		}
	}

	/// <summary>NewStatusValue property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
	public int NewStatusValue {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _newStatusValue;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_newStatusValue = value;
		}
	}

	/// <summary>IsSkipped property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
	public bool IsSkipped {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _isSkipped;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_isSkipped = value;
		}
	}

	/// <summary>ClockMs property</summary>
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
	public long ClockMs {
		[global::System.Diagnostics.DebuggerNonUserCode]
		get {
			return _clockMs;
		}
		[global::System.Diagnostics.DebuggerNonUserCode]
		set {
			_clockMs = value;
		}
	}

	/// <summary>
	/// Leaves strings null, numbers zero and IsSkipped false until the setters fill them.
	/// </summary>
	public RuntimeCallStateChangedPayload() {
	}

	/// <summary>
	/// Same "%+A" structured rendering as the work record.
	/// </summary>
	public override string ToString() {
		return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Unlike the work record, the whole comparison, including a null argument, is left to
	/// CompareRuntimeCallStateChangedPayload.
	/// </summary>
	public int CompareTo(global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload obj) {
		object obj2 = this;
		if (obj2 != null) {
			// CompareRuntimeCallStateChangedPayload receives obj unchecked, so it must handle a null obj itself.
			return RecordComparison.CompareRuntimeCallStateChangedPayload(this, obj, null);
		}
		if (obj != null) {
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// A foreign type throws InvalidCastException at the cast, while null is passed on to the typed
	/// CompareTo.
	/// </summary>
	public int CompareTo(object obj) {
		return CompareTo((global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload)obj);
	}

	/// <summary>
	/// Compares SessionId and ModelHash ordinally and then Generation inline, the only place in
	/// this file where Generation is compared directly; comp is ignored and the helper receives
	/// null.
	/// </summary>
	public int CompareTo(object obj, global::System.Collections.IComparer comp) {
		global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload runtimeCallStateChangedPayload = (global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload)obj;
		object obj2 = this;
		if (obj2 != null) {
			if (runtimeCallStateChangedPayload != null) {
				int num = global::System.String.CompareOrdinal(_sessionId, runtimeCallStateChangedPayload._sessionId);
				if (num >= 0) {
					if (num <= 0) {
						int num2 = global::System.String.CompareOrdinal(_modelHash, runtimeCallStateChangedPayload._modelHash);
						if (num2 >= 0) {
							if (num2 <= 0) {
								int num3 = _generation;
								int num4 = runtimeCallStateChangedPayload._generation;
								// Builds the sign without subtracting, so no overflow can occur;
								// for example, 3 against 5 gives 0 - 1 = -1, 5 against 3 gives 1 -
								// 0 = 1, and equal generations give 0. A plain num3 - num4 would
								// overflow for int.MinValue against 1.
								int num5 = ((num3 > num4) ? 1 : 0) - ((num3 < num4) ? 1 : 0);
								// Both a zero and a positive result go to the RestDirect helper
								// together with num5, so the helper decides the returned value
								// even when this generation is higher; only a lower generation
								// returns -1 directly.
								if (num5 >= 0) {
									return RecordComparison.CompareRuntimeCallStateChangedPayloadRestDirect(this, runtimeCallStateChangedPayload, num5, null);
								}
								return num5;
							}
							return num2;
						}
						return num2;
					}
					return num;
				}
				return num;
			}
			// A non-null instance sorts after a null argument.
			return 1;
		}
		if (runtimeCallStateChangedPayload != null) {
			return -1;
		}
		return 0;
	}

	/// <summary>
	/// Like the work record, the hash depends only on HashRuntimeCallStateChangedPayload, and comp
	/// is replaced by null.
	/// </summary>
	public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
		object obj = this;
		if (obj != null) {
			return RecordComparison.HashRuntimeCallStateChangedPayload(this, null);
		}
		return 0;
	}

	public override int GetHashCode() {
		return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
	}

	/// <summary>
	/// SessionId and ModelHash are compared with ordinal String.Equals, and a null obj gives false;
	/// the generation check below runs before the Fields helper.
	/// </summary>
	public bool Equals(global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload obj, global::System.Collections.IEqualityComparer comp) {
		if (this != null) {
			if (obj != null) {
				if (global::System.String.Equals(_sessionId, obj._sessionId)) {
					if (global::System.String.Equals(_modelHash, obj._modelHash)) {
						// Generation is checked inline on the structural path only; the
						// non-structural Equals leaves it to EqualsRuntimeCallStateChangedPayload.
						int num = _generation;
						int num2 = obj._generation;
						if (num != num2) {
							return false;
						}
						return RecordComparison.EqualsRuntimeCallStateChangedPayloadFields(this, obj, null);
					}
					return false;
				}
				return false;
			}
			return false;
		}
		return obj == null;
	}

	/// <summary>
	/// A null argument or one of another type gives false without an exception.
	/// </summary>
	public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
		global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload runtimeCallStateChangedPayload = this;
		global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload runtimeCallStateChangedPayload2 = obj as global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload;
		if (runtimeCallStateChangedPayload2 != null) {
			return runtimeCallStateChangedPayload.Equals(runtimeCallStateChangedPayload2, comp);
		}
		return false;
	}

	/// <summary>
	/// Checks SessionId and ModelHash inline, one field more than the work record's typed Equals;
	/// Generation and every later field are decided by EqualsRuntimeCallStateChangedPayload.
	/// </summary>
	public bool Equals(global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload obj) {
		if (this != null) {
			if (obj != null) {
				if (global::System.String.Equals(_sessionId, obj._sessionId)) {
					if (global::System.String.Equals(_modelHash, obj._modelHash)) {
						return RecordComparison.EqualsRuntimeCallStateChangedPayload(this, obj, null);
					}
					return false;
				}
				return false;
			}
			return false;
		}
		return obj == null;
	}

	/// <summary>
	/// Delegates to the typed Equals after an "as" cast, so null or a foreign type gives false.
	/// </summary>
	public override bool Equals(object obj) {
		global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload runtimeCallStateChangedPayload = obj as global::Peltemex.Backend.Common.RuntimeCallStateChangedPayload;
		if (runtimeCallStateChangedPayload != null) {
			return Equals(runtimeCallStateChangedPayload);
		}
		return false;
	}
}
