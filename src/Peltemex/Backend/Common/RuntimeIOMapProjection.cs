/*
 * Two mutable record types carry a runtime I/O map. RuntimeIOMapProjection holds a session id,
 * model hash, integer generation, mode, out and in address arrays, and an array of
 * RuntimeIOMapMappingProjection entries. Each entry holds six strings: ApiCallId, CallId,
 * TxWorkId, RxWorkId, OutAddress and InAddress. Both types can be filled through the all-fields
 * constructor or through the parameterless constructor plus setters. Equality tests every field in
 * declared order and stops at the first mismatch, and the outer record reuses the entry equality
 * through its Mappings array. Ordering compares the leading string fields ordinally and passes
 * ties to RecordComparison, which also does all hashing.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Peltemex.Backend.Common;

/// <summary>
/// One row of the map: all six fields are strings, may be null, and take part in equality.
/// </summary>
[Serializable]
[CLIMutable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeIOMapMappingProjection : IEquatable<RuntimeIOMapMappingProjection>, IStructuralEquatable, IComparable<RuntimeIOMapMappingProjection>, IComparable, IStructuralComparable
{
	/// <summary>
	/// The constructor and the property setters write these backing fields, and both Equals
	/// overloads read them directly, so a new field must be added to each of those places.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string _apiCallId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string _callId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string _txWorkId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string _rxWorkId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string _outAddress;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string _inAddress;

	/// <summary>
	/// The CompilationMapping index, 0 here, is the field's position in the record's declared
	/// order, which is also the constructor parameter order.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public string ApiCallId
	{
		[DebuggerNonUserCode]
		get
		{
			return _apiCallId;
		}
		[DebuggerNonUserCode]
		set
		{
			_apiCallId = value;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public string CallId
	{
		[DebuggerNonUserCode]
		get
		{
			return _callId;
		}
		[DebuggerNonUserCode]
		set
		{
			_callId = value;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public string TxWorkId
	{
		[DebuggerNonUserCode]
		get
		{
			return _txWorkId;
		}
		[DebuggerNonUserCode]
		set
		{
			_txWorkId = value;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 3)]
	public string RxWorkId
	{
		[DebuggerNonUserCode]
		get
		{
			return _rxWorkId;
		}
		[DebuggerNonUserCode]
		set
		{
			_rxWorkId = value;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 4)]
	public string OutAddress
	{
		[DebuggerNonUserCode]
		get
		{
			return _outAddress;
		}
		[DebuggerNonUserCode]
		set
		{
			_outAddress = value;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 5)]
	public string InAddress
	{
		[DebuggerNonUserCode]
		get
		{
			return _inAddress;
		}
		[DebuggerNonUserCode]
		set
		{
			_inAddress = value;
		}
	}

	/// <summary>
	/// DynamicDependency keeps this type's fields and properties from being trimmed away, so code
	/// that finds them by reflection, such as a serializer, still sees them.
	/// </summary>
	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeIOMapMappingProjection))]
	public RuntimeIOMapMappingProjection(string apiCallId, string callId, string txWorkId, string rxWorkId, string outAddress, string inAddress)
	{
		_apiCallId = apiCallId;
		_callId = callId;
		_txWorkId = txWorkId;
		_rxWorkId = rxWorkId;
		_outAddress = outAddress;
		_inAddress = inAddress;
	}

	/// <summary>
	/// Every field stays null. Equals treats two nulls as equal, so two default instances are equal
	/// to each other.
	/// </summary>
	public RuntimeIOMapMappingProjection()
	{
	}

	public override string ToString()
	{
		// The %+A format prints the record with F# structured printing, showing each field by name
		// with its value. The format object is built again on every call.
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RuntimeIOMapMappingProjection, string>, Unit, string, string, RuntimeIOMapMappingProjection>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Orders by ApiCallId first. A null argument sorts before any instance.
	/// </summary>
	public int CompareTo(RuntimeIOMapMappingProjection obj)
	{
		if (this != null)
		{
			if (obj != null)
			{
				IComparer genericComparer = LanguagePrimitives.GenericComparer;
				// CompareOrdinal compares UTF-16 code units, so "A" sorts before "a" because 65 <
				// 97. Only the sign of the result is meaningful to callers.
				int num = string.CompareOrdinal(_apiCallId, obj._apiCallId);
				if (num < 0)
				{
					return num;
				}
				if (num > 0)
				{
					return num;
				}
				// Reached only when the ApiCallId values are ordinally equal. The rest of the
				// order is decided by RecordComparison.
				return RecordComparison.CompareRuntimeIOMapMappingProjection(this, obj, null);
			}
			return 1;
		}
		if (obj != null)
		{
			return -1;
		}
		return 0;
	}

	public int CompareTo(object obj)
	{
		// The cast throws InvalidCastException when obj is another type. A null obj becomes a null
		// reference, and the typed overload then returns 1.
		return CompareTo((RuntimeIOMapMappingProjection)obj);
	}

	/// <summary>
	/// Uses the same ApiCallId-first rule as the typed overload, but ties go to the Direct entry of
	/// RecordComparison rather than the one the typed overload calls.
	/// </summary>
	public int CompareTo(object obj, IComparer comp)
	{
		RuntimeIOMapMappingProjection runtimeIOMapMappingProjection = (RuntimeIOMapMappingProjection)obj;
		if (this != null)
		{
			if (obj != null)
			{
				int num = string.CompareOrdinal(_apiCallId, runtimeIOMapMappingProjection._apiCallId);
				if (num < 0)
				{
					return num;
				}
				if (num > 0)
				{
					return num;
				}
				return RecordComparison.CompareRuntimeIOMapMappingProjectionDirect(this, runtimeIOMapMappingProjection, null);
			}
			return 1;
		}
		if (obj != null)
		{
			return -1;
		}
		return 0;
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		if (this != null)
		{
			// The hash comes entirely from RecordComparison, called with this record and null.
			return RecordComparison.HashRuntimeIOMapMappingProjection(this, null);
		}
		return 0;
	}

	public sealed override int GetHashCode()
	{
		// Goes through the comparer overload with F#'s generic equality comparer. Because that
		// overload does not use comp here, both hash methods return the same value.
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	/// <summary>
	/// string.Equals is ordinal and case-sensitive and counts null and null as equal. For example,
	/// ApiCallId "x" against "X" returns false at the first test, without reading the other five
	/// fields.
	/// </summary>
	public bool Equals(RuntimeIOMapMappingProjection obj, IEqualityComparer comp)
	{
		if (this != null)
		{
			if (obj != null)
			{
				if (string.Equals(_apiCallId, obj._apiCallId))
				{
					if (string.Equals(_callId, obj._callId))
					{
						if (string.Equals(_txWorkId, obj._txWorkId))
						{
							if (string.Equals(_rxWorkId, obj._rxWorkId))
							{
								if (string.Equals(_outAddress, obj._outAddress))
								{
									return string.Equals(_inAddress, obj._inAddress);
								}
								return false;
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return false;
			}
			return false;
		}
		return obj == null;
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		RuntimeIOMapMappingProjection runtimeIOMapMappingProjection = this;
		// The as cast yields null for a null or foreign obj, so this returns false instead of
		// throwing.
		RuntimeIOMapMappingProjection runtimeIOMapMappingProjection2 = obj as RuntimeIOMapMappingProjection;
		if (runtimeIOMapMappingProjection2 != null)
		{
			return runtimeIOMapMappingProjection.Equals(runtimeIOMapMappingProjection2, comp);
		}
		return false;
	}

	/// <summary>
	/// Runs the same six ordinal string tests as the comparer overload. Keep the two in step when
	/// fields change.
	/// </summary>
	public bool Equals(RuntimeIOMapMappingProjection obj)
	{
		if (this != null)
		{
			if (obj != null)
			{
				if (string.Equals(_apiCallId, obj._apiCallId))
				{
					if (string.Equals(_callId, obj._callId))
					{
						if (string.Equals(_txWorkId, obj._txWorkId))
						{
							if (string.Equals(_rxWorkId, obj._rxWorkId))
							{
								if (string.Equals(_outAddress, obj._outAddress))
								{
									return string.Equals(_inAddress, obj._inAddress);
								}
								return false;
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return false;
			}
			return false;
		}
		return obj == null;
	}

	public sealed override bool Equals(object obj)
	{
		// Returns false for a null argument, even though two null references compare equal with
		// ==.
		RuntimeIOMapMappingProjection runtimeIOMapMappingProjection = obj as RuntimeIOMapMappingProjection;
		if (runtimeIOMapMappingProjection != null)
		{
			return Equals(runtimeIOMapMappingProjection);
		}
		return false;
	}
}

/// <summary>
/// The whole map for one session. Generation is compared with ==, and the three arrays are compared
/// element by element.
/// </summary>
[Serializable]
[CLIMutable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeIOMapProjection : IEquatable<RuntimeIOMapProjection>, IStructuralEquatable, IComparable<RuntimeIOMapProjection>, IComparable, IStructuralComparable
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string _sessionId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string _modelHash;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal int _generation;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string _mode;

	/// <summary>
	/// The constructor and setters store the caller's array reference. Changing that array's
	/// elements later therefore changes this record's equality and hash.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string[] _outAddresses;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal string[] _inAddresses;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal RuntimeIOMapMappingProjection[] _mappings;

	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public string SessionId
	{
		[DebuggerNonUserCode]
		get
		{
			return _sessionId;
		}
		[DebuggerNonUserCode]
		set
		{
			_sessionId = value;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public string ModelHash
	{
		[DebuggerNonUserCode]
		get
		{
			return _modelHash;
		}
		[DebuggerNonUserCode]
		set
		{
			_modelHash = value;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 2)]
	public int Generation
	{
		[DebuggerNonUserCode]
		get
		{
			return _generation;
		}
		[DebuggerNonUserCode]
		set
		{
			_generation = value;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 3)]
	public string Mode
	{
		[DebuggerNonUserCode]
		get
		{
			return _mode;
		}
		[DebuggerNonUserCode]
		set
		{
			_mode = value;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 4)]
	public string[] OutAddresses
	{
		[DebuggerNonUserCode]
		get
		{
			return _outAddresses;
		}
		[DebuggerNonUserCode]
		set
		{
			_outAddresses = value;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 5)]
	public string[] InAddresses
	{
		[DebuggerNonUserCode]
		get
		{
			return _inAddresses;
		}
		[DebuggerNonUserCode]
		set
		{
			_inAddresses = value;
		}
	}

	[CompilationMapping(SourceConstructFlags.Field, 6)]
	public RuntimeIOMapMappingProjection[] Mappings
	{
		[DebuggerNonUserCode]
		get
		{
			return _mappings;
		}
		[DebuggerNonUserCode]
		set
		{
			_mappings = value;
		}
	}

	/// <summary>
	/// Stores each argument as given, including null. Nothing checks that Mappings agrees with
	/// OutAddresses or InAddresses.
	/// </summary>
	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeIOMapProjection))]
	public RuntimeIOMapProjection(string sessionId, string modelHash, int generation, string mode, string[] outAddresses, string[] inAddresses, RuntimeIOMapMappingProjection[] mappings)
	{
		_sessionId = sessionId;
		_modelHash = modelHash;
		_generation = generation;
		_mode = mode;
		_outAddresses = outAddresses;
		_inAddresses = inAddresses;
		_mappings = mappings;
	}

	public RuntimeIOMapProjection()
	{
	}

	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RuntimeIOMapProjection, string>, Unit, string, string, RuntimeIOMapProjection>("%+A")).Invoke(this);
	}

	/// <summary>
	/// Orders by SessionId, then ModelHash, both ordinal. For example, with SessionId "s1" on both
	/// sides, ModelHash "a" against "b" gives a negative result before Generation or any array is
	/// looked at.
	/// </summary>
	public int CompareTo(RuntimeIOMapProjection obj)
	{
		if (this != null)
		{
			if (obj != null)
			{
				IComparer genericComparer = LanguagePrimitives.GenericComparer;
				int num2 = string.CompareOrdinal(_sessionId, obj._sessionId);
				if (num2 < 0)
				{
					return num2;
				}
				if (num2 > 0)
				{
					return num2;
				}
				IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
				int num3 = string.CompareOrdinal(_modelHash, obj._modelHash);
				if (num3 < 0)
				{
					return num3;
				}
				if (num3 > 0)
				{
					return num3;
				}
				// Only records that tie on both SessionId and ModelHash reach RecordComparison.
				return RecordComparison.CompareRuntimeIOMapProjection(this, obj, null);
			}
			return 1;
		}
		if (obj != null)
		{
			return -1;
		}
		return 0;
	}

	public int CompareTo(object obj)
	{
		return CompareTo((RuntimeIOMapProjection)obj);
	}

	/// <summary>
	/// Uses the same SessionId-then-ModelHash order, but forwards the caller's comp to the With
	/// entry for ties, so the comparer can affect the final result.
	/// </summary>
	public int CompareTo(object obj, IComparer comp)
	{
		RuntimeIOMapProjection runtimeIOMapProjection = (RuntimeIOMapProjection)obj;
		if (this != null)
		{
			if (obj != null)
			{
				int num2 = string.CompareOrdinal(_sessionId, runtimeIOMapProjection._sessionId);
				if (num2 < 0)
				{
					return num2;
				}
				if (num2 > 0)
				{
					return num2;
				}
				int num4 = string.CompareOrdinal(_modelHash, runtimeIOMapProjection._modelHash);
				if (num4 < 0)
				{
					return num4;
				}
				if (num4 > 0)
				{
					return num4;
				}
				return RecordComparison.CompareRuntimeIOMapProjectionWith(comp, this, runtimeIOMapProjection, null);
			}
			return 1;
		}
		if (obj != null)
		{
			return -1;
		}
		return 0;
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		if (this != null)
		{
			// Unlike the entry type, the hash here receives comp, so different comparers can give
			// different hashes for the same record.
			return RecordComparison.HashRuntimeIOMapProjection(comp, this, null);
		}
		return 0;
	}

	public sealed override int GetHashCode()
	{
		return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(RuntimeIOMapProjection obj, IEqualityComparer comp)
	{
		if (this != null)
		{
			if (obj != null)
			{
				if (string.Equals(_sessionId, obj._sessionId))
				{
					if (string.Equals(_modelHash, obj._modelHash))
					{
						if (_generation == obj._generation)
						{
							if (string.Equals(_mode, obj._mode))
							{
								// F# generic equality compares arrays structurally: lengths must
								// match and elements are compared pairwise with comp. Two separate
								// arrays ["a","b"] are equal, while ["a","b"] against ["b","a"]
								// are not, because order counts.
								if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _outAddresses, obj._outAddresses))
								{
									if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _inAddresses, obj._inAddresses))
									{
										// Each Mappings element is compared through the entry
										// record's own equality, so one differing InAddress in any
										// entry makes the whole map unequal.
										return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, _mappings, obj._mappings);
									}
									return false;
								}
								return false;
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return false;
			}
			return false;
		}
		return obj == null;
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		RuntimeIOMapProjection runtimeIOMapProjection = this;
		RuntimeIOMapProjection runtimeIOMapProjection2 = obj as RuntimeIOMapProjection;
		if (runtimeIOMapProjection2 != null)
		{
			return runtimeIOMapProjection.Equals(runtimeIOMapProjection2, comp);
		}
		return false;
	}

	public bool Equals(RuntimeIOMapProjection obj)
	{
		if (this != null)
		{
			if (obj != null)
			{
				if (string.Equals(_sessionId, obj._sessionId))
				{
					if (string.Equals(_modelHash, obj._modelHash))
					{
						if (_generation == obj._generation)
						{
							if (string.Equals(_mode, obj._mode))
							{
								// Uses F#'s default structural equality rather than a passed
								// comparer. Arrays are still compared element by element, in
								// order.
								if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_outAddresses, obj._outAddresses))
								{
									if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_inAddresses, obj._inAddresses))
									{
										return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(_mappings, obj._mappings);
									}
									return false;
								}
								return false;
							}
							return false;
						}
						return false;
					}
					return false;
				}
				return false;
			}
			return false;
		}
		return obj == null;
	}

	public sealed override bool Equals(object obj)
	{
		// A null obj or another type returns false. A matching type defers to the typed Equals
		// above.
		RuntimeIOMapProjection runtimeIOMapProjection = obj as RuntimeIOMapProjection;
		if (runtimeIOMapProjection != null)
		{
			return Equals(runtimeIOMapProjection);
		}
		return false;
	}
}
