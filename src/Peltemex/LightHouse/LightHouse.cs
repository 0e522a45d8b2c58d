/*
 * Defines three immutable or settable record-shaped value types: Citation pairs a file name with
 * display text, and RejectedEntry and NearMissEntry carry diagnostic details about a file, with
 * JSON property names for Newtonsoft.Json serialization. Each type gives value semantics by hand:
 * equality compares every field in declaration order, hashing folds every field into one integer,
 * and ordering compares fields in turn. Citation's ordering is written out in full, while the
 * diagnostic types pass all or part of their comparison and hashing to DiagnosticComparers.
 * ToString on each type renders the whole record through F# "%+A" formatting, so it lists field
 * names and values.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using App.Comparison;
using Microsoft.FSharp.Core;
using Newtonsoft.Json;
namespace Peltemex.LightHouse
{
	/// <summary>
	/// Immutable pair of strings with structural equality, hashing and ordering over both fields;
	/// two Citations with the same fileName and display are equal and hash alike even when they are
	/// different instances.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class Citation : IEquatable<Citation>, IStructuralEquatable, IComparable<Citation>, IComparable, IStructuralComparable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string fileName;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string display;

		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public string FileName
		{
			[DebuggerNonUserCode]
			get
			{
				return fileName;
			}
		}

		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public string Display
		{
			[DebuggerNonUserCode]
			get
			{
				return display;
			}
		}

		/// <summary>
		/// Stores both arguments as given; null is accepted for either field and is handled by the
		/// equality, hashing and ordering code below.
		/// </summary>
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Citation))]
		public Citation(string fileName, string display)
		{
			this.fileName = fileName;
			this.display = display;
		}

		public override string ToString()
		{
			// Formats the record with F# "%+A", so the output shows field names and their values
			// rather than the type name.
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Citation, string>>(new PrintfFormat<FSharpFunc<Citation, string>, Unit, string, string, Citation>("%+A")).Invoke(this);
		}

		/// <summary>
		/// Orders by fileName first and uses display only to break a tie, both with ordinal
		/// (char-code) comparison, so "B.xlsx" sorts before "a.xlsx" because 'B' has a lower code
		/// than 'a'.
		/// </summary>
		public int CompareTo(Citation obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					// Any nonzero result is returned unchanged, so callers must test only the sign
					// and not expect -1 or 1.
					int num = string.CompareOrdinal(fileName, obj.fileName);
					if (num < 0)
					{
						return num;
					}
					if (num > 0)
					{
						return num;
					}
					num = string.CompareOrdinal(display, obj.display);
					return num;
				}
				// A non-null instance sorts after a null argument.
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
			// The cast throws InvalidCastException when obj is some other type; a null obj passes
			// through as a null Citation.
			return CompareTo((Citation)obj);
		}

		/// <summary>
		/// Same ordering as CompareTo(Citation); the comp argument is never consulted.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			Citation citation = (Citation)obj;
			if (this != null)
			{
				if ((Citation)obj != null)
				{
					int num = string.CompareOrdinal(fileName, citation.fileName);
					if (num < 0)
					{
						return num;
					}
					if (num > 0)
					{
						return num;
					}
					num = string.CompareOrdinal(display, citation.display);
					return num;
				}
				return 1;
			}
			if ((Citation)obj != null)
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Folds display first and fileName last into one hash, mixing the running value with (num
		/// &lt;&lt; 6) + (num &gt;&gt; 2) before each addition. A null field adds 0, so a Citation
		/// with both fields null still gets a nonzero result from the additive constant. The
		/// arithmetic wraps on overflow in the default unchecked context, and comp is not used.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			if (this != null)
			{
				int num = 0;
				// Because num starts at 0, the shift terms are 0 here and the first step reduces
				// to the constant plus display's hash.
				num = -1640531527 + (((display != null) ? display.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + (((fileName != null) ? fileName.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				return num;
			}
			return 0;
		}

		public sealed override int GetHashCode()
		{
			// Routes through the comparer overload so that both hashing entry points give the same
			// value for equal records.
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		/// <summary>
		/// Compares fileName and then display with ordinal, case-sensitive string.Equals, where two
		/// nulls count as equal; comp is ignored.
		/// </summary>
		public bool Equals(Citation obj, IEqualityComparer comp)
		{
			if (this != null)
			{
				if (obj != null)
				{
					if (string.Equals(fileName, obj.fileName))
					{
						return string.Equals(display, obj.display);
					}
					return false;
				}
				return false;
			}
			return obj == null;
		}

		/// <summary>
		/// Returns false for null or any non-Citation argument instead of throwing.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			Citation citation = obj as Citation;
			if (citation != null)
			{
				return Equals(citation, comp);
			}
			return false;
		}

		public bool Equals(Citation obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					if (string.Equals(fileName, obj.fileName))
					{
						return string.Equals(display, obj.display);
					}
					return false;
				}
				return false;
			}
			return obj == null;
		}

		/// <summary>
		/// Keeps object equality consistent with GetHashCode: equal fields give equal hashes.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			Citation citation = obj as Citation;
			if (citation != null)
			{
				return Equals(citation);
			}
			return false;
		}
	}
}
namespace Peltemex.LightHouse.Diagnostics
{
	/// <summary>
	/// Mutable diagnostic record; CLIMutable together with the setters and the parameterless
	/// constructor lets a JSON deserializer create an empty instance and then fill each property by
	/// name.
	/// </summary>
	[CLIMutable]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class RejectedEntry : IEquatable<RejectedEntry>, IStructuralEquatable, IComparable<RejectedEntry>, IComparable, IStructuralComparable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string file;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string sheet;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string reason;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string strategy;

		/// <summary>
		/// Time at which the entry was recorded; equality compares it through DateTime.Equals,
		/// which looks only at ticks and ignores Kind.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DateTime rejectedAt;

		[JsonProperty("file")]
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public string File
		{
			[DebuggerNonUserCode]
			get
			{
				return file;
			}
			[DebuggerNonUserCode]
			set
			{
				file = value;
			}
		}

		/// <summary>
		/// When Sheet is null, serialization leaves the "sheet" key out entirely instead of writing
		/// null; the other properties are written even when null.
		/// </summary>
		[JsonProperty("sheet", NullValueHandling = NullValueHandling.Ignore)]
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public string Sheet
		{
			[DebuggerNonUserCode]
			get
			{
				return sheet;
			}
			[DebuggerNonUserCode]
			set
			{
				sheet = value;
			}
		}

		[JsonProperty("reason")]
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		public string Reason
		{
			[DebuggerNonUserCode]
			get
			{
				return reason;
			}
			[DebuggerNonUserCode]
			set
			{
				reason = value;
			}
		}

		[JsonProperty("strategy")]
		[CompilationMapping(SourceConstructFlags.Field, 3)]
		public string Strategy
		{
			[DebuggerNonUserCode]
			get
			{
				return strategy;
			}
			[DebuggerNonUserCode]
			set
			{
				strategy = value;
			}
		}

		[JsonProperty("rejectedAt")]
		[CompilationMapping(SourceConstructFlags.Field, 4)]
		public DateTime RejectedAt
		{
			[DebuggerNonUserCode]
			get
			{
				return rejectedAt;
			}
			[DebuggerNonUserCode]
			set
			{
				rejectedAt = value;
			}
		}

		/// <summary>
		/// Stores every value exactly as passed, without validation.
		/// </summary>
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RejectedEntry))]
		public RejectedEntry(string @file, string sheet, string reason, string strategy, DateTime rejectedAt)
		{
			this.file = @file;
			this.sheet = sheet;
			this.reason = reason;
			this.strategy = strategy;
			this.rejectedAt = rejectedAt;
		}

		/// <summary>
		/// Leaves all four strings null and rejectedAt at default(DateTime); deserialization relies
		/// on this constructor before it sets properties.
		/// </summary>
		public RejectedEntry()
			: this(default(string), default(string), default(string), default(string), default(DateTime))
		{
		}

		public override string ToString()
		{
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RejectedEntry, string>>(new PrintfFormat<FSharpFunc<RejectedEntry, string>, Unit, string, string, RejectedEntry>("%+A")).Invoke(this);
		}

		/// <summary>
		/// Null handling is done here: a non-null instance sorts after null, and two nulls compare
		/// equal. Only the non-null case is passed to DiagnosticComparers.
		/// </summary>
		public int CompareTo(RejectedEntry obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					return DiagnosticComparers.CompareRejectedEntry(this, obj, null);
				}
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
			return CompareTo((RejectedEntry)obj);
		}

		/// <summary>
		/// Casts obj and so throws InvalidCastException on a different type; the comp argument is
		/// not forwarded, and null is passed in its place.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			RejectedEntry rejectedEntry = (RejectedEntry)obj;
			if (this != null)
			{
				if ((RejectedEntry)obj != null)
				{
					return DiagnosticComparers.CompareRejectedEntryDirect(this, rejectedEntry, null);
				}
				return 1;
			}
			if ((RejectedEntry)obj != null)
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Folds rejectedAt first, then strategy, reason and sheet, with file last, using the same
		/// shift-and-add mixing as Citation; null strings add 0.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			if (this != null)
			{
				int num = 0;
				// Only the DateTime field is hashed through comp; the strings use their own
				// GetHashCode.
				num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTime>(comp, rejectedAt) + ((num << 6) + (num >> 2)));
				num = -1640531527 + (((strategy != null) ? strategy.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + (((reason != null) ? reason.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + (((sheet != null) ? sheet.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + (((file != null) ? file.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				return num;
			}
			return 0;
		}

		public sealed override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		/// <summary>
		/// Checks fields in declaration order and returns false at the first mismatch; comp is
		/// ignored.
		/// </summary>
		public bool Equals(RejectedEntry obj, IEqualityComparer comp)
		{
			if (this != null)
			{
				if (obj != null)
				{
					if (string.Equals(file, obj.file))
					{
						if (string.Equals(sheet, obj.sheet))
						{
							if (string.Equals(reason, obj.reason))
							{
								if (string.Equals(strategy, obj.strategy))
								{
									return DateTime.Equals(rejectedAt, obj.rejectedAt);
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
		/// A non-RejectedEntry or null argument gives false.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			RejectedEntry rejectedEntry = this;
			RejectedEntry rejectedEntry2 = obj as RejectedEntry;
			if (rejectedEntry2 != null)
			{
				return rejectedEntry.Equals(rejectedEntry2, comp);
			}
			return false;
		}

		public bool Equals(RejectedEntry obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					if (string.Equals(file, obj.file))
					{
						if (string.Equals(sheet, obj.sheet))
						{
							if (string.Equals(reason, obj.reason))
							{
								if (string.Equals(strategy, obj.strategy))
								{
									return DateTime.Equals(rejectedAt, obj.rejectedAt);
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

		public sealed override bool Equals(object obj)
		{
			RejectedEntry rejectedEntry = obj as RejectedEntry;
			if (rejectedEntry != null)
			{
				return Equals(rejectedEntry);
			}
			return false;
		}
	}
	/// <summary>
	/// Immutable diagnostic record: it has no setters and no parameterless constructor, so an
	/// instance is set only through the six-argument constructor.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class NearMissEntry : IEquatable<NearMissEntry>, IStructuralEquatable, IComparable<NearMissEntry>, IComparable, IStructuralComparable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string file;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string candidateStrategy;

		/// <summary>
		/// Compared with plain integer equality; nothing here links it to threshold or limits
		/// either value to a range.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal int score;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal int threshold;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal string detail;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal DateTime detectedAt;

		[JsonProperty("file")]
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public string File
		{
			[DebuggerNonUserCode]
			get
			{
				return file;
			}
		}

		[JsonProperty("candidateStrategy")]
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public string CandidateStrategy
		{
			[DebuggerNonUserCode]
			get
			{
				return candidateStrategy;
			}
		}

		[JsonProperty("score")]
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		public int Score
		{
			[DebuggerNonUserCode]
			get
			{
				return score;
			}
		}

		[JsonProperty("threshold")]
		[CompilationMapping(SourceConstructFlags.Field, 3)]
		public int Threshold
		{
			[DebuggerNonUserCode]
			get
			{
				return threshold;
			}
		}

		[JsonProperty("detail")]
		[CompilationMapping(SourceConstructFlags.Field, 4)]
		public string Detail
		{
			[DebuggerNonUserCode]
			get
			{
				return detail;
			}
		}

		[JsonProperty("detectedAt")]
		[CompilationMapping(SourceConstructFlags.Field, 5)]
		public DateTime DetectedAt
		{
			[DebuggerNonUserCode]
			get
			{
				return detectedAt;
			}
		}

		/// <summary>
		/// Stores all six values without checks.
		/// </summary>
		[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(NearMissEntry))]
		public NearMissEntry(string @file, string candidateStrategy, int score, int threshold, string detail, DateTime detectedAt)
		{
			this.file = @file;
			this.candidateStrategy = candidateStrategy;
			this.score = score;
			this.threshold = threshold;
			this.detail = detail;
			this.detectedAt = detectedAt;
		}

		public override string ToString()
		{
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<NearMissEntry, string>>(new PrintfFormat<FSharpFunc<NearMissEntry, string>, Unit, string, string, NearMissEntry>("%+A")).Invoke(this);
		}

		/// <summary>
		/// Orders by file and then candidateStrategy, both ordinal. A negative result at either
		/// step returns at once; a positive file result also returns at once.
		/// </summary>
		public int CompareTo(NearMissEntry obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					int num = string.CompareOrdinal(file, obj.file);
					if (num < 0)
					{
						return num;
					}
					if (num > 0)
					{
						return num;
					}
					num = string.CompareOrdinal(candidateStrategy, obj.candidateStrategy);
					if (num < 0)
					{
						return num;
					}
					// Here the candidateStrategy result is zero or positive, and it is passed on
					// together with both entries, so DiagnosticComparers decides the final result
					// from this partial comparison.
					return DiagnosticComparers.CompareNearMissEntryChained(this, obj, num, null);
				}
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
			return CompareTo((NearMissEntry)obj);
		}

		/// <summary>
		/// Compares file ordinally and hands any tie to
		/// DiagnosticComparers.CompareNearMissEntryDirect; unlike the typed overload, it does not
		/// compare candidateStrategy itself first.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			NearMissEntry nearMissEntry = (NearMissEntry)obj;
			if (this != null)
			{
				if ((NearMissEntry)obj != null)
				{
					int num = string.CompareOrdinal(file, nearMissEntry.file);
					if (num < 0)
					{
						return num;
					}
					if (num > 0)
					{
						return num;
					}
					return DiagnosticComparers.CompareNearMissEntryDirect(this, nearMissEntry, null);
				}
				return 1;
			}
			if ((NearMissEntry)obj != null)
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Hashing is done entirely by DiagnosticComparers for non-null instances, with comp passed
		/// along.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			if (this != null)
			{
				return DiagnosticComparers.GetNearMissEntryHashCode(comp, this, null);
			}
			return 0;
		}

		public sealed override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		/// <summary>
		/// Requires all six fields to match: ordinal strings, exact ints and a tick-level DateTime
		/// comparison. comp is not used.
		/// </summary>
		public bool Equals(NearMissEntry obj, IEqualityComparer comp)
		{
			if (this != null)
			{
				if (obj != null)
				{
					if (string.Equals(file, obj.file))
					{
						if (string.Equals(candidateStrategy, obj.candidateStrategy))
						{
							if (score == obj.score)
							{
								if (threshold == obj.threshold)
								{
									if (string.Equals(detail, obj.detail))
									{
										return DateTime.Equals(detectedAt, obj.detectedAt);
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
				return false;
			}
			return obj == null;
		}

		public bool Equals(object obj, IEqualityComparer comp)
		{
			NearMissEntry nearMissEntry = this;
			NearMissEntry nearMissEntry2 = obj as NearMissEntry;
			if (nearMissEntry2 != null)
			{
				return nearMissEntry.Equals(nearMissEntry2, comp);
			}
			return false;
		}

		public bool Equals(NearMissEntry obj)
		{
			if (this != null)
			{
				if (obj != null)
				{
					if (string.Equals(file, obj.file))
					{
						if (string.Equals(candidateStrategy, obj.candidateStrategy))
						{
							if (score == obj.score)
							{
								if (threshold == obj.threshold)
								{
									if (string.Equals(detail, obj.detail))
									{
										return DateTime.Equals(detectedAt, obj.detectedAt);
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
				return false;
			}
			return obj == null;
		}

		/// <summary>
		/// Returns false for null or for an argument of another type, and otherwise uses the
		/// strongly typed Equals.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			NearMissEntry nearMissEntry = obj as NearMissEntry;
			if (nearMissEntry != null)
			{
				return Equals(nearMissEntry);
			}
			return false;
		}
	}
}
