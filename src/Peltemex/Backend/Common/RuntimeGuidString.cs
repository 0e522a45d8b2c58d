/*
 * Holds a mutable record pairing an Id string with a Value string, with value equality, hashing,
 * ordering and F# structured printing. Ordering is ordinal on Id, then ordinal on Value when the
 * Ids tie. Equality requires both strings to be equal. The comparer-taking interface overloads
 * ignore the comparer and return the same results as the typed overloads.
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
public sealed class RuntimeGuidString : IEquatable<RuntimeGuidString>, IStructuralEquatable, IComparable<RuntimeGuidString>, IComparable, IStructuralComparable
{
	[field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public string Id { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }

	[field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public string Value { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }

	/// <summary>
	/// Stores the two strings as given, and null is accepted for either.
	/// </summary>
	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeGuidString))]
	public RuntimeGuidString(string id, string value)
	{
		this.Id = id;
		this.Value = value;
	}

	/// <summary>
	/// Leaves Id and Value null until the public setters assign them.
	/// </summary>
	public RuntimeGuidString()
	{
	}

	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RuntimeGuidString, string>, Unit, string, string, RuntimeGuidString>("%+A")).Invoke(this);
	}

	public int CompareTo(RuntimeGuidString obj)
	{
		// Example: Ids "10" and "9" give a negative result because ordinal comparison stops at '1'
		// (49) versus '9' (57), not at the numeric values. A null argument returns 1.
		return this == null ? (obj == null ? 0 : -1) : ((obj == null ? 1 :
			string.CompareOrdinal(this.Id, obj.Id) != 0 ? string.CompareOrdinal(this.Id, obj.Id) : string.CompareOrdinal(this.Value, obj.Value)));
	}

	public int CompareTo(object obj)
	{
		// Casting throws for any argument that is not a RuntimeGuidString.
		return this.CompareTo((RuntimeGuidString)obj);
	}

	public int CompareTo(object obj, IComparer comp)
	{
		var val = (RuntimeGuidString)obj;
		// comp is ignored, so the result always matches CompareTo(RuntimeGuidString).
		return this == null ? (val == null ? 0 : -1) : ((val == null ? 1 :
			string.CompareOrdinal(this.Id, val.Id) != 0 ? string.CompareOrdinal(this.Id, val.Id) : string.CompareOrdinal(this.Value, val.Value)));
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		if (this == null)
		{
			return 0;
		}
		int hash = 0;
		// Value is hashed first, and a null Value adds 0. With hash still 0, this step equals
		// -1640531527 plus Value's hash.
		hash = -1640531527 + ((this.Value != null ? this.Value.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
		// Id is added to the previous hash shifted left by 6 plus shifted right by 2, so the two
		// fields are not interchangeable in the hash.
		hash = -1640531527 + ((this.Id != null ? this.Id.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
		return hash;
	}

	public override sealed int GetHashCode()
	{
		return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(RuntimeGuidString obj, IEqualityComparer comp)
	{
		// Uses ordinal string.Equals on Id and then on Value, and comp is never read.
		return this == null ? obj == null : ((obj == null ? false : (string.Equals(this.Id, obj.Id) ? string.Equals(this.Value, obj.Value) : false)));
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		var s = obj as RuntimeGuidString;
		// Returns false rather than throwing for null or a different type.
		return s != null ? this.Equals(s, comp) : false;
	}

	public bool Equals(RuntimeGuidString obj)
	{
		return this == null ? obj == null : ((obj == null ? false : (string.Equals(this.Id, obj.Id) ? string.Equals(this.Value, obj.Value) : false)));
	}

	public override sealed bool Equals(object obj)
	{
		var s = obj as RuntimeGuidString;
		return s != null ? this.Equals(s) : false;
	}
}
