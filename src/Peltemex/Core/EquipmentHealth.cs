/*
 * Both types model a fixed set of named states, each a shared singleton distinguished only by an
 * integer tag. Callers obtain instances through the static properties and test them with the Is*
 * properties. Equality, hashing and ordering all reduce to the tag, so order follows declaration
 * order. The structural overloads ignore the supplied comparer and delegate to the plain
 * overloads.
 */
using System;
using System.Collections;

namespace Peltemex.Core
{
    /// <summary>
    /// Stan techniczny urządzenia, od najlepszego do przekroczonego.
    /// </summary>
    [Serializable]
    public sealed class EquipmentHealth : IEquatable<EquipmentHealth>, IStructuralEquatable, IComparable<EquipmentHealth>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Sole state of an instance, 0 to 5 in declaration order, from Excellent to Exceeded;
        /// every comparison, hash and equality check reads only this value.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Created once at type initialisation and handed out by the static properties, so ordinary
        /// callers share these six instances.
        /// </summary>
        internal static readonly EquipmentHealth _unique_Excellent = new EquipmentHealth(0);
        internal static readonly EquipmentHealth _unique_Good = new EquipmentHealth(1);
        internal static readonly EquipmentHealth _unique_Fair = new EquipmentHealth(2);
        internal static readonly EquipmentHealth _unique_Warning = new EquipmentHealth(3);
        internal static readonly EquipmentHealth _unique_Critical = new EquipmentHealth(4);
        internal static readonly EquipmentHealth _unique_Exceeded = new EquipmentHealth(5);

        /// <summary>
        /// No range check: a tag outside 0 to 5 makes every Is* property false and ToString return
        /// "Exceeded".
        /// </summary>
        internal EquipmentHealth(int tag)
        {
            _tag = tag;
        }

        public static EquipmentHealth Excellent => _unique_Excellent;
        public bool IsExcellent => Tag == 0;

        public static EquipmentHealth Good => _unique_Good;
        public bool IsGood => Tag == 1;

        public static EquipmentHealth Fair => _unique_Fair;
        public bool IsFair => Tag == 2;

        public static EquipmentHealth Warning => _unique_Warning;
        public bool IsWarning => Tag == 3;

        public static EquipmentHealth Critical => _unique_Critical;
        public bool IsCritical => Tag == 4;

        public static EquipmentHealth Exceeded => _unique_Exceeded;
        public bool IsExceeded => Tag == 5;

