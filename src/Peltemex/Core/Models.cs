/*
 * Holds the data shapes for quality control: a value type for capability indices, and mutable
 * classes for rule violations, for alarms that carry those violations and an acknowledgement, and
 * for per-flow monitoring settings. The index struct compares, hashes and equates by its five
 * fields. Ordering goes through the fields in declaration order and hashing folds them in reverse.
 * There are two equalities: one treats NaN as equal to NaN, and one uses plain ==. Its structural
 * interfaces let F# code compare and hash it with the LanguagePrimitives comparers.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    /// <summary>Process Capability Indices</summary>
    [Serializable]
    public readonly struct ProcessCapabilityIndices :
        IEquatable<ProcessCapabilityIndices>,
        IStructuralEquatable,
        IComparable<ProcessCapabilityIndices>,
        IComparable,
        IStructuralComparable
    {
        /// <summary>
        /// Stores the values as given, with no range or NaN check, so negative or NaN indices are
        /// kept.
        /// </summary>
        public ProcessCapabilityIndices(double cp, double cpk, double pp, double ppk, double sigma)
        {
            Cp = cp;
            Cpk = cpk;
            Pp = pp;
            Ppk = ppk;
            Sigma = sigma;
        }

        public double Cp { get; }
        public double Cpk { get; }
        public double Pp { get; }
        public double Ppk { get; }
        public double Sigma { get; }

        public override string ToString()
        {
            return $"{{ Cp = {Cp}; Cpk = {Cpk}; Pp = {Pp}; Ppk = {Ppk}; Sigma = {Sigma} }}";
        }

        /// <summary>
        /// Plain &lt;, &gt; and == settle most pairs. The comparer is reached only when none of
        /// them holds, which for doubles means at least one side is NaN, so the comparer decides
        /// how NaN is ordered.
        /// </summary>
        private static int CompareField(double x, double y, IComparer comparer)
        {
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

        /// <summary>
        /// Compares field by field, and the first field that differs decides. Example: both Cp are
        /// 1.33 and Cpk is 1.0 against 1.2, so the result is -1 and Pp, Ppk and Sigma are never
        /// read.
        /// </summary>
        private int CompareFields(ProcessCapabilityIndices other, IComparer comparer)
        {
            int result = CompareField(Cp, other.Cp, comparer);
            if (result != 0)
            {
                return result;
            }
            result = CompareField(Cpk, other.Cpk, comparer);
            if (result != 0)
            {
                return result;
            }
            result = CompareField(Pp, other.Pp, comparer);
            if (result != 0)
            {
                return result;
            }
            result = CompareField(Ppk, other.Ppk, comparer);
            if (result != 0)
            {
                return result;
            }
            return CompareField(Sigma, other.Sigma, comparer);
        }

        public int CompareTo(ProcessCapabilityIndices obj)
        {
            return CompareFields(obj, LanguagePrimitives.GenericComparer);
        }

        /// <summary>
        /// The cast throws for null or for any other type instead of returning a value.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((ProcessCapabilityIndices)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            return CompareFields((ProcessCapabilityIndices)obj, comp);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // unchecked lets the shifts and additions wrap on overflow instead of throwing.
            unchecked
            {
                int hash = 0;
                // Folds the fields from Sigma back to Cp. Starting from 0, the first step is just
                // the constant plus Sigma's hash, and each later step mixes in the running hash
                // shifted left by 6 and right by 2.
                hash = -1640531527 + (comp.GetHashCode(Sigma) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (comp.GetHashCode(Ppk) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (comp.GetHashCode(Pp) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (comp.GetHashCode(Cpk) + ((hash << 6) + (hash >> 2)));
                hash = -1640531527 + (comp.GetHashCode(Cp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// comp is never consulted. Because it uses ==, a NaN in any field makes this return false,
        /// even when compared with an identical value.
        /// </summary>
        public bool Equals(ProcessCapabilityIndices obj, IEqualityComparer comp)
        {
            return Cp == obj.Cp
                && Cpk == obj.Cpk
                && Pp == obj.Pp
                && Ppk == obj.Ppk
                && Sigma == obj.Sigma;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ProcessCapabilityIndices other)
            {
                return Equals(other, comp);
            }
            return false;
        }

        /// <summary>
        /// Unlike ==, this counts two NaNs as equal. For example, NaN against NaN gives true, while
        /// NaN against 1.0 gives false.
        /// </summary>
        private static bool FieldEquals(double x, double y)
        {
            if (x == y)
            {
                return true;
            }
            if (double.IsNaN(x))
            {
                return double.IsNaN(y);
            }
            return false;
        }

        public bool Equals(ProcessCapabilityIndices obj)
        {
            return FieldEquals(Cp, obj.Cp)
                && FieldEquals(Cpk, obj.Cpk)
                && FieldEquals(Pp, obj.Pp)
                && FieldEquals(Ppk, obj.Ppk)
                && FieldEquals(Sigma, obj.Sigma);
        }

        public override bool Equals(object obj)
        {
            // Returns false for null or for any other type.
            if (obj is ProcessCapabilityIndices other)
            {
                return Equals(other);
            }
            return false;
        }
    }

    /// <summary>Western Electric Rule Violation</summary>
    [Serializable]
    public class RuleViolation
    {
        public WesternElectricRule Rule { get; set; }
        public DateTime DetectedAt { get; set; }
        /// <summary>
        /// Nothing here sets this array, so it may be null, and no order or uniqueness of ids is
        /// enforced.
        /// </summary>
        public int[] SubgroupIds { get; set; }
        public string Description { get; set; }
        public string Severity { get; set; }
    }

    /// <summary>Quality Control Alarm</summary>
    [Serializable]
    public class QualityAlarm
    {
        public Guid AlarmId { get; set; }
        public DateTime Timestamp { get; set; }
        public string AlarmType { get; set; }
        public string Severity { get; set; }
        public string Message { get; set; }
        public RuleViolation[] RuleViolations { get; set; }
        /// <summary>
        /// IsAcknowledged and AcknowledgedBy are set independently, and nothing here keeps them
        /// consistent.
        /// </summary>
        public bool IsAcknowledged { get; set; }
        /// <summary>
        /// An F# option whose None is null at runtime, so C# callers should check for null before
        /// reading Value.
        /// </summary>
        public FSharpOption<string> AcknowledgedBy { get; set; }
    }

    /// <summary>Quality Monitoring Properties</summary>
    [Serializable]
    public class QualityFlowProperties : PropertiesBase<QualityFlowProperties>
    {
        public bool EnableFlowQuality { get; set; }
        public ControlChartType ControlChartType { get; set; }
        /// <summary>
        /// Stored as given, with no range check.
        /// </summary>
        public double TargetCpk { get; set; }
    }
}
