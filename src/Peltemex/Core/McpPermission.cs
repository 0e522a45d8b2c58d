/*
 * Defines two closed sets of named values: access levels for MCP permissions and the kind of an
 * MCP contract. Each set is a sealed class with one shared instance per case, and each instance
 * carries an integer tag. Equality, hashing and ordering are all decided by that tag alone, so
 * these values work as dictionary keys and sort by their case order. ToString renders a value
 * through F# structured formatting.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core;

/// <summary>
/// MCP permission levels for access control.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class McpPermission : IEquatable<McpPermission>, IStructuralEquatable, IComparable<McpPermission>, IComparable, IStructuralComparable
{
    /// <summary>
    /// This is the case number, 0 to 3 for the shared instances. Every equality, hash and
    /// comparison member reads only this value.
    /// </summary>
    internal readonly int _tag;

    /// <summary>
    /// These constants match Tag, so code can switch on a permission's Tag value.
    /// </summary>
    public static class Tags
    {
        public const int ReadOnly = 0;
        public const int ReadWrite = 1;
        public const int ReadWriteDelete = 2;
        public const int Admin = 3;
    }

    /// <summary>
    /// One instance per case is built at type initialization. The case properties below hand these
    /// out, so callers normally receive reference-identical objects.
    /// </summary>
    internal static readonly McpPermission _unique_ReadOnly = new McpPermission(0);
    internal static readonly McpPermission _unique_ReadWrite = new McpPermission(1);
    internal static readonly McpPermission _unique_ReadWriteDelete = new McpPermission(2);
    internal static readonly McpPermission _unique_Admin = new McpPermission(3);

    /// <summary>
    /// The constructor is internal, so code outside the assembly can reach a value only through the
    /// four case properties.
    /// </summary>
    internal McpPermission(int tag)
    {
        _tag = tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static McpPermission ReadOnly => McpPermission._unique_ReadOnly;
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static McpPermission ReadWrite => McpPermission._unique_ReadWrite;
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static McpPermission ReadWriteDelete => McpPermission._unique_ReadWriteDelete;
    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    public static McpPermission Admin => McpPermission._unique_Admin;

    public bool IsReadOnly => Tag == 0;
    public bool IsReadWrite => Tag == 1;
    public bool IsReadWriteDelete => Tag == 2;
    public bool IsAdmin => Tag == 3;

    public int Tag => _tag;

    public override string ToString()
    {
        // The %+A format prints a field-less union case as its case name, for example "Admin".
        var format = new PrintfFormat<FSharpFunc<McpPermission, string>, Unit, string, string, McpPermission>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// Values order by tag: ReadOnly &lt; ReadWrite &lt; ReadWriteDelete &lt; Admin. For example,
    /// Admin.CompareTo(ReadOnly) returns 3 - 0 = 3. A null argument sorts below every instance.
    /// </summary>
    public int CompareTo(McpPermission obj)
    {
        if (obj == null)
        {
            return 1;
        }
        return _tag - obj._tag;
    }

    /// <summary>
    /// The cast throws InvalidCastException for an object of another type. A null argument passes
    /// the cast and yields 1.
    /// </summary>
    public int CompareTo(object obj)
    {
        return CompareTo((McpPermission)obj);
    }

    /// <summary>
    /// The comparer is ignored, so the result is the same as plain CompareTo.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((McpPermission)obj);
    }

    /// <summary>
    /// The hash is the tag, so equal values always share a hash, and the four cases hash to 0
    /// through 3.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        return _tag;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(McpPermission obj, IEqualityComparer comp)
    {
        // The comparer plays no part; two values match when their tags are equal.
        return obj != null && _tag == obj._tag;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        var other = obj as McpPermission;
        return other != null && Equals(other, comp);
    }

    public bool Equals(McpPermission obj)
    {
        return obj != null && _tag == obj._tag;
    }

    public override bool Equals(object obj)
    {
        // A null or an object of another type fails the as-cast, so the result is false.
        var other = obj as McpPermission;
        return other != null && Equals(other);
    }
}

/// <summary>
/// MCP contract kind discriminator.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class McpContractKind : IEquatable<McpContractKind>, IStructuralEquatable, IComparable<McpContractKind>, IComparable, IStructuralComparable
{
    /// <summary>
    /// This is the case number, 0 to 2. As with McpPermission, equality, hashing and ordering use
    /// only this value.
    /// </summary>
    internal readonly int _tag;

    public static class Tags
    {
        public const int ToolContract = 0;
        public const int ResourceContract = 1;
        public const int PromptContract = 2;
    }

    /// <summary>
    /// There is one shared instance per contract kind, and each case property returns its instance.
    /// </summary>
    internal static readonly McpContractKind _unique_ToolContract = new McpContractKind(0);
    internal static readonly McpContractKind _unique_ResourceContract = new McpContractKind(1);
    internal static readonly McpContractKind _unique_PromptContract = new McpContractKind(2);

    internal McpContractKind(int tag)
    {
        _tag = tag;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static McpContractKind ToolContract => McpContractKind._unique_ToolContract;
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static McpContractKind ResourceContract => McpContractKind._unique_ResourceContract;
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static McpContractKind PromptContract => McpContractKind._unique_PromptContract;

    public bool IsToolContract => Tag == 0;
    public bool IsResourceContract => Tag == 1;
    public bool IsPromptContract => Tag == 2;

    public int Tag => _tag;

    public override string ToString()
    {
        var format = new PrintfFormat<FSharpFunc<McpContractKind, string>, Unit, string, string, McpContractKind>("%+A");
        return ExtraTopLevelOperators.PrintFormatToString(format).Invoke(this);
    }

    /// <summary>
    /// Kinds order by tag: ToolContract &lt; ResourceContract &lt; PromptContract. For example,
    /// PromptContract.CompareTo(ToolContract) returns 2 - 0 = 2, and a null argument gives 1.
    /// </summary>
    public int CompareTo(McpContractKind obj)
    {
        if (obj == null)
        {
            return 1;
        }
        return _tag - obj._tag;
    }

    public int CompareTo(object obj)
    {
        // An argument of any other type throws InvalidCastException at this cast.
        return CompareTo((McpContractKind)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        return CompareTo((McpContractKind)obj);
    }

    /// <summary>
    /// The hash equals the tag, matching tag-based equality.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        return _tag;
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(McpContractKind obj, IEqualityComparer comp)
    {
        return obj != null && _tag == obj._tag;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Any non-McpContractKind object, or null, gives false without consulting the comparer.
        var other = obj as McpContractKind;
        return other != null && Equals(other, comp);
    }

    public bool Equals(McpContractKind obj)
    {
        return obj != null && _tag == obj._tag;
    }

    public override bool Equals(object obj)
    {
        var other = obj as McpContractKind;
        return other != null && Equals(other);
    }
}
