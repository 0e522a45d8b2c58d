/*
 * Holds one period's error statistics as an immutable F# record, with structural equality,
 * ordering and hashing over its six values. The constructor sets each property once. Equality,
 * comparison and hashing all read the same six values, so a new property must be added to each of
 * them to keep equal records hashing alike and ordering consistent. Comparison goes through the
 * fields in declaration order and stops at the first difference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// The CompilationMapping attributes mark the type as an F# record and number its fields 0 to
    /// 5, which F# reflection and the %+A printer use to find and order them.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ErrorSummary : IEquatable<ErrorSummary>, IStructuralEquatable, IComparable<ErrorSummary>, IComparable, IStructuralComparable
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Period { get; }
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int TotalErrors { get; }
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int CriticalErrors { get; }
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public double ErrorRate { get; }
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpOption<string> MostFrequentError { get; }
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int DevicesAffected { get; }

        /// <summary>
        /// Tells the trimmer to keep every field and property of ErrorSummary whenever this
        /// constructor is kept, since reflection-based code such as the %+A printing in ToString
        /// reads them.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.DynamicDependency(
            System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties
            | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
            typeof(ErrorSummary))]
        public ErrorSummary(string period, int totalErrors, int criticalErrors, double errorRate, FSharpOption<string> mostFrequentError, int devicesAffected)
        {
            Period = period;
            TotalErrors = totalErrors;
            CriticalErrors = criticalErrors;
            ErrorRate = errorRate;
            MostFrequentError = mostFrequentError;
            DevicesAffected = devicesAffected;
        }

        /// <summary>
        /// Formats with the F# %+A pattern, which prints the record with its field names.
        /// </summary>
        public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ErrorSummary, string>>(new PrintfFormat<FSharpFunc<ErrorSummary, string>, Unit, string, string, ErrorSummary>("%+A")).Invoke(this);

        public override bool Equals(object obj) => obj is ErrorSummary other && Equals(other);

        public int CompareTo(ErrorSummary obj)
        {
            // A null argument returns 1, so any instance sorts after null.
            if (obj is null)
            {
                return 1;
            }
            // The ordinal comparison works by character code, not culture: "Z" (90) sorts before
            // "a" (97).
            int result = string.CompareOrdinal(Period, obj.Period);
            if (result != 0)
            {
                return result;
            }
            result = TotalErrors.CompareTo(obj.TotalErrors);
            if (result != 0)
            {
                return result;
            }
            return CompareRemaining(obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// A null argument casts to null and returns 1, while an object of another type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ErrorSummary) obj);

        public int CompareTo(object obj, IComparer comp)
        {
            var other = (ErrorSummary) obj;
            if (other is null)
            {
                return 1;
            }
            int result = string.CompareOrdinal(Period, other.Period);
            if (result != 0)
            {
                return result;
            }
            result = TotalErrors.CompareTo(other.TotalErrors);
            if (result != 0)
            {
                return result;
            }
            return CompareRemaining(other, comp);
        }

        /// <summary>
        /// This is the shared tail of both CompareTo paths. Only the comparer used for ErrorRate
        /// and MostFrequentError differs: it is the generic comparer from CompareTo(ErrorSummary)
        /// or the caller's comparer.
        /// </summary>
        private int CompareRemaining(ErrorSummary other, IComparer comp)
        {
            int result = CriticalErrors.CompareTo(other.CriticalErrors);
            if (result != 0)
            {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, ErrorRate, other.ErrorRate);
            if (result != 0)
            {
                return result;
            }
            result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, MostFrequentError, other.MostFrequentError);
            if (result != 0)
            {
                return result;
            }
            return DevicesAffected.CompareTo(other.DevicesAffected);
        }

        public bool Equals(ErrorSummary obj, IEqualityComparer comp)
        {
            if (obj is null)
            {
                return false;
            }
            // ErrorRate is compared with ==, so two records whose rate is NaN are unequal here but
            // equal under Equals(ErrorSummary), which uses double.Equals.
            return string.Equals(Period, obj.Period)
                && TotalErrors == obj.TotalErrors
                && CriticalErrors == obj.CriticalErrors
                && ErrorRate == obj.ErrorRate
                && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, MostFrequentError, obj.MostFrequentError)
                && DevicesAffected == obj.DevicesAffected;
        }

        public bool Equals(object obj, IEqualityComparer comp) => obj is ErrorSummary other && Equals(other, comp);

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public int GetHashCode(IEqualityComparer comp)
        {
            // Starts from 0 and mixes the fields in reverse declaration order. Each step adds the
            // value to shifted copies of the running hash plus a constant, so Mix(0, 5) is
            // -1640531527 + (5 + 0) = -1640531522.
            int hash = 0;
            hash = Mix(hash, DevicesAffected);
            hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, MostFrequentError));
            hash = Mix(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, ErrorRate));
            hash = Mix(hash, CriticalErrors);
            hash = Mix(hash, TotalErrors);
            // A null Period contributes 0 instead of throwing.
            hash = Mix(hash, Period == null ? 0 : Period.GetHashCode());
            return hash;
        }

        private static int Mix(int hash, int value) => -1640531527 + (value + ((hash << 6) + (hash >> 2)));

        public bool Equals(ErrorSummary obj)
        {
            if (obj is null)
            {
                return false;
            }
            return string.Equals(Period, obj.Period)
                && TotalErrors == obj.TotalErrors
                && CriticalErrors == obj.CriticalErrors
                && ErrorRate.Equals(obj.ErrorRate)
                && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(MostFrequentError, obj.MostFrequentError)
                && DevicesAffected == obj.DevicesAffected;
        }
    }
}
