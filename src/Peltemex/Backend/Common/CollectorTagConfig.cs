/*
 * Holds one collector tag setting of three strings, Hub, Plc and Dtype, read from or written to
 * JSON under "hub", "plc" and "dtype". It behaves as a value: two instances are equal, hash alike
 * and sort together only when all three strings match ordinally. CLIMutable gives it the
 * parameterless constructor and setters that a JSON deserializer needs, so any of the strings may
 * be null when the JSON leaves it out.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common;

[Serializable]
[CLIMutable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class CollectorTagConfig : IEquatable<CollectorTagConfig>, IStructuralEquatable, IComparable<CollectorTagConfig>, IComparable, IStructuralComparable
{
    [JsonPropertyName("hub")]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string Hub { get; set; } = null!;

    [JsonPropertyName("plc")]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string Plc { get; set; } = null!;

    [JsonPropertyName("dtype")]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string Dtype { get; set; } = null!;

    /// <summary>
    /// Keeps this type's fields and properties from being trimmed, so reflection-based
    /// serialization can still reach them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CollectorTagConfig))]
    public CollectorTagConfig(string hub, string plc, string dtype)
    {
        Hub = hub;
        Plc = plc;
        Dtype = dtype;
    }

    /// <summary>
    /// Leaves all three strings null until they are set.
    /// </summary>
    public CollectorTagConfig()
    {
    }

    /// <summary>
    /// Prints through the F# "%+A" format, which shows field names and values.
    /// </summary>
    public override string ToString()
    {
        return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<CollectorTagConfig, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<CollectorTagConfig, string>, Unit, string, string, CollectorTagConfig>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by Hub, then Plc, then Dtype, stopping at the first ordinal difference; for example
    /// ("a","z","z") sorts before ("b","a","a") because Hub decides. Null strings sort before
    /// non-null ones, and only the sign of the result is meaningful.
    /// </summary>
    public int CompareTo(CollectorTagConfig? obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int result = string.CompareOrdinal(Hub, obj.Hub);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(Plc, obj.Plc);
                if (result != 0)
                {
                    return result;
                }
                return string.CompareOrdinal(Dtype, obj.Dtype);
            }
            // A non-null instance sorts after null; two nulls compare as 0.
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    public int CompareTo(object obj)
    {
        return CompareTo((CollectorTagConfig)obj);
    }

    /// <summary>
    /// The IComparer argument is not used, and all three fields compare ordinally as in the typed
    /// overload; a non-null object of another type throws at the cast.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        CollectorTagConfig collectorTagConfig = (CollectorTagConfig)obj;
        if (this != null)
        {
            if (obj != null)
            {
                int result = string.CompareOrdinal(Hub, collectorTagConfig.Hub);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(Plc, collectorTagConfig.Plc);
                if (result != 0)
                {
                    return result;
                }
                return string.CompareOrdinal(Dtype, collectorTagConfig.Dtype);
            }
            return 1;
        }
        if (obj != null)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Folds Dtype, then Plc, then Hub into num; each step adds a fixed constant, the string hash
    /// (0 for null) and num shifted left 6 plus num shifted right 2. With all three strings null,
    /// the first step gives -1640531527 and later steps mix that value in. String hashes vary
    /// between process runs, so the result is for in-memory use only.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            int num2 = -1640531527;
            string text = Dtype;
            int text2;
            if (text == null)
            {
                text2 = 0;
            }
            else
            {
                text2 = text.GetHashCode();
            }

            num = num2 + (text2 + ((num << 6) + (num >> 2)));
            int num3 = -1640531527;
            text = Plc;
            int text3;
            if (text == null)
            {
                text3 = 0;
            }
            else
            {
                text3 = text.GetHashCode();
            }

            num = num3 + (text3 + ((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            text = Hub;
            int text4;
            if (text == null)
            {
                text4 = 0;
            }
            else
            {
                text4 = text.GetHashCode();
            }

            num = num4 + (text4 + ((num << 6) + (num >> 2)));
            return num;
        }
        return 0;
    }

    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Checks Hub, Plc and Dtype in that order with ordinal string equality and returns false at
    /// the first mismatch; the comparer is not used.
    /// </summary>
    public bool Equals(CollectorTagConfig? obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(Hub, obj.Hub))
                {
                    if (string.Equals(Plc, obj.Plc))
                    {
                        return string.Equals(Dtype, obj.Dtype);
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// Null or an object of a different type gives false.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        CollectorTagConfig collectorTagConfig = this;
        if (obj is CollectorTagConfig collectorTagConfig2)
        {
            return collectorTagConfig.Equals(collectorTagConfig2, comp);
        }
        return false;
    }

    public bool Equals(CollectorTagConfig? obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(Hub, obj.Hub))
                {
                    if (string.Equals(Plc, obj.Plc))
                    {
                        return string.Equals(Dtype, obj.Dtype);
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// Agrees with GetHashCode, so instances can serve as dictionary keys as long as their setters
    /// are not called afterwards.
    /// </summary>
    public sealed override bool Equals(object? obj)
    {
        if (obj is CollectorTagConfig collectorTagConfig)
        {
            return Equals(collectorTagConfig);
        }
        return false;
    }
}
