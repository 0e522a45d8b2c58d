/*
 * Models the steps of an import plan as a closed set of twelve cases: linking a system to a
 * project, adding one of nine kinds of model item, and removing or renaming an entity by kind and
 * id. Each case is a nested subclass that passes its own integer tag to the base constructor and
 * keeps its values in readonly fields. Equality and hashing compare the tag first and then the
 * per-case field arrays that caseFields builds. Text output goes through FSharp.Core printf
 * formatting, and per-case debug view classes show each case's fields in the debugger.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Peltemex.Store;

namespace Peltemex.Core.Store;

/// <summary>
/// The SumType mapping marks this class as a union to FSharp.Core reflection, which the %A
/// formatting in ToString and __DebugDisplay relies on to print a step as its case name and field
/// values.
/// </summary>
[Serializable]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class ImportPlanOperation : IEquatable<ImportPlanOperation>, IStructuralEquatable
{
    /// <summary>
    /// Supplies the debugger's value column. It uses the %+0.8A format rather than the %+A that
    /// ToString uses, so the two strings need not match.
    /// </summary>
    [DebuggerNonUserCode]
    [SpecialName]
    internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ImportPlanOperation, string>>(new PrintfFormat<FSharpFunc<ImportPlanOperation, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// Formats the step with FSharp.Core structured printing, which prints the case name followed
    /// by that case's field values.
    /// </summary>
    public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ImportPlanOperation, string>>(new PrintfFormat<FSharpFunc<ImportPlanOperation, string>, Unit, string, string, ImportPlanOperation>("%+A")).Invoke(this);

    /// <summary>
    /// Returns 0 for a null receiver and otherwise hashes the case fields under comp, so a caller
    /// passing its own comparer gets hashes that agree with Equals(obj, comp) under that comparer.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) => this == null ? 0 : hashFields(comp);

    /// <summary>
    /// Uses the same GenericEqualityComparer as Equals(ImportPlanOperation), so steps that compare
    /// equal there also hash equal. Both overrides are sealed, so no case class can replace one
    /// without the other.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    /// <summary>
    /// Two steps are equal only when both are non-null, carry the same tag, and equalFields accepts
    /// their fields under the given comparer. The tag check runs first, so steps of different kinds
    /// are never compared field by field.
    /// </summary>
    public bool Equals(ImportPlanOperation obj, IEqualityComparer comp) => this != null ? (obj != null && (_tag == obj._tag) && equalFields(obj, comp)) : obj is null;

    /// <summary>
    /// Null or an object of another type yields false before the cast is reached, so the cast
    /// cannot throw.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) => (!(obj is null)) && obj is ImportPlanOperation && Equals((ImportPlanOperation)obj, comp);

    /// <summary>
    /// Same rule as the comparer overload with GenericEqualityComparer fixed in, so each field is
    /// compared the way FSharp.Core generic equality compares it.
    /// </summary>
    public bool Equals(ImportPlanOperation obj) => this != null ? (obj != null && (_tag == obj._tag) && equalFields(obj, LanguagePrimitives.GenericEqualityComparer)) : obj is null;

    /// <summary>
    /// Routes object equality to the typed overload, so a collection that calls object.Equals, such
    /// as a Dictionary keyed by steps, applies the same tag-then-fields rule.
    /// </summary>
    public sealed override bool Equals(object obj) => (!(obj is null)) && obj is ImportPlanOperation && Equals((ImportPlanOperation)obj);

    /// <summary>The fields of this step's case, in declaration order.</summary>
    internal object[] caseFields() => this switch
    {
        LinkSystemToProject c => new object[] { c._projectId, c._systemId, c._isActive },
        AddProject c => new object[] { c.item },
        AddSystem c => new object[] { c.item },
        AddFlow c => new object[] { c.item },
        AddWork c => new object[] { c.item },
        AddCall c => new object[] { c.item },
        AddApiDef c => new object[] { c.item },
        AddApiCall c => new object[] { c.item },
        AddArrowWork c => new object[] { c.item },
        AddArrowCall c => new object[] { c.item },
        RemoveEntity c => new object[] { c._entityKind, c._entityId },
        RenameEntity c => new object[] { c._entityKind, c._entityId, c._newName },
        _ => new object[0]
    };

    /// <summary>
    /// Walks the case fields from last to first and folds each field's hash into a running value
    /// with RecordSupport.Mix, then folds in the tag last. For LinkSystemToProject the order is
    /// isActive, systemId, projectId, then tag 0. Because the tag always enters the result, the
    /// fields alone do not decide the hash.
    /// </summary>
    internal int hashFields(IEqualityComparer comp)
    {
        // Starting from 0 means a case with no fields, which reaches the default branch of
        // caseFields, hashes from Mix(0, tag) alone.
        int num = 0;
        var fields = caseFields();
        // Running this loop forward instead would change every hash value produced. Equality would
        // be unaffected, because equalFields does not depend on hash order.
        for (int i = fields.Length - 1; i >= 0; i--)
            num = RecordSupport.Mix(num, fields[i] == null ? 0 : comp.GetHashCode(fields[i]));
        return RecordSupport.Mix(num, _tag);
    }

    /// <summary>
    /// Compares the two field arrays position by position under comp and stops at the first
    /// mismatch. It indexes b by the length of a, so its precondition is that both steps have the
    /// same tag. Every Equals overload checks the tag before calling it; a new caller must do the
    /// same.
    /// </summary>
    internal bool equalFields(ImportPlanOperation obj, IEqualityComparer comp)
    {
        var a = caseFields();
        var b = obj.caseFields();
        for (int i = 0; i < a.Length; i++)
            if (!(a[i] == null ? b[i] == null : b[i] != null && comp.Equals(a[i], b[i])))
                return false;
        return true;
    }

    /// <summary>
    /// The constructor is internal, so only subclasses in this assembly can choose a tag. The
    /// DynamicDependency keeps fields, properties and nested case types from being trimmed away,
    /// because reflective printing reads them at run time.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
    [DebuggerNonUserCode]
    internal ImportPlanOperation(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Set once by the constructor and never changed, so Tag and every IsX property give the same
    /// answer for the object's whole lifetime.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Tags run from 0 to 11 in case declaration order. Each number appears in three places: the
    /// subclass's base(n) call, the matching IsX comparison and the UnionCase index on the factory.
    /// Changing one without the others would make them disagree.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag => _tag;

    /// <summary>
    /// Factory for case 0. It returns the base type, so callers hold a plain ImportPlanOperation
    /// and branch on Tag, an IsX property or a type pattern.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewLinkSystemToProject(Guid _projectId, Guid _systemId, bool _isActive) => new LinkSystemToProject(_projectId, _systemId, _isActive);

    /// <summary>
    /// This is a tag test, not a type test. It agrees with "is LinkSystemToProject" because only
    /// that subclass passes 0 to the base constructor.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsLinkSystemToProject => Tag == 0;

    /// <summary>
    /// Case 1 takes any Project reference, including null. A null item hashes as 0 and equals only
    /// another AddProject whose item is also null.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewAddProject(Project item) => new AddProject(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAddProject => Tag == 1;

    /// <summary>
    /// Case 2 wraps a DsSystem. Like the other Add cases, it stores the item reference exactly as
    /// passed.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewAddSystem(DsSystem item) => new AddSystem(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAddSystem => Tag == 2;

    [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewAddFlow(Flow item) => new AddFlow(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAddFlow => Tag == 3;

    /// <summary>
    /// Cases 3 through 9 follow the AddProject pattern: one item field, whose meaning for equality
    /// is decided by how GenericEqualityComparer treats that item's type.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewAddWork(Work item) => new AddWork(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAddWork => Tag == 4;

    [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewAddCall(Call item) => new AddCall(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAddCall => Tag == 5;

    [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewAddApiDef(ApiDef item) => new AddApiDef(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAddApiDef => Tag == 6;

    [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewAddApiCall(ApiCall item) => new AddApiCall(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAddApiCall => Tag == 7;

    /// <summary>
    /// Case 8 holds an arrow between works, and case 9 below holds an arrow between calls. Each
    /// holds one value and the two are told apart by tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewAddArrowWork(ArrowBetweenWorks item) => new AddArrowWork(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAddArrowWork => Tag == 8;

    [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewAddArrowCall(ArrowBetweenCalls item) => new AddArrowCall(item);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsAddArrowCall => Tag == 9;

    /// <summary>
    /// RemoveEntity identifies its target only by kind and id; no name or item travels with it.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewRemoveEntity(EntityKind _entityKind, Guid _entityId) => new RemoveEntity(_entityKind, _entityId);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsRemoveEntity => Tag == 10;

    /// <summary>
    /// RenameEntity passes the new name through unchanged, null included. Hashing and equality
    /// treat a null name as described for hashFields and equalFields.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
    [DebuggerNonUserCode]
    public static ImportPlanOperation NewRenameEntity(EntityKind _entityKind, Guid _entityId, string _newName) => new RenameEntity(_entityKind, _entityId, _newName);

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    [DebuggerNonUserCode]
    public bool IsRenameEntity => Tag == 11;

    /// <summary>
    /// Case 0 pairs a project id with a system id plus an isActive flag. caseFields lists these
    /// three values in this order, which fixes both the comparison order and the hash order.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.LinkSystemToProjectDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class LinkSystemToProject : ImportPlanOperation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Guid _projectId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Guid _systemId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _isActive;

        /// <summary>
        /// Field mapping (0, 0) means case 0, position 0. The position is the order in which
        /// reflective printing lists the field, and it matches the order in caseFields.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public Guid projectId => _projectId;

        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode]
        public Guid systemId => _systemId;

        [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
        [DebuggerNonUserCode]
        public bool isActive => _isActive;

        /// <summary>
        /// Passes tag 0 to the base and stores the three values as given, without any validation.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal LinkSystemToProject(Guid _projectId, Guid _systemId, bool _isActive)
            : base(0)
        {
            this._projectId = _projectId;
            this._systemId = _systemId;
            this._isActive = _isActive;
        }
    }

    /// <summary>
    /// Case 1 wraps a single Project. Two AddProject steps are equal exactly when
    /// GenericEqualityComparer calls their Project values equal.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.AddProjectDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddProject : ImportPlanOperation
    {
        /// <summary>
        /// Public access goes through Item. The lower-case field is what caseFields and
        /// AddProjectDebugView read directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Project item;

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public Project Item => item;

        /// <summary>
        /// Passes tag 1. As in every Add case, the base class fixes the tag before this body stores
        /// the item.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal AddProject(Project item)
            : base(1)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Case 2 keeps one DsSystem and is otherwise shaped like AddProject.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.AddSystemDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddSystem : ImportPlanOperation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly DsSystem item;

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public DsSystem Item => item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal AddSystem(DsSystem item)
            : base(2)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Case 3 keeps one Flow. Its only field is mapped at position 0 of case 3.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.AddFlowDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddFlow : ImportPlanOperation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Flow item;

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public Flow Item => item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal AddFlow(Flow item)
            : base(3)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Case 4 keeps one Work. Only the tag sets it apart from case 5 when two steps are compared.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.AddWorkDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddWork : ImportPlanOperation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Work item;

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public Work Item => item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal AddWork(Work item)
            : base(4)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Case 5 keeps one Call, with the tag 5 that IsAddCall tests.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.AddCallDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddCall : ImportPlanOperation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Call item;

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public Call Item => item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal AddCall(Call item)
            : base(5)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Case 6 keeps one ApiDef, and case 7 keeps the related ApiCall.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.AddApiDefDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddApiDef : ImportPlanOperation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ApiDef item;

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public ApiDef Item => item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal AddApiDef(ApiDef item)
            : base(6)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Case 7 keeps one ApiCall, with the tag 7 that IsAddApiCall tests.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.AddApiCallDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddApiCall : ImportPlanOperation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ApiCall item;

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public ApiCall Item => item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal AddApiCall(ApiCall item)
            : base(7)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Case 8 keeps one ArrowBetweenWorks, with the tag 8 that IsAddArrowWork tests.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.AddArrowWorkDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddArrowWork : ImportPlanOperation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ArrowBetweenWorks item;

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public ArrowBetweenWorks Item => item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal AddArrowWork(ArrowBetweenWorks item)
            : base(8)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Case 9 keeps one ArrowBetweenCalls, the last of the single-item cases.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.AddArrowCallDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class AddArrowCall : ImportPlanOperation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ArrowBetweenCalls item;

        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        [DebuggerNonUserCode]
        public ArrowBetweenCalls Item => item;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal AddArrowCall(ArrowBetweenCalls item)
            : base(9)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// Case 10 has two fields, kind then id. A RemoveEntity and a RenameEntity with the same kind
    /// and id are never equal, because their tags 10 and 11 are compared before any field.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.RemoveEntityDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RemoveEntity : ImportPlanOperation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EntityKind _entityKind;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Guid _entityId;

        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        [DebuggerNonUserCode]
        public EntityKind entityKind => _entityKind;

        [CompilationMapping(SourceConstructFlags.Field, 10, 1)]
        [DebuggerNonUserCode]
        public Guid entityId => _entityId;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal RemoveEntity(EntityKind _entityKind, Guid _entityId)
            : base(10)
        {
            this._entityKind = _entityKind;
            this._entityId = _entityId;
        }
    }

    /// <summary>
    /// Case 11 has three fields: kind, id and the new name. It is the only case holding a string.
    /// </summary>
    [Serializable]
    [SpecialName]
    [DebuggerTypeProxy(typeof(ImportPlanOperation.RenameEntityDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class RenameEntity : ImportPlanOperation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly EntityKind _entityKind;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly Guid _entityId;

        /// <summary>
        /// May be null, since the constructor does not check it. caseFields still includes it, so
        /// hashing and equality take their null paths for this position.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _newName;

        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        [DebuggerNonUserCode]
        public EntityKind entityKind => _entityKind;

        [CompilationMapping(SourceConstructFlags.Field, 11, 1)]
        [DebuggerNonUserCode]
        public Guid entityId => _entityId;

        [CompilationMapping(SourceConstructFlags.Field, 11, 2)]
        [DebuggerNonUserCode]
        public string newName => _newName;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        internal RenameEntity(EntityKind _entityKind, Guid _entityId, string _newName)
            : base(11)
        {
            this._entityKind = _entityKind;
            this._entityId = _entityId;
            this._newName = _newName;
        }
    }

    /// <summary>
    /// The debugger shows this view in place of a LinkSystemToProject, because the case class names
    /// it in DebuggerTypeProxy. It exposes the same three values under the same names and field
    /// mappings as the case's own properties.
    /// </summary>
    [SpecialName]
    internal class LinkSystemToProjectDebugView
    {
        /// <summary>
        /// Holds the step being inspected. The debugger hides this field, so only the forwarded
        /// properties appear.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal LinkSystemToProject _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public LinkSystemToProjectDebugView(LinkSystemToProject obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public Guid projectId => _obj._projectId;

        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode]
        public Guid systemId => _obj._systemId;

        [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
        [DebuggerNonUserCode]
        public bool isActive => _obj._isActive;
    }

    /// <summary>
    /// The view for AddProject shows just its item. It reads the internal field directly rather
    /// than going through the Item property.
    /// </summary>
    [SpecialName]
    internal class AddProjectDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddProject _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public AddProjectDebugView(AddProject obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public Project Item => _obj.item;
    }

    /// <summary>
    /// The AddSystem view follows the same pattern, with one forwarded item.
    /// </summary>
    [SpecialName]
    internal class AddSystemDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddSystem _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public AddSystemDebugView(AddSystem obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public DsSystem Item => _obj.item;
    }

    /// <summary>
    /// The AddFlow view forwards the Flow item under field mapping (3, 0).
    /// </summary>
    [SpecialName]
    internal class AddFlowDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddFlow _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public AddFlowDebugView(AddFlow obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
        [DebuggerNonUserCode]
        public Flow Item => _obj.item;
    }

    /// <summary>
    /// The AddWork view forwards the Work item under field mapping (4, 0).
    /// </summary>
    [SpecialName]
    internal class AddWorkDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddWork _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public AddWorkDebugView(AddWork obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
        [DebuggerNonUserCode]
        public Work Item => _obj.item;
    }

    /// <summary>
    /// The AddCall view forwards the Call item under field mapping (5, 0).
    /// </summary>
    [SpecialName]
    internal class AddCallDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddCall _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public AddCallDebugView(AddCall obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
        [DebuggerNonUserCode]
        public Call Item => _obj.item;
    }

    /// <summary>
    /// The AddApiDef view forwards the ApiDef item under field mapping (6, 0).
    /// </summary>
    [SpecialName]
    internal class AddApiDefDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddApiDef _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public AddApiDefDebugView(AddApiDef obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
        [DebuggerNonUserCode]
        public ApiDef Item => _obj.item;
    }

    /// <summary>
    /// The AddApiCall view forwards the ApiCall item under field mapping (7, 0).
    /// </summary>
    [SpecialName]
    internal class AddApiCallDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddApiCall _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public AddApiCallDebugView(AddApiCall obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
        [DebuggerNonUserCode]
        public ApiCall Item => _obj.item;
    }

    /// <summary>
    /// The AddArrowWork view forwards the ArrowBetweenWorks item under field mapping (8, 0).
    /// </summary>
    [SpecialName]
    internal class AddArrowWorkDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddArrowWork _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public AddArrowWorkDebugView(AddArrowWork obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 8, 0)]
        [DebuggerNonUserCode]
        public ArrowBetweenWorks Item => _obj.item;
    }

    /// <summary>
    /// The AddArrowCall view forwards the ArrowBetweenCalls item under field mapping (9, 0).
    /// </summary>
    [SpecialName]
    internal class AddArrowCallDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AddArrowCall _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public AddArrowCallDebugView(AddArrowCall obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 9, 0)]
        [DebuggerNonUserCode]
        public ArrowBetweenCalls Item => _obj.item;
    }

    /// <summary>
    /// The RemoveEntity view shows kind and id in the same order as caseFields.
    /// </summary>
    [SpecialName]
    internal class RemoveEntityDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RemoveEntity _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public RemoveEntityDebugView(RemoveEntity obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 10, 0)]
        [DebuggerNonUserCode]
        public EntityKind entityKind => _obj._entityKind;

        [CompilationMapping(SourceConstructFlags.Field, 10, 1)]
        [DebuggerNonUserCode]
        public Guid entityId => _obj._entityId;
    }

    /// <summary>
    /// The RenameEntity view shows all three fields. A null newName is displayed as null, because
    /// the view forwards the value untouched.
    /// </summary>
    [SpecialName]
    internal class RenameEntityDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal RenameEntity _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ImportPlanOperation))]
        [DebuggerNonUserCode]
        public RenameEntityDebugView(RenameEntity obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
        [DebuggerNonUserCode]
        public EntityKind entityKind => _obj._entityKind;

        [CompilationMapping(SourceConstructFlags.Field, 11, 1)]
        [DebuggerNonUserCode]
        public Guid entityId => _obj._entityId;

        /// <summary>
        /// Reads the stored name directly, so the debugger shows the same value that equality and
        /// hashing use.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 11, 2)]
        [DebuggerNonUserCode]
        public string newName => _obj._newName;
    }
}
