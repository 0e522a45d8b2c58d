/*
 * Holds the outcome of one captioning attempt as one of three cases: a caption with its text and
 * model, a skip with a reason, or a failure with a reason. Values are built only through the
 * static New* factories, because every constructor is internal. Callers then branch on the Is*
 * properties or Tag and read the case's fields. Equality, hashing and ordering all check Tag first
 * and then compare the case's strings ordinally, so the three agree with each other.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse;

#pragma warning disable CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
public abstract class CaptionResult : IEquatable<CaptionResult>, IStructuralEquatable, IComparable<CaptionResult>,
    IComparable, IStructuralComparable
{
    /// <summary>
    /// The internal constructor keeps the set of cases closed: code outside this assembly cannot
    /// add a fourth case.
    /// </summary>
    internal CaptionResult()
    {
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static CaptionResult NewCaptioned(string _text, string _model)
    {
        return new Captioned(_text, _model);
    }

    public bool IsCaptioned
    {
        get => this is Captioned;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static CaptionResult NewSkippedCaption(string _reason)
    {
        return new SkippedCaption(_reason);
    }

    public bool IsSkippedCaption
    {
        get => this is SkippedCaption;
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static CaptionResult NewFailedCaption(string _reason)
    {
        return new FailedCaption(_reason);
    }

    public bool IsFailedCaption
    {
        get => this is FailedCaption;
    }

    public int Tag
    {
        // Any instance that is neither FailedCaption nor SkippedCaption maps to 0, and the default
        // branches below cast such instances to Captioned.
        get => this is FailedCaption ? 2 : this is SkippedCaption ? 1 : 0;
    }

    public override string ToString()
    {
        // The F# "%+A" format prints the case name together with its field values.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<CaptionResult, string>>(
            new PrintfFormat<FSharpFunc<CaptionResult, string>, Unit, string, string, CaptionResult>("%+A"))
            .Invoke(this);
    }

    public int CompareTo(CaptionResult obj)
    {
        // A null argument ranks below every value.
        if (obj == null)
            return 1;

        var num1 = Tag;
        var num2 = obj.Tag;
        // Cases sort Captioned, then SkippedCaption, then FailedCaption. For example, Captioned
        // against FailedCaption gives 0 - 2 = -2.
        if (num1 != num2)
            return num1 - num2;

        switch (this)
        {
            case SkippedCaption skippedCaption1:
                // This cast succeeds because equal tags mean obj is the same case as this.
                var skippedCaption2 = (SkippedCaption) obj;
                return string.CompareOrdinal(skippedCaption1._reason, skippedCaption2._reason);
            case FailedCaption failedCaption1:
                var failedCaption2 = (FailedCaption) obj;
                return string.CompareOrdinal(failedCaption1._reason, failedCaption2._reason);
            default:
                var captioned1 = (Captioned) this;
                var captioned2 = (Captioned) obj;
                // Text decides the order first, and model only breaks ties. For example, ("a","x")
                // against ("a","y") falls through to compare "x" with "y".
                var num3 = string.CompareOrdinal(captioned1._text, captioned2._text);
                if (num3 != 0)
                    return num3;
                return string.CompareOrdinal(captioned1._model, captioned2._model);
        }
    }

    public int CompareTo(object obj)
    {
        // A non-CaptionResult argument throws InvalidCastException at this cast. A null argument
        // reaches the typed overload and returns 1.
        return CompareTo((CaptionResult) obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        // The comparer is not read, so this orders exactly like the typed overload.
        return CompareTo((CaptionResult) obj);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        switch (this)
        {
            case SkippedCaption skippedCaption:
                // Mixing in the tag makes a skip and a failure with the same reason hash
                // differently.
                return HashCode.Combine(1, skippedCaption._reason);
            case FailedCaption failedCaption:
                return HashCode.Combine(2, failedCaption._reason);
            default:
                var captioned = (Captioned) this;
                return HashCode.Combine(0, captioned._text, captioned._model);
        }
    }

    public sealed override int GetHashCode()
    {
        // Both hash overloads return the same value, because the comparer parameter is never read.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(CaptionResult obj, IEqualityComparer comp)
    {
        return Equals(obj);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        var captionResult = this;
        var obj1 = obj as CaptionResult;
        return obj1 != null && captionResult.Equals(obj1, comp);
    }

    public bool Equals(CaptionResult obj)
    {
        if (obj == null)
            return false;

        // Differing tags return false before any cast is attempted.
        if (Tag != obj.Tag)
            return false;

        switch (this)
        {
            case SkippedCaption skippedCaption1:
                var skippedCaption2 = (SkippedCaption) obj;
                // string.Equals is ordinal and accepts nulls, so Equals returns true exactly when
                // CompareTo returns 0.
                return string.Equals(skippedCaption1._reason, skippedCaption2._reason);
            case FailedCaption failedCaption1:
                var failedCaption2 = (FailedCaption) obj;
                return string.Equals(failedCaption1._reason, failedCaption2._reason);
            default:
                var captioned1 = (Captioned) this;
                var captioned2 = (Captioned) obj;
                return string.Equals(captioned1._text, captioned2._text) &&
                       string.Equals(captioned1._model, captioned2._model);
        }
    }

    public sealed override bool Equals(object obj)
    {
        var result = obj as CaptionResult;
        return result != null && Equals(result);
    }

    [Serializable]
    public class Captioned : CaptionResult
    {
        /// <summary>
        /// The fields are readonly and set once in the constructor, so the hash of a value never
        /// changes after it is built.
        /// </summary>
        internal readonly string _text;

        internal readonly string _model;

        internal Captioned(string _text, string _model)
        {
            this._text = _text;
            this._model = _model;
        }

        /// <summary>
        /// The mapping attribute numbers this property as field 0 of case 0, so F# pattern matching
        /// sees text before model.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        public string text
        {
            get => _text;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        public string model
        {
            get => _model;
        }
    }

    [Serializable]
    public class SkippedCaption : CaptionResult
    {
        internal readonly string _reason;

        internal SkippedCaption(string _reason)
        {
            this._reason = _reason;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        public string reason
        {
            get => _reason;
        }
    }

    [Serializable]
    public class FailedCaption : CaptionResult
    {
        internal readonly string _reason;

        internal FailedCaption(string _reason)
        {
            this._reason = _reason;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        public string reason
        {
            get => _reason;
        }
    }
}
#pragma warning restore CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
