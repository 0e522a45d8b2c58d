/*
 * Defines two closed sets of options shaped as F# unions that C# code can use. LotNumberSource has
 * three cases with no data. CycleDetectionMethod has three cases with no data plus CustomTag,
 * which carries a string. Every instance stores an integer tag; static properties hand out shared
 * static readonly instances for the cases with no data, while NewCustomTag allocates a new
 * CustomTag subclass object on every call. Equality, hashing and ordering look at the tag first
 * and, for CustomTag only, at the carried string, so two CustomTag objects built separately with
 * the same text are equal.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Peltemex.Core{
    /// <summary>
    /// Closed three-way choice of where a lot number comes from; the class is sealed, so the three
    /// static instances are the only values it can have from outside this assembly.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class LotNumberSource : IEquatable<LotNumberSource>, IStructuralEquatable, IComparable<LotNumberSource>, IComparable, IStructuralComparable{
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LotNumberSource))]
        [DebuggerNonUserCode]
        internal LotNumberSource(int _tag){
            this._tag = _tag;
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LotNumberSource Auto{
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get{
                return LotNumberSource._unique_Auto;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsAuto{
            [DebuggerNonUserCode] get{
                return this.Tag == 0;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LotNumberSource Manual{
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get{
                return LotNumberSource._unique_Manual;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsManual{
            [DebuggerNonUserCode] get{
                return this.Tag == 1;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LotNumberSource External{
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get{
                return LotNumberSource._unique_External;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsExternal{
            [DebuggerNonUserCode] get{
                return this.Tag == 2;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag{
            [DebuggerNonUserCode] get{
                return this._tag;
            }
        }
        [SpecialName]
        [DebuggerNonUserCode] 
        internal object __DebugDisplay(){
            return PrintFormatToString<FSharpFunc<LotNumberSource,string>>(new PrintfFormat<FSharpFunc<LotNumberSource,string>,Unit,string,string,string>("%+0.8A")).Invoke(this);
        }
        /// <summary>
        /// Formats through FSharp.Core's "%+A" structured printer, so the text is the case name and
        /// not the type name that the default object ToString would return.
        /// </summary>
        public override string ToString(){
            return PrintFormatToString<FSharpFunc<LotNumberSource,string>>(new PrintfFormat<FSharpFunc<LotNumberSource,string>,Unit,string,string,LotNumberSource>("%+A")).Invoke(this);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LotNumberSource _unique_Auto = new LotNumberSource(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LotNumberSource _unique_Manual = new LotNumberSource(1);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LotNumberSource _unique_External = new LotNumberSource(2);
        /// <summary>
        /// Orders by tag difference, so Auto &lt; Manual &lt; External; Auto against External gives
        /// 0 - 2 = -2. A null argument sorts below any instance, giving 1.
        /// </summary>
        public int CompareTo(LotNumberSource obj){
            return (!(this is null))?((!(obj is null))?((this._tag==obj._tag)?0:(this._tag - obj._tag)):1):((!(obj is null))?-1:0);
        }
        /// <summary>
        /// The cast throws InvalidCastException if the argument is some other type; a null argument
        /// casts to null and gives 1.
        /// </summary>
        public int CompareTo(object obj){
            return this.CompareTo((LotNumberSource)obj);
        }
        /// <summary>
        /// The comparer argument is never used, since the tag integers need no element comparer.
        /// </summary>
        public int CompareTo(object obj,IComparer comp){
            LotNumberSource other = (LotNumberSource)obj;
            return (!(this is null))?((!(other is null))?((this._tag==other._tag)?0:(this._tag - other._tag)):1):((!(other is null))?-1:0);
        }
        public int GetHashCode(IEqualityComparer comp){
            // The hash is the tag itself, so Auto, Manual and External hash to 0, 1 and 2, and
            // equal values always share a hash.
            return (!(this is null))?this._tag:0;
        }
        public sealed override int GetHashCode(){
            // Both hash overloads give the same result, so dictionaries and F# structural hashing
            // put a value in the same bucket.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(LotNumberSource obj,IEqualityComparer comp){
            // Equal only when both tags match; a null argument is never equal to an instance.
            return !(this is null)?(!(obj is null) && this._tag==obj._tag):obj is null;
        }
        public bool Equals(object obj,IEqualityComparer comp){
            LotNumberSource other;
            // The 'as' cast makes null or any other type return false instead of throwing.
            return (other=obj as LotNumberSource)!=null && this.Equals(other,comp);
        }
        public bool Equals(LotNumberSource obj){
            return !(this is null)?!(obj is null) && this._tag==obj._tag:obj is null;
        }
        public sealed override bool Equals(object obj){
            LotNumberSource other;
            return (other=obj as LotNumberSource)!=null && this.Equals(other);
        }
    }
    /// <summary>
    /// Not sealed, because the CustomTag case is a nested subclass that adds a string field; the
    /// three cases with no data stay base-class instances.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class CycleDetectionMethod : IEquatable<CycleDetectionMethod>, IStructuralEquatable, IComparable<CycleDetectionMethod>, IComparable, IStructuralComparable{
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CycleDetectionMethod))]
        [DebuggerNonUserCode]
        internal CycleDetectionMethod(int _tag){
            this._tag = _tag;
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static CycleDetectionMethod HeadCallInTag{
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get{
                return CycleDetectionMethod._unique_HeadCallInTag;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsHeadCallInTag{
            [DebuggerNonUserCode] get{
                return this.Tag == 0;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static CycleDetectionMethod TailCallOutTag{
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get{
                return CycleDetectionMethod._unique_TailCallOutTag;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsTailCallOutTag{
            [DebuggerNonUserCode] get{
                return this.Tag == 1;
            }
        }
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        [DebuggerNonUserCode]
        public static CycleDetectionMethod NewCustomTag(string item){
            return new CycleDetectionMethod.CustomTag(item);
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsCustomTag{
            [DebuggerNonUserCode] get{
                return this.Tag == 2;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static CycleDetectionMethod Manual{
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
            get{
                return CycleDetectionMethod._unique_Manual;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsManual{
            [DebuggerNonUserCode] get{
                return this.Tag == 3;
            }
        }
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag{
            [DebuggerNonUserCode] get{
                return this._tag;
            }
        }
        [SpecialName]
        [DebuggerNonUserCode] 
        internal object __DebugDisplay(){
            return PrintFormatToString<FSharpFunc<CycleDetectionMethod,string>>(new PrintfFormat<FSharpFunc<CycleDetectionMethod,string>,Unit,string,string,string>("%+0.8A")).Invoke(this);
        }
        public override string ToString(){
            return PrintFormatToString<FSharpFunc<CycleDetectionMethod,string>>(new PrintfFormat<FSharpFunc<CycleDetectionMethod,string>,Unit,string,string,CycleDetectionMethod>("%+A")).Invoke(this);
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly CycleDetectionMethod _unique_HeadCallInTag = new CycleDetectionMethod(0);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly CycleDetectionMethod _unique_TailCallOutTag = new CycleDetectionMethod(1);
        /// <summary>
        /// Manual takes tag 3 because tag 2 belongs to CustomTag, which has no singleton.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly CycleDetectionMethod _unique_Manual = new CycleDetectionMethod(3);
        public int CompareTo(CycleDetectionMethod obj){
            // Compares tags first, so a CustomTag (2) sorts before Manual (3) with 2 - 3 = -1.
            // With equal tags, only CustomTag goes on to an ordinal string comparison, so "B"
            // sorts before "a" because uppercase code units are lower.
            return (!(this is null))?((!(obj is null))?((this._tag==obj._tag)?(this.Tag == 2?String.CompareOrdinal(((CycleDetectionMethod.CustomTag)this).item, ((CycleDetectionMethod.CustomTag)obj).item):0):(this._tag - obj._tag)):1):((!(obj is null))?-1:0);
        }
        public int CompareTo(object obj){
            return this.CompareTo((CycleDetectionMethod)obj);
        }
        public int CompareTo(object obj,IComparer comp){
            CycleDetectionMethod other = (CycleDetectionMethod)obj;
            return (!(this is null))?((!(other is null))?((this._tag==other._tag)?(this.Tag == 2?string.CompareOrdinal(((CycleDetectionMethod.CustomTag)this).item, ((CycleDetectionMethod.CustomTag)other).item):0):(this._tag - other._tag)):1):((!(other is null))?-1:0);
        }
        public int GetHashCode(IEqualityComparer comp){
            // For CustomTag the hash is -1640531527 + hash(item) + 128, where (2 << 6) + (2 >> 2)
            // = 128 + 0; a null item counts as 0, giving -1640531399. Other cases hash to their
            // tag. A string's hash can differ between process runs on .NET, so these hashes should
            // not be stored.
            return (!(this is null))?(this.Tag == 2?-1640531527+(((object)((CycleDetectionMethod.CustomTag)this).item)?.GetHashCode() ?? 0)+((2 <<6)+ (2 >> 2)):this._tag):0;
        }
        public sealed override int GetHashCode(){
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        public bool Equals(CycleDetectionMethod obj,IEqualityComparer comp){
            // Same tags are required first; for CustomTag the strings must also match under
            // String.Equals, which is ordinal and treats two nulls as equal, so a null item equals
            // only another null item.
            return !(this is null)?!(obj is null) && this._tag==obj._tag && (this.Tag == 2?String.Equals(((CycleDetectionMethod.CustomTag)this).item, ((CycleDetectionMethod.CustomTag)obj).item):true):obj is null;
        }
        public bool Equals(object obj,IEqualityComparer comp){
            CycleDetectionMethod other;
            return (other=obj as CycleDetectionMethod)!=null && this.Equals(other,comp);
        }
        public bool Equals(CycleDetectionMethod obj){
            // Same rule as the comparer overload; the two must stay in step with GetHashCode so
            // that objects that are equal always hash alike.
            return !(this is null)?!(obj is null) && this._tag==obj._tag && (this.Tag == 2?String.Equals(((CycleDetectionMethod.CustomTag)this).item, ((CycleDetectionMethod.CustomTag)obj).item):true):obj is null;
        }
        public sealed override bool Equals(object obj){
            CycleDetectionMethod other;
            return (other=obj as CycleDetectionMethod)!=null && this.Equals(other);
        }
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(CycleDetectionMethod.CustomTagProxy))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class CustomTag : CycleDetectionMethod{
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string item;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CycleDetectionMethod))]
            [DebuggerNonUserCode]
            internal CustomTag(string item) : 
                    base(2){
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public string Item{
                [DebuggerNonUserCode] get{
                    return this.item;
                }
            }
        }
        [SpecialName]
        internal class CustomTagProxy{
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal CycleDetectionMethod.CustomTag _obj;
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CycleDetectionMethod))]
            [DebuggerNonUserCode]
            public CustomTagProxy(CycleDetectionMethod.CustomTag obj){
                this._obj = obj;
            }
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode] 
            public string Item{
                [DebuggerNonUserCode] get{
                    return this._obj.item;
                }
            }
        }
    }
}
