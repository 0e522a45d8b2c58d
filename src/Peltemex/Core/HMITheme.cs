/*
 * Models two closed sets of values, lamp colours and HMI themes, in the shape of F# discriminated
 * unions without fields, plus a mutable, serializable description of an HMI button. Each case of
 * the union-like types is one shared instance, created once in a static field and identified by an
 * integer tag. Equality, hashing and ordering therefore all reduce to comparing tags. The button
 * class holds optional values as F# options and starts with defaults for level, permission,
 * colour, enablement and cooldown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Peltemex.Core
{
    // ==========================================
    // COMMON
    // ==========================================

    [Serializable]
    public sealed class LampColor : IEquatable<LampColor>, IStructuralEquatable, IComparable<LampColor>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Indexed by tag, so the order here must match the tags given to the case instances below,
        /// because ToString relies on it.
        /// </summary>
        private static readonly string[] CaseNames = { "Green", "Yellow", "Red", "Blue", "Gray" };

        /// <summary>
        /// Each case exists once, and the public properties hand out these instances. The
        /// constructor is internal, so only code in this assembly can create further instances.
        /// </summary>
        private static readonly LampColor GreenCase = new LampColor(0);
        private static readonly LampColor YellowCase = new LampColor(1);
        private static readonly LampColor RedCase = new LampColor(2);
        private static readonly LampColor BlueCase = new LampColor(3);
        private static readonly LampColor GrayCase = new LampColor(4);

        private readonly int _tag;

        internal LampColor(int tag)
        {
            _tag = tag;
        }

        public static LampColor Green => GreenCase;
        public bool IsGreen => Tag == 0;
        public static LampColor Yellow => YellowCase;
        public bool IsYellow => Tag == 1;
        public static LampColor Red => RedCase;
        public bool IsRed => Tag == 2;
        public static LampColor Blue => BlueCase;
        public bool IsBlue => Tag == 3;
        public static LampColor Gray => GrayCase;
        public bool IsGray => Tag == 4;

        public int Tag => _tag;

        public override string ToString() => CaseNames[_tag];

        /// <summary>
        /// Orders by tag, so Green &lt; Yellow &lt; Red &lt; Blue &lt; Gray; for example, Red
        /// compared with Green gives 2 - 0 = 2. A null argument sorts before this instance and
        /// gives 1. Tags span 0 to 4, so the subtraction cannot overflow.
        /// </summary>
        public int CompareTo(LampColor obj)
        {
            if (obj == null) return 1;
            return _tag - obj._tag;
        }

        /// <summary>
        /// A null object casts to null and yields 1, while an object of another type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((LampColor)obj);

        /// <summary>
        /// The supplied comparer is ignored, and ordering is always by tag.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => CompareTo((LampColor)obj);

        /// <summary>
        /// The tag is the hash, so equal cases hash alike and the comparer is not consulted.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp) => _tag;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Equality ignores the comparer and compares only tags.
        /// </summary>
        public bool Equals(LampColor obj, IEqualityComparer comp) => obj != null && _tag == obj._tag;

        public bool Equals(object obj, IEqualityComparer comp) => obj is LampColor other && Equals(other, comp);

        public bool Equals(LampColor obj) => obj != null && _tag == obj._tag;

        public override bool Equals(object obj) => obj is LampColor other && Equals(other);
    }

    [Serializable]
    public sealed class HMITheme : IEquatable<HMITheme>, IStructuralEquatable, IComparable<HMITheme>, IComparable, IStructuralComparable
    {
        private static readonly string[] CaseNames = { "Light", "Dark", "Auto" };

        private static readonly HMITheme LightCase = new HMITheme(0);
        private static readonly HMITheme DarkCase = new HMITheme(1);
        private static readonly HMITheme AutoCase = new HMITheme(2);

        private readonly int _tag;

        internal HMITheme(int tag)
        {
            _tag = tag;
        }

        public static HMITheme Light => LightCase;
        public bool IsLight => Tag == 0;
        public static HMITheme Dark => DarkCase;
        public bool IsDark => Tag == 1;
        public static HMITheme Auto => AutoCase;
        public bool IsAuto => Tag == 2;

        public int Tag => _tag;

        public override string ToString() => CaseNames[_tag];

        /// <summary>
        /// Uses the same tag ordering as LampColor, giving Light &lt; Dark &lt; Auto; for example,
        /// Auto compared with Light gives 2.
        /// </summary>
        public int CompareTo(HMITheme obj)
        {
            if (obj == null) return 1;
            return _tag - obj._tag;
        }

        public int CompareTo(object obj) => CompareTo((HMITheme)obj);

        public int CompareTo(object obj, IComparer comp) => CompareTo((HMITheme)obj);

        public int GetHashCode(IEqualityComparer comp) => _tag;

        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        public bool Equals(HMITheme obj, IEqualityComparer comp) => obj != null && _tag == obj._tag;

        public bool Equals(object obj, IEqualityComparer comp) => obj is HMITheme other && Equals(other, comp);

        public bool Equals(HMITheme obj) => obj != null && _tag == obj._tag;

        public override bool Equals(object obj) => obj is HMITheme other && Equals(other);
    }

    // ==========================================
    // DATA OBJECTS
    // ==========================================

    [Serializable]
    public class HMIButton {
        public Guid ButtonId { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// Icon, TargetId and ConfirmMessage have no initial value, so until assigned they hold
        /// null, which F# reads as None.
        /// </summary>
        public FSharpOption<string> Icon { get; set; }
        public ButtonActionType ActionType { get; set; }
        public FSharpOption<Guid> TargetId { get; set; }
        /// <summary>
        /// Buttons that don't set a level target the system level.
        /// </summary>
        public OperationLevel TargetLevel { get; set; } = OperationLevel.HMISystemLevel; // Default
        public bool RequireConfirmation { get; set; }
        public FSharpOption<string> ConfirmMessage { get; set; }
        public PermissionLevel RequiredPermission { get; set; } = PermissionLevel.Operator;
        /// <summary>
        /// Color is a free string rather than a LampColor, and "primary" is its starting value.
        /// </summary>
        public string Color { get; set; } = "primary";
        public bool IsEnabled { get; set; } = true;
        /// <summary>
        /// Zero by default, and the class stores whatever value is set without range checks.
        /// </summary>
        public int CooldownSeconds { get; set; } = 0;
    }
}
