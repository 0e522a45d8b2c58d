/*
 * Provides ordering and hashing for rejected, near-miss and stale diagnostic entries, plus the
 * shared Newtonsoft.Json settings. DiagnosticJson only forwards to the static members of
 * DiagnosticComparers. Reaching any of its properties therefore runs that class's static
 * constructor first, and that constructor builds the settings. Each entry type has two comparers
 * that walk the same fields; the near-miss pair differs in how the first comparison is supplied.
 * The hash methods fold fields in with a shift-and-add step, and they include fields that the
 * comparers never read.
 */
using System;
using System.Collections;
using App.Comparison;
using Peltemex.LightHouse.Diagnostics;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Peltemex.LightHouse.Diagnostics
{
    /// <summary>
    /// RequireQualifiedAccess makes F# callers qualify these members with the class name.
    /// </summary>
    [RequireQualifiedAccess]
    public static class DiagnosticJson
    {
        /// <summary>
        /// Returns the same instance as JsonSettings, because the static constructor assigns one to
        /// the other.
        /// </summary>
        internal static JsonSerializerSettings settings
        {
            get { return DiagnosticComparers.ConfiguredSettings; }
        }

        internal static JsonSerializerSettings JsonSettings
        {
            get { return DiagnosticComparers.JsonSettings; }
        }

        /// <summary>
        /// Setting this replaces only the stored field. JsonSettings keeps the resolver it received
        /// during static construction, so serialization output is unaffected.
        /// </summary>
        internal static DefaultContractResolver ContractResolver
        {
            get { return DiagnosticComparers.ContractResolver; }
            set { DiagnosticComparers.ContractResolver = value; }
        }
    }
}

namespace App.Comparison
{
    internal static class DiagnosticComparers
    {
        /// <summary>
        /// Both readonly fields refer to one settings object, so a property change made through
        /// either is visible through both.
        /// </summary>
        internal static readonly JsonSerializerSettings ConfiguredSettings;

        internal static readonly JsonSerializerSettings JsonSettings;

        /// <summary>
        /// Not readonly, so DiagnosticJson.ContractResolver can swap it after startup.
        /// </summary>
        internal static DefaultContractResolver ContractResolver;

