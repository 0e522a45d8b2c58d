/*
 * Defines per-signal acquisition settings as two value-like types. One is a three-case acquisition
 * mode and the other is a record that pairs a SignalId with optional sampling and publishing
 * intervals, deadbands, an engineering range, a queue size and a retention string. Both types
 * provide structural equality, hashing and total ordering through FSharp.Core generic primitives,
 * so instances can be used as keys in sets and maps and can be sorted. The mode is compared and
 * hashed purely by its integer tag. The record compares its fields one by one in declaration order
 * and hands the mode field to the mode's own comparer-taking methods.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// A closed set of three cases, each backed by one shared instance from the static fields below.
/// Equality, hashing and ordering all reduce to _tag, so two instances with the same tag behave
/// identically even if they are different objects.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class AcquisitionMode : IEquatable<AcquisitionMode>, IStructuralEquatable, IComparable<AcquisitionMode>, IComparable, IStructuralComparable {
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal readonly int _tag;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly AcquisitionMode _unique_Sampled = new AcquisitionMode(0);
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly AcquisitionMode _unique_ChangeOfValue = new AcquisitionMode(1);
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static readonly AcquisitionMode _unique_EventDriven = new AcquisitionMode(2);

	/// <summary>
	/// Internal, so code outside the assembly obtains instances only through the three static
	/// properties.
	/// </summary>
	internal AcquisitionMode(int tag) => _tag = tag;

	public static AcquisitionMode Sampled {
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		get { return _unique_Sampled; }
	}
	public bool IsSampled => Tag == 0;

	public static AcquisitionMode ChangeOfValue {
		[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
		get { return _unique_ChangeOfValue; }
	}
	public bool IsChangeOfValue => Tag == 1;

	public static AcquisitionMode EventDriven {
		[CompilationMapping(SourceConstructFlags.UnionCase, 2)]
		get { return _unique_EventDriven; }
	}
	public bool IsEventDriven => Tag == 2;

	/// <summary>
	/// Ordering follows these numbers, so reordering the cases would change the sort order of every
	/// SignalPolicy that contains a mode.
	/// </summary>
	public int Tag => _tag;

	/// <summary>
	/// Backs the DebuggerDisplay attribute; FSharp.Core's structured %A printer renders the value,
	/// and the nq flag drops the surrounding quotes.
	/// </summary>
	internal object __DebugDisplay() {
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AcquisitionMode, string>>(new PrintfFormat<FSharpFunc<AcquisitionMode, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
	}

	/// <summary>
	/// Uses the same %A printer as the debugger view, so the text shows the case name.
	/// </summary>
	public override string ToString() {
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AcquisitionMode, string>>(new PrintfFormat<FSharpFunc<AcquisitionMode, string>, Unit, string, string, AcquisitionMode>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Orders Sampled &lt; ChangeOfValue &lt; EventDriven by subtracting tags. For example,
	/// Sampled.CompareTo(EventDriven) gives 0 - 2 = -2. A null argument yields 1, so null sorts
	/// before every case.
	/// </summary>
	public int CompareTo(AcquisitionMode obj) {
		if (obj is null) {
			return 1;
		}
		return _tag == obj._tag ? 0 : _tag - obj._tag;
	}

	/// <summary>
	/// An argument of another type throws InvalidCastException; null passes the cast and reaches
	/// the null branch, returning 1.
	/// </summary>
	public int CompareTo(object obj) { return CompareTo((AcquisitionMode)obj); }

	/// <summary>
	/// The comparer goes unused because tags are plain ints. SignalPolicy calls this overload for
	/// its mode field, so its result feeds directly into record ordering.
	/// </summary>
	public int CompareTo(object obj, IComparer comp) {
		AcquisitionMode other = (AcquisitionMode)obj;
		if (other is null) {
			return 1;
		}
		return _tag == other._tag ? 0 : _tag - other._tag;
	}

	/// <summary>
	/// Returns the tag itself (0, 1 or 2), which stays consistent with Equals comparing tags only.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp) {
		return _tag;
	}

	public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

	/// <summary>
	/// The comparer is ignored here, just as in hashing and comparison.
	/// </summary>
	public bool Equals(AcquisitionMode obj, IEqualityComparer comp) {
		if (obj is null) {
			return false;
		}
		return _tag == obj._tag;
	}

	/// <summary>
	/// Returns false for null or any object that is not an AcquisitionMode.
	/// </summary>
	public bool Equals(object obj, IEqualityComparer comp) {
		if (obj is AcquisitionMode other) {
			return Equals(other, comp);
		}
		return false;
	}

	public bool Equals(AcquisitionMode obj) {
		if (obj is null) {
			return false;
		}
		return _tag == obj._tag;
	}

	public sealed override bool Equals(object obj) {
		if (obj is AcquisitionMode other) {
			return Equals(other);
		}
		return false;
	}
}

// Record instances are immutable
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class SignalPolicy : IEquatable<SignalPolicy>, IStructuralEquatable, IComparable<SignalPolicy>, IComparable, IStructuralComparable {
	/// <summary>
	/// Backing fields for the record's ten members; only getters are public. The optional members
	/// are FSharpOption values, which is why comparison, equality and hashing go through
	/// FSharp.Core generic helpers rather than direct calls.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal SignalId _signalId;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal AcquisitionMode _acquisitionMode;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpOption<int> _samplingIntervalMs;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpOption<int> _publishingIntervalMs;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpOption<double> _deadbandAbsolute;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpOption<double> _deadbandPercent;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpOption<double> _engineeringRangeLow;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpOption<double> _engineeringRangeHigh;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal FSharpOption<int> _queueSize;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string _retention;

	/// <summary>
	/// The CompilationMapping indices 0 to 9 match the order CompareTo and Equals walk the fields.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public SignalId SignalId => _signalId;
	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public AcquisitionMode AcquisitionMode => _acquisitionMode;
	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public FSharpOption<int> SamplingIntervalMs => _samplingIntervalMs;
	[CompilationMapping(SourceConstructFlags.Field, 3)]
	public FSharpOption<int> PublishingIntervalMs => _publishingIntervalMs;
	[CompilationMapping(SourceConstructFlags.Field, 4)]
	public FSharpOption<double> DeadbandAbsolute => _deadbandAbsolute;
	[CompilationMapping(SourceConstructFlags.Field, 5)]
	public FSharpOption<double> DeadbandPercent => _deadbandPercent;
	[CompilationMapping(SourceConstructFlags.Field, 6)]
	public FSharpOption<double> EngineeringRangeLow => _engineeringRangeLow;
	[CompilationMapping(SourceConstructFlags.Field, 7)]
	public FSharpOption<double> EngineeringRangeHigh => _engineeringRangeHigh;
	[CompilationMapping(SourceConstructFlags.Field, 8)]
	public FSharpOption<int> QueueSize => _queueSize;
	[CompilationMapping(SourceConstructFlags.Field, 9)]
	public string Retention => _retention;

	/// <summary>
	/// Stores each argument as given, without checks, so a low range above the high range or a
	/// negative interval is kept unchanged.
	/// </summary>
	public SignalPolicy(SignalId signalId, AcquisitionMode acquisitionMode, FSharpOption<int> samplingIntervalMs, FSharpOption<int> publishingIntervalMs, FSharpOption<double> deadbandAbsolute, FSharpOption<double> deadbandPercent, FSharpOption<double> engineeringRangeLow, FSharpOption<double> engineeringRangeHigh, FSharpOption<int> queueSize, string retention) {
		_signalId = signalId;
		_acquisitionMode = acquisitionMode;
		_samplingIntervalMs = samplingIntervalMs;
		_publishingIntervalMs = publishingIntervalMs;
		_deadbandAbsolute = deadbandAbsolute;
		_deadbandPercent = deadbandPercent;
		_engineeringRangeLow = engineeringRangeLow;
		_engineeringRangeHigh = engineeringRangeHigh;
		_queueSize = queueSize;
		_retention = retention;
	}

	/// <summary>
	/// Prints the record with the %+A format, listing each field with its name.
	/// </summary>
	public override string ToString() {
		return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SignalPolicy, string>>(new PrintfFormat<FSharpFunc<SignalPolicy, string>, Unit, string, string, SignalPolicy>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Lexicographic comparison where the first non-zero field result decides. For example, two
	/// policies with the same id and mode and sampling intervals Some 100 and Some 250 return a
	/// negative value, and later fields are never examined.
	/// </summary>
	public int CompareTo(SignalPolicy obj) {
		if (obj is null) {
			return 1;
		}
		// Falls back to FSharp.Core's default generic comparer, so this overload and the
		// comparer-taking one agree when given that comparer.
		IComparer comp = LanguagePrimitives.GenericComparer;
		int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<SignalId>(comp, _signalId, obj._signalId);
		if (c != 0) {
			return c;
		}
		// Delegates to the tag comparison, so the mode contributes Sampled < ChangeOfValue <
		// EventDriven here.
		c = _acquisitionMode.CompareTo(obj._acquisitionMode, comp);
		if (c != 0) {
			return c;
		}
		c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _samplingIntervalMs, obj._samplingIntervalMs);
		if (c != 0) {
			return c;
		}
		c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _publishingIntervalMs, obj._publishingIntervalMs);
		if (c != 0) {
			return c;
		}
		c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, _deadbandAbsolute, obj._deadbandAbsolute);
		if (c != 0) {
			return c;
		}
		// The last five fields live in CompareRemaining, which both CompareTo overloads share,
		// keeping their field order identical.
		return CompareRemaining(obj, comp);
	}

	/// <summary>
	/// An argument of another type throws InvalidCastException; null passes the cast and returns 1.
	/// </summary>
	public int CompareTo(object obj) { return CompareTo((SignalPolicy)obj); }

	/// <summary>
	/// Follows the same field sequence as CompareTo(SignalPolicy) but threads the caller's comparer
	/// through every step, including CompareRemaining.
	/// </summary>
	public int CompareTo(object obj, IComparer comp) {
		SignalPolicy other = (SignalPolicy)obj;
		if (other is null) {
			return 1;
		}
		int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<SignalId>(comp, _signalId, other._signalId);
		if (c != 0) {
			return c;
		}
		c = _acquisitionMode.CompareTo(other._acquisitionMode, comp);
		if (c != 0) {
			return c;
		}
		c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _samplingIntervalMs, other._samplingIntervalMs);
		if (c != 0) {
			return c;
		}
		c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _publishingIntervalMs, other._publishingIntervalMs);
		if (c != 0) {
			return c;
		}
		c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, _deadbandAbsolute, other._deadbandAbsolute);
		if (c != 0) {
			return c;
		}
		return CompareRemaining(other, comp);
	}

	/// <summary>
	/// Continues the order with deadband percent, range low, range high and queue size, and
	/// finishes with retention.
	/// </summary>
	private int CompareRemaining(SignalPolicy other, IComparer comp) {
		int c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, _deadbandPercent, other._deadbandPercent);
		if (c != 0) {
			return c;
		}
		c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, _engineeringRangeLow, other._engineeringRangeLow);
		if (c != 0) {
			return c;
		}
		c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<double>>(comp, _engineeringRangeHigh, other._engineeringRangeHigh);
		if (c != 0) {
			return c;
		}
		c = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _queueSize, other._queueSize);
		if (c != 0) {
			return c;
		}
		// Ordinal comparison by character code, ignoring culture. A null string sorts before any
		// non-null one, and two nulls compare equal.
		return string.CompareOrdinal(_retention, other._retention);
	}

	/// <summary>
	/// Adds value, the hash shifted left 6, the hash shifted right 2 and a fixed constant. For
	/// example, Combine(0, 5) = -1640531527 + 5 = -1640531522. Overflow wraps in the default
	/// unchecked context.
	/// </summary>
	private static int Combine(int hash, int value) {
		return -1640531527 + (value + ((hash << 6) + (hash >> 2)));
	}

	/// <summary>
	/// Folds the fields from _retention back to _signalId. Combine is not commutative, so this
	/// order is part of the hash value. A null retention contributes 0, and string.GetHashCode
	/// agrees with the string.Equals both Equals overloads use on that field.
	/// </summary>
	public int GetHashCode(IEqualityComparer comp) {
		int hash = 0;
		hash = Combine(hash, _retention == null ? 0 : _retention.GetHashCode());
		hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _queueSize));
		hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, _engineeringRangeHigh));
		hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, _engineeringRangeLow));
		hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, _deadbandPercent));
		hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<double>>(comp, _deadbandAbsolute));
		hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _publishingIntervalMs));
		hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _samplingIntervalMs));
		hash = Combine(hash, _acquisitionMode.GetHashCode(comp));
		hash = Combine(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<SignalId>(comp, _signalId));
		return hash;
	}

	/// <summary>
	/// Uses FSharp.Core's default generic equality comparer for the per-field hashes.
	/// </summary>
	public sealed override int GetHashCode() { return GetHashCode(LanguagePrimitives.GenericEqualityComparer); }

	/// <summary>
	/// Checks fields in declaration order and stops at the first mismatch; a null argument gives
	/// false.
	/// </summary>
	public bool Equals(SignalPolicy obj, IEqualityComparer comp) {
		if (obj is null) {
			return false;
		}
		return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<SignalId>(comp, _signalId, obj._signalId)
			&& _acquisitionMode.Equals(obj._acquisitionMode, comp)
			&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, _samplingIntervalMs, obj._samplingIntervalMs)
			&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, _publishingIntervalMs, obj._publishingIntervalMs)
			&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, _deadbandAbsolute, obj._deadbandAbsolute)
			&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, _deadbandPercent, obj._deadbandPercent)
			&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, _engineeringRangeLow, obj._engineeringRangeLow)
			&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<double>>(comp, _engineeringRangeHigh, obj._engineeringRangeHigh)
			&& LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, _queueSize, obj._queueSize)
			&& string.Equals(_retention, obj._retention);
	}

	public bool Equals(object obj, IEqualityComparer comp) {
		if (obj is SignalPolicy other) {
			return Equals(other, comp);
		}
		return false;
	}

	/// <summary>
	/// Checks the same ten fields with FSharp.Core's ER form of generic equality, which takes no
	/// comparer, and tests the mode by tag through its own Equals.
	/// </summary>
	public bool Equals(SignalPolicy obj) {
		if (obj is null) {
			return false;
		}
		return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<SignalId>(_signalId, obj._signalId)
			&& _acquisitionMode.Equals(obj._acquisitionMode)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(_samplingIntervalMs, obj._samplingIntervalMs)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(_publishingIntervalMs, obj._publishingIntervalMs)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(_deadbandAbsolute, obj._deadbandAbsolute)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(_deadbandPercent, obj._deadbandPercent)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(_engineeringRangeLow, obj._engineeringRangeLow)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<double>>(_engineeringRangeHigh, obj._engineeringRangeHigh)
			&& LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(_queueSize, obj._queueSize)
			&& string.Equals(_retention, obj._retention);
	}

	/// <summary>
	/// Returns false for null or any object that is not a SignalPolicy; otherwise defers to the
	/// typed Equals.
	/// </summary>
	public sealed override bool Equals(object obj) {
		if (obj is SignalPolicy other) {
			return Equals(other);
		}
		return false;
	}
}
