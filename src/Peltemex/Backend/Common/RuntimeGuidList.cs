/*
 * Holds a mutable record of an Id string and a string array, with value equality, hashing,
 * ordering and F# structured printing built from F# core helpers. Ordering compares Id ordinally
 * first and falls back to F# structural comparison of Values only on a tie. Equality needs both Id
 * and Values to match, with the arrays compared element by element rather than by reference.
 */
namespace Peltemex.Backend.Common;

using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

[Serializable]
[CLIMutable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class RuntimeGuidList : IEquatable<RuntimeGuidList>, IStructuralEquatable, IComparable<RuntimeGuidList>, IComparable, IStructuralComparable
{
	[field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public string Id { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }

	[field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public string[] Values { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }

	/// <summary>
	/// Keeps the caller's array reference without copying, so later changes to that array show up
	/// in this record's equality and hash.
	/// </summary>
	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeGuidList))]
	public RuntimeGuidList(string id, string[] values)
	{
		this.Id = id;
		this.Values = values;
	}

	/// <summary>
	/// Leaves Id and Values null until the public setters assign them.
	/// </summary>
	public RuntimeGuidList()
	{
	}

	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RuntimeGuidList, string>, Unit, string, string, RuntimeGuidList>("%+A")).Invoke(this);
	}

	public int CompareTo(RuntimeGuidList obj)
	{
		// Example: Ids "a" and "B" give a positive result because ordinal comparison weighs char
		// codes 97 against 66. Values is consulted only when the Ids are equal, and a null
		// argument sorts this instance after it (result 1).
		return this == null ? (obj == null ? 0 : -1) : ((obj == null ? 1 :
			string.CompareOrdinal(this.Id, obj.Id) != 0 ? string.CompareOrdinal(this.Id, obj.Id) :
			LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(LanguagePrimitives.GenericComparer, this.Values, obj.Values)));
	}

	public int CompareTo(object obj)
	{
		// The cast throws for objects of another type, whereas Equals(object) returns false for
		// them.
		return this.CompareTo((RuntimeGuidList)obj);
	}

	public int CompareTo(object obj, IComparer comp)
	{
		var val = (RuntimeGuidList)obj;
		// Same ordering as CompareTo(RuntimeGuidList), except that the supplied comparer is used
		// for the Values arrays; Id still uses ordinal comparison whatever comp is.
		return this == null ? (val == null ? 0 : -1) : ((val == null ? 1 :
			string.CompareOrdinal(this.Id, val.Id) != 0 ? string.CompareOrdinal(this.Id, val.Id) :
			LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<string[]>(comp, this.Values, val.Values)));
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		if (this == null)
		{
			return 0;
		}
		int hash = 0;
		// Values is hashed first through comp. Because hash is still 0 here, the shift terms add
		// nothing and this step is -1640531527 plus the array hash.
		hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<string[]>(comp, this.Values) + ((hash << 6) + (hash >> 2)));
		// Id uses string.GetHashCode and ignores comp, and a null Id adds 0. The earlier hash is
		// shifted before the sum, so swapping the two fields would change the result.
		hash = -1640531527 + ((this.Id != null ? this.Id.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
		return hash;
	}

	public override sealed int GetHashCode()
	{
		// Hashes with the F# generic equality comparer, so instances that Equals(RuntimeGuidList)
		// treats as equal get the same hash.
		return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(RuntimeGuidList obj, IEqualityComparer comp)
	{
		// Id is checked with ordinal string.Equals first, so comp is only used for the arrays once
		// the Ids match.
		return this == null ? obj == null : ((obj == null ? false : (string.Equals(this.Id, obj.Id) ? LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<string[]>(comp, this.Values, obj.Values) : false)));
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		var s = obj as RuntimeGuidList;
		return s != null ? this.Equals(s, comp) : false;
	}

	public bool Equals(RuntimeGuidList obj)
	{
		// Two instances holding distinct arrays with the same strings in the same order are equal
		// here.
		return this == null ? obj == null : ((obj == null ? false : (string.Equals(this.Id, obj.Id) ? LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<string[]>(this.Values, obj.Values) : false)));
	}

	public override sealed bool Equals(object obj)
	{
		var s = obj as RuntimeGuidList;
		return s != null ? this.Equals(s) : false;
	}
}