        /// <summary>
        /// Orders rejected entries by file, sheet, reason and strategy, then time. Two entries that
        /// differ only in rejection time sort oldest first.
        /// </summary>
        internal static int CompareRejectedEntry(RejectedEntry @this, RejectedEntry obj, Unit unitVar)
        {
            int c;
            // CompareOrdinal ranks a null string below any non-null string, so an entry with a
            // null file sorts ahead of the others.
            if ((c = string.CompareOrdinal(@this.file, obj.file)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.sheet, obj.sheet)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.reason, obj.reason)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.strategy, obj.strategy)) != 0)
            {
                return c;
            }
            // DateTime.Compare compares ticks only and ignores Kind, so a local time and a UTC
            // time with equal ticks compare as equal.
            return DateTime.Compare(@this.rejectedAt, obj.rejectedAt);
        }

        /// <summary>
        /// Walks the same five fields in the same order as CompareRejectedEntry, so both give the
        /// same result for any pair. unitVar is unused.
        /// </summary>
        internal static int CompareRejectedEntryDirect(RejectedEntry @this, RejectedEntry objTemp, Unit unitVar)
        {
            int c;
            if ((c = string.CompareOrdinal(@this.file, objTemp.file)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.sheet, objTemp.sheet)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.reason, objTemp.reason)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.strategy, objTemp.strategy)) != 0)
            {
                return c;
            }
            return DateTime.Compare(@this.rejectedAt, objTemp.rejectedAt);
        }

        /// <summary>
        /// n carries the result of a comparison made earlier in the chain. Any nonzero n is
        /// returned as it is, while zero goes on to compare the remaining fields.
        /// The candidateStrategy field is not compared here.
        /// </summary>
        internal static int CompareNearMissEntryChained(NearMissEntry @this, NearMissEntry obj, int n, Unit unitVar)
        {
            if (n != 0)
            {
                return n;
            }
            int c;
            // The remaining fields follow CompareNearMissEntryDirect's order. Passing n as the
            // ordinal comparison of the two candidateStrategy values therefore reproduces its
            // result exactly.
            if ((c = @this.score.CompareTo(obj.score)) != 0)
            {
                return c;
            }
            if ((c = @this.threshold.CompareTo(obj.threshold)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.detail, obj.detail)) != 0)
            {
                return c;
            }
            return DateTime.Compare(@this.detectedAt, obj.detectedAt);
        }

        /// <summary>
        /// Orders by candidateStrategy, then score, threshold, detail and detectedAt. file is never
        /// compared.
        /// </summary>
        internal static int CompareNearMissEntryDirect(NearMissEntry @this, NearMissEntry objTemp, Unit unitVar)
        {
            int c;
            if ((c = string.CompareOrdinal(@this.candidateStrategy, objTemp.candidateStrategy)) != 0)
            {
                return c;
            }
            if ((c = @this.score.CompareTo(objTemp.score)) != 0)
            {
                return c;
            }
            if ((c = @this.threshold.CompareTo(objTemp.threshold)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.detail, objTemp.detail)) != 0)
            {
                return c;
            }
            return DateTime.Compare(@this.detectedAt, objTemp.detectedAt);
        }

        /// <summary>
        /// Each step sets h to the constant plus the field's hash plus h shifted left by 6 plus h
        /// shifted right by 2. detectedAt is folded in first and file last. A null string adds 0,
        /// and the integer score and threshold add their raw values. Because h starts at 0, the
        /// first step gives just the constant plus the detectedAt hash. file feeds the hash,
        /// although neither near-miss comparer reads it.
        /// </summary>
        internal static int GetNearMissEntryHashCode(IEqualityComparer comp, NearMissEntry @this, Unit unitVar)
        {
            int h = 0;
            // Only detectedAt is hashed through comp. The strings use their own GetHashCode
            // whatever comp is.
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, @this.detectedAt) + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((@this.detail == null ? 0 : @this.detail.GetHashCode()) + ((h << 6) + (h >> 2)));
            h = -1640531527 + (@this.threshold + ((h << 6) + (h >> 2)));
            h = -1640531527 + (@this.score + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((@this.candidateStrategy == null ? 0 : @this.candidateStrategy.GetHashCode()) + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((@this.file == null ? 0 : @this.file.GetHashCode()) + ((h << 6) + (h >> 2)));
            return h;
        }

        /// <summary>
        /// Stale entries sort by scope, kind, reason and detail, then time. Strategy, sheet and
        /// file do not affect the order, but they do feed the hash.
        /// </summary>
        internal static int CompareStaleEntry(StaleEntry @this, StaleEntry obj, Unit unitVar)
        {
            int c;
            if ((c = string.CompareOrdinal(@this.scope, obj.scope)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.kind, obj.kind)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.reason, obj.reason)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.detail, obj.detail)) != 0)
            {
                return c;
            }
            return DateTime.Compare(@this.detectedAt, obj.detectedAt);
        }

        /// <summary>
        /// Uses the same field order as CompareStaleEntry, so both give the same result for any
        /// pair.
        /// </summary>
        internal static int CompareStaleEntryDirect(StaleEntry @this, StaleEntry objTemp, Unit unitVar)
        {
            int c;
            if ((c = string.CompareOrdinal(@this.scope, objTemp.scope)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.kind, objTemp.kind)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.reason, objTemp.reason)) != 0)
            {
                return c;
            }
            if ((c = string.CompareOrdinal(@this.detail, objTemp.detail)) != 0)
            {
                return c;
            }
            return DateTime.Compare(@this.detectedAt, objTemp.detectedAt);
        }

        /// <summary>
        /// Folds eight fields with the same step as GetNearMissEntryHashCode, from detectedAt first
        /// to file last. A null string adds 0.
        /// </summary>
        internal static int GetStaleEntryHashCode(IEqualityComparer comp, StaleEntry @this, Unit unitVar)
        {
            int h = 0;
            h = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, @this.detectedAt) + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((@this.detail == null ? 0 : @this.detail.GetHashCode()) + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((@this.reason == null ? 0 : @this.reason.GetHashCode()) + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((@this.kind == null ? 0 : @this.kind.GetHashCode()) + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((@this.scope == null ? 0 : @this.scope.GetHashCode()) + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((@this.strategy == null ? 0 : @this.strategy.GetHashCode()) + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((@this.sheet == null ? 0 : @this.sheet.GetHashCode()) + ((h << 6) + (h >> 2)));
            h = -1640531527 + ((@this.file == null ? 0 : @this.file.GetHashCode()) + ((h << 6) + (h >> 2)));
            return h;
        }

        /// <summary>
        /// Runs once, before the first access to any static member of this class, which includes
        /// the first access to any DiagnosticJson property.
        /// </summary>
        static DiagnosticComparers()
        {
            JsonSettings = new JsonSerializerSettings();
            // Output is indented, members with null values are left out, and the camel-case naming
            // strategy sets how property names are written.
            JsonSettings.Formatting = Formatting.Indented;
            JsonSettings.NullValueHandling = NullValueHandling.Ignore;
            ContractResolver = new DefaultContractResolver();
            ContractResolver.NamingStrategy = new CamelCaseNamingStrategy();
            JsonSettings.ContractResolver = ContractResolver;
            // Times are converted to UTC on write. The format string prints three
            // fractional-second digits and writes T and Z as literal characters.
            JsonSettings.DateTimeZoneHandling = DateTimeZoneHandling.Utc;
            JsonSettings.DateFormatHandling = DateFormatHandling.IsoDateFormat;
            JsonSettings.DateFormatString = "yyyy-MM-ddTHH:mm:ss.fffZ";
            // The alias is assigned only after every option has been set.
            ConfiguredSettings = JsonSettings;
        }
    }
}
