/*
 * Turns F# signal-matching records into C# row objects and provides the ordinal comparison,
 * equality and hash helpers those rows are built on. It also defines an F# record holding a
 * word/bit address with structural equality, hashing and ordering. The converters are stateless F#
 * function objects, each with one shared instance. Row comparison checks head keys (flow, device,
 * API name, in address) and then tail keys. An int passed in first lets an earlier comparison
 * result win when it is nonzero. The hash helpers fold field hashes with a shared mixing step,
 * going through the fields in reverse of the comparison order.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Peltemex.IOList;
using Microsoft.FSharp.Core;

namespace Comparers
{
	internal static class SignalRowHelpers
	{
		/// <summary>
		/// An F# function value that copies every field of an IoBatchRow into a new CsIoBatchRow;
		/// OutDataType is passed before InDataType, so keep the argument list aligned with the
		/// constructor's parameters if either changes.
		/// </summary>
		[Serializable]
		internal sealed class IoBatchRowConverter : FSharpFunc<SignalMatching.IoBatchRow, CsIoBatchRow>
		{
			/// <summary>
			/// The converter has no state, so this single instance can be shared by every caller.
			/// </summary>
			internal static readonly IoBatchRowConverter Instance = new IoBatchRowConverter();

			[DebuggerNonUserCode]
			internal IoBatchRowConverter()
			{
			}

			public override CsIoBatchRow Invoke(SignalMatching.IoBatchRow r)
			{
				return new CsIoBatchRow(r.CallId, r.ApiCallId, r.FlowName, r.DeviceName, r.ApiName, r.InAddress, r.InSymbol, r.OutAddress, r.OutSymbol, r.OutDataType, r.InDataType);
			}
		}

		/// <summary>
		/// Copies the flow, device, API, symbol, address and failure-reason fields of an
		/// UnmatchedSignal into a new CsUnmatchedSignal.
		/// </summary>
		[Serializable]
		internal sealed class UnmatchedSignalConverter : FSharpFunc<SignalMatching.UnmatchedSignal, CsUnmatchedSignal>
		{
			internal static readonly UnmatchedSignalConverter Instance = new UnmatchedSignalConverter();

			[DebuggerNonUserCode]
			internal UnmatchedSignalConverter()
			{
			}

			public override CsUnmatchedSignal Invoke(SignalMatching.UnmatchedSignal u)
			{
				return new CsUnmatchedSignal(u.FlowName, u.DeviceName, u.ApiName, u.OutSymbol, u.OutAddress, u.InSymbol, u.InAddress, u.FailureReason);
			}
		}

		/// <summary>
		/// Compares the five tail keys in a fixed order with ordinal (char code) comparison, and
		/// the first nonzero result decides; for example "B" sorts before "a" because 66 &lt; 97,
		/// and a null string sorts before any non-null one. The unit parameter is unused.
		/// </summary>
		internal static int CompareRowTailKeys(CsIoBatchRow @this, CsIoBatchRow obj, Microsoft.FSharp.Core.Unit unitVar)
		{
			int result = string.CompareOrdinal(@this.InSymbolStore, obj.InSymbolStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.OutAddressStore, obj.OutAddressStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.OutSymbolStore, obj.OutSymbolStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.OutDataTypeStore, obj.OutDataTypeStore);
			if (result != 0)
			{
				return result;
			}
			return string.CompareOrdinal(@this.InDataTypeStore, obj.InDataTypeStore);
		}

		/// <summary>
		/// A nonzero n is returned as is; otherwise the string keys below decide the order.
		/// </summary>
		internal static int CompareRowHeadKeys(CsIoBatchRow @this, CsIoBatchRow obj, int n, Microsoft.FSharp.Core.Unit unitVar)
		{
			if (n != 0)
			{
				return n;
			}
			// With n zero, the head keys go flow, device, API name, then in address; rows that
			// differ only in flow never reach the tail keys.
			int result = string.CompareOrdinal(@this.FlowNameStore, obj.FlowNameStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.DeviceNameStore, obj.DeviceNameStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.ApiNameStore, obj.ApiNameStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.InAddressStore, obj.InAddressStore);
			if (result != 0)
			{
				return result;
			}
			// F# unit is represented as null, so null is the value passed for the unit parameter.
			return CompareRowTailKeys(@this, obj, null);
		}

		/// <summary>
		/// Same key order as CompareRowTailKeys; both paths must stay in step or the two orderings
		/// would disagree.
		/// </summary>
		internal static int CompareRowTailKeysDirect(CsIoBatchRow @this, CsIoBatchRow objTemp, Microsoft.FSharp.Core.Unit unitVar)
		{
			int result = string.CompareOrdinal(@this.InSymbolStore, objTemp.InSymbolStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.OutAddressStore, objTemp.OutAddressStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.OutSymbolStore, objTemp.OutSymbolStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.OutDataTypeStore, objTemp.OutDataTypeStore);
			if (result != 0)
			{
				return result;
			}
			return string.CompareOrdinal(@this.InDataTypeStore, objTemp.InDataTypeStore);
		}

		/// <summary>
		/// Mirrors CompareRowHeadKeys step for step, including returning a nonzero n before any
		/// string is compared.
		/// </summary>
		internal static int CompareRowHeadKeysDirect(CsIoBatchRow @this, CsIoBatchRow objTemp, int n, Microsoft.FSharp.Core.Unit unitVar)
		{
			if (n != 0)
			{
				return n;
			}
			int result = string.CompareOrdinal(@this.FlowNameStore, objTemp.FlowNameStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.DeviceNameStore, objTemp.DeviceNameStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.ApiNameStore, objTemp.ApiNameStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.InAddressStore, objTemp.InAddressStore);
			if (result != 0)
			{
				return result;
			}
			return CompareRowTailKeysDirect(@this, objTemp, null);
		}

		/// <summary>
		/// Mixes a field hash into the running value by adding it to shifted copies of the current
		/// hash plus a fixed constant; starting from 0 with a field hash of 5 gives -1640531527 + 5
		/// = -1640531522. Overflow wraps silently in the default unchecked context.
		/// </summary>
		private static int CombineHash(int hash, int valueHash)
		{
			return -1640531527 + (valueHash + ((hash << 6) + (hash >> 2)));
		}

		private static int StringHash(string value)
		{
			// A null field hashes to 0 instead of throwing; string hashes are not stable across
			// processes on .NET Core, so these values should not be stored.
			return value == null ? 0 : value.GetHashCode();
		}

		/// <summary>
		/// Folds the nine string keys in reverse of the comparison order, then ApiCallId and
		/// CallId, into one hash.
		/// </summary>
		internal static int GetRowHashCode(IEqualityComparer comp, CsIoBatchRow @this, Microsoft.FSharp.Core.Unit unitVar)
		{
			int hash = 0;
			hash = CombineHash(hash, StringHash(@this.InDataTypeStore));
			hash = CombineHash(hash, StringHash(@this.OutDataTypeStore));
			hash = CombineHash(hash, StringHash(@this.OutSymbolStore));
			hash = CombineHash(hash, StringHash(@this.OutAddressStore));
			hash = CombineHash(hash, StringHash(@this.InSymbolStore));
			hash = CombineHash(hash, StringHash(@this.InAddressStore));
			hash = CombineHash(hash, StringHash(@this.ApiNameStore));
			hash = CombineHash(hash, StringHash(@this.DeviceNameStore));
			hash = CombineHash(hash, StringHash(@this.FlowNameStore));
			// The comparer applies only to the two id fields; the string fields always use their
			// own GetHashCode.
			hash = CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.ApiCallIdStore));
			return CombineHash(hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, @this.CallIdStore));
		}

		/// <summary>
		/// Ordinal equality on the nine string keys; the ids are ignored, two nulls count as equal,
		/// and the check stops at the first mismatch.
		/// </summary>
		internal static bool RowKeysEqual(CsIoBatchRow @this, CsIoBatchRow obj, Microsoft.FSharp.Core.Unit unitVar)
		{
			return string.Equals(@this.FlowNameStore, obj.FlowNameStore)
				&& string.Equals(@this.DeviceNameStore, obj.DeviceNameStore)
				&& string.Equals(@this.ApiNameStore, obj.ApiNameStore)
				&& string.Equals(@this.InAddressStore, obj.InAddressStore)
				&& string.Equals(@this.InSymbolStore, obj.InSymbolStore)
				&& string.Equals(@this.OutAddressStore, obj.OutAddressStore)
				&& string.Equals(@this.OutSymbolStore, obj.OutSymbolStore)
				&& string.Equals(@this.OutDataTypeStore, obj.OutDataTypeStore)
				&& string.Equals(@this.InDataTypeStore, obj.InDataTypeStore);
		}

		internal static bool RowKeysEqualWithId(CsIoBatchRow @this, CsIoBatchRow obj, Microsoft.FSharp.Core.Unit unitVar)
		{
			// ApiCallId is checked first with F# structural equality; CallId is not compared here.
			return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(@this.ApiCallIdStore, obj.ApiCallIdStore)
				&& string.Equals(@this.FlowNameStore, obj.FlowNameStore)
				&& string.Equals(@this.DeviceNameStore, obj.DeviceNameStore)
				&& string.Equals(@this.ApiNameStore, obj.ApiNameStore)
				&& string.Equals(@this.InAddressStore, obj.InAddressStore)
				&& string.Equals(@this.InSymbolStore, obj.InSymbolStore)
				&& string.Equals(@this.OutAddressStore, obj.OutAddressStore)
				&& string.Equals(@this.OutSymbolStore, obj.OutSymbolStore)
				&& string.Equals(@this.OutDataTypeStore, obj.OutDataTypeStore)
				&& string.Equals(@this.InDataTypeStore, obj.InDataTypeStore);
		}

		/// <summary>
		/// Orders unmatched signals by out symbol, out address, in symbol, in address and then
		/// failure reason; flow, device and API names take no part in this ordering.
		/// </summary>
		internal static int CompareSignalKeys(CsUnmatchedSignal @this, CsUnmatchedSignal obj, Microsoft.FSharp.Core.Unit unitVar)
		{
			int result = string.CompareOrdinal(@this.OutSymbolStore, obj.OutSymbolStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.OutAddressStore, obj.OutAddressStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.InSymbolStore, obj.InSymbolStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.InAddressStore, obj.InAddressStore);
			if (result != 0)
			{
				return result;
			}
			return string.CompareOrdinal(@this.FailureReasonStore, obj.FailureReasonStore);
		}

		/// <summary>
		/// Must keep the same key order as CompareSignalKeys.
		/// </summary>
		internal static int CompareSignalKeysDirect(CsUnmatchedSignal @this, CsUnmatchedSignal objTemp, Microsoft.FSharp.Core.Unit unitVar)
		{
			int result = string.CompareOrdinal(@this.OutSymbolStore, objTemp.OutSymbolStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.OutAddressStore, objTemp.OutAddressStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.InSymbolStore, objTemp.InSymbolStore);
			if (result != 0)
			{
				return result;
			}
			result = string.CompareOrdinal(@this.InAddressStore, objTemp.InAddressStore);
			if (result != 0)
			{
				return result;
			}
			return string.CompareOrdinal(@this.FailureReasonStore, objTemp.FailureReasonStore);
		}

		/// <summary>
		/// Unlike the comparison, the hash also takes in the API, device and flow names, folded
		/// after the failure reason and the four symbol/address fields.
		/// </summary>
		internal static int GetSignalHashCode(CsUnmatchedSignal @this, Microsoft.FSharp.Core.Unit unitVar)
		{
			int hash = 0;
			hash = CombineHash(hash, StringHash(@this.FailureReasonStore));
			hash = CombineHash(hash, StringHash(@this.InAddressStore));
			hash = CombineHash(hash, StringHash(@this.InSymbolStore));
			hash = CombineHash(hash, StringHash(@this.OutAddressStore));
			hash = CombineHash(hash, StringHash(@this.OutSymbolStore));
			hash = CombineHash(hash, StringHash(@this.ApiNameStore));
			hash = CombineHash(hash, StringHash(@this.DeviceNameStore));
			return CombineHash(hash, StringHash(@this.FlowNameStore));
		}
	}
}
namespace Peltemex.IOList
{
	/// <summary>
	/// Compiled form of an F# module holding the tag-generation types.
	/// </summary>
	[CompilationMapping(SourceConstructFlags.Module)]
	public static class TagGeneration
	{
		/// <summary>
		/// Immutable word/bit position; instances are ordered by word first and then bit, so (3, 7)
		/// sorts before (4, 0).
		/// </summary>
		[Serializable]
		[CompilationMapping(SourceConstructFlags.RecordType)]
		public sealed class AddressState : IEquatable<AddressState>, IStructuralEquatable, IComparable<AddressState>, IComparable, IStructuralComparable
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly int currentWordValue;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly int currentBitValue;

			[CompilationMapping(SourceConstructFlags.Field, 0)]
			public int CurrentWord
			{
				[DebuggerNonUserCode]
				get
				{
					return currentWordValue;
				}
			}

			[CompilationMapping(SourceConstructFlags.Field, 1)]
			public int CurrentBit
			{
				[DebuggerNonUserCode]
				get
				{
					return currentBitValue;
				}
			}

			/// <summary>
			/// Stores both values as given; neither one is range-checked.
			/// </summary>
			[DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(AddressState))]
			public AddressState(int currentWord, int currentBit)
			{
				currentWordValue = currentWord;
				currentBitValue = currentBit;
			}

			public override string ToString()
			{
				// Formats the record with F# "%+A" structured printing.
				return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<AddressState, string>>(new PrintfFormat<FSharpFunc<AddressState, string>, Microsoft.FSharp.Core.Unit, string, string, AddressState>("%+A")).Invoke(this);
			}

			public int CompareTo(AddressState obj)
			{
				// A null argument sorts before any instance, so a non-null receiver returns 1 for
				// it.
				if (this != null)
				{
					if (obj != null)
					{
						int result;
						int left = currentWordValue;
						int right = obj.currentWordValue;
						// Gives the sign without subtracting, which avoids overflow: left =
						// int.MinValue and right = 1 yields -1, whereas left - right would wrap to
						// a positive value.
						result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
						if (result < 0)
						{
							return result;
						}
						if (result > 0)
						{
							return result;
						}
						left = currentBitValue;
						right = obj.currentBitValue;
						return ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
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
				// The cast throws InvalidCastException for any object that is not an AddressState;
				// null passes through and compares as smaller.
				return CompareTo((AddressState)obj);
			}

			public int CompareTo(object obj, IComparer comp)
			{
				// The comparer is ignored, so the result matches CompareTo(AddressState).
				AddressState addressState = (AddressState)obj;
				if (this != null)
				{
					if ((AddressState)obj != null)
					{
						int result;
						int left = currentWordValue;
						int right = addressState.currentWordValue;
						result = ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
						if (result < 0)
						{
							return result;
						}
						if (result > 0)
						{
							return result;
						}
						left = currentBitValue;
						right = addressState.currentBitValue;
						return ((left > right) ? 1 : 0) - ((left < right) ? 1 : 0);
					}
					return 1;
				}
				if ((AddressState)obj != null)
				{
					return -1;
				}
				return 0;
			}

			public int GetHashCode(IEqualityComparer comp)
			{
				if (this != null)
				{
					int hash = 0;
					// Bit is mixed in before word, using the same step as CombineHash; with bit 1
					// the first step gives -1640531526.
					hash = -1640531527 + (currentBitValue + ((hash << 6) + (hash >> 2)));
					return -1640531527 + (currentWordValue + ((hash << 6) + (hash >> 2)));
				}
				return 0;
			}

			public sealed override int GetHashCode()
			{
				// Gives the same value as the comparer overload, which never consults its
				// comparer.
				return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
			}

			/// <summary>
			/// Two instances are equal only when both word and bit match; the comparer is unused.
			/// </summary>
			public bool Equals(AddressState obj, IEqualityComparer comp)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (currentWordValue == obj.currentWordValue)
						{
							return currentBitValue == obj.currentBitValue;
						}
						return false;
					}
					return false;
				}
				return obj == null;
			}

			public bool Equals(object obj, IEqualityComparer comp)
			{
				AddressState addressState = this;
				// A null or non-AddressState argument yields false.
				AddressState other = obj as AddressState;
				if (other != null)
				{
					return addressState.Equals(other, comp);
				}
				return false;
			}

			public bool Equals(AddressState obj)
			{
				if (this != null)
				{
					if (obj != null)
					{
						if (currentWordValue == obj.currentWordValue)
						{
							return currentBitValue == obj.currentBitValue;
						}
						return false;
					}
					return false;
				}
				return obj == null;
			}

			public sealed override bool Equals(object obj)
			{
				// Non-AddressState or null objects are never equal; otherwise this defers to the
				// typed Equals.
				AddressState addressState = obj as AddressState;
				if (addressState != null)
				{
					return Equals(addressState);
				}
				return false;
			}
		}
	}
}
