/*
 * Holds a mutable record pairing an Id string with a Name string, with value equality, hashing,
 * ordering and F# structured printing. Ordering compares Id ordinally and uses Name only to break
 * ties. Equality requires both strings to match exactly, and the IEqualityComparer and IComparer
 * overloads ignore their comparer and behave like the plain ones.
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
public sealed class RuntimeGuidName : IEquatable<RuntimeGuidName>, IStructuralEquatable, IComparable<RuntimeGuidName>, IComparable, IStructuralComparable
{
	[field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public string Id { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }

	[field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public string Name { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }

	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeGuidName))]
	public RuntimeGuidName(string id, string name)
	{
		this.Id = id;
		// Both strings are stored as given, and either may be null.
		this.Name = name;
	}

	/// <summary>
	/// Leaves Id and Name null until the public setters assign them.
	/// </summary>
	public RuntimeGuidName()
	{
	}

	public override string ToString()
	{
		// F# "%+A" formatting prints the record with its field names and values.
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RuntimeGuidName, string>, Unit, string, string, RuntimeGuidName>("%+A")).Invoke(this);
	}

	public int CompareTo(RuntimeGuidName obj)
	{
		// Example: with equal Ids, Names "b" and "a" give a positive result. Under CompareOrdinal
		// a null string sorts before any non-null one, and a null argument puts this instance
		// after it.
		return this == null ? (obj == null ? 0 : -1) : ((obj == null ? 1 :
			string.CompareOrdinal(this.Id, obj.Id) != 0 ? string.CompareOrdinal(this.Id, obj.Id) : string.CompareOrdinal(this.Name, obj.Name)));
	}

	public int CompareTo(object obj)
	{
		// Throws InvalidCastException when given an object of another type.
		return this.CompareTo((RuntimeGuidName)obj);
	}

	public int CompareTo(object obj, IComparer comp)
	{
		var val = (RuntimeGuidName)obj;
		// The comp argument is not used, so the result always matches CompareTo(RuntimeGuidName).
		return this == null ? (val == null ? 0 : -1) : ((val == null ? 1 :
			string.CompareOrdinal(this.Id, val.Id) != 0 ? string.CompareOrdinal(this.Id, val.Id) : string.CompareOrdinal(this.Name, val.Name)));
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		if (this == null)
		{
			return 0;
		}
		int hash = 0;
		// Name is mixed in first while hash is 0, so this step is -1640531527 plus Name's hash, or
		// just -1640531527 when Name is null.
		hash = -1640531527 + ((this.Name != null ? this.Name.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
		// Id is folded onto the shifted earlier value, which makes field order part of the hash.
		hash = -1640531527 + ((this.Id != null ? this.Id.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
		return hash;
	}

	public override sealed int GetHashCode()
	{
		return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(RuntimeGuidName obj, IEqualityComparer comp)
	{
		// Both fields are compared with ordinal string.Equals, and comp plays no part.
		return this == null ? obj == null : ((obj == null ? false : (string.Equals(this.Id, obj.Id) ? string.Equals(this.Name, obj.Name) : false)));
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		var s = obj as RuntimeGuidName;
		// A null or differently typed argument yields false instead of throwing.
		return s != null ? this.Equals(s, comp) : false;
	}

	public bool Equals(RuntimeGuidName obj)
	{
		return this == null ? obj == null : ((obj == null ? false : (string.Equals(this.Id, obj.Id) ? string.Equals(this.Name, obj.Name) : false)));
	}

	public override sealed bool Equals(object obj)
	{
		var s = obj as RuntimeGuidName;
		return s != null ? this.Equals(s) : false;
	}
}