        public int Tag => _tag;

        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "Excellent";
                case 1: return "Good";
                case 2: return "Fair";
                case 3: return "Warning";
                case 4: return "Critical";
                // Catches tag 5 and any out-of-range tag.
                default: return "Exceeded";
            }
        }

        /// <summary>
        /// Null sorts before every instance. The result is the tag difference, so callers should
        /// test only its sign: Warning (3) compared with Good (1) gives 2, placing Warning after
        /// Good.
        /// </summary>
        public int CompareTo(EquipmentHealth? obj)
        {
            if (obj is null) return 1;
            int a = _tag;
            int b = obj._tag;
            if (a == b) return 0;
            return a - b;
        }

        public int CompareTo(object? obj)
        {
            // A null argument reaches the null branch and yields 1; a non-null argument of another
            // type makes the cast throw InvalidCastException.
            return CompareTo((EquipmentHealth?)obj);
        }

        /// <summary>
        /// The comparer is not used; ordering is always by tag.
        /// </summary>
        public int CompareTo(object? obj, IComparer comp)
        {
            return CompareTo((EquipmentHealth?)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        /// <summary>
        /// Returning the tag keeps hashing consistent with Equals, since equal instances share a
        /// tag.
        /// </summary>
        public override int GetHashCode()
        {
            return _tag;
        }

        public bool Equals(EquipmentHealth? obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object? obj, IEqualityComparer comp)
        {
            // Objects of other types are unequal rather than throwing, unlike CompareTo(object).
            if (obj is EquipmentHealth other) return Equals(other, comp);
            return false;
        }

        public bool Equals(EquipmentHealth? obj)
        {
            // Null is never equal, while tag equality makes separately constructed instances with
            // the same tag equal.
            if (obj is null) return false;
            return _tag == obj._tag;
        }

        public override bool Equals(object? obj)
        {
            if (obj is EquipmentHealth other) return Equals(other);
            return false;
        }
    }

    /// <summary>
    /// Rodzaj miary zużycia, którą śledzony jest okres eksploatacji urządzenia.
    /// </summary>
    [Serializable]
    public sealed class LifecycleIndicator : IEquatable<LifecycleIndicator>, IStructuralEquatable, IComparable<LifecycleIndicator>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Tag 0 to 4 in declaration order, from OperatingHours to CustomSensor; it alone drives
        /// comparison, hashing and equality.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Singletons built at type initialisation and shared through the static properties.
        /// </summary>
        internal static readonly LifecycleIndicator _unique_OperatingHours = new LifecycleIndicator(0);
        internal static readonly LifecycleIndicator _unique_CycleCount = new LifecycleIndicator(1);
        internal static readonly LifecycleIndicator _unique_Distance = new LifecycleIndicator(2);
        internal static readonly LifecycleIndicator _unique_UsageDays = new LifecycleIndicator(3);
        internal static readonly LifecycleIndicator _unique_CustomSensor = new LifecycleIndicator(4);

        /// <summary>
        /// Tags are not validated; an unknown tag leaves all Is* properties false and prints as
        /// "CustomSensor".
        /// </summary>
        internal LifecycleIndicator(int tag)
        {
            _tag = tag;
        }

        public static LifecycleIndicator OperatingHours => _unique_OperatingHours;
        public bool IsOperatingHours => Tag == 0;

        public static LifecycleIndicator CycleCount => _unique_CycleCount;
        public bool IsCycleCount => Tag == 1;

        public static LifecycleIndicator Distance => _unique_Distance;
        public bool IsDistance => Tag == 2;

        public static LifecycleIndicator UsageDays => _unique_UsageDays;
        public bool IsUsageDays => Tag == 3;

        public static LifecycleIndicator CustomSensor => _unique_CustomSensor;
        public bool IsCustomSensor => Tag == 4;

        public int Tag => _tag;

        public override string ToString()
        {
            switch (_tag)
            {
                case 0: return "OperatingHours";
                case 1: return "CycleCount";
                case 2: return "Distance";
                case 3: return "UsageDays";
                // Covers tag 4 and any out-of-range tag.
                default: return "CustomSensor";
            }
        }

        /// <summary>
        /// Null sorts first; otherwise the result is the tag difference, e.g. UsageDays (3) against
        /// CycleCount (1) gives 2, so only the sign is meaningful.
        /// </summary>
        public int CompareTo(LifecycleIndicator? obj)
        {
            if (obj is null) return 1;
            int a = _tag;
            int b = obj._tag;
            if (a == b) return 0;
            return a - b;
        }

        public int CompareTo(object? obj)
        {
            // Throws InvalidCastException for a non-null argument of another type.
            return CompareTo((LifecycleIndicator?)obj);
        }

        public int CompareTo(object? obj, IComparer comp)
        {
            // Comparer argument is ignored.
            return CompareTo((LifecycleIndicator?)obj);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return _tag;
        }

        /// <summary>
        /// Hash is the tag itself, matching tag-based Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return _tag;
        }

        public bool Equals(LifecycleIndicator? obj, IEqualityComparer comp)
        {
            return Equals(obj);
        }

        public bool Equals(object? obj, IEqualityComparer comp)
        {
            // Other types compare unequal instead of throwing.
            if (obj is LifecycleIndicator other) return Equals(other, comp);
            return false;
        }

        public bool Equals(LifecycleIndicator? obj)
        {
            if (obj is null) return false;
            return _tag == obj._tag;
        }

        public override bool Equals(object? obj)
        {
            if (obj is LifecycleIndicator other) return Equals(other);
            return false;
        }
    }
}
