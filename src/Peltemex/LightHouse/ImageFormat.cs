/*
 * Represents a closed set of four image formats (Png, Jpeg, Gif and Webp), each identified by an
 * integer tag from 0 to 3 and exposed as one shared static instance. Case tests, equality, hashing
 * and ordering all read only that tag, so two instances with the same tag behave identically even
 * if they are distinct objects. Ordering follows tag order, giving Png < Jpeg < Gif < Webp, and a
 * null argument sorts before any case. Text output goes through FSharp.Core's structured printf
 * formatting.
 */
using Microsoft.FSharp.Core;

namespace Peltemex.LightHouse;

/// <summary>
/// The debugger shows each value through __DebugDisplay rather than its raw fields, and the
/// CompilationMapping attribute marks the type to FSharp.Core as a sum type whose cases are
/// numbered by the UnionCase attributes on the static getters.
/// </summary>
[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[global::System.Serializable]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class ImageFormat : global::System.IEquatable<global::Peltemex.LightHouse.ImageFormat>, global::System.IComparable<global::Peltemex.LightHouse.ImageFormat>, global::System.IComparable, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable
{
    /// <summary>
    /// Holds the case number, which is the only state, so every comparison, hash and case test
    /// below derives from it.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Internal, so only code in this assembly can create values; the four static fields call it
    /// with tags 0 to 3, and any other tag would match none of the Is properties.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal ImageFormat(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Returns the one shared Png instance rather than allocating, so every value taken from this
    /// getter is the same object; the UnionCase index 0 matches the tag it carries.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.LightHouse.ImageFormat Png
    {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _unique_Png;
        }
    }

    /// <summary>
    /// Created once during type initialization; the Jpeg, Gif and Webp fields below follow the same
    /// pattern with tags 1, 2 and 3.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.LightHouse.ImageFormat _unique_Png = new global::Peltemex.LightHouse.ImageFormat(0);

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsPng
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            // Tests the tag rather than reference identity, so it holds for any instance built
            // with tag 0.
            return this._tag == 0;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.LightHouse.ImageFormat Jpeg
    {
        // UnionCase index 1 agrees with the tag 1 given to _unique_Jpeg; the two must stay in step
        // if cases are reordered.
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _unique_Jpeg;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.LightHouse.ImageFormat _unique_Jpeg = new global::Peltemex.LightHouse.ImageFormat(1);

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsJpeg
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 1;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.LightHouse.ImageFormat Gif
    {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _unique_Gif;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.LightHouse.ImageFormat _unique_Gif = new global::Peltemex.LightHouse.ImageFormat(2);

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsGif
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag == 2;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Peltemex.LightHouse.ImageFormat Webp
    {
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _unique_Webp;
        }
    }

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Peltemex.LightHouse.ImageFormat _unique_Webp = new global::Peltemex.LightHouse.ImageFormat(3);

    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsWebp
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            // Tag 3 is the highest case, so Webp sorts last in CompareTo.
            return this._tag == 3;
        }
    }

    /// <summary>
    /// Exposes the raw case number for callers to switch on: 0 Png, 1 Jpeg, 2 Gif, 3 Webp.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Tag
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this._tag;
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay()
    {
        // Backs DebuggerDisplayAttribute by building a one-argument formatting function from the
        // "%+0.8A" structured format and invoking it with this value.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.LightHouse.ImageFormat, global::System.String>>((global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.LightHouse.ImageFormat, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String>)(new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.LightHouse.ImageFormat, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.String>("%+0.8A"))).Invoke(this);
    }

    public override global::System.String ToString()
    {
        // Uses the "%+A" structured format, which for these field-less cases renders the case
        // name; for example, Jpeg prints as "Jpeg".
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.LightHouse.ImageFormat, global::System.String>>((global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.LightHouse.ImageFormat, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String>)(new global::Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<global::Peltemex.LightHouse.ImageFormat, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::Peltemex.LightHouse.ImageFormat>("%+A"))).Invoke(this);
    }

    /// <summary>
    /// Orders by tag difference, and tags stay between 0 and 3, so the subtraction cannot overflow.
    /// For example, Png.CompareTo(Webp) gives 0 - 3 = -3, and Gif.CompareTo(Jpeg) gives 2 - 1 = 1.
    /// </summary>
    public int CompareTo(global::Peltemex.LightHouse.ImageFormat obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int a = this._tag;
                int b = obj._tag;
                if (a == b)
                {
                    return 0;
                }
                else
                {
                    return a - b;
                }
            }
            else
            {
                // A null argument sorts before every case, so a non-null value compares as
                // greater.
                return 1;
            }
        }
        else
        {
            if (obj != null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    public int CompareTo(global::System.Object obj)
    {
        // The cast throws InvalidCastException when obj is some other type; a null obj passes the
        // cast and yields 1.
        return CompareTo((global::Peltemex.LightHouse.ImageFormat)obj);
    }

    /// <summary>
    /// The comparer comp is never consulted, so the result matches CompareTo(ImageFormat) for the
    /// same operands.
    /// </summary>
    public int CompareTo(global::System.Object obj, global::System.Collections.IComparer comp)
    {
        // Same cast rule as above: another type throws, while null continues as y and ends in the
        // greater-than branch.
        global::Peltemex.LightHouse.ImageFormat y = (global::Peltemex.LightHouse.ImageFormat)obj;
        if (this != null)
        {
            if ((global::Peltemex.LightHouse.ImageFormat)obj != null)
            {
                int a = this._tag;
                int b = y._tag;
                if (a == b)
                {
                    return 0;
                }
                else
                {
                    return a - b;
                }
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if ((global::Peltemex.LightHouse.ImageFormat)obj != null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// The hash is the tag itself, so the four cases hash to 0 through 3 and equal values always
    /// share a hash; comp is ignored.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            return this._tag;
        }
        else
        {
            return 0;
        }
    }

    public sealed override int GetHashCode()
    {
        // Routes through the structural overload with FSharp.Core's generic equality comparer,
        // which that overload does not use, so the result is still the tag.
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Equal exactly when tags match; comp plays no part, and a null argument is unequal to any
    /// instance.
    /// </summary>
    public bool Equals(global::Peltemex.LightHouse.ImageFormat obj, global::System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int a = this._tag;
                int b = obj._tag;
                return a == b;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    public bool Equals(global::System.Object obj, global::System.Collections.IEqualityComparer comp)
    {
        global::Peltemex.LightHouse.ImageFormat x = this;
        // The as cast turns both null and objects of other types into null, which returns false
        // instead of throwing, unlike CompareTo(object).
        global::Peltemex.LightHouse.ImageFormat y = obj as global::Peltemex.LightHouse.ImageFormat;
        if (y != null)
        {
            return x.Equals(y, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same tag test as the comparer overload, reached by IEquatable consumers such as generic
    /// collections.
    /// </summary>
    public bool Equals(global::Peltemex.LightHouse.ImageFormat obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int a = this._tag;
                int b = obj._tag;
                return a == b;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return obj == null;
        }
    }

    public sealed override bool Equals(global::System.Object obj)
    {
        // Same filtering as the structural overload: null and objects that are not an ImageFormat
        // give false.
        global::Peltemex.LightHouse.ImageFormat y = obj as global::Peltemex.LightHouse.ImageFormat;
        if (y != null)
        {
            return this.Equals(y);
        }
        else
        {
            return false;
        }
    }
}
