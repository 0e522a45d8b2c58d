/*
 * Defines three immutable F#-style record types that describe devices for a 3D screen layout: an
 * X/Z coordinate pair, a per-API summary, and a device record that holds flow membership, a list
 * of API summaries and an optional coordinate. Every value is set once through the constructor and
 * exposed through getter-only properties. Each type supplies value equality, hashing and ordering
 * that walk the fields in the order of their CompilationMapping indices. Each type also has
 * structural overloads that take an outside IEqualityComparer or IComparer, so F# structural
 * comparison can reach into nested options and lists. A device therefore compares its API list and
 * position by handing them to the same comparer, which in turn calls the API and position records'
 * own structural methods.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Peltemex.View3D;

// ---------------------------------------------------------------------------
// WASM 画面配置用の詳細情報型（法対応/絶対座標版）
// ---------------------------------------------------------------------------

[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Position : IEquatable<Position>, IStructuralEquatable, IComparable<Position>, IComparable, IStructuralComparable
{
    /// <summary>
    /// DynamicDependency tells the trimmer that this constructor needs every public and non-public
    /// field and property of Position, so reflection-based printing and serialization still find
    /// them after trimming.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(Position))]
    public Position(double x, double z)
    {
        this.X = x;
        this.Z = z;
    }

    /// <summary>
    /// The index after Field gives the record field order; X is 0 and Z is 1, matching the
    /// constructor arguments and the order CompareTo checks them.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public double X { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public double Z { get; }

    #region Equals and GetHashCode implementation

    /// <summary>
    /// Both coordinates are compared with ==, so two instances are equal only when X and Z match
    /// exactly as doubles.
    /// </summary>
    public override bool Equals(object? other) =>
        other is Position p
        && X == p.X
        && Z == p.Z
        ;

    public bool Equals(Position? other) => Equals((object?)other);

    /// <summary>
    /// The comparer is accepted but not used; plain double equality decides, so this agrees with
    /// Equals(object).
    /// </summary>
    public bool Equals(object? other, IEqualityComparer comparer) =>
        other is Position p
        && X == p.X
        && Z == p.Z
        ;

    public override int GetHashCode() => HashCode.Combine(X, Z);

    /// <summary>
    /// Unlike the plain hash, each coordinate is hashed through the supplied comparer before
    /// combining, so the result follows that comparer's rules.
    /// </summary>
    public int GetHashCode(IEqualityComparer comparer) =>
        HashCode.Combine(comparer.GetHashCode(X), comparer.GetHashCode(Z));

    #endregion

    #region IComparable implementation
    /// <summary>
    /// The `as` cast turns any non-Position argument into null, which CompareTo(Position) then
    /// ranks below this instance by returning 1.
    /// </summary>
    public int CompareTo(object? other) => CompareTo(other as Position);

    /// <summary>
    /// Orders by X first, then by Z; for example, (1, 5) against (1, 3) ties on X and returns a
    /// positive value from 5 compared with 3.
    /// </summary>
    public int CompareTo(Position? other)
    {
        if (ReferenceEquals(this, other)) return 0;
        if (other is null) return 1;

        var c = X.CompareTo(other.X);
        if(c != 0) return c;

        return Z.CompareTo(other.Z);
    }

    public int CompareTo(object? other, IComparer comparer)
    {
        // This is a direct cast, so passing an object of another type throws InvalidCastException
        // instead of returning 1.
        var p = (Position?)other;
        if (p is null) return 1;

        var c = comparer.Compare(X, p.X);
        if (c != 0) return c;

        return comparer.Compare(Z, p.Z);
    }
    #endregion

    /// <summary>
    /// Builds an F# printf format for this type with the "%+A" specifier and invokes it on this
    /// instance, giving F#'s structured record text.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Position, string>>(
            new PrintfFormat<FSharpFunc<Position, string>, Unit, string, string, Position>("%+A")).Invoke(this);
}


/// 個別機能（API）の軽量情報
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class ApiDefInfo : IEquatable<ApiDefInfo>, IStructuralEquatable, IComparable<ApiDefInfo>, IComparable, IStructuralComparable
{
    /// <summary>
    /// As with Position, keeps all fields and properties of ApiDefInfo from being trimmed away,
    /// because reflection-based printing needs them.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(ApiDefInfo))]
    public ApiDefInfo(Guid id, string name, int callerCount)
    {
        this.Id = id;
        this.Name = name;
        this.CallerCount = callerCount;
    }

    /// <summary>
    /// 対象となる ApiDef の GUID
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Guid Id { get; }

    /// <summary>
    /// 機能（API）名
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Name { get; }

    /// <summary>
    /// 呼出回数（使用箇所数）
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int CallerCount { get; }

    #region Equals and GetHashCode implementation

    /// <summary>
    /// static string.Equals treats two null names as equal and a null and a non-null name as
    /// unequal, without throwing.
    /// </summary>
    public override bool Equals(object? other) =>
        other is ApiDefInfo i
        && this.Id == i.Id
        && string.Equals(this.Name, i.Name)
        && this.CallerCount == i.CallerCount
        ;

    public bool Equals(ApiDefInfo? other) => Equals((object?)other);

    public bool Equals(object? other, IEqualityComparer comparer) =>
        other is ApiDefInfo i
        && comparer.Equals(this.Id, i.Id)
        && string.Equals(this.Name, i.Name)
        && this.CallerCount == i.CallerCount
        ;

    public override int GetHashCode() => HashCode.Combine(this.Id, this.Name, this.CallerCount);

    /// <summary>
    /// The null-conditional call gives a null Name a hash of 0 instead of throwing; only Id goes
    /// through the comparer.
    /// </summary>
    public int GetHashCode(IEqualityComparer comparer) =>
        HashCode.Combine(comparer.GetHashCode(this.Id), this.Name?.GetHashCode() ?? 0, this.CallerCount);

    #endregion

    #region IComparable implementation
    public int CompareTo(object? other) => CompareTo(other as ApiDefInfo);

    /// <summary>
    /// Fields are ranked in declaration order: Id, then Name, then CallerCount, so the count breaks
    /// ties only between entries with the same Id and name.
    /// </summary>
    public int CompareTo(ApiDefInfo? other)
    {
        if (ReferenceEquals(this, other)) return 0;
        if (other is null) return 1;

        var c = this.Id.CompareTo(other.Id);
        if (c != 0) return c;

        // Ordinal comparison ranks by UTF-16 code units without culture rules, and a null name
        // sorts before any non-null name.
        c = string.CompareOrdinal(this.Name, other.Name);
        if (c != 0) return c;

        return this.CallerCount.CompareTo(other.CallerCount);
    }

    public int CompareTo(object? other, IComparer comparer)
    {
        // A non-ApiDefInfo argument makes this cast throw, while a null argument ranks this
        // instance higher by returning 1.
        var i = (ApiDefInfo?)other;
        if (i is null) return 1;

        var c = comparer.Compare(this.Id, i.Id);
        if (c != 0) return c;

        c = string.CompareOrdinal(this.Name, i.Name);
        if (c != 0) return c;

        return this.CallerCount.CompareTo(i.CallerCount);
    }
    #endregion

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ApiDefInfo, string>>(
            new PrintfFormat<FSharpFunc<ApiDefInfo, string>, Unit, string, string, ApiDefInfo>("%+A")).Invoke(this);
}

/// デバイスの完全な描画定義
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class DeviceInfo : IEquatable<DeviceInfo>, IStructuralEquatable, IComparable<DeviceInfo>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Keeps all DeviceInfo fields and properties for reflection, including the option and list
    /// fields that F# printing walks.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(DeviceInfo))]
    public DeviceInfo(
        Guid id
        , string name
        , FSharpOption<string> systemType
        , string modelType
        , string flowName
        , FSharpList<string> participatingFlows
        , bool isUsedInSimulation
        , FSharpList<ApiDefInfo> apiDefs
        , FSharpOption<Position> position
    )
    {
        this.Id = id;
        this.Name = name;
        this.SystemType = systemType;
        this.ModelType = modelType;
        this.FlowName = flowName;
        this.ParticipatingFlows = participatingFlows;
        this.IsUsedInSimulation = isUsedInSimulation;
        this.ApiDefs = apiDefs;
        this.Position = position;
    }

    /// <summary>
    /// Field indices 0 through 8 fix the order in which CompareFields and both Equals overloads
    /// visit the fields.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Guid Id { get; }
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Name { get; }
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public FSharpOption<string> SystemType { get; }
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public string ModelType { get; }
    /// <summary>
    /// 所属システム（所属フロー名）
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string FlowName { get; }

    /// <summary>
    /// 参加する全フロー名のリスト（外部連携複数所属時用）
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public FSharpList<string> ParticipatingFlows { get; }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public bool IsUsedInSimulation { get; }

    [CompilationMapping(SourceConstructFlags.Field, 7)]
    public FSharpList<ApiDefInfo> ApiDefs { get; }
    /// <summary>
    /// 画面座標系全体における絶対座標値 (X, Z) ※ Y=0 固定
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 8)]
    public FSharpOption<Position> Position { get; }

    #region Equals and GetHashCode implementation

    /// <summary>
    /// F# represents a None option as null, so the static object.Equals calls treat two None values
    /// as equal; F# lists compare element by element.
    /// </summary>
    public override bool Equals(object? other) =>
        other is DeviceInfo i
        && this.Id == i.Id
        && string.Equals(this.Name, i.Name)
        && object.Equals(this.SystemType, i.SystemType)
        && string.Equals(this.ModelType, i.ModelType)
        && string.Equals(this.FlowName, i.FlowName)
        && Microsoft.FSharp.Collections.FSharpList<string>.Equals(this.ParticipatingFlows, i.ParticipatingFlows)
        && this.IsUsedInSimulation == i.IsUsedInSimulation
        && Microsoft.FSharp.Collections.FSharpList<ApiDefInfo>.Equals(this.ApiDefs, i.ApiDefs)
        && object.Equals(this.Position, i.Position)
        ;

    public bool Equals(DeviceInfo? other) => Equals((object?)other);

    /// <summary>
    /// Id, options and lists go through the comparer, so nested ApiDefInfo and Position values are
    /// checked with their own structural Equals overloads.
    /// </summary>
    public bool Equals(object? other, IEqualityComparer comparer) =>
        other is DeviceInfo i
        && comparer.Equals(this.Id, i.Id)
        && string.Equals(this.Name, i.Name)
        && comparer.Equals(this.SystemType, i.SystemType)
        && string.Equals(this.ModelType, i.ModelType)
        && string.Equals(this.FlowName, i.FlowName)
        && comparer.Equals(this.ParticipatingFlows, i.ParticipatingFlows)
        && this.IsUsedInSimulation == i.IsUsedInSimulation
        && comparer.Equals(this.ApiDefs, i.ApiDefs)
        && comparer.Equals(this.Position, i.Position)
        ;

    /// <summary>
    /// Name is left out of this hash, so devices that differ only by Name share a hash code and
    /// Equals still tells them apart.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(
        this.Id
        , this.SystemType
        , this.ModelType
        , this.FlowName
        , this.ParticipatingFlows
        , this.IsUsedInSimulation
        , this.ApiDefs
        , this.Position
    );

    /// <summary>
    /// This hash includes Name, and each option or list field passes through HashOf so that None
    /// still hashes safely.
    /// </summary>
    public int GetHashCode(IEqualityComparer comparer)
    {
        var hash = new HashCode();
        hash.Add(comparer.GetHashCode(this.Id));
        hash.Add(this.Name);
        hash.Add(HashOf(this.SystemType, comparer));
        hash.Add(this.ModelType);
        hash.Add(this.FlowName);
        hash.Add(HashOf(this.ParticipatingFlows, comparer));
        hash.Add(this.IsUsedInSimulation);
        hash.Add(HashOf(this.ApiDefs, comparer));
        hash.Add(HashOf(this.Position, comparer));
        return hash.ToHashCode();
    }

    /// <summary>
    /// Keeps a null value, which is how an option holds None, from reaching the comparer, and
    /// hashes it as 0.
    /// </summary>
    private static int HashOf(object? value, IEqualityComparer comparer) =>
        value is null ? 0 : comparer.GetHashCode(value);

    #endregion

    #region IComparable implementation
    public int CompareTo(object? other) => CompareTo(other as DeviceInfo);

    /// <summary>
    /// The reference check returns 0 for the same instance without visiting any field; the
    /// remaining work uses F#'s generic comparer, which can order options and lists.
    /// </summary>
    public int CompareTo(DeviceInfo? other)
    {
        if (ReferenceEquals(this, other)) return 0;
        if (other is null) return 1;

        return CompareFields(other, LanguagePrimitives.GenericComparer);
    }

    public int CompareTo(object? other, IComparer comparer)
    {
        // A null argument returns 1, but an object of another type makes the cast throw.
        var d = (DeviceInfo?)other;
        if (d is null) return 1;

        return CompareFields(d, comparer);
    }

    /// <summary>
    /// The first field that differs decides the result. For example, equal Ids with Name "A" and
    /// "B" stop at the name check and return a negative value.
    /// </summary>
    private int CompareFields(DeviceInfo other, IComparer comparer)
    {
        var c = comparer.Compare(this.Id, other.Id);
        if (c != 0) return c;

        c = string.CompareOrdinal(this.Name, other.Name);
        if (c != 0) return c;

        c = comparer.Compare(this.SystemType, other.SystemType);
        if (c != 0) return c;

        c = string.CompareOrdinal(this.ModelType, other.ModelType);
        if (c != 0) return c;

        c = string.CompareOrdinal(this.FlowName, other.FlowName);
        if (c != 0) return c;

        c = comparer.Compare(this.ParticipatingFlows, other.ParticipatingFlows);
        if (c != 0) return c;

        // bool.CompareTo ranks false before true, so at this point a device not used in simulation
        // sorts first.
        c = this.IsUsedInSimulation.CompareTo(other.IsUsedInSimulation);
        if (c != 0) return c;

        c = comparer.Compare(this.ApiDefs, other.ApiDefs);
        if (c != 0) return c;

        return comparer.Compare(this.Position, other.Position);
    }
    #endregion

    /// <summary>
    /// Formats the device through F#'s "%+A" structured printing, which also prints the nested
    /// lists, options and records.
    /// </summary>
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<DeviceInfo, string>>(
            new PrintfFormat<FSharpFunc<DeviceInfo, string>, Unit, string, string, DeviceInfo>("%+A")).Invoke(this);
}
