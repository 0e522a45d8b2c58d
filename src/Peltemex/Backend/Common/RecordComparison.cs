/*
 * Supplies ordering, hashing and equality routines for a set of record types, and builds a
 * case-insensitive set of known source names in the static constructor. Each comparison walks
 * fields in a fixed order and returns the first non-zero result, using ordinal string comparison,
 * the sign-only Order helpers, DateTime.Compare, or an F# generic or caller-supplied comparer for
 * collections. Longer orders are split into chained Rest, Tail and From steps, some of which take
 * the earlier result as previous and return it unchanged when positive. Hashes start at 0 and fold
 * field hashes through Combine. Paired equality methods differ in which fields they check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common {
  /// <summary>
  /// Holds no instance state; every routine receives the values it works on as arguments. The
  /// trailing Unit parameter on each routine is never read, and the calls inside the class pass
  /// null for it.
  /// </summary>
  internal static class RecordComparison {
    /// <summary>
    /// Typed as IReadOnlySet, but the static constructor sets it to the same object as
    /// KnownSourceSet. Lookups through it therefore also ignore case, and anything added to
    /// KnownSourceSet shows up here. DebuggerBrowsable Never hides this field and those below from
    /// debugger variable windows.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly IReadOnlySet<string> KnownSources;

    /// <summary>
    /// The mutable set behind KnownSources. It is created with StringComparer.OrdinalIgnoreCase, so
    /// Contains and Add match names regardless of letter case.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly HashSet<string> KnownSourceSet;

    /// <summary>
    /// Stores what HashSet.Add returned for its name in the static constructor, which is true when
    /// the name was new. The set starts empty and the six names differ even when case is ignored,
    /// so this flag and the five below all end up true.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly bool ControlAdded;

    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly bool VirtualPlantAdded;

    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly bool MonitoringAdded;

    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly bool PlcAdded;

    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly bool WebAdded;

    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly bool ResyncAdded;

    /// <summary>
    /// Holds four of the six known names; monitoring and web are not in it. readonly fixes only the
    /// array reference, so its elements can still be overwritten. A plain array also compares
    /// entries however the caller chooses, not by the set's ignore-case rule.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly string[] CoreSources;

    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static int InitState;

    /// <summary>
    /// Added in every Combine step, so a hash is never just a sum of field hashes. Example:
    /// Combine(0, 0) is -1640531527, not 0.
    /// </summary>
    private const int HashSeed = -1640531527;

    /// <summary>
    /// Mixes the running hash with one field hash by adding shifts of the old hash to the value and
    /// the seed. Example with hash 4 and value 5: (4 &lt;&lt; 6) is 256 and (4 &gt;&gt; 2) is 1, so
    /// the result is -1640531527 + 5 + 257 = -1640531265. The shifts make the result depend on fold
    /// order. In the default unchecked context, overflow wraps instead of throwing. The right shift
    /// is arithmetic, so a negative hash keeps its sign in that term.
    /// </summary>
    private static int Combine( int hash, int value ) => HashSeed + ( value + ( ( hash << 6 ) + ( hash >> 2 ) ) );

    /// <summary>
    /// A null string contributes 0. string.GetHashCode on modern .NET is randomized per process, so
    /// these hashes are only meaningful within one run and must not be stored.
    /// </summary>
    private static int HashText( string value ) => value == null ? 0 : value.GetHashCode();

    /// <summary>
    /// Folds the high 32 bits into the low 32 bits with XOR. Example: 4294967298 has low part 2 and
    /// high part 1, giving 3. For -1 both parts are -1, giving 0, the same hash as for 0.
    /// </summary>
    private static int HashLong( long value ) => (int)value ^ (int)( value >> 32 );

    /// <summary>
    /// Maps false to 0 and true to 1. A false flag still changes the running hash, because Combine
    /// shifts the old hash and adds the seed whatever the value is.
    /// </summary>
    private static int HashFlag( bool value ) => value ? 1 : 0;

    /// <summary>
    /// Yields only -1, 0 or 1 by subtracting two comparison flags, so it cannot overflow the way
    /// left - right could. Example: left long.MinValue and right 1 give 0 - 1 = -1. int and smaller
    /// integer arguments widen to long and use this overload.
    /// </summary>
    private static int Order( long left, long right ) => ( left > right ? 1 : 0 ) - ( left < right ? 1 : 0 );

    /// <summary>
    /// Orders false before true: Order(true, false) is 1 - 0 = 1, and two equal flags give 0.
    /// </summary>
    private static int Order( bool left, bool right ) => ( left ? 1 : 0 ) - ( right ? 1 : 0 );

    // TagWrite

    internal static int CompareTagWriteRest( TagWrite left, TagWrite right, int previous, Unit unit ) {
      // Only a positive previous ends the comparison early. Zero or a negative value falls
      // through, and the fields alone decide. Value is not compared in this step, so ordering
      // starts at Source.
      if ( previous > 0 ) return previous;
      // CompareOrdinal compares UTF-16 code units and ignores culture. It places a null string
      // before any non-null one, and two nulls compare equal. Its result can be any positive or
      // negative int, so callers test only the sign.
      int result = string.CompareOrdinal( left.Source, right.Source );
      if ( result != 0 ) return result;
      // OriginTsMs and WallClockMs go through Order, so these steps return only -1, 0 or 1.
      result = Order( left.OriginTsMs, right.OriginTsMs );
      if ( result != 0 ) return result;
      result = Order( left.WallClockMs, right.WallClockMs );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.SystemId, right.SystemId );
    }

    /// <summary>
    /// Orders by Value, then Source, OriginTsMs, WallClockMs, SystemId. Returns the first non-zero field result.
    /// </summary>
    internal static int CompareTagWrite( TagWrite left, TagWrite right, Unit unit ) {
      // Uses the same field order as CompareTagWriteRest, with Value in front. When Values tie,
      // CompareTagWriteRest with previous 0 gives the same result for the same pair. Ordinal
      // comparison puts an uppercase letter before any lowercase one, for example "B" before "a".
      int result = string.CompareOrdinal( left.Value, right.Value );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Source, right.Source );
      if ( result != 0 ) return result;
      result = Order( left.OriginTsMs, right.OriginTsMs );
      if ( result != 0 ) return result;
      result = Order( left.WallClockMs, right.WallClockMs );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.SystemId, right.SystemId );
    }

    /// <summary>
    /// Folds fields in reverse order, from SystemId back to Address. Address is hashed even though neither compare
    /// method reads it, so two writes that compare as 0 can still hash differently.
    /// </summary>
    internal static int HashTagWrite( TagWrite value, Unit unit ) {
      // Starts from 0 and folds SystemId first, so the earliest-folded fields are shifted the most
      // by later Combine calls. Moving any of these lines changes the hash of every value.
      int hash = 0;
      hash = Combine( hash, HashText( value.SystemId ) );
      hash = Combine( hash, HashLong( value.WallClockMs ) );
      hash = Combine( hash, HashLong( value.OriginTsMs ) );
      hash = Combine( hash, HashText( value.Source ) );
      hash = Combine( hash, HashText( value.Value ) );
      hash = Combine( hash, HashText( value.Address ) );
      return hash;
    }

    // PlcConnectionStatus

    internal static int ComparePlcConnectionStatusRest( PlcConnectionStatus left, PlcConnectionStatus right, Unit unit ) {
      // Finishes the order after Port ties and returns the first non-zero result directly, without
      // a previous parameter. Endpoint is compared ordinally, so a null Endpoint sorts first.
      int result = string.CompareOrdinal( left.Endpoint, right.Endpoint );
      if ( result != 0 ) return result;
      // When the earlier fields tie, a disconnected status sorts before a connected one.
      result = Order( left.IsConnected, right.IsConnected );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.LastError, right.LastError );
      if ( result != 0 ) return result;
      // FailedAttempts is widened to long for Order, so this step returns only -1, 0 or 1.
      result = Order( left.FailedAttempts, right.FailedAttempts );
      if ( result != 0 ) return result;
      // DateTime.Compare reads only Ticks and ignores Kind, so a UTC value and a local value with
      // the same ticks compare equal.
      return DateTime.Compare( left.AtUtc, right.AtUtc );
    }

    /// <summary>
    /// Order: Name, Vendor, IpAddress, Port, then Endpoint, IsConnected, LastError, FailedAttempts, AtUtc through the Rest step.
    /// </summary>
    internal static int ComparePlcConnectionStatus( PlcConnectionStatus left, PlcConnectionStatus right, Unit unit ) {
      // Name, Vendor and IpAddress use ordinal comparison, so the order follows code units and not
      // culture; for example "Z" sorts before "a".
      int result = string.CompareOrdinal( left.Name, right.Name );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Vendor, right.Vendor );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.IpAddress, right.IpAddress );
      if ( result != 0 ) return result;
      // Port is compared as a number through Order. Port 502 therefore sorts before 4840, even
      // though "4840" is less than "502" as text.
      result = Order( left.Port, right.Port );
      if ( result != 0 ) return result;
      // The null argument fills the unused Unit parameter, and the Rest step's result is returned
      // as the final answer.
      return ComparePlcConnectionStatusRest( left, right, null );
    }

    /// <summary>
    /// Has the same fields and order as ComparePlcConnectionStatusRest, and the Object overload
    /// calls this copy. Both must change together, or the two entry points would sort the same pair
    /// differently.
    /// </summary>
    internal static int ComparePlcConnectionStatusRestDirect( PlcConnectionStatus left, PlcConnectionStatus right, Unit unit ) {
      int result = string.CompareOrdinal( left.Endpoint, right.Endpoint );
      if ( result != 0 ) return result;
      result = Order( left.IsConnected, right.IsConnected );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.LastError, right.LastError );
      if ( result != 0 ) return result;
      result = Order( left.FailedAttempts, right.FailedAttempts );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.AtUtc, right.AtUtc );
    }

    /// <summary>
    /// other only decides whether the comparison runs; every field value is read from left and
    /// right. other is cast before the null test, so a non-null other of a different type throws
    /// InvalidCastException. A null other skips straight to return 1.
    /// </summary>
    internal static int ComparePlcConnectionStatusObject( PlcConnectionStatus left, object other, PlcConnectionStatus right, Unit unit ) {
      if ( (PlcConnectionStatus)other is not null ) {
        int result = string.CompareOrdinal( left.Name, right.Name );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.Vendor, right.Vendor );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.IpAddress, right.IpAddress );
        if ( result != 0 ) return result;
        result = Order( left.Port, right.Port );
        if ( result != 0 ) return result;
        return ComparePlcConnectionStatusRestDirect( left, right, null );
      }
      // Reached when other is null, so a null other sorts before any left, following the usual
      // rule that null is the smallest value.
      return 1;
    }

    /// <summary>
    /// Hashes AtUtc through the supplied comparer and the other fields directly, in reverse field
    /// order. The result depends on that order, so keep it in step with any field that is added.
    /// </summary>
    internal static int HashPlcConnectionStatus( IEqualityComparer comparer, PlcConnectionStatus value, Unit unit ) {
      // Port and FailedAttempts are added as plain ints, and IsConnected as 0 or 1. Name is folded
      // last, so it passes through Combine only once.
      int hash = 0;
      // AtUtc goes through F# generic hashing with the caller's comparer, so the final hash
      // depends on that comparer as well as on the value.
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.AtUtc ) );
      hash = Combine( hash, value.FailedAttempts );
      hash = Combine( hash, HashText( value.LastError ) );
      hash = Combine( hash, HashFlag( value.IsConnected ) );
      hash = Combine( hash, HashText( value.Endpoint ) );
      hash = Combine( hash, value.Port );
      hash = Combine( hash, HashText( value.IpAddress ) );
      hash = Combine( hash, HashText( value.Vendor ) );
      hash = Combine( hash, HashText( value.Name ) );
      return hash;
    }

    internal static bool EqualsPlcConnectionStatusFields( PlcConnectionStatus left, PlcConnectionStatus right, Unit unit ) {
      // Unlike EqualsPlcConnectionStatus, right is not tested for null; both methods check the
      // same nine fields in the same order. Static string.Equals is ordinal and treats two null
      // strings as equal, and DateTime.Equals compares ticks only.
      return string.Equals( left.Name, right.Name )
        && string.Equals( left.Vendor, right.Vendor )
        && string.Equals( left.IpAddress, right.IpAddress )
        && left.Port == right.Port
        && string.Equals( left.Endpoint, right.Endpoint )
        && left.IsConnected == right.IsConnected
        && string.Equals( left.LastError, right.LastError )
        && left.FailedAttempts == right.FailedAttempts
        && DateTime.Equals( left.AtUtc, right.AtUtc );
    }

    internal static bool EqualsPlcConnectionStatus( PlcConnectionStatus left, PlcConnectionStatus right, Unit unit ) {
      // A null right yields false at once. left is read without a test, so it must not be null.
      // The checks stop at the first mismatch.
      return right is not null
        && string.Equals( left.Name, right.Name )
        && string.Equals( left.Vendor, right.Vendor )
        && string.Equals( left.IpAddress, right.IpAddress )
        && left.Port == right.Port
        && string.Equals( left.Endpoint, right.Endpoint )
        && left.IsConnected == right.IsConnected
        && string.Equals( left.LastError, right.LastError )
        && left.FailedAttempts == right.FailedAttempts
        && DateTime.Equals( left.AtUtc, right.AtUtc );
    }

    // AbnormalPayload

    internal static int CompareAbnormalPayloadRest( AbnormalPayload left, AbnormalPayload right, Unit unit ) {
      // Continues after WorkId ties and returns the first non-zero result, with no previous
      // parameter. ElapsedMs and Observed go through Order, so a false Observed sorts before a
      // true one.
      int result = Order( left.ElapsedMs, right.ElapsedMs );
      if ( result != 0 ) return result;
      result = Order( left.Observed, right.Observed );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Source, right.Source );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.TimestampUtc, right.TimestampUtc );
    }

    /// <summary>
    /// Order: KindValue, CallId, ApiCallId, WorkId, then ElapsedMs, Observed, Mode, Source, TimestampUtc. Kind is never compared, although it is hashed
    /// and checked in EqualsAbnormalPayload.
    /// </summary>
    internal static int CompareAbnormalPayload( AbnormalPayload left, AbnormalPayload right, Unit unit ) {
      // KindValue is numeric and goes through Order. Two payloads with equal KindValue but
      // different Kind text therefore move on to CallId.
      int result = Order( left.KindValue, right.KindValue );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.CallId, right.CallId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ApiCallId, right.ApiCallId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.WorkId, right.WorkId );
      if ( result != 0 ) return result;
      return CompareAbnormalPayloadRest( left, right, null );
    }

    /// <summary>
    /// Identical to CompareAbnormalPayloadRest, and CompareAbnormalPayloadFrom uses this copy. Keep
    /// the two in step so every entry point orders payloads alike.
    /// </summary>
    internal static int CompareAbnormalPayloadRestDirect( AbnormalPayload left, AbnormalPayload right, Unit unit ) {
      int result = Order( left.ElapsedMs, right.ElapsedMs );
      if ( result != 0 ) return result;
      result = Order( left.Observed, right.Observed );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Source, right.Source );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.TimestampUtc, right.TimestampUtc );
    }

    /// <summary>
    /// A positive previous result is returned unchanged. Otherwise the comparison restarts from KindValue.
    /// </summary>
    internal static int CompareAbnormalPayloadFrom( AbnormalPayload left, AbnormalPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      // With previous 0 or negative, the result equals that of CompareAbnormalPayload for the same
      // pair, because both walk the same nine fields in the same order.
      int result = Order( left.KindValue, right.KindValue );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.CallId, right.CallId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ApiCallId, right.ApiCallId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.WorkId, right.WorkId );
      if ( result != 0 ) return result;
      return CompareAbnormalPayloadRestDirect( left, right, null );
    }

    /// <summary>
    /// Includes Kind, which no compare method reads. Equal ordering therefore does not imply equal
    /// hashes.
    /// </summary>
    internal static int HashAbnormalPayload( IEqualityComparer comparer, AbnormalPayload value, Unit unit ) {
      // TimestampUtc is hashed through the caller's comparer, while ElapsedMs and KindValue are
      // added as plain ints. Kind is folded last and so is shifted least.
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.TimestampUtc ) );
      hash = Combine( hash, HashText( value.Source ) );
      hash = Combine( hash, HashText( value.Mode ) );
      hash = Combine( hash, HashFlag( value.Observed ) );
      hash = Combine( hash, value.ElapsedMs );
      hash = Combine( hash, HashText( value.WorkId ) );
      hash = Combine( hash, HashText( value.ApiCallId ) );
      hash = Combine( hash, HashText( value.CallId ) );
      hash = Combine( hash, value.KindValue );
      hash = Combine( hash, HashText( value.Kind ) );
      return hash;
    }

    /// <summary>
    /// Checks every field except Kind. Use EqualsAbnormalPayload when Kind must match as well.
    /// </summary>
    internal static bool EqualsAbnormalPayloadFields( AbnormalPayload left, AbnormalPayload right, Unit unit ) {
      // Neither argument is tested for null, so both must be non-null. The nine fields checked
      // here are the nine fields CompareAbnormalPayload compares, with matching rules. A true
      // result here therefore goes with a 0 from that method.
      return left.KindValue == right.KindValue
        && string.Equals( left.CallId, right.CallId )
        && string.Equals( left.ApiCallId, right.ApiCallId )
        && string.Equals( left.WorkId, right.WorkId )
        && left.ElapsedMs == right.ElapsedMs
        && left.Observed == right.Observed
        && string.Equals( left.Mode, right.Mode )
        && string.Equals( left.Source, right.Source )
        && DateTime.Equals( left.TimestampUtc, right.TimestampUtc );
    }

    internal static bool EqualsAbnormalPayload( AbnormalPayload left, AbnormalPayload right, Unit unit ) {
      // Kind is checked first with ordinal string equality, and any mismatch ends the chain.
      // Neither argument is tested for null.
      return string.Equals( left.Kind, right.Kind )
        && left.KindValue == right.KindValue
        && string.Equals( left.CallId, right.CallId )
        && string.Equals( left.ApiCallId, right.ApiCallId )
        && string.Equals( left.WorkId, right.WorkId )
        && left.ElapsedMs == right.ElapsedMs
        && left.Observed == right.Observed
        && string.Equals( left.Mode, right.Mode )
        && string.Equals( left.Source, right.Source )
        && DateTime.Equals( left.TimestampUtc, right.TimestampUtc );
    }

    // LearnedDurationPayload

    internal static int CompareLearnedDurationPayloadFrom( LearnedDurationPayload left, LearnedDurationPayload right, int previous, Unit unit ) {
      // Example: previous 1 returns 1 without reading a field. Previous 0 compares WorkName
      // ordinally, then AvgMs, MinMs and MaxMs as numbers, and returns the first that differs. A
      // negative previous is not returned and acts like 0.
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.WorkName, right.WorkName );
      if ( result != 0 ) return result;
      result = Order( left.AvgMs, right.AvgMs );
      if ( result != 0 ) return result;
      result = Order( left.MinMs, right.MinMs );
      if ( result != 0 ) return result;
      return Order( left.MaxMs, right.MaxMs );
    }

    /// <summary>
    /// Same code as CompareLearnedDurationPayloadFrom, so both return the same value for the same
    /// arguments. Change them together.
    /// </summary>
    internal static int CompareLearnedDurationPayloadFromDirect( LearnedDurationPayload left, LearnedDurationPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.WorkName, right.WorkName );
      if ( result != 0 ) return result;
      result = Order( left.AvgMs, right.AvgMs );
      if ( result != 0 ) return result;
      result = Order( left.MinMs, right.MinMs );
      if ( result != 0 ) return result;
      return Order( left.MaxMs, right.MaxMs );
    }

    // CollectorConnectionConfig

    internal static int CompareCollectorConnectionConfigRest( CollectorConnectionConfig left, CollectorConnectionConfig right, int previous, Unit unit ) {
      // A positive previous is returned before any field is read. Otherwise TimeoutMs and ScanMs
      // are compared as numbers, then SystemId ordinally, then Tags.
      if ( previous > 0 ) return previous;
      int result = Order( left.TimeoutMs, right.TimeoutMs );
      if ( result != 0 ) return result;
      result = Order( left.ScanMs, right.ScanMs );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.SystemId, right.SystemId );
      if ( result != 0 ) return result;
      // Tags is ordered with F#'s generic structural comparer, so it follows the same rules as F#
      // compare.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.Tags, right.Tags );
    }

    /// <summary>
    /// Transport is not compared here; the order starts at Ip. LocalEthernet is compared last in this step: a
    /// negative result returns, and 0 or 1 is handed on as previous.
    /// </summary>
    internal static int CompareCollectorConnectionConfigFrom( CollectorConnectionConfig left, CollectorConnectionConfig right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      // From here the order is Ip, Port, UsbDeviceSelector, LocalEthernet, then the Rest fields.
      // Vendor and Name are not read either.
      int result = string.CompareOrdinal( left.Ip, right.Ip );
      if ( result != 0 ) return result;
      result = Order( left.Port, right.Port );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.UsbDeviceSelector, right.UsbDeviceSelector );
      if ( result != 0 ) return result;
      result = Order( left.LocalEthernet, right.LocalEthernet );
      // Example: left LocalEthernet false and right true gives -1, which returns here. Left true
      // and right false gives 1, which Rest returns as previous without reading TimeoutMs. A tie
      // passes 0, so Rest compares its own fields.
      if ( result < 0 ) return result;
      return CompareCollectorConnectionConfigRest( left, right, result, null );
    }

    /// <summary>
    /// Compares LocalEthernet itself before the remaining fields and uses the caller's comparer for Tags.
    /// </summary>
    internal static int CompareCollectorConnectionConfigRestWith( IComparer comparer, CollectorConnectionConfig left, CollectorConnectionConfig right, Unit unit ) {
      // FromWith does not compare LocalEthernet, so this step compares it ahead of TimeoutMs.
      // Without it, configs that differ only in LocalEthernet would tie in the With chain.
      int result = Order( left.LocalEthernet, right.LocalEthernet );
      if ( result != 0 ) return result;
      result = Order( left.TimeoutMs, right.TimeoutMs );
      if ( result != 0 ) return result;
      result = Order( left.ScanMs, right.ScanMs );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.SystemId, right.SystemId );
      if ( result != 0 ) return result;
      // Tags is compared with the comparer the caller passed to FromWith, so the ordering of Tags
      // follows whatever comparer was supplied.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.Tags, right.Tags );
    }

    /// <summary>
    /// Unlike the From overload, this one starts at Transport. Its previous check works the same way.
    /// </summary>
    internal static int CompareCollectorConnectionConfigFromWith( IComparer comparer, CollectorConnectionConfig left, CollectorConnectionConfig right, int previous, Unit unit ) {
      // As in the From overload, only a positive previous is returned; 0 or a negative value falls
      // through to the fields.
      if ( previous > 0 ) return previous;
      // Transport leads here but is never read by the From chain. The With chain and the From
      // chain can therefore order the same two configs differently when their Transports differ.
      int result = string.CompareOrdinal( left.Transport, right.Transport );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Ip, right.Ip );
      if ( result != 0 ) return result;
      result = Order( left.Port, right.Port );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.UsbDeviceSelector, right.UsbDeviceSelector );
      if ( result != 0 ) return result;
      // The caller's comparer is passed on unchanged, and the Unit slot gets null.
      return CompareCollectorConnectionConfigRestWith( comparer, left, right, null );
    }

    /// <summary>
    /// Folds Vendor and Name, which are absent from every comparison, together with the structural hash
    /// of Tags under the given comparer.
    /// </summary>
    internal static int HashCollectorConnectionConfig( IEqualityComparer comparer, CollectorConnectionConfig value, Unit unit ) {
      // Tags is hashed through the caller's comparer and folded first. Port, ScanMs and TimeoutMs
      // are added as plain ints.
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.Tags ) );
      hash = Combine( hash, HashText( value.SystemId ) );
      hash = Combine( hash, value.ScanMs );
      hash = Combine( hash, value.TimeoutMs );
      hash = Combine( hash, HashFlag( value.LocalEthernet ) );
      hash = Combine( hash, HashText( value.UsbDeviceSelector ) );
      hash = Combine( hash, value.Port );
      hash = Combine( hash, HashText( value.Ip ) );
      hash = Combine( hash, HashText( value.Transport ) );
      hash = Combine( hash, HashText( value.Vendor ) );
      hash = Combine( hash, HashText( value.Name ) );
      return hash;
    }

    /// <summary>
    /// Leaves out Vendor and compares Tags with the caller's comparer.
    /// </summary>
    internal static bool EqualsCollectorConnectionConfigFieldsWith( CollectorConnectionConfig left, CollectorConnectionConfig right, IEqualityComparer comparer, Unit unit ) {
      // Neither equality method checks Name, so configs that differ only in Name count as equal
      // under both. Neither argument is tested for null.
      return string.Equals( left.Transport, right.Transport )
        && string.Equals( left.Ip, right.Ip )
        && left.Port == right.Port
        && string.Equals( left.UsbDeviceSelector, right.UsbDeviceSelector )
        && left.LocalEthernet == right.LocalEthernet
        && left.TimeoutMs == right.TimeoutMs
        && left.ScanMs == right.ScanMs
        && string.Equals( left.SystemId, right.SystemId )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.Tags, right.Tags );
    }

    /// <summary>
    /// ER equality treats NaN inside Tags as equal to itself, unlike the comparer-based overload.
    /// </summary>
    internal static bool EqualsCollectorConnectionConfig( CollectorConnectionConfig left, CollectorConnectionConfig right, Unit unit ) {
      // Unlike the FieldsWith overload, Vendor is checked here, first of all. Tags comes last
      // through ER equality, after every scalar field has matched.
      return string.Equals( left.Vendor, right.Vendor )
        && string.Equals( left.Transport, right.Transport )
        && string.Equals( left.Ip, right.Ip )
        && left.Port == right.Port
        && string.Equals( left.UsbDeviceSelector, right.UsbDeviceSelector )
        && left.LocalEthernet == right.LocalEthernet
        && left.TimeoutMs == right.TimeoutMs
        && left.ScanMs == right.ScanMs
        && string.Equals( left.SystemId, right.SystemId )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.Tags, right.Tags );
    }

    // RuntimeCommandEnvelope

    internal static int CompareRuntimeCommandEnvelope( RuntimeCommandEnvelope left, RuntimeCommandEnvelope right, Unit unit ) {
      // Orders by SessionId, ModelHash, Generation, Mode, then CommandId. The strings are ordinal
      // and Generation is numeric, so the Generation step returns only -1, 0 or 1.
      int result = string.CompareOrdinal( left.SessionId, right.SessionId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ModelHash, right.ModelHash );
      if ( result != 0 ) return result;
      result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.CommandId, right.CommandId );
    }

    /// <summary>
    /// Has the same fields and order as CompareRuntimeCommandEnvelope. Both must change together to
    /// keep the orders identical.
    /// </summary>
    internal static int CompareRuntimeCommandEnvelopeDirect( RuntimeCommandEnvelope left, RuntimeCommandEnvelope right, Unit unit ) {
      int result = string.CompareOrdinal( left.SessionId, right.SessionId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ModelHash, right.ModelHash );
      if ( result != 0 ) return result;
      result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.CommandId, right.CommandId );
    }

    // RuntimeCommandRejectedPayload

    internal static int CompareRuntimeCommandRejectedPayloadRest( RuntimeCommandRejectedPayload left, RuntimeCommandRejectedPayload right, Unit unit ) {
      // Starts at Generation and returns the first non-zero result. SessionId and ModelHash are
      // not compared in this step.
      int result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.CommandId, right.CommandId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Reason, right.Reason );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.TimestampUtc, right.TimestampUtc );
    }

    /// <summary>
    /// Same code as CompareRuntimeCommandRejectedPayloadRest; keep the two in step.
    /// </summary>
    internal static int CompareRuntimeCommandRejectedPayloadRestDirect( RuntimeCommandRejectedPayload left, RuntimeCommandRejectedPayload right, Unit unit ) {
      int result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.CommandId, right.CommandId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Reason, right.Reason );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.TimestampUtc, right.TimestampUtc );
    }

    /// <summary>
    /// ModelHash and SessionId are hashed but not compared.
    /// </summary>
    internal static int HashRuntimeCommandRejectedPayload( IEqualityComparer comparer, RuntimeCommandRejectedPayload value, Unit unit ) {
      // TimestampUtc goes through the caller's comparer, Generation is added as a plain int, and
      // the strings go through HashText.
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.TimestampUtc ) );
      hash = Combine( hash, HashText( value.Reason ) );
      hash = Combine( hash, HashText( value.CommandId ) );
      hash = Combine( hash, HashText( value.Mode ) );
      hash = Combine( hash, value.Generation );
      hash = Combine( hash, HashText( value.ModelHash ) );
      hash = Combine( hash, HashText( value.SessionId ) );
      return hash;
    }

    // RuntimeStateSnapshot

    internal static int HashRuntimeStateSnapshot( IEqualityComparer comparer, RuntimeStateSnapshot value, Unit unit ) {
      // The collections and NextEventTimeMs are hashed through the caller's comparer, so the
      // result depends on it. CurrentTimeMs and ClockMs go through HashLong, and StatusValue and
      // Generation are added directly. SessionId is folded last.
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.TimestampUtc ) );
      hash = Combine( hash, HashFlag( value.IsHomingPhase ) );
      hash = Combine( hash, HashFlag( value.HasActiveDuration ) );
      hash = Combine( hash, HashFlag( value.HasStartableWork ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.IOValues ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.FlowStates ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.CallStates ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.WorkStates ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.NextEventTimeMs ) );
      hash = Combine( hash, HashLong( value.CurrentTimeMs ) );
      hash = Combine( hash, HashLong( value.ClockMs ) );
      hash = Combine( hash, value.StatusValue );
      hash = Combine( hash, HashText( value.StatusName ) );
      hash = Combine( hash, HashText( value.Mode ) );
      hash = Combine( hash, value.Generation );
      hash = Combine( hash, HashText( value.ModelHash ) );
      hash = Combine( hash, HashText( value.SessionId ) );
      return hash;
    }

    /// <summary>
    /// Covers only NextEventTimeMs onward. The caller must have already checked SessionId through CurrentTimeMs.
    /// </summary>
    internal static bool EqualsRuntimeStateSnapshotRestWith( RuntimeStateSnapshot left, RuntimeStateSnapshot right, IEqualityComparer comparer, Unit unit ) {
      // NextEventTimeMs and the four state collections use the caller's comparer, so that comparer
      // decides equality for everything inside them. The flags and TimestampUtc are compared
      // directly. Neither argument is tested for null.
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.NextEventTimeMs, right.NextEventTimeMs )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.WorkStates, right.WorkStates )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.CallStates, right.CallStates )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.FlowStates, right.FlowStates )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.IOValues, right.IOValues )
        && left.HasStartableWork == right.HasStartableWork
        && left.HasActiveDuration == right.HasActiveDuration
        && left.IsHomingPhase == right.IsHomingPhase
        && DateTime.Equals( left.TimestampUtc, right.TimestampUtc );
    }

    internal static bool EqualsRuntimeStateSnapshotWith( RuntimeStateSnapshot left, RuntimeStateSnapshot right, IEqualityComparer comparer, Unit unit ) {
      // A null right yields false. The cheap scalar fields are checked first, and the collection
      // checks in the Rest step run only when all of them match. left is not tested for null.
      return right is not null
        && string.Equals( left.SessionId, right.SessionId )
        && string.Equals( left.ModelHash, right.ModelHash )
        && left.Generation == right.Generation
        && string.Equals( left.Mode, right.Mode )
        && string.Equals( left.StatusName, right.StatusName )
        && left.StatusValue == right.StatusValue
        && left.ClockMs == right.ClockMs
        && left.CurrentTimeMs == right.CurrentTimeMs
        && EqualsRuntimeStateSnapshotRestWith( left, right, comparer, null );
    }

    /// <summary>
    /// Starts at CurrentTimeMs and uses ER semantics, under which NaN equals NaN. The fields before CurrentTimeMs are not
    /// checked here.
    /// </summary>
    internal static bool EqualsRuntimeStateSnapshotRest( RuntimeStateSnapshot left, RuntimeStateSnapshot right, Unit unit ) {
      // Unlike EqualsRuntimeStateSnapshotRestWith, this step checks CurrentTimeMs itself and takes
      // no comparer. Neither argument is tested for null.
      return left.CurrentTimeMs == right.CurrentTimeMs
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.NextEventTimeMs, right.NextEventTimeMs )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.WorkStates, right.WorkStates )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.CallStates, right.CallStates )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.FlowStates, right.FlowStates )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.IOValues, right.IOValues )
        && left.HasStartableWork == right.HasStartableWork
        && left.HasActiveDuration == right.HasActiveDuration
        && left.IsHomingPhase == right.IsHomingPhase
        && DateTime.Equals( left.TimestampUtc, right.TimestampUtc );
    }

    // RuntimeIndexProjection

    internal static int CompareRuntimeIndexProjectionRest( RuntimeIndexProjection left, RuntimeIndexProjection right, Unit unit ) {
      // WorkFlowGuids uses the default generic comparer, so the order matches F# compare.
      IComparer comparer = LanguagePrimitives.GenericComparer;
      int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.WorkFlowGuids, right.WorkFlowGuids );
      if ( result != 0 ) return result;
      // The other four collections use the same default comparer, so all five follow one rule.
      // Each is reached only when every earlier collection tied.
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.CallWorkGuids, right.CallWorkGuids );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.WorkCallGuids, right.WorkCallGuids );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.TokenSourceGuids, right.TokenSourceGuids );
      if ( result != 0 ) return result;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.TokenSinkGuids, right.TokenSinkGuids );
    }

    /// <summary>
    /// Order: SessionId, ModelHash, Generation, Mode, then the structural fields in declared order.
    /// </summary>
    internal static int CompareRuntimeIndexProjection( RuntimeIndexProjection left, RuntimeIndexProjection right, Unit unit ) {
      int result = string.CompareOrdinal( left.SessionId, right.SessionId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ModelHash, right.ModelHash );
      if ( result != 0 ) return result;
      result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      // The two name collections are compared only after the four scalar fields tie. The five GUID
      // collections in the Rest step are compared only after these two tie.
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.WorkNames, right.WorkNames );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.WorkSystemNames, right.WorkSystemNames );
      if ( result != 0 ) return result;
      return CompareRuntimeIndexProjectionRest( left, right, null );
    }

    /// <summary>
    /// Compares the same five collections in the same order as CompareRuntimeIndexProjectionRest,
    /// but each uses the caller's comparer.
    /// </summary>
    internal static int CompareRuntimeIndexProjectionRestWith( IComparer comparer, RuntimeIndexProjection left, RuntimeIndexProjection right, Unit unit ) {
      int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.WorkFlowGuids, right.WorkFlowGuids );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.CallWorkGuids, right.CallWorkGuids );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.WorkCallGuids, right.WorkCallGuids );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.TokenSourceGuids, right.TokenSourceGuids );
      if ( result != 0 ) return result;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.TokenSinkGuids, right.TokenSinkGuids );
    }

    /// <summary>
    /// Has the same fields and order as CompareRuntimeIndexProjection; only the collection comparer
    /// differs. When the caller passes LanguagePrimitives.GenericComparer, both give the same
    /// result.
    /// </summary>
    internal static int CompareRuntimeIndexProjectionWith( IComparer comparer, RuntimeIndexProjection left, RuntimeIndexProjection right, Unit unit ) {
      int result = string.CompareOrdinal( left.SessionId, right.SessionId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ModelHash, right.ModelHash );
      if ( result != 0 ) return result;
      result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.WorkNames, right.WorkNames );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.WorkSystemNames, right.WorkSystemNames );
      if ( result != 0 ) return result;
      return CompareRuntimeIndexProjectionRestWith( comparer, left, right, null );
    }

    /// <summary>
    /// Folds every field, last to first.
    /// </summary>
    internal static int HashRuntimeIndexProjection( IEqualityComparer comparer, RuntimeIndexProjection value, Unit unit ) {
      // Generation is added as a plain int and the strings go through HashText. SessionId is
      // folded last.
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.TokenSinkGuids ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.TokenSourceGuids ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.WorkCallGuids ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.CallWorkGuids ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.WorkFlowGuids ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.WorkSystemNames ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.WorkNames ) );
      hash = Combine( hash, HashText( value.Mode ) );
      hash = Combine( hash, value.Generation );
      hash = Combine( hash, HashText( value.ModelHash ) );
      hash = Combine( hash, HashText( value.SessionId ) );
      return hash;
    }

    /// <summary>
    /// Excludes ModelHash. The overload below includes it.
    /// </summary>
    internal static bool EqualsRuntimeIndexProjectionFieldsWith( RuntimeIndexProjection left, RuntimeIndexProjection right, IEqualityComparer comparer, Unit unit ) {
      // Neither equality method checks SessionId, so projections that differ only in SessionId
      // count as equal under both. Neither argument is tested for null.
      return left.Generation == right.Generation
        && string.Equals( left.Mode, right.Mode )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.WorkNames, right.WorkNames )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.WorkSystemNames, right.WorkSystemNames )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.WorkFlowGuids, right.WorkFlowGuids )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.CallWorkGuids, right.CallWorkGuids )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.WorkCallGuids, right.WorkCallGuids )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.TokenSourceGuids, right.TokenSourceGuids )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.TokenSinkGuids, right.TokenSinkGuids );
    }

    /// <summary>
    /// Includes ModelHash, with ER semantics for the structural fields.
    /// </summary>
    internal static bool EqualsRuntimeIndexProjection( RuntimeIndexProjection left, RuntimeIndexProjection right, Unit unit ) {
      // ModelHash is checked first and the collections last, so the ER checks run only after every
      // scalar field has matched.
      return string.Equals( left.ModelHash, right.ModelHash )
        && left.Generation == right.Generation
        && string.Equals( left.Mode, right.Mode )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.WorkNames, right.WorkNames )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.WorkSystemNames, right.WorkSystemNames )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.WorkFlowGuids, right.WorkFlowGuids )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.CallWorkGuids, right.CallWorkGuids )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.WorkCallGuids, right.WorkCallGuids )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.TokenSourceGuids, right.TokenSourceGuids )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.TokenSinkGuids, right.TokenSinkGuids );
    }

    // RuntimeIOMapMappingProjection

    internal static int CompareRuntimeIOMapMappingProjection( RuntimeIOMapMappingProjection left, RuntimeIOMapMappingProjection right, Unit unit ) {
      // All five fields are strings compared ordinally, with null first. Example: CallId "A1"
      // sorts before "a1" because 'A' has the lower code unit.
      int result = string.CompareOrdinal( left.CallId, right.CallId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.TxWorkId, right.TxWorkId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.RxWorkId, right.RxWorkId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.OutAddress, right.OutAddress );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.InAddress, right.InAddress );
    }

    /// <summary>
    /// Same code as CompareRuntimeIOMapMappingProjection; keep the two in step.
    /// </summary>
    internal static int CompareRuntimeIOMapMappingProjectionDirect( RuntimeIOMapMappingProjection left, RuntimeIOMapMappingProjection right, Unit unit ) {
      int result = string.CompareOrdinal( left.CallId, right.CallId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.TxWorkId, right.TxWorkId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.RxWorkId, right.RxWorkId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.OutAddress, right.OutAddress );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.InAddress, right.InAddress );
    }

    /// <summary>
    /// ApiCallId joins the hash but not the comparison.
    /// </summary>
    internal static int HashRuntimeIOMapMappingProjection( RuntimeIOMapMappingProjection value, Unit unit ) {
      // Every field is a string, so the method takes no comparer, and each null field contributes
      // 0 through HashText. ApiCallId is folded last.
      int hash = 0;
      hash = Combine( hash, HashText( value.InAddress ) );
      hash = Combine( hash, HashText( value.OutAddress ) );
      hash = Combine( hash, HashText( value.RxWorkId ) );
      hash = Combine( hash, HashText( value.TxWorkId ) );
      hash = Combine( hash, HashText( value.CallId ) );
      hash = Combine( hash, HashText( value.ApiCallId ) );
      return hash;
    }

    // RuntimeIOMapProjection

    internal static int CompareRuntimeIOMapProjection( RuntimeIOMapProjection left, RuntimeIOMapProjection right, Unit unit ) {
      // Generation and Mode come first. The three collections use F#'s default generic comparer
      // and are reached only when the fields before them tie.
      int result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.OutAddresses, right.OutAddresses );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.InAddresses, right.InAddresses );
      if ( result != 0 ) return result;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.Mappings, right.Mappings );
    }

    /// <summary>
    /// Uses the same order as CompareRuntimeIOMapProjection, with the caller's comparer for the
    /// three collections. With GenericComparer the two agree.
    /// </summary>
    internal static int CompareRuntimeIOMapProjectionWith( IComparer comparer, RuntimeIOMapProjection left, RuntimeIOMapProjection right, Unit unit ) {
      int result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.OutAddresses, right.OutAddresses );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.InAddresses, right.InAddresses );
      if ( result != 0 ) return result;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.Mappings, right.Mappings );
    }

    /// <summary>
    /// SessionId and ModelHash are hashed even though neither comparison reads them.
    /// </summary>
    internal static int HashRuntimeIOMapProjection( IEqualityComparer comparer, RuntimeIOMapProjection value, Unit unit ) {
      // Mappings is hashed first through the caller's comparer, and Generation is added as a plain
      // int.
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.Mappings ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.InAddresses ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.OutAddresses ) );
      hash = Combine( hash, HashText( value.Mode ) );
      hash = Combine( hash, value.Generation );
      hash = Combine( hash, HashText( value.ModelHash ) );
      hash = Combine( hash, HashText( value.SessionId ) );
      return hash;
    }

    // RuntimeWorkStateChangedPayload

    internal static int CompareRuntimeWorkStateChangedPayloadRest( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, int previous, Unit unit ) {
      // Only a positive previous is returned. Otherwise PreviousStatusValue, NewStatusName,
      // NewStatusValue and ClockMs decide, in that order.
      if ( previous > 0 ) return previous;
      int result = Order( left.PreviousStatusValue, right.PreviousStatusValue );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.NewStatusName, right.NewStatusName );
      if ( result != 0 ) return result;
      result = Order( left.NewStatusValue, right.NewStatusValue );
      if ( result != 0 ) return result;
      return Order( left.ClockMs, right.ClockMs );
    }

    /// <summary>
    /// PreviousStatusName is compared last in this step. A negative result returns at once, and 0 or 1 is passed on
    /// as previous so the Rest step decides.
    /// </summary>
    internal static int CompareRuntimeWorkStateChangedPayload( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, Unit unit ) {
      // SessionId and ModelHash are not compared. The order begins at Generation, then Mode,
      // WorkId and WorkName, with the strings compared ordinally.
      int result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.WorkId, right.WorkId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.WorkName, right.WorkName );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.PreviousStatusName, right.PreviousStatusName );
      // Example: if PreviousStatusName is greater, 1 is passed on and Rest returns 1 without reading PreviousStatusValue.
      if ( result < 0 ) return result;
      return CompareRuntimeWorkStateChangedPayloadRest( left, right, result, null );
    }

    /// <summary>
    /// Same code as CompareRuntimeWorkStateChangedPayloadRest, used by the Direct entry point; keep
    /// them in step.
    /// </summary>
    internal static int CompareRuntimeWorkStateChangedPayloadRestDirect( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = Order( left.PreviousStatusValue, right.PreviousStatusValue );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.NewStatusName, right.NewStatusName );
      if ( result != 0 ) return result;
      result = Order( left.NewStatusValue, right.NewStatusValue );
      if ( result != 0 ) return result;
      return Order( left.ClockMs, right.ClockMs );
    }

    /// <summary>
    /// Takes the same steps as CompareRuntimeWorkStateChangedPayload, including handing on a 0 or
    /// positive PreviousStatusName result. Both give the same result for the same pair.
    /// </summary>
    internal static int CompareRuntimeWorkStateChangedPayloadDirect( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, Unit unit ) {
      int result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.WorkId, right.WorkId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.WorkName, right.WorkName );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.PreviousStatusName, right.PreviousStatusName );
      if ( result < 0 ) return result;
      return CompareRuntimeWorkStateChangedPayloadRestDirect( left, right, result, null );
    }

    /// <summary>
    /// SessionId and ModelHash are hashed but not compared.
    /// </summary>
    internal static int HashRuntimeWorkStateChangedPayload( RuntimeWorkStateChangedPayload value, Unit unit ) {
      // ClockMs goes through HashLong, and the status values and Generation are added as plain
      // ints. SessionId is folded last.
      int hash = 0;
      hash = Combine( hash, HashLong( value.ClockMs ) );
      hash = Combine( hash, value.NewStatusValue );
      hash = Combine( hash, HashText( value.NewStatusName ) );
      hash = Combine( hash, value.PreviousStatusValue );
      hash = Combine( hash, HashText( value.PreviousStatusName ) );
      hash = Combine( hash, HashText( value.WorkName ) );
      hash = Combine( hash, HashText( value.WorkId ) );
      hash = Combine( hash, HashText( value.Mode ) );
      hash = Combine( hash, value.Generation );
      hash = Combine( hash, HashText( value.ModelHash ) );
      hash = Combine( hash, HashText( value.SessionId ) );
      return hash;
    }

    /// <summary>
    /// Omits ModelHash. Use EqualsRuntimeWorkStateChangedPayload when ModelHash must match.
    /// </summary>
    internal static bool EqualsRuntimeWorkStateChangedPayloadFields( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, Unit unit ) {
      // Neither argument is tested for null. SessionId is checked neither here nor in
      // EqualsRuntimeWorkStateChangedPayload.
      return left.Generation == right.Generation
        && string.Equals( left.Mode, right.Mode )
        && string.Equals( left.WorkId, right.WorkId )
        && string.Equals( left.WorkName, right.WorkName )
        && string.Equals( left.PreviousStatusName, right.PreviousStatusName )
        && left.PreviousStatusValue == right.PreviousStatusValue
        && string.Equals( left.NewStatusName, right.NewStatusName )
        && left.NewStatusValue == right.NewStatusValue
        && left.ClockMs == right.ClockMs;
    }

    internal static bool EqualsRuntimeWorkStateChangedPayload( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, Unit unit ) {
      // ModelHash is checked first, and the other nine fields follow in the same order as in the
      // Fields overload.
      return string.Equals( left.ModelHash, right.ModelHash )
        && left.Generation == right.Generation
        && string.Equals( left.Mode, right.Mode )
        && string.Equals( left.WorkId, right.WorkId )
        && string.Equals( left.WorkName, right.WorkName )
        && string.Equals( left.PreviousStatusName, right.PreviousStatusName )
        && left.PreviousStatusValue == right.PreviousStatusValue
        && string.Equals( left.NewStatusName, right.NewStatusName )
        && left.NewStatusValue == right.NewStatusValue
        && left.ClockMs == right.ClockMs;
    }

    // RuntimeCallStateChangedPayload

    internal static int CompareRuntimeCallStateChangedPayloadTail( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, int previous, Unit unit ) {
      // Only a positive previous is returned. Otherwise NewStatusName, NewStatusValue, IsSkipped
      // (false before true) and ClockMs decide.
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.NewStatusName, right.NewStatusName );
      if ( result != 0 ) return result;
      result = Order( left.NewStatusValue, right.NewStatusValue );
      if ( result != 0 ) return result;
      result = Order( left.IsSkipped, right.IsSkipped );
      if ( result != 0 ) return result;
      return Order( left.ClockMs, right.ClockMs );
    }

    /// <summary>
    /// PreviousStatusValue is compared last in this step. A negative result returns, and 0 or 1 moves on to the Tail
    /// step.
    /// </summary>
    internal static int CompareRuntimeCallStateChangedPayloadRest( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      // Example: with equal Mode, previous is 0, so CallId, CallName and PreviousStatusName are
      // compared in turn. Any non-zero string result returns at once.
      int result = string.CompareOrdinal( left.CallId, right.CallId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.CallName, right.CallName );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.PreviousStatusName, right.PreviousStatusName );
      if ( result != 0 ) return result;
      result = Order( left.PreviousStatusValue, right.PreviousStatusValue );
      // Example: left PreviousStatusValue 2 and right 5 gives -1, which returns here. Left 5 and
      // right 2 gives 1, which Tail returns without reading NewStatusName.
      if ( result < 0 ) return result;
      return CompareRuntimeCallStateChangedPayloadTail( left, right, result, null );
    }

    internal static int CompareRuntimeCallStateChangedPayload( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, Unit unit ) {
      // A null right skips all fields. left is read without a test, so it must not be null.
      if ( right is not null ) {
        int result = string.CompareOrdinal( left.SessionId, right.SessionId );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.ModelHash, right.ModelHash );
        if ( result != 0 ) return result;
        result = Order( left.Generation, right.Generation );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.Mode, right.Mode );
        // A positive Mode result passes through Rest and Tail unchanged, because each returns a
        // positive previous result at once.
        if ( result < 0 ) return result;
        return CompareRuntimeCallStateChangedPayloadRest( left, right, result, null );
      }
      // A null right sorts before left.
      return 1;
    }

    /// <summary>
    /// Starts at PreviousStatusValue, because the Direct chain has no earlier step that covers it.
    /// </summary>
    internal static int CompareRuntimeCallStateChangedPayloadTailDirect( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, Unit unit ) {
      // The full tail of the Direct chain, ending at ClockMs; it returns the first non-zero
      // result.
      int result = Order( left.PreviousStatusValue, right.PreviousStatusValue );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.NewStatusName, right.NewStatusName );
      if ( result != 0 ) return result;
      result = Order( left.NewStatusValue, right.NewStatusValue );
      if ( result != 0 ) return result;
      result = Order( left.IsSkipped, right.IsSkipped );
      if ( result != 0 ) return result;
      return Order( left.ClockMs, right.ClockMs );
    }

    /// <summary>
    /// Begins at Mode, so the Direct chain never reads SessionId, ModelHash or Generation. A
    /// positive previous is returned before Mode is compared.
    /// </summary>
    internal static int CompareRuntimeCallStateChangedPayloadRestDirect( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.CallId, right.CallId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.CallName, right.CallName );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.PreviousStatusName, right.PreviousStatusName );
      if ( result != 0 ) return result;
      return CompareRuntimeCallStateChangedPayloadTailDirect( left, right, null );
    }

    /// <summary>
    /// Includes SessionId, ModelHash and Generation. EqualsRuntimeCallStateChangedPayload does not check SessionId or ModelHash, so
    /// only the other direction holds: values that hash differently can still compare equal there.
    /// </summary>
    internal static int HashRuntimeCallStateChangedPayload( RuntimeCallStateChangedPayload value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, HashLong( value.ClockMs ) );
      hash = Combine( hash, HashFlag( value.IsSkipped ) );
      hash = Combine( hash, value.NewStatusValue );
      hash = Combine( hash, HashText( value.NewStatusName ) );
      hash = Combine( hash, value.PreviousStatusValue );
      hash = Combine( hash, HashText( value.PreviousStatusName ) );
      hash = Combine( hash, HashText( value.CallName ) );
      hash = Combine( hash, HashText( value.CallId ) );
      hash = Combine( hash, HashText( value.Mode ) );
      hash = Combine( hash, value.Generation );
      hash = Combine( hash, HashText( value.ModelHash ) );
      hash = Combine( hash, HashText( value.SessionId ) );
      return hash;
    }

    /// <summary>
    /// Starts at Mode, so Generation is skipped here as well as SessionId and ModelHash. Neither
    /// argument is tested for null.
    /// </summary>
    internal static bool EqualsRuntimeCallStateChangedPayloadFields( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, Unit unit ) {
      return string.Equals( left.Mode, right.Mode )
        && string.Equals( left.CallId, right.CallId )
        && string.Equals( left.CallName, right.CallName )
        && string.Equals( left.PreviousStatusName, right.PreviousStatusName )
        && left.PreviousStatusValue == right.PreviousStatusValue
        && string.Equals( left.NewStatusName, right.NewStatusName )
        && left.NewStatusValue == right.NewStatusValue
        && left.IsSkipped == right.IsSkipped
        && left.ClockMs == right.ClockMs;
    }

    /// <summary>
    /// Starts at Generation. SessionId and ModelHash are not checked.
    /// </summary>
    internal static bool EqualsRuntimeCallStateChangedPayload( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, Unit unit ) {
      return left.Generation == right.Generation
        && string.Equals( left.Mode, right.Mode )
        && string.Equals( left.CallId, right.CallId )
        && string.Equals( left.CallName, right.CallName )
        && string.Equals( left.PreviousStatusName, right.PreviousStatusName )
        && left.PreviousStatusValue == right.PreviousStatusValue
        && string.Equals( left.NewStatusName, right.NewStatusName )
        && left.NewStatusValue == right.NewStatusValue
        && left.IsSkipped == right.IsSkipped
        && left.ClockMs == right.ClockMs;
    }

    // RuntimeStatusChangedPayload

    internal static int CompareRuntimeStatusChangedPayloadRest( RuntimeStatusChangedPayload left, RuntimeStatusChangedPayload right, int previous, Unit unit ) {
      // A positive previous returns at once. Otherwise the two previous-status fields decide, then
      // the two new-status fields.
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.PreviousStatusName, right.PreviousStatusName );
      if ( result != 0 ) return result;
      result = Order( left.PreviousStatusValue, right.PreviousStatusValue );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.NewStatusName, right.NewStatusName );
      if ( result != 0 ) return result;
      return Order( left.NewStatusValue, right.NewStatusValue );
    }

    /// <summary>
    /// A null right sorts before left. A positive Mode result is passed on and returned unchanged by
    /// Rest.
    /// </summary>
    internal static int CompareRuntimeStatusChangedPayload( RuntimeStatusChangedPayload left, RuntimeStatusChangedPayload right, Unit unit ) {
      if ( right is not null ) {
        // Example: equal SessionId, ModelHash and Generation with Mode "Auto" against "Manual"
        // gives a negative ordinal result, which returns without reading the status fields.
        int result = string.CompareOrdinal( left.SessionId, right.SessionId );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.ModelHash, right.ModelHash );
        if ( result != 0 ) return result;
        result = Order( left.Generation, right.Generation );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.Mode, right.Mode );
        if ( result < 0 ) return result;
        return CompareRuntimeStatusChangedPayloadRest( left, right, result, null );
      }
      return 1;
    }

    /// <summary>
    /// Repeats Mode itself, because no previous result is passed in.
    /// </summary>
    internal static int CompareRuntimeStatusChangedPayloadRestDirect( RuntimeStatusChangedPayload left, RuntimeStatusChangedPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.PreviousStatusName, right.PreviousStatusName );
      if ( result != 0 ) return result;
      result = Order( left.PreviousStatusValue, right.PreviousStatusValue );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.NewStatusName, right.NewStatusName );
      if ( result != 0 ) return result;
      return Order( left.NewStatusValue, right.NewStatusValue );
    }

    /// <summary>
    /// Takes no comparer. The status values and Generation are added as plain ints, and SessionId
    /// is folded last.
    /// </summary>
    internal static int HashRuntimeStatusChangedPayload( RuntimeStatusChangedPayload value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, value.NewStatusValue );
      hash = Combine( hash, HashText( value.NewStatusName ) );
      hash = Combine( hash, value.PreviousStatusValue );
      hash = Combine( hash, HashText( value.PreviousStatusName ) );
      hash = Combine( hash, HashText( value.Mode ) );
      hash = Combine( hash, value.Generation );
      hash = Combine( hash, HashText( value.ModelHash ) );
      hash = Combine( hash, HashText( value.SessionId ) );
      return hash;
    }

    // RuntimeTokenEventPayload

    internal static int CompareRuntimeTokenEventPayloadRest( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      // Compares WorkId, WorkName, TargetWorkId and TargetWorkName ordinally, then ClockMs as a
      // number, and returns the first non-zero result.
      int result = string.CompareOrdinal( left.WorkId, right.WorkId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.WorkName, right.WorkName );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.TargetWorkId, right.TargetWorkId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.TargetWorkName, right.TargetWorkName );
      if ( result != 0 ) return result;
      return Order( left.ClockMs, right.ClockMs );
    }

    /// <summary>
    /// Order: Mode, KindName, KindValue, TokenValue, then the Rest fields. SessionId, ModelHash and Generation are not compared.
    /// </summary>
    internal static int CompareRuntimeTokenEventPayload( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.KindName, right.KindName );
      if ( result != 0 ) return result;
      // KindValue and TokenValue are numeric, so they go through Order and yield only -1, 0 or 1.
      result = Order( left.KindValue, right.KindValue );
      if ( result != 0 ) return result;
      result = Order( left.TokenValue, right.TokenValue );
      if ( result != 0 ) return result;
      return CompareRuntimeTokenEventPayloadRest( left, right, null );
    }

    /// <summary>
    /// Same code as CompareRuntimeTokenEventPayloadRest; keep both in step.
    /// </summary>
    internal static int CompareRuntimeTokenEventPayloadRestDirect( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.WorkId, right.WorkId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.WorkName, right.WorkName );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.TargetWorkId, right.TargetWorkId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.TargetWorkName, right.TargetWorkName );
      if ( result != 0 ) return result;
      return Order( left.ClockMs, right.ClockMs );
    }

    /// <summary>
    /// Takes the same steps as CompareRuntimeTokenEventPayload and ends in the Direct rest step, so
    /// both return the same value for the same pair.
    /// </summary>
    internal static int CompareRuntimeTokenEventPayloadDirect( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.KindName, right.KindName );
      if ( result != 0 ) return result;
      result = Order( left.KindValue, right.KindValue );
      if ( result != 0 ) return result;
      result = Order( left.TokenValue, right.TokenValue );
      if ( result != 0 ) return result;
      return CompareRuntimeTokenEventPayloadRestDirect( left, right, null );
    }

    /// <summary>
    /// Hashes SessionId, ModelHash and Generation, which the comparisons skip.
    /// </summary>
    internal static int HashRuntimeTokenEventPayload( RuntimeTokenEventPayload value, Unit unit ) {
      // TokenValue, KindValue and Generation are added as plain ints, and ClockMs goes through
      // HashLong.
      int hash = 0;
      hash = Combine( hash, HashLong( value.ClockMs ) );
      hash = Combine( hash, HashText( value.TargetWorkName ) );
      hash = Combine( hash, HashText( value.TargetWorkId ) );
      hash = Combine( hash, HashText( value.WorkName ) );
      hash = Combine( hash, HashText( value.WorkId ) );
      hash = Combine( hash, value.TokenValue );
      hash = Combine( hash, value.KindValue );
      hash = Combine( hash, HashText( value.KindName ) );
      hash = Combine( hash, HashText( value.Mode ) );
      hash = Combine( hash, value.Generation );
      hash = Combine( hash, HashText( value.ModelHash ) );
      hash = Combine( hash, HashText( value.SessionId ) );
      return hash;
    }

    /// <summary>
    /// Skips Generation. The overload below checks it.
    /// </summary>
    internal static bool EqualsRuntimeTokenEventPayloadFields( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      // Neither argument is tested for null. Neither equality method checks SessionId or
      // ModelHash.
      return string.Equals( left.Mode, right.Mode )
        && string.Equals( left.KindName, right.KindName )
        && left.KindValue == right.KindValue
        && left.TokenValue == right.TokenValue
        && string.Equals( left.WorkId, right.WorkId )
        && string.Equals( left.WorkName, right.WorkName )
        && string.Equals( left.TargetWorkId, right.TargetWorkId )
        && string.Equals( left.TargetWorkName, right.TargetWorkName )
        && left.ClockMs == right.ClockMs;
    }

    internal static bool EqualsRuntimeTokenEventPayload( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      // Generation is checked first, and the remaining nine fields follow in the Fields order.
      return left.Generation == right.Generation
        && string.Equals( left.Mode, right.Mode )
        && string.Equals( left.KindName, right.KindName )
        && left.KindValue == right.KindValue
        && left.TokenValue == right.TokenValue
        && string.Equals( left.WorkId, right.WorkId )
        && string.Equals( left.WorkName, right.WorkName )
        && string.Equals( left.TargetWorkId, right.TargetWorkId )
        && string.Equals( left.TargetWorkName, right.TargetWorkName )
        && left.ClockMs == right.ClockMs;
    }

    // RuntimeCallTimeoutPayload

    internal static int CompareRuntimeCallTimeoutPayloadRest( RuntimeCallTimeoutPayload left, RuntimeCallTimeoutPayload right, int previous, Unit unit ) {
      // A positive previous returns at once. Otherwise CallId and CallName are compared ordinally,
      // then TimeoutMs and ClockMs as numbers.
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.CallId, right.CallId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.CallName, right.CallName );
      if ( result != 0 ) return result;
      result = Order( left.TimeoutMs, right.TimeoutMs );
      if ( result != 0 ) return result;
      return Order( left.ClockMs, right.ClockMs );
    }

    /// <summary>
    /// A null right sorts before left. A positive Mode result passes through Rest unchanged.
    /// </summary>
    internal static int CompareRuntimeCallTimeoutPayload( RuntimeCallTimeoutPayload left, RuntimeCallTimeoutPayload right, Unit unit ) {
      if ( right is not null ) {
        // Example: equal SessionId and ModelHash with Generation 3 against 4 gives -1 from Order,
        // which returns before Mode is read.
        int result = string.CompareOrdinal( left.SessionId, right.SessionId );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.ModelHash, right.ModelHash );
        if ( result != 0 ) return result;
        result = Order( left.Generation, right.Generation );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.Mode, right.Mode );
        if ( result < 0 ) return result;
        return CompareRuntimeCallTimeoutPayloadRest( left, right, result, null );
      }
      return 1;
    }

    /// <summary>
    /// Repeats Mode itself, because no previous result is passed in.
    /// </summary>
    internal static int CompareRuntimeCallTimeoutPayloadRestDirect( RuntimeCallTimeoutPayload left, RuntimeCallTimeoutPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.CallId, right.CallId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.CallName, right.CallName );
      if ( result != 0 ) return result;
      result = Order( left.TimeoutMs, right.TimeoutMs );
      if ( result != 0 ) return result;
      return Order( left.ClockMs, right.ClockMs );
    }

    /// <summary>
    /// TimeoutMs and Generation are added as plain ints and ClockMs goes through HashLong.
    /// SessionId is folded last.
    /// </summary>
    internal static int HashRuntimeCallTimeoutPayload( RuntimeCallTimeoutPayload value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, HashLong( value.ClockMs ) );
      hash = Combine( hash, value.TimeoutMs );
      hash = Combine( hash, HashText( value.CallName ) );
      hash = Combine( hash, HashText( value.CallId ) );
      hash = Combine( hash, HashText( value.Mode ) );
      hash = Combine( hash, value.Generation );
      hash = Combine( hash, HashText( value.ModelHash ) );
      hash = Combine( hash, HashText( value.SessionId ) );
      return hash;
    }

    // RuntimeHomingPhaseCompletedPayload

    internal static int CompareRuntimeHomingPhaseCompletedPayload( RuntimeHomingPhaseCompletedPayload left, RuntimeHomingPhaseCompletedPayload right, Unit unit ) {
      // Orders by SessionId, ModelHash, Generation, Mode, then TimestampUtc, which is compared by
      // ticks with Kind ignored.
      int result = string.CompareOrdinal( left.SessionId, right.SessionId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ModelHash, right.ModelHash );
      if ( result != 0 ) return result;
      result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.TimestampUtc, right.TimestampUtc );
    }

    /// <summary>
    /// Same code as CompareRuntimeHomingPhaseCompletedPayload; keep the two in step.
    /// </summary>
    internal static int CompareRuntimeHomingPhaseCompletedPayloadDirect( RuntimeHomingPhaseCompletedPayload left, RuntimeHomingPhaseCompletedPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.SessionId, right.SessionId );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ModelHash, right.ModelHash );
      if ( result != 0 ) return result;
      result = Order( left.Generation, right.Generation );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.Mode, right.Mode );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.TimestampUtc, right.TimestampUtc );
    }

    /// <summary>
    /// The set must exist before any Add, and KnownSources is pointed at it only after all six
    /// names are in. Because the class declares this constructor, it runs at the first access to
    /// any static member and not earlier.
    /// </summary>
    static RecordComparison() {
      // Runs once, before first use of any member. Each flag keeps the result of Add, which is
      // false when that name was already in the set.
      // This set ignores case under ordinal rules, so "PLC" and "plc" count as one entry.
      KnownSourceSet = new HashSet<string>( StringComparer.OrdinalIgnoreCase );
      // The set is empty here, so this Add returns true. A later Add of "Control" in any letter
      // case would return false.
      ControlAdded = KnownSourceSet.Add( "control" );
      VirtualPlantAdded = KnownSourceSet.Add( "virtualplant" );
      MonitoringAdded = KnownSourceSet.Add( "monitoring" );
      PlcAdded = KnownSourceSet.Add( "plc" );
      WebAdded = KnownSourceSet.Add( "web" );
      ResyncAdded = KnownSourceSet.Add( "resync" );
      // KnownSources gets the same object, not a copy, so both fields keep showing the same six
      // names.
      KnownSources = KnownSourceSet;
      // CoreSources is built separately from the set, so changing one does not affect the other.
      CoreSources = new string[] { "control", "virtualplant", "plc", "resync" };
    }
  }
}
