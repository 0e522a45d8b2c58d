/*
 * Holds a mutable record of two strings, Id and RefId, with value equality, hashing, ordering and
 * F# structured printing. Comparison orders by Id with ordinal rules and only looks at RefId when
 * the Ids are equal. Equality needs both strings to match. The overloads that accept a comparer do
 * not use it, so every equality and ordering path gives the same answer.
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
public sealed class RuntimeGuidRef : IEquatable<RuntimeGuidRef>, IStructuralEquatable, IComparable<RuntimeGuidRef>, IComparable, IStructuralComparable
{
	[field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[CompilationMapping(SourceConstructFlags.Field, 0)]
	public string Id { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }

	[field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
	[CompilationMapping(SourceConstructFlags.Field, 1)]
	public string RefId { [DebuggerNonUserCode] get; [DebuggerNonUserCode] set; }

	[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RuntimeGuidRef))]
	public RuntimeGuidRef(string id, string refId)
	{
		this.Id = id;
		this.RefId = refId;
	}

	/// <summary>
	/// Leaves Id and RefId null until the public setters fill them.
	/// </summary>
	public RuntimeGuidRef()
	{
	}

	public override string ToString()
	{
		return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<RuntimeGuidRef, string>, Unit, string, string, RuntimeGuidRef>("%+A")).Invoke(this);
	}

	public int CompareTo(RuntimeGuidRef obj)
	{
		// Example: for Ids "k" and "k", RefIds "A" and "a" give a negative result, since char code
		// 65 is below 97. A null argument ranks below this instance (result 1).
		return this == null ? (obj == null ? 0 : -1) : ((obj == null ? 1 :
			string.CompareOrdinal(this.Id, obj.Id) != 0 ? string.CompareOrdinal(this.Id, obj.Id) : string.CompareOrdinal(this.RefId, obj.RefId)));
	}

	public int CompareTo(object obj)
	{
		// A non-RuntimeGuidRef argument makes the cast throw, unlike Equals(object), which returns
		// false.
		return this.CompareTo((RuntimeGuidRef)obj);
	}

	public int CompareTo(object obj, IComparer comp)
	{
		var val = (RuntimeGuidRef)obj;
		// Ignores comp and repeats the ordinal ordering of CompareTo(RuntimeGuidRef).
		return this == null ? (val == null ? 0 : -1) : ((val == null ? 1 :
			string.CompareOrdinal(this.Id, val.Id) != 0 ? string.CompareOrdinal(this.Id, val.Id) : string.CompareOrdinal(this.RefId, val.RefId)));
	}

	public int GetHashCode(IEqualityComparer comp)
	{
		if (this == null)
		{
			return 0;
		}
		int hash = 0;
		// RefId is hashed first with string.GetHashCode, and null contributes 0. Because hash
		// starts at 0, the shift terms vanish in this step.
		hash = -1640531527 + ((this.RefId != null ? this.RefId.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
		// Id enters last on top of the shifted previous hash, so an instance and its swapped-field
		// twin hash differently.
		hash = -1640531527 + ((this.Id != null ? this.Id.GetHashCode() : 0) + ((hash << 6) + (hash >> 2)));
		return hash;
	}

	public override sealed int GetHashCode()
	{
		// The hash depends only on Id and RefId, the same fields Equals compares.
		return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
	}

	public bool Equals(RuntimeGuidRef obj, IEqualityComparer comp)
	{
		// comp is unused, and both fields go through ordinal string.Equals, with a null equal only
		// to a null.
		return this == null ? obj == null : ((obj == null ? false : (string.Equals(this.Id, obj.Id) ? string.Equals(this.RefId, obj.RefId) : false)));
	}

	public bool Equals(object obj, IEqualityComparer comp)
	{
		var s = obj as RuntimeGuidRef;
		return s != null ? this.Equals(s, comp) : false;
	}

	public bool Equals(RuntimeGuidRef obj)
	{
		return this == null ? obj == null : ((obj == null ? false : (string.Equals(this.Id, obj.Id) ? string.Equals(this.RefId, obj.RefId) : false)));
	}

	public override sealed bool Equals(object obj)
	{
		// The as-cast turns a wrongly typed or null argument into false.
		var s = obj as RuntimeGuidRef;
		return s != null ? this.Equals(s) : false;
	}
}
