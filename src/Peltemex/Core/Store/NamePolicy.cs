/*
 * Cleans names for use in filesystem paths. sanitize removes control characters, turns a spaced
 * slash into " - " and trims the result. For the Identifier role it also turns every remaining
 * forward or back slash into a hyphen. NameRole has two cases with one shared instance each, and
 * it is compared and hashed only by its integer tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Peltemex.Core.Store;

/// <summary>
/// Filesystem name sanitization.
/// </summary>
public static class NamePolicy
{
    [Serializable]
    public sealed class NameRole : IEquatable<NameRole>, IStructuralEquatable, IComparable<NameRole>, IComparable, IStructuralComparable
    {
        internal readonly int _tag;
        internal static readonly NameRole _unique_Identifier = new NameRole(0);
        internal static readonly NameRole _unique_Value = new NameRole(1);

        internal NameRole(int tag)
        {
            _tag = tag;
        }

        public static NameRole Identifier => _unique_Identifier;
        public bool IsIdentifier => Tag == 0;
        public static NameRole Value => _unique_Value;
        public bool IsValue => Tag == 1;
        public int Tag => _tag;

        public override string ToString() => IsIdentifier ? "Identifier" : "Value";

        /// <summary>
        /// Orders by tag, so Identifier (0) sorts before Value (1); any instance sorts after null.
        /// </summary>
        public int CompareTo(NameRole? obj) => obj is null ? 1 : _tag - obj._tag;

        public int CompareTo(object? obj) => CompareTo((NameRole?)obj);

        public int CompareTo(object? obj, IComparer comp) => CompareTo((NameRole?)obj);

        public int GetHashCode(IEqualityComparer comp) => _tag;

        public override int GetHashCode() => _tag;

        public bool Equals(NameRole? obj) => obj is not null && _tag == obj._tag;

        public bool Equals(object? obj, IEqualityComparer comp) => obj is NameRole other && Equals(other);

        public override bool Equals(object? obj) => obj is NameRole other && Equals(other);
    }

    internal static string stripControl(string s)
    {
        // Returns the input instance unchanged when it has no control character, so no new string
        // is allocated.
        if (!s.Any(char.IsControl)) return s;
        return new string(s.Where(c => !char.IsControl(c)).ToArray());
    }

    public static string sanitize(NameRole role, string? name)
    {
        // A null name is treated as empty and yields "". The spaced-slash rule applies to both
        // roles, so a Value name "a/b / c" becomes "a/b - c", while an Identifier becomes "a-b -
        // c".
        var s = stripControl(name ?? "").Replace(" / ", " - ");
        // Trimming comes last, so spaces exposed by the earlier steps are also removed; for
        // example "  x\n" becomes "x".
        return (role.Tag == 0 ? s.Replace('/', '-').Replace('\\', '-') : s).Trim();
    }
}
