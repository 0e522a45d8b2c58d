/*
 * Holds five process capability figures in an immutable value type that has F#-style structural
 * equality, ordering and hashing, alongside mutable data classes for rule violations, quality
 * alarms and flow settings. Comparison checks the fields in the order Cp, Cpk, Pp, Ppk, Sigma and
 * stops at the first difference. Hashing folds the same fields in the reverse order through one
 * mixing step. There are two equality paths: the plain one treats two NaN fields as equal, while
 * the comparer-taking one uses raw == and so is false whenever a field is NaN.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>
    /// Process capability indices for Six Sigma analysis.
    /// </summary>
    [Serializable]
    public struct ProcessCapabilityIndices : IEquatable<ProcessCapabilityIndices>, IStructuralEquatable, IComparable<ProcessCapabilityIndices>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// All five fields are readonly and are set only by the constructor, so a value cannot
        /// change after it is built; a default instance has every field at zero.
        /// </summary>
        private readonly double cp;
        private readonly double cpk;
        private readonly double pp;
        private readonly double ppk;
        private readonly double sigma;

        public ProcessCapabilityIndices(double cp, double cpk, double pp, double ppk, double sigma)
        {
            this.cp = cp;
            this.cpk = cpk;
            this.pp = pp;
            this.ppk = ppk;
            this.sigma = sigma;
        }

        public double Cp => cp;       // Process Capability (Potential)
        public double Cpk => cpk;     // Process Capability (Actual, centered)
        public double Pp => pp;       // Process Performance (Overall)
        public double Ppk => ppk;     // Process Performance (Actual, centered)
        public double Sigma => sigma; // Sigma level

        public override string ToString()
        {
            return FormattableString.Invariant(
                $"{{ Cp = {cp}; Cpk = {cpk}; Pp = {pp}; Ppk = {ppk}; Sigma = {sigma} }}");
        }

        public int CompareTo(ProcessCapabilityIndices obj)
        {
            // The generic comparer is consulted only when a pair of fields is unordered, which
            // happens when at least one of them is NaN.
            return CompareFields(obj, LanguagePrimitives.GenericComparer);
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an object of another type and
            // NullReferenceException for null, so mixed-type collections cannot be sorted with
            // this overload.
            return CompareTo((ProcessCapabilityIndices)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareFields((ProcessCapabilityIndices)obj, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // The running hash starts at zero and takes sigma first and cp last, the reverse of
            // the comparison order; changing this order changes every hash value.
            int hash = 0;
            hash = CombineHash(hash, comp.GetHashCode(sigma));
            hash = CombineHash(hash, comp.GetHashCode(ppk));
            hash = CombineHash(hash, comp.GetHashCode(pp));
            hash = CombineHash(hash, comp.GetHashCode(cpk));
            hash = CombineHash(hash, comp.GetHashCode(cp));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(ProcessCapabilityIndices obj, IEqualityComparer comp)
        {
            // Plain == is used here, so a NaN in any field makes this false even when the other
            // instance holds the same NaN, unlike the parameterless Equals.
            return cp == obj.cp
                && cpk == obj.cpk
                && pp == obj.pp
                && ppk == obj.ppk
                && sigma == obj.sigma;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ProcessCapabilityIndices other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        public bool Equals(ProcessCapabilityIndices obj)
        {
            // FieldEquals lets NaN match NaN, so a value always equals itself, which keeps it
            // consistent with GetHashCode when it is used as a dictionary key.
            return FieldEquals(cp, obj.cp)
                && FieldEquals(cpk, obj.cpk)
                && FieldEquals(pp, obj.pp)
                && FieldEquals(ppk, obj.ppk)
                && FieldEquals(sigma, obj.sigma);
        }

        public override bool Equals(object obj)
        {
            if (obj is ProcessCapabilityIndices other)
            {
                return Equals(other);
            }
            return false;
        }

        private int CompareFields(ProcessCapabilityIndices other, IComparer comparer)
        {
            // Lexicographic order: with Cp 1.2 against Cp 1.5 the result is -1, and the later
            // fields are never examined.
            int result = CompareField(cp, other.cp, comparer);
            if (result != 0)
            {
                return result;
            }
            result = CompareField(cpk, other.cpk, comparer);
            if (result != 0)
            {
                return result;
            }
            result = CompareField(pp, other.pp, comparer);
            if (result != 0)
            {
                return result;
            }
            result = CompareField(ppk, other.ppk, comparer);
            if (result != 0)
            {
                return result;
            }
            return CompareField(sigma, other.sigma, comparer);
        }

        private static int CompareField(double x, double y, IComparer comparer)
        {
            // Every ordering test is false when either side is NaN, so only NaN pairs get past the
            // three checks and reach the comparer.
            if (x < y)
            {
                return -1;
            }
            if (x > y)
            {
                return 1;
            }
            if (x == y)
            {
                return 0;
            }
            return comparer.Compare(x, y);
        }

        private static bool FieldEquals(double x, double y)
        {
            return x == y || (double.IsNaN(x) && double.IsNaN(y));
        }

        private static int CombineHash(int hash, int fieldHash)
        {
            // Adds the field hash, the running hash shifted left by 6 and right by 2, and a fixed
            // constant, wrapping on overflow; with hash 0 and fieldHash 5 the result is
            // -1640531522.
            return -1640531527 + (fieldHash + ((hash << 6) + (hash >> 2)));
        }
    }

    /// <summary>
    /// Western Electric Rules violation details.
    /// </summary>
    [Serializable]
    public class RuleViolation
    {
        public WesternElectricRule Rule { get; set; }
        public DateTime DetectedAt { get; set; }
        public int[] SubgroupIds { get; set; }
        public string Description { get; set; }
        public string Severity { get; set; }
    }

    /// <summary>
    /// Quality alarm for enhanced quality monitoring.
    /// </summary>
    [Serializable]
    public class QualityAlarm
    {
        public Guid AlarmId { get; set; }
        public DateTime Timestamp { get; set; }
        public string AlarmType { get; set; }
        public string Severity { get; set; }
        public string Message { get; set; }
        public RuleViolation[] RuleViolations { get; set; }
        public bool IsAcknowledged { get; set; }
        /// <summary>
        /// Holds an F# option rather than a nullable string, so callers read it through Some or
        /// None.
        /// </summary>
        public FSharpOption<string> AcknowledgedBy { get; set; }
    }

    /// <summary>
    /// Quality flow properties for quality monitoring.
    /// </summary>
    [Serializable]
    public class QualityFlowProperties : PropertiesBase<QualityFlowProperties>
    {
        public bool EnableFlowQuality { get; set; }
        public ControlChartType ControlChartType { get; set; }
        public double TargetCpk { get; set; }
    }
}
