/*
 * Carries a learned duration summary for one work item: WorkId and WorkName, plus average, minimum
 * and maximum times in milliseconds, all under camelCase JSON names. It is a value-semantics
 * record: equality, hashing and ordering use all five fields, comparing strings ordinally and
 * integers numerically. CLIMutable adds the parameterless constructor and setters that let a JSON
 * deserializer fill it one property at a time. Values are stored as given, and no relation among
 * MinMs, AvgMs and MaxMs is enforced.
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
public sealed class LearnedDurationPayload : IEquatable<LearnedDurationPayload>, IStructuralEquatable, IComparable<LearnedDurationPayload>, IComparable, IStructuralComparable
{
    [JsonPropertyName("workId")]
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string WorkId { get; set; } = null!;

    [JsonPropertyName("workName")]
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string WorkName { get; set; } = null!;

    /// <summary>
    /// Milliseconds held as int, so the longest span it can represent is int.MaxValue ms, about
    /// 24.8 days.
    /// </summary>
    [JsonPropertyName("avgMs")]
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public int AvgMs { get; set; }

    [JsonPropertyName("minMs")]
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public int MinMs { get; set; }

    [JsonPropertyName("maxMs")]
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public int MaxMs { get; set; }

    /// <summary>
    /// Preserves this type's members under trimming, so reflection-based serialization still sees
    /// them.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LearnedDurationPayload))]
    public LearnedDurationPayload(string workId, string workName, int avgMs, int minMs, int maxMs)
    {
        WorkId = workId;
        WorkName = workName;
        AvgMs = avgMs;
        MinMs = minMs;
        MaxMs = maxMs;
    }

    /// <summary>
    /// The strings start null and the three durations start at 0 until they are set.
    /// </summary>
    public LearnedDurationPayload()
    {
    }

    public override string ToString()
    {
        // The F# "%+A" format prints each field by name.
        return ExtraTopLevelOperators.PrintFormatToString((PrintfFormat<FSharpFunc<LearnedDurationPayload, string>, Unit, string, string>)new PrintfFormat<FSharpFunc<LearnedDurationPayload, string>, Unit, string, string, LearnedDurationPayload>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders by WorkId, then WorkName, then AvgMs, MinMs and MaxMs, returning the first nonzero
    /// result; for example, two entries with the same WorkId and WorkName and AvgMs of 120 and 150
    /// compare negative at AvgMs, and MinMs is never read.
    /// </summary>
    public int CompareTo(LearnedDurationPayload? obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int result = string.CompareOrdinal(WorkId, obj.WorkId);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(WorkName, obj.WorkName);
                if (result != 0)
                {
                    return result;
                }
                result = AvgMs.CompareTo(obj.AvgMs);
                if (result != 0)
                {
                    return result;
                }
                result = MinMs.CompareTo(obj.MinMs);
                if (result != 0)
                {
                    return result;
                }
                return MaxMs.CompareTo(obj.MaxMs);
            }
            // A non-null instance sorts after null; null against null gives 0.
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
        return CompareTo((LearnedDurationPayload)obj);
    }

    /// <summary>
    /// Uses the same order as the typed overload and ignores the IComparer; the cast throws for a
    /// non-null object of another type.
    /// </summary>
    public int CompareTo(object obj, IComparer comp)
    {
        LearnedDurationPayload learnedDurationPayload = (LearnedDurationPayload)obj;
        if (this != null)
        {
            if (obj != null)
            {
                int result = string.CompareOrdinal(WorkId, learnedDurationPayload.WorkId);
                if (result != 0)
                {
                    return result;
                }
                result = string.CompareOrdinal(WorkName, learnedDurationPayload.WorkName);
                if (result != 0)
                {
                    return result;
                }
                result = AvgMs.CompareTo(learnedDurationPayload.AvgMs);
                if (result != 0)
                {
                    return result;
                }
                result = MinMs.CompareTo(learnedDurationPayload.MinMs);
                if (result != 0)
                {
                    return result;
                }
                return MaxMs.CompareTo(learnedDurationPayload.MaxMs);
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
    /// Works from the last field to the first: MaxMs, MinMs, AvgMs, WorkName, WorkId. Each step
    /// sets num to a fixed constant plus the field hash plus num shifted left 6 plus num shifted
    /// right 2. Example: MaxMs of 100 with num at 0 gives -1640531527 + 100 = -1640531427, which
    /// then feeds the MinMs step.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int num = 0;
            num = -1640531527 + (MaxMs + ((num << 6) + (num >> 2)));
            num = -1640531527 + (MinMs + ((num << 6) + (num >> 2)));
            num = -1640531527 + (AvgMs + ((num << 6) + (num >> 2)));
            int num2 = -1640531527;
            // A null name hashes to 0; non-null string hashes vary between process runs.
            string text = WorkName;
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
            text = WorkId;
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
            return num;
        }
        return 0;
    }

    /// <summary>
    /// Takes the F# generic equality comparer path, so the plain hash matches the structural one.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares the fields in declared order and returns false at the first mismatch; the comparer
    /// is not consulted.
    /// </summary>
    public bool Equals(LearnedDurationPayload? obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(WorkId, obj.WorkId))
                {
                    if (string.Equals(WorkName, obj.WorkName))
                    {
                        if (AvgMs == obj.AvgMs)
                        {
                            if (MinMs == obj.MinMs)
                            {
                                return MaxMs == obj.MaxMs;
                            }
                            return false;
                        }
                        return false;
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
        LearnedDurationPayload learnedDurationPayload = this;
        if (obj is LearnedDurationPayload learnedDurationPayload2)
        {
            return learnedDurationPayload.Equals(learnedDurationPayload2, comp);
        }
        return false;
    }

    public bool Equals(LearnedDurationPayload? obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (string.Equals(WorkId, obj.WorkId))
                {
                    if (string.Equals(WorkName, obj.WorkName))
                    {
                        if (AvgMs == obj.AvgMs)
                        {
                            if (MinMs == obj.MinMs)
                            {
                                return MaxMs == obj.MaxMs;
                            }
                            return false;
                        }
                        return false;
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
    /// Agrees with GetHashCode, so equal payloads hash alike; changing a field after the instance
    /// is used as a key changes its hash.
    /// </summary>
    public sealed override bool Equals(object? obj)
    {
        if (obj is LearnedDurationPayload learnedDurationPayload)
        {
            return Equals(learnedDurationPayload);
        }
        return false;
    }
}
