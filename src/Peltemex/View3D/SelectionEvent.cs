/*
 * Models a selection in the 3D view as one of two cases: a device picked by its Guid, or an API
 * definition picked by a device Guid plus a name. Constructors are internal, so callers outside
 * the assembly build values through the static New* factories. Tag (0 or 1) drives comparison,
 * equality and hashing: each routine first splits on case, then casts to the concrete subclass and
 * compares its fields.
 */
using System;
using System.Collections;

namespace Peltemex.View3D;

[Serializable]
public abstract class SelectionEvent : IEquatable<SelectionEvent>, IStructuralEquatable, IComparable<SelectionEvent>, IComparable, IStructuralComparable
{
    private const int HashSeed = -1640531527;

    internal SelectionEvent() { }

    public static SelectionEvent NewDeviceSelected(Guid _deviceId) => new DeviceSelected(_deviceId);

    public bool IsDeviceSelected => this is DeviceSelected;

    public static SelectionEvent NewApiDefSelected(Guid _deviceId, string _apiDefName) => new ApiDefSelected(_deviceId, _apiDefName);

    public bool IsApiDefSelected => this is ApiDefSelected;

    /// <summary>
    /// Anything that is not an ApiDefSelected reports 0, the same tag as DeviceSelected.
    /// </summary>
    public int Tag => this is ApiDefSelected ? 1 : 0;

    public override string ToString()
    {
        if (this is DeviceSelected device)
        {
            return $"DeviceSelected {device._deviceId}";
        }

        // Reaching this cast assumes every non-device event is an ApiDefSelected; a null name
        // prints unquoted, a non-null one in double quotes.
        var apiDef = (ApiDefSelected)this;
        var name = apiDef._apiDefName == null ? "null" : "\"" + apiDef._apiDefName + "\"";
        return $"ApiDefSelected ({apiDef._deviceId}, {name})";
    }

    public int CompareTo(SelectionEvent obj)
    {
        if (obj == null) return 1;

        var thisTag = Tag;
        var otherTag = obj.Tag;
        // A device event against an API-definition event gives 0 - 1 = -1, so all device
        // selections sort before all API-definition selections.
        if (thisTag != otherTag) return thisTag - otherTag;

        if (this is DeviceSelected device)
        {
            return device._deviceId.CompareTo(((DeviceSelected)obj)._deviceId);
        }

        var apiDef = (ApiDefSelected)this;
        var other = (ApiDefSelected)obj;
        var result = apiDef._deviceId.CompareTo(other._deviceId);
        if (result != 0) return result;
        // Ordinal comparison orders by character code, and a null name sorts before any non-null
        // name.
        return string.CompareOrdinal(apiDef._apiDefName, other._apiDefName);
    }

    public int CompareTo(object obj) => CompareTo((SelectionEvent)obj);

    /// <summary>
    /// Guids go through the supplied comparer, but names are still compared ordinally whatever
    /// comparer is given; a non-SelectionEvent argument fails at the cast.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        var target = (SelectionEvent)obj;
        if (target == null) return 1;

        var thisTag = Tag;
        var otherTag = target.Tag;
        if (thisTag != otherTag) return thisTag - otherTag;

        if (this is DeviceSelected device)
        {
            return comp.Compare(device._deviceId, ((DeviceSelected)target)._deviceId);
        }

        var apiDef = (ApiDefSelected)this;
        var other = (ApiDefSelected)target;
        var result = comp.Compare(apiDef._deviceId, other._deviceId);
        if (result != 0) return result;
        return string.CompareOrdinal(apiDef._apiDefName, other._apiDefName);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        unchecked
        {
            if (this is DeviceSelected device)
            {
                var hash = 0;
                // With hash starting at 0 the shift term is 0, so the result is just HashSeed plus
                // the Guid's hash.
                hash = HashSeed + (device._deviceId.GetHashCode() + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            var apiDef = (ApiDefSelected)this;
            // Starting at 1 adds (1 << 6) + (1 >> 2) = 64 to the first step; the name is folded in
            // before the Guid, and a null name contributes 0.
            var result = 1;
            var nameHash = apiDef._apiDefName == null ? 0 : apiDef._apiDefName.GetHashCode();
            result = HashSeed + (nameHash + ((result << 6) + (result >> 2)));
            result = HashSeed + (apiDef._deviceId.GetHashCode() + ((result << 6) + (result >> 2)));
            return result;
        }
    }

    /// <summary>
    /// Sealed so subclasses keep hashing consistent with the sealed Equals below.
    /// </summary>
    public sealed override int GetHashCode() => GetHashCode(EqualityComparer.Default);

    public bool Equals(SelectionEvent obj, IEqualityComparer comp)
    {
        if (obj == null) return false;
        // Checking tags first keeps the casts below from ever pairing the two cases.
        if (Tag != obj.Tag) return false;

        if (this is DeviceSelected device)
        {
            return comp.Equals(device._deviceId, ((DeviceSelected)obj)._deviceId);
        }

        var apiDef = (ApiDefSelected)this;
        var other = (ApiDefSelected)obj;
        return comp.Equals(apiDef._deviceId, other._deviceId)
            && string.Equals(apiDef._apiDefName, other._apiDefName);
    }

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is SelectionEvent other && Equals(other, comp);

    public bool Equals(SelectionEvent obj)
    {
        if (obj == null) return false;
        if (Tag != obj.Tag) return false;

        if (this is DeviceSelected device)
        {
            return device._deviceId.Equals(((DeviceSelected)obj)._deviceId);
        }

        var apiDef = (ApiDefSelected)this;
        var other = (ApiDefSelected)obj;
        return apiDef._deviceId.Equals(other._deviceId)
            && string.Equals(apiDef._apiDefName, other._apiDefName);
    }

    public sealed override bool Equals(object obj) =>
        obj is SelectionEvent other && Equals(other);

    /// <summary>
    /// Delegates to object.Equals and each object's own GetHashCode, hashing null as 0; it is the
    /// comparer the parameterless GetHashCode passes in.
    /// </summary>
    private sealed class EqualityComparer : IEqualityComparer
    {
        internal static readonly EqualityComparer Default = new EqualityComparer();

        public new bool Equals(object x, object y) => object.Equals(x, y);

        public int GetHashCode(object obj) => obj == null ? 0 : obj.GetHashCode();
    }

    [Serializable]
    public class DeviceSelected : SelectionEvent
    {
        /// <summary>
        /// Readonly, so a value's hash and ordering cannot change after construction.
        /// </summary>
        internal readonly Guid _deviceId;

        internal DeviceSelected(Guid _deviceId)
        {
            this._deviceId = _deviceId;
        }

        public Guid deviceId => _deviceId;
    }

    [Serializable]
    public class ApiDefSelected : SelectionEvent
    {
        internal readonly Guid _deviceId;
        internal readonly string _apiDefName;

        internal ApiDefSelected(Guid _deviceId, string _apiDefName)
        {
            this._deviceId = _deviceId;
            this._apiDefName = _apiDefName;
        }

        public Guid deviceId => _deviceId;
        public string apiDefName => _apiDefName;
    }
}
