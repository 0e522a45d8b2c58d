using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace Peltemex.Backend.Common {
  /// <summary>
  /// Field-by-field ordering, equality and hashing for the message records, plus the set of
  /// recognised hub sources. Comparisons run lexicographically: the first differing field decides,
  /// and later fields are read only on a tie. Strings use ordinal order, so a null string sorts
  /// before any string and results do not depend on culture.
  /// </summary>
  internal static class RecordComparison {
    /// <summary>
    /// Hidden from debugger variable windows. The same holds for each field below that carries this
    /// attribute.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly IReadOnlySet<string> KnownSources;

    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly HashSet<string> KnownSourceSet;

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

    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static readonly string[] CoreSources;

    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    internal static int InitState;

    private const int HashSeed = -1640531527;

    /// <summary>
    /// Mixes one value into a running hash: seed + value + (hash &lt;&lt; 6) + (hash &gt;&gt; 2).
    /// Example: Combine(0, 5) = -1640531527 + 5 = -1640531522. Combine(4, 1) = -1640531527 + 1 +
    /// 256 + 1 = -1640531269. Overflow wraps silently in the default unchecked context, so large
    /// hashes never throw.
    /// </summary>
    private static int Combine( int hash, int value ) => HashSeed + ( value + ( ( hash << 6 ) + ( hash >> 2 ) ) );

    /// <summary>
    /// A null string hashes to 0. string.GetHashCode is randomised per process on .NET, so no hash
    /// built from it may be stored or sent between processes.
    /// </summary>
    private static int HashText( string value ) => value == null ? 0 : value.GetHashCode();

    /// <summary>
    /// Folds a 64-bit value into 32 bits by XOR of the low and high halves. Example: 1L &lt;&lt; 32
    /// gives 0 ^ 1 = 1. -1L gives -1 ^ -1 = 0, the same as 0L, so the collision is expected.
    /// </summary>
    private static int HashLong( long value ) => (int)value ^ (int)( value >> 32 );

    private static int HashFlag( bool value ) => value ? 1 : 0;

    /// <summary>
    /// Returns -1, 0 or 1 without subtracting, so long.MinValue against 1 still gives -1 instead of
    /// overflowing.
    /// </summary>
    private static int Order( long left, long right ) => ( left > right ? 1 : 0 ) - ( left < right ? 1 : 0 );

    /// <summary>
    /// false sorts before true: Order(false, true) = -1.
    /// </summary>
    private static int Order( bool left, bool right ) => ( left ? 1 : 0 ) - ( right ? 1 : 0 );

    // TagWrite

    internal static int CompareTagWriteRest( TagWrite left, TagWrite right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.s, right.s );
      if ( result != 0 ) return result;
      result = Order( left.t, right.t );
      if ( result != 0 ) return result;
      result = Order( left.u, right.u );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.v, right.v );
    }

    /// <summary>
    /// Orders by r, then s, t, u, v. Returns the first non-zero field result.
    /// </summary>
    internal static int CompareTagWrite( TagWrite left, TagWrite right, Unit unit ) {
      int result = string.CompareOrdinal( left.r, right.r );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.s, right.s );
      if ( result != 0 ) return result;
      result = Order( left.t, right.t );
      if ( result != 0 ) return result;
      result = Order( left.u, right.u );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.v, right.v );
    }

    /// <summary>
    /// Folds fields in reverse order, from v back to q. q is hashed even though neither compare
    /// method reads it, so two writes that compare as 0 can still hash differently.
    /// </summary>
    internal static int HashTagWrite( TagWrite value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, HashText( value.v ) );
      hash = Combine( hash, HashLong( value.u ) );
      hash = Combine( hash, HashLong( value.t ) );
      hash = Combine( hash, HashText( value.s ) );
      hash = Combine( hash, HashText( value.r ) );
      hash = Combine( hash, HashText( value.q ) );
      return hash;
    }

    // PlcConnectionStatus

    internal static int ComparePlcConnectionStatusRest( PlcConnectionStatus left, PlcConnectionStatus right, Unit unit ) {
      int result = string.CompareOrdinal( left.aa, right.aa );
      if ( result != 0 ) return result;
      result = Order( left.ab, right.ab );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ac, right.ac );
      if ( result != 0 ) return result;
      result = Order( left.ad, right.ad );
      if ( result != 0 ) return result;
      // DateTime.Compare looks only at ticks and ignores Kind, so a UTC and a local value with
      // equal ticks compare as 0.
      return DateTime.Compare( left.ae, right.ae );
    }

    /// <summary>
    /// Order: w, x, y, z, then aa, ab, ac, ad, ae through the Rest step.
    /// </summary>
    internal static int ComparePlcConnectionStatus( PlcConnectionStatus left, PlcConnectionStatus right, Unit unit ) {
      int result = string.CompareOrdinal( left.w, right.w );
      if ( result != 0 ) return result;
      // Runs once, before first use of any member. Each flag keeps the result of Add, which is
      // false when that name was already in the set.
      result = string.CompareOrdinal( left.x, right.x );
      // This set ignores case under ordinal rules, so "PLC" and "plc" count as one entry.
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.y, right.y );
      if ( result != 0 ) return result;
      result = Order( left.z, right.z );
      if ( result != 0 ) return result;
      // Passes null for the F# Unit argument, which the callee never reads. The same applies to
      // every later call that passes null this way.
      return ComparePlcConnectionStatusRest( left, right, null );
    }

    /// <summary>
    /// Lists a subset of the registered names: "monitoring" and "web" are registered above but left
    /// out here.
    /// </summary>
    internal static int ComparePlcConnectionStatusRestDirect( PlcConnectionStatus left, PlcConnectionStatus right, Unit unit ) {
      int result = string.CompareOrdinal( left.aa, right.aa );
      if ( result != 0 ) return result;
      result = Order( left.ab, right.ab );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ac, right.ac );
      if ( result != 0 ) return result;
      result = Order( left.ad, right.ad );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.ae, right.ae );
    }

    /// <summary>
    /// Fields are read from right. other is only cast and tested for null: null sorts left after it
    /// (returns 1), and an object of another type makes the cast throw InvalidCastException.
    /// </summary>
    internal static int ComparePlcConnectionStatusObject( PlcConnectionStatus left, object other, PlcConnectionStatus right, Unit unit ) {
      if ( (PlcConnectionStatus)other is not null ) {
        int result = string.CompareOrdinal( left.w, right.w );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.x, right.x );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.y, right.y );
        if ( result != 0 ) return result;
        result = Order( left.z, right.z );
        if ( result != 0 ) return result;
        return ComparePlcConnectionStatusRestDirect( left, right, null );
      }
      return 1;
    }

    /// <summary>
    /// Hashes ae through the supplied comparer and the other fields directly, in reverse field
    /// order. The result depends on that order, so keep it in step with any field that is added.
    /// </summary>
    internal static int HashPlcConnectionStatus( IEqualityComparer comparer, PlcConnectionStatus value, Unit unit ) {
      int hash = 0;
      // The comparer decides how the DateTime hashes. Pass the same comparer that equality uses,
      // or equal values may land in different buckets.
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.ae ) );
      hash = Combine( hash, value.ad );
      hash = Combine( hash, HashText( value.ac ) );
      hash = Combine( hash, HashFlag( value.ab ) );
      hash = Combine( hash, HashText( value.aa ) );
      hash = Combine( hash, value.z );
      hash = Combine( hash, HashText( value.y ) );
      hash = Combine( hash, HashText( value.x ) );
      hash = Combine( hash, HashText( value.w ) );
      return hash;
    }

    /// <summary>
    /// Same as EqualsPlcConnectionStatus but without the null test, so right must not be null.
    /// </summary>
    internal static bool EqualsPlcConnectionStatusFields( PlcConnectionStatus left, PlcConnectionStatus right, Unit unit ) {
      return string.Equals( left.w, right.w )
        && string.Equals( left.x, right.x )
        && string.Equals( left.y, right.y )
        && left.z == right.z
        && string.Equals( left.aa, right.aa )
        && left.ab == right.ab
        && string.Equals( left.ac, right.ac )
        && left.ad == right.ad
        && DateTime.Equals( left.ae, right.ae );
    }

    /// <summary>
    /// A null right is never equal. left is read without a check, so it must not be null.
    /// </summary>
    internal static bool EqualsPlcConnectionStatus( PlcConnectionStatus left, PlcConnectionStatus right, Unit unit ) {
      return right is not null
        && string.Equals( left.w, right.w )
        && string.Equals( left.x, right.x )
        && string.Equals( left.y, right.y )
        && left.z == right.z
        && string.Equals( left.aa, right.aa )
        && left.ab == right.ab
        && string.Equals( left.ac, right.ac )
        && left.ad == right.ad
        && DateTime.Equals( left.ae, right.ae );
    }

    // AbnormalPayload

    internal static int CompareAbnormalPayloadRest( AbnormalPayload left, AbnormalPayload right, Unit unit ) {
      int result = Order( left.ak, right.ak );
      if ( result != 0 ) return result;
      result = Order( left.al, right.al );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.am, right.am );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.an, right.an );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.ao, right.ao );
    }

    /// <summary>
    /// Order: ag, ah, ai, aj, then ak, al, am, an, ao. af is never compared, although it is hashed
    /// and checked in EqualsAbnormalPayload.
    /// </summary>
    internal static int CompareAbnormalPayload( AbnormalPayload left, AbnormalPayload right, Unit unit ) {
      int result = Order( left.ag, right.ag );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ah, right.ah );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ai, right.ai );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.aj, right.aj );
      if ( result != 0 ) return result;
      return CompareAbnormalPayloadRest( left, right, null );
    }

    internal static int CompareAbnormalPayloadRestDirect( AbnormalPayload left, AbnormalPayload right, Unit unit ) {
      int result = Order( left.ak, right.ak );
      if ( result != 0 ) return result;
      result = Order( left.al, right.al );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.am, right.am );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.an, right.an );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.ao, right.ao );
    }

    /// <summary>
    /// A positive previous result is returned unchanged. Otherwise the comparison restarts from ag.
    /// </summary>
    internal static int CompareAbnormalPayloadFrom( AbnormalPayload left, AbnormalPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = Order( left.ag, right.ag );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ah, right.ah );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ai, right.ai );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.aj, right.aj );
      if ( result != 0 ) return result;
      return CompareAbnormalPayloadRestDirect( left, right, null );
    }

    /// <summary>
    /// Includes af, which no compare method reads. Equal ordering therefore does not imply equal
    /// hashes.
    /// </summary>
    internal static int HashAbnormalPayload( IEqualityComparer comparer, AbnormalPayload value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.ao ) );
      hash = Combine( hash, HashText( value.an ) );
      hash = Combine( hash, HashText( value.am ) );
      hash = Combine( hash, HashFlag( value.al ) );
      hash = Combine( hash, value.ak );
      hash = Combine( hash, HashText( value.aj ) );
      hash = Combine( hash, HashText( value.ai ) );
      hash = Combine( hash, HashText( value.ah ) );
      hash = Combine( hash, value.ag );
      hash = Combine( hash, HashText( value.af ) );
      return hash;
    }

    /// <summary>
    /// Checks every field except af. Use EqualsAbnormalPayload when af must match as well.
    /// </summary>
    internal static bool EqualsAbnormalPayloadFields( AbnormalPayload left, AbnormalPayload right, Unit unit ) {
      return left.ag == right.ag
        && string.Equals( left.ah, right.ah )
        && string.Equals( left.ai, right.ai )
        && string.Equals( left.aj, right.aj )
        && left.ak == right.ak
        && left.al == right.al
        && string.Equals( left.am, right.am )
        && string.Equals( left.an, right.an )
        && DateTime.Equals( left.ao, right.ao );
    }

    internal static bool EqualsAbnormalPayload( AbnormalPayload left, AbnormalPayload right, Unit unit ) {
      return string.Equals( left.af, right.af )
        && left.ag == right.ag
        && string.Equals( left.ah, right.ah )
        && string.Equals( left.ai, right.ai )
        && string.Equals( left.aj, right.aj )
        && left.ak == right.ak
        && left.al == right.al
        && string.Equals( left.am, right.am )
        && string.Equals( left.an, right.an )
        && DateTime.Equals( left.ao, right.ao );
    }

    // LearnedDurationPayload

    internal static int CompareLearnedDurationPayloadFrom( LearnedDurationPayload left, LearnedDurationPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.aq, right.aq );
      if ( result != 0 ) return result;
      result = Order( left.ar, right.ar );
      if ( result != 0 ) return result;
      result = Order( left.at, right.at );
      if ( result != 0 ) return result;
      return Order( left.au, right.au );
    }

    internal static int CompareLearnedDurationPayloadFromDirect( LearnedDurationPayload left, LearnedDurationPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.aq, right.aq );
      if ( result != 0 ) return result;
      result = Order( left.ar, right.ar );
      if ( result != 0 ) return result;
      result = Order( left.at, right.at );
      if ( result != 0 ) return result;
      return Order( left.au, right.au );
    }

    // CollectorConnectionConfig

    internal static int CompareCollectorConnectionConfigRest( CollectorConnectionConfig left, CollectorConnectionConfig right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = Order( left.bf, right.bf );
      if ( result != 0 ) return result;
      result = Order( left.bg, right.bg );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.bh, right.bh );
      if ( result != 0 ) return result;
      // bi is ordered with F#'s generic structural comparer, so it follows the same rules as F#
      // compare.
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.bi, right.bi );
    }

    /// <summary>
    /// ba is not compared here; the order starts at bb. be is compared last in this step: a
    /// negative result returns, and 0 or 1 is handed on as previous.
    /// </summary>
    internal static int CompareCollectorConnectionConfigFrom( CollectorConnectionConfig left, CollectorConnectionConfig right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.bb, right.bb );
      if ( result != 0 ) return result;
      result = Order( left.bc, right.bc );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.bd, right.bd );
      if ( result != 0 ) return result;
      result = Order( left.be, right.be );
      // A positive result goes on through Rest, which returns it unchanged because previous > 0.
      if ( result < 0 ) return result;
      return CompareCollectorConnectionConfigRest( left, right, result, null );
    }

    /// <summary>
    /// Compares be itself before the remaining fields and uses the caller's comparer for bi.
    /// </summary>
    internal static int CompareCollectorConnectionConfigRestWith( IComparer comparer, CollectorConnectionConfig left, CollectorConnectionConfig right, Unit unit ) {
      int result = Order( left.be, right.be );
      if ( result != 0 ) return result;
      result = Order( left.bf, right.bf );
      if ( result != 0 ) return result;
      result = Order( left.bg, right.bg );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.bh, right.bh );
      if ( result != 0 ) return result;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.bi, right.bi );
    }

    /// <summary>
    /// Unlike the From overload, this one starts at ba. Its previous check works the same way.
    /// </summary>
    internal static int CompareCollectorConnectionConfigFromWith( IComparer comparer, CollectorConnectionConfig left, CollectorConnectionConfig right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.ba, right.ba );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.bb, right.bb );
      if ( result != 0 ) return result;
      result = Order( left.bc, right.bc );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.bd, right.bd );
      if ( result != 0 ) return result;
      return CompareCollectorConnectionConfigRestWith( comparer, left, right, null );
    }

    /// <summary>
    /// Folds az and ay, which are absent from every comparison, together with the structural hash
    /// of bi under the given comparer.
    /// </summary>
    internal static int HashCollectorConnectionConfig( IEqualityComparer comparer, CollectorConnectionConfig value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.bi ) );
      hash = Combine( hash, HashText( value.bh ) );
      hash = Combine( hash, value.bg );
      hash = Combine( hash, value.bf );
      hash = Combine( hash, HashFlag( value.be ) );
      hash = Combine( hash, HashText( value.bd ) );
      hash = Combine( hash, value.bc );
      hash = Combine( hash, HashText( value.bb ) );
      hash = Combine( hash, HashText( value.ba ) );
      hash = Combine( hash, HashText( value.az ) );
      hash = Combine( hash, HashText( value.ay ) );
      return hash;
    }

    /// <summary>
    /// Leaves out az and compares bi with the caller's comparer.
    /// </summary>
    internal static bool EqualsCollectorConnectionConfigFieldsWith( CollectorConnectionConfig left, CollectorConnectionConfig right, IEqualityComparer comparer, Unit unit ) {
      return string.Equals( left.ba, right.ba )
        && string.Equals( left.bb, right.bb )
        && left.bc == right.bc
        && string.Equals( left.bd, right.bd )
        && left.be == right.be
        && left.bf == right.bf
        && left.bg == right.bg
        && string.Equals( left.bh, right.bh )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.bi, right.bi );
    }

    /// <summary>
    /// ER equality treats NaN inside bi as equal to itself, unlike the comparer-based overload.
    /// </summary>
    internal static bool EqualsCollectorConnectionConfig( CollectorConnectionConfig left, CollectorConnectionConfig right, Unit unit ) {
      return string.Equals( left.az, right.az )
        && string.Equals( left.ba, right.ba )
        && string.Equals( left.bb, right.bb )
        && left.bc == right.bc
        && string.Equals( left.bd, right.bd )
        && left.be == right.be
        && left.bf == right.bf
        && left.bg == right.bg
        && string.Equals( left.bh, right.bh )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.bi, right.bi );
    }

    // RuntimeCommandEnvelope

    internal static int CompareRuntimeCommandEnvelope( RuntimeCommandEnvelope left, RuntimeCommandEnvelope right, Unit unit ) {
      int result = string.CompareOrdinal( left.bo, right.bo );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.bp, right.bp );
      if ( result != 0 ) return result;
      result = Order( left.bq, right.bq );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.br, right.br );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.bs, right.bs );
    }

    internal static int CompareRuntimeCommandEnvelopeDirect( RuntimeCommandEnvelope left, RuntimeCommandEnvelope right, Unit unit ) {
      int result = string.CompareOrdinal( left.bo, right.bo );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.bp, right.bp );
      if ( result != 0 ) return result;
      result = Order( left.bq, right.bq );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.br, right.br );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.bs, right.bs );
    }

    // RuntimeCommandRejectedPayload

    internal static int CompareRuntimeCommandRejectedPayloadRest( RuntimeCommandRejectedPayload left, RuntimeCommandRejectedPayload right, Unit unit ) {
      int result = Order( left.de, right.de );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.df, right.df );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.dg, right.dg );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.dh, right.dh );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.di, right.di );
    }

    internal static int CompareRuntimeCommandRejectedPayloadRestDirect( RuntimeCommandRejectedPayload left, RuntimeCommandRejectedPayload right, Unit unit ) {
      int result = Order( left.de, right.de );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.df, right.df );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.dg, right.dg );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.dh, right.dh );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.di, right.di );
    }

    /// <summary>
    /// dd and dc are hashed but not compared.
    /// </summary>
    internal static int HashRuntimeCommandRejectedPayload( IEqualityComparer comparer, RuntimeCommandRejectedPayload value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.di ) );
      hash = Combine( hash, HashText( value.dh ) );
      hash = Combine( hash, HashText( value.dg ) );
      hash = Combine( hash, HashText( value.df ) );
      hash = Combine( hash, value.de );
      hash = Combine( hash, HashText( value.dd ) );
      hash = Combine( hash, HashText( value.dc ) );
      return hash;
    }

    // RuntimeStateSnapshot

    internal static int HashRuntimeStateSnapshot( IEqualityComparer comparer, RuntimeStateSnapshot value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.eo ) );
      hash = Combine( hash, HashFlag( value.en ) );
      hash = Combine( hash, HashFlag( value.em ) );
      hash = Combine( hash, HashFlag( value.el ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.ek ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.ej ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.ei ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.eh ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.eg ) );
      hash = Combine( hash, HashLong( value.ef ) );
      hash = Combine( hash, HashLong( value.ee ) );
      hash = Combine( hash, value.ed );
      hash = Combine( hash, HashText( value.ec ) );
      hash = Combine( hash, HashText( value.eb ) );
      hash = Combine( hash, value.ea );
      hash = Combine( hash, HashText( value.dz ) );
      hash = Combine( hash, HashText( value.dy ) );
      return hash;
    }

    /// <summary>
    /// Covers only eg onward. The caller must have already checked dy through ef.
    /// </summary>
    internal static bool EqualsRuntimeStateSnapshotRestWith( RuntimeStateSnapshot left, RuntimeStateSnapshot right, IEqualityComparer comparer, Unit unit ) {
      return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.eg, right.eg )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.eh, right.eh )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.ei, right.ei )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.ej, right.ej )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.ek, right.ek )
        && left.el == right.el
        && left.em == right.em
        && left.en == right.en
        && DateTime.Equals( left.eo, right.eo );
    }

    /// <summary>
    /// A null right is never equal. Scalars are checked first so the structural comparisons run
    /// only when those match.
    /// </summary>
    internal static bool EqualsRuntimeStateSnapshotWith( RuntimeStateSnapshot left, RuntimeStateSnapshot right, IEqualityComparer comparer, Unit unit ) {
      return right is not null
        && string.Equals( left.dy, right.dy )
        && string.Equals( left.dz, right.dz )
        && left.ea == right.ea
        && string.Equals( left.eb, right.eb )
        && string.Equals( left.ec, right.ec )
        && left.ed == right.ed
        && left.ee == right.ee
        && left.ef == right.ef
        && EqualsRuntimeStateSnapshotRestWith( left, right, comparer, null );
    }

    /// <summary>
    /// Starts at ef and uses ER semantics, under which NaN equals NaN. The fields before ef are not
    /// checked here.
    /// </summary>
    internal static bool EqualsRuntimeStateSnapshotRest( RuntimeStateSnapshot left, RuntimeStateSnapshot right, Unit unit ) {
      return left.ef == right.ef
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.eg, right.eg )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.eh, right.eh )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.ei, right.ei )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.ej, right.ej )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.ek, right.ek )
        && left.el == right.el
        && left.em == right.em
        && left.en == right.en
        && DateTime.Equals( left.eo, right.eo );
    }

    // RuntimeIndexProjection

    internal static int CompareRuntimeIndexProjectionRest( RuntimeIndexProjection left, RuntimeIndexProjection right, Unit unit ) {
      // ev uses the default generic comparer, so the order matches F# compare.
      IComparer comparer = LanguagePrimitives.GenericComparer;
      int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.ev, right.ev );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.ew, right.ew );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.ey, right.ey );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.ez, right.ez );
      if ( result != 0 ) return result;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.fa, right.fa );
    }

    /// <summary>
    /// Order: er, es, then structural et, eu, ev, ew, ey, ez, fa. ep, eq and ex are not compared.
    /// </summary>
    internal static int CompareRuntimeIndexProjection( RuntimeIndexProjection left, RuntimeIndexProjection right, Unit unit ) {
      int result = Order( left.er, right.er );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.es, right.es );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.et, right.et );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.eu, right.eu );
      if ( result != 0 ) return result;
      return CompareRuntimeIndexProjectionRest( left, right, null );
    }

    /// <summary>
    /// Every structural field goes through the caller's comparer, so a custom IComparer changes the
    /// order of nested values.
    /// </summary>
    internal static int CompareRuntimeIndexProjectionRestWith( IComparer comparer, RuntimeIndexProjection left, RuntimeIndexProjection right, Unit unit ) {
      int result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.ev, right.ev );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.ew, right.ew );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.ey, right.ey );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.ez, right.ez );
      if ( result != 0 ) return result;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.fa, right.fa );
    }

    internal static int CompareRuntimeIndexProjectionWith( IComparer comparer, RuntimeIndexProjection left, RuntimeIndexProjection right, Unit unit ) {
      int result = Order( left.er, right.er );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.es, right.es );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.et, right.et );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.eu, right.eu );
      if ( result != 0 ) return result;
      return CompareRuntimeIndexProjectionRestWith( comparer, left, right, null );
    }

    /// <summary>
    /// Hashes ep and eq, which no comparison reads.
    /// </summary>
    internal static int HashRuntimeIndexProjection( IEqualityComparer comparer, RuntimeIndexProjection value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.fa ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.ez ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.ey ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.ew ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.ev ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.eu ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.et ) );
      hash = Combine( hash, HashText( value.es ) );
      hash = Combine( hash, value.er );
      hash = Combine( hash, HashText( value.eq ) );
      hash = Combine( hash, HashText( value.ep ) );
      return hash;
    }

    /// <summary>
    /// Excludes eq. The overload below includes it.
    /// </summary>
    internal static bool EqualsRuntimeIndexProjectionFieldsWith( RuntimeIndexProjection left, RuntimeIndexProjection right, IEqualityComparer comparer, Unit unit ) {
      return left.er == right.er
        && string.Equals( left.es, right.es )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.et, right.et )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.eu, right.eu )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.ev, right.ev )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.ew, right.ew )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.ey, right.ey )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.ez, right.ez )
        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic( comparer, left.fa, right.fa );
    }

    /// <summary>
    /// Includes eq, with ER semantics for the structural fields.
    /// </summary>
    internal static bool EqualsRuntimeIndexProjection( RuntimeIndexProjection left, RuntimeIndexProjection right, Unit unit ) {
      return string.Equals( left.eq, right.eq )
        && left.er == right.er
        && string.Equals( left.es, right.es )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.et, right.et )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.eu, right.eu )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.ev, right.ev )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.ew, right.ew )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.ey, right.ey )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.ez, right.ez )
        && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic( left.fa, right.fa );
    }

    // RuntimeIOMapMappingProjection

    internal static int CompareRuntimeIOMapMappingProjection( RuntimeIOMapMappingProjection left, RuntimeIOMapMappingProjection right, Unit unit ) {
      int result = string.CompareOrdinal( left.fc, right.fc );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fd, right.fd );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fe, right.fe );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ff, right.ff );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.fg, right.fg );
    }

    internal static int CompareRuntimeIOMapMappingProjectionDirect( RuntimeIOMapMappingProjection left, RuntimeIOMapMappingProjection right, Unit unit ) {
      int result = string.CompareOrdinal( left.fc, right.fc );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fd, right.fd );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fe, right.fe );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ff, right.ff );
      if ( result != 0 ) return result;
      return string.CompareOrdinal( left.fg, right.fg );
    }

    /// <summary>
    /// fb joins the hash but not the comparison.
    /// </summary>
    internal static int HashRuntimeIOMapMappingProjection( RuntimeIOMapMappingProjection value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, HashText( value.fg ) );
      hash = Combine( hash, HashText( value.ff ) );
      hash = Combine( hash, HashText( value.fe ) );
      hash = Combine( hash, HashText( value.fd ) );
      hash = Combine( hash, HashText( value.fc ) );
      hash = Combine( hash, HashText( value.fb ) );
      return hash;
    }

    // RuntimeIOMapProjection

    internal static int CompareRuntimeIOMapProjection( RuntimeIOMapProjection left, RuntimeIOMapProjection right, Unit unit ) {
      int result = Order( left.fj, right.fj );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fk, right.fk );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.fl, right.fl );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.fm, right.fm );
      if ( result != 0 ) return result;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( LanguagePrimitives.GenericComparer, left.fn, right.fn );
    }

    internal static int CompareRuntimeIOMapProjectionWith( IComparer comparer, RuntimeIOMapProjection left, RuntimeIOMapProjection right, Unit unit ) {
      int result = Order( left.fj, right.fj );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fk, right.fk );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.fl, right.fl );
      if ( result != 0 ) return result;
      result = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.fm, right.fm );
      if ( result != 0 ) return result;
      return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic( comparer, left.fn, right.fn );
    }

    /// <summary>
    /// fh and fi are hashed even though neither comparison reads them.
    /// </summary>
    internal static int HashRuntimeIOMapProjection( IEqualityComparer comparer, RuntimeIOMapProjection value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.fn ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.fm ) );
      hash = Combine( hash, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic( comparer, value.fl ) );
      hash = Combine( hash, HashText( value.fk ) );
      hash = Combine( hash, value.fj );
      hash = Combine( hash, HashText( value.fi ) );
      hash = Combine( hash, HashText( value.fh ) );
      return hash;
    }

    // RuntimeWorkStateChangedPayload

    internal static int CompareRuntimeWorkStateChangedPayloadRest( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = Order( left.fv, right.fv );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fw, right.fw );
      if ( result != 0 ) return result;
      result = Order( left.fx, right.fx );
      if ( result != 0 ) return result;
      return Order( left.fy, right.fy );
    }

    /// <summary>
    /// fu is compared last in this step. A negative result returns at once, and 0 or 1 is passed on
    /// as previous so the Rest step decides.
    /// </summary>
    internal static int CompareRuntimeWorkStateChangedPayload( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, Unit unit ) {
      int result = Order( left.fq, right.fq );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fr, right.fr );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fs, right.fs );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ft, right.ft );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fu, right.fu );
      // Example: if fu is greater, 1 is passed on and Rest returns 1 without reading fv.
      if ( result < 0 ) return result;
      return CompareRuntimeWorkStateChangedPayloadRest( left, right, result, null );
    }

    internal static int CompareRuntimeWorkStateChangedPayloadRestDirect( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = Order( left.fv, right.fv );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fw, right.fw );
      if ( result != 0 ) return result;
      result = Order( left.fx, right.fx );
      if ( result != 0 ) return result;
      return Order( left.fy, right.fy );
    }

    internal static int CompareRuntimeWorkStateChangedPayloadDirect( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, Unit unit ) {
      int result = Order( left.fq, right.fq );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fr, right.fr );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fs, right.fs );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ft, right.ft );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.fu, right.fu );
      if ( result < 0 ) return result;
      return CompareRuntimeWorkStateChangedPayloadRestDirect( left, right, result, null );
    }

    /// <summary>
    /// fo and fp are hashed but not compared.
    /// </summary>
    internal static int HashRuntimeWorkStateChangedPayload( RuntimeWorkStateChangedPayload value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, HashLong( value.fy ) );
      hash = Combine( hash, value.fx );
      hash = Combine( hash, HashText( value.fw ) );
      hash = Combine( hash, value.fv );
      hash = Combine( hash, HashText( value.fu ) );
      hash = Combine( hash, HashText( value.ft ) );
      hash = Combine( hash, HashText( value.fs ) );
      hash = Combine( hash, HashText( value.fr ) );
      hash = Combine( hash, value.fq );
      hash = Combine( hash, HashText( value.fp ) );
      hash = Combine( hash, HashText( value.fo ) );
      return hash;
    }

    /// <summary>
    /// Omits fp. Use EqualsRuntimeWorkStateChangedPayload when fp must match.
    /// </summary>
    internal static bool EqualsRuntimeWorkStateChangedPayloadFields( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, Unit unit ) {
      return left.fq == right.fq
        && string.Equals( left.fr, right.fr )
        && string.Equals( left.fs, right.fs )
        && string.Equals( left.ft, right.ft )
        && string.Equals( left.fu, right.fu )
        && left.fv == right.fv
        && string.Equals( left.fw, right.fw )
        && left.fx == right.fx
        && left.fy == right.fy;
    }

    internal static bool EqualsRuntimeWorkStateChangedPayload( RuntimeWorkStateChangedPayload left, RuntimeWorkStateChangedPayload right, Unit unit ) {
      return string.Equals( left.fp, right.fp )
        && left.fq == right.fq
        && string.Equals( left.fr, right.fr )
        && string.Equals( left.fs, right.fs )
        && string.Equals( left.ft, right.ft )
        && string.Equals( left.fu, right.fu )
        && left.fv == right.fv
        && string.Equals( left.fw, right.fw )
        && left.fx == right.fx
        && left.fy == right.fy;
    }

    // RuntimeCallStateChangedPayload

    internal static int CompareRuntimeCallStateChangedPayloadTail( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.gh, right.gh );
      if ( result != 0 ) return result;
      result = Order( left.gi, right.gi );
      if ( result != 0 ) return result;
      result = Order( left.gj, right.gj );
      if ( result != 0 ) return result;
      return Order( left.gk, right.gk );
    }

    /// <summary>
    /// gg is compared last in this step. A negative result returns, and 0 or 1 moves on to the Tail
    /// step.
    /// </summary>
    internal static int CompareRuntimeCallStateChangedPayloadRest( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.gd, right.gd );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ge, right.ge );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.gf, right.gf );
      if ( result != 0 ) return result;
      result = Order( left.gg, right.gg );
      if ( result < 0 ) return result;
      return CompareRuntimeCallStateChangedPayloadTail( left, right, result, null );
    }

    /// <summary>
    /// A null right sorts before any left (returns 1). left must not be null.
    /// </summary>
    internal static int CompareRuntimeCallStateChangedPayload( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, Unit unit ) {
      if ( right is not null ) {
        int result = string.CompareOrdinal( left.fz, right.fz );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.ga, right.ga );
        if ( result != 0 ) return result;
        result = Order( left.gb, right.gb );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.gc, right.gc );
        // A positive gc result passes through Rest and Tail unchanged, because each returns a
        // positive previous result at once.
        if ( result < 0 ) return result;
        return CompareRuntimeCallStateChangedPayloadRest( left, right, result, null );
      }
      return 1;
    }

    /// <summary>
    /// Starts at gg, because the Direct chain has no earlier step that covers it.
    /// </summary>
    internal static int CompareRuntimeCallStateChangedPayloadTailDirect( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, Unit unit ) {
      int result = Order( left.gg, right.gg );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.gh, right.gh );
      if ( result != 0 ) return result;
      result = Order( left.gi, right.gi );
      if ( result != 0 ) return result;
      result = Order( left.gj, right.gj );
      if ( result != 0 ) return result;
      return Order( left.gk, right.gk );
    }

    internal static int CompareRuntimeCallStateChangedPayloadRestDirect( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.gc, right.gc );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.gd, right.gd );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ge, right.ge );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.gf, right.gf );
      if ( result != 0 ) return result;
      return CompareRuntimeCallStateChangedPayloadTailDirect( left, right, null );
    }

    /// <summary>
    /// Includes fz, ga and gb. EqualsRuntimeCallStateChangedPayload does not check fz or ga, so
    /// only the other direction holds: values that hash differently can still compare equal there.
    /// </summary>
    internal static int HashRuntimeCallStateChangedPayload( RuntimeCallStateChangedPayload value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, HashLong( value.gk ) );
      hash = Combine( hash, HashFlag( value.gj ) );
      hash = Combine( hash, value.gi );
      hash = Combine( hash, HashText( value.gh ) );
      hash = Combine( hash, value.gg );
      hash = Combine( hash, HashText( value.gf ) );
      hash = Combine( hash, HashText( value.ge ) );
      hash = Combine( hash, HashText( value.gd ) );
      hash = Combine( hash, HashText( value.gc ) );
      hash = Combine( hash, value.gb );
      hash = Combine( hash, HashText( value.ga ) );
      hash = Combine( hash, HashText( value.fz ) );
      return hash;
    }

    internal static bool EqualsRuntimeCallStateChangedPayloadFields( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, Unit unit ) {
      return string.Equals( left.gc, right.gc )
        && string.Equals( left.gd, right.gd )
        && string.Equals( left.ge, right.ge )
        && string.Equals( left.gf, right.gf )
        && left.gg == right.gg
        && string.Equals( left.gh, right.gh )
        && left.gi == right.gi
        && left.gj == right.gj
        && left.gk == right.gk;
    }

    /// <summary>
    /// Starts at gb. fz and ga are not checked.
    /// </summary>
    internal static bool EqualsRuntimeCallStateChangedPayload( RuntimeCallStateChangedPayload left, RuntimeCallStateChangedPayload right, Unit unit ) {
      return left.gb == right.gb
        && string.Equals( left.gc, right.gc )
        && string.Equals( left.gd, right.gd )
        && string.Equals( left.ge, right.ge )
        && string.Equals( left.gf, right.gf )
        && left.gg == right.gg
        && string.Equals( left.gh, right.gh )
        && left.gi == right.gi
        && left.gj == right.gj
        && left.gk == right.gk;
    }

    // RuntimeStatusChangedPayload

    internal static int CompareRuntimeStatusChangedPayloadRest( RuntimeStatusChangedPayload left, RuntimeStatusChangedPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.gp, right.gp );
      if ( result != 0 ) return result;
      result = Order( left.gq, right.gq );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.gr, right.gr );
      if ( result != 0 ) return result;
      return Order( left.gs, right.gs );
    }

    /// <summary>
    /// A null right sorts before left. A positive go result is passed on and returned unchanged by
    /// Rest.
    /// </summary>
    internal static int CompareRuntimeStatusChangedPayload( RuntimeStatusChangedPayload left, RuntimeStatusChangedPayload right, Unit unit ) {
      if ( right is not null ) {
        int result = string.CompareOrdinal( left.gl, right.gl );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.gm, right.gm );
        if ( result != 0 ) return result;
        result = Order( left.gn, right.gn );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.go, right.go );
        if ( result < 0 ) return result;
        return CompareRuntimeStatusChangedPayloadRest( left, right, result, null );
      }
      return 1;
    }

    /// <summary>
    /// Repeats go itself, because no previous result is passed in.
    /// </summary>
    internal static int CompareRuntimeStatusChangedPayloadRestDirect( RuntimeStatusChangedPayload left, RuntimeStatusChangedPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.go, right.go );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.gp, right.gp );
      if ( result != 0 ) return result;
      result = Order( left.gq, right.gq );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.gr, right.gr );
      if ( result != 0 ) return result;
      return Order( left.gs, right.gs );
    }

    internal static int HashRuntimeStatusChangedPayload( RuntimeStatusChangedPayload value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, value.gs );
      hash = Combine( hash, HashText( value.gr ) );
      hash = Combine( hash, value.gq );
      hash = Combine( hash, HashText( value.gp ) );
      hash = Combine( hash, HashText( value.go ) );
      hash = Combine( hash, value.gn );
      hash = Combine( hash, HashText( value.gm ) );
      hash = Combine( hash, HashText( value.gl ) );
      return hash;
    }

    // RuntimeTokenEventPayload

    internal static int CompareRuntimeTokenEventPayloadRest( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.ha, right.ha );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.hb, right.hb );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.hc, right.hc );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.hd, right.hd );
      if ( result != 0 ) return result;
      return Order( left.he, right.he );
    }

    /// <summary>
    /// Order: gw, gx, gy, gz, then the Rest fields. gt, gu and gv are not compared.
    /// </summary>
    internal static int CompareRuntimeTokenEventPayload( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.gw, right.gw );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.gx, right.gx );
      if ( result != 0 ) return result;
      result = Order( left.gy, right.gy );
      if ( result != 0 ) return result;
      result = Order( left.gz, right.gz );
      if ( result != 0 ) return result;
      return CompareRuntimeTokenEventPayloadRest( left, right, null );
    }

    internal static int CompareRuntimeTokenEventPayloadRestDirect( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.ha, right.ha );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.hb, right.hb );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.hc, right.hc );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.hd, right.hd );
      if ( result != 0 ) return result;
      return Order( left.he, right.he );
    }

    internal static int CompareRuntimeTokenEventPayloadDirect( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.gw, right.gw );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.gx, right.gx );
      if ( result != 0 ) return result;
      result = Order( left.gy, right.gy );
      if ( result != 0 ) return result;
      result = Order( left.gz, right.gz );
      if ( result != 0 ) return result;
      return CompareRuntimeTokenEventPayloadRestDirect( left, right, null );
    }

    /// <summary>
    /// Hashes gt, gu and gv, which the comparisons skip.
    /// </summary>
    internal static int HashRuntimeTokenEventPayload( RuntimeTokenEventPayload value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, HashLong( value.he ) );
      hash = Combine( hash, HashText( value.hd ) );
      hash = Combine( hash, HashText( value.hc ) );
      hash = Combine( hash, HashText( value.hb ) );
      hash = Combine( hash, HashText( value.ha ) );
      hash = Combine( hash, value.gz );
      hash = Combine( hash, value.gy );
      hash = Combine( hash, HashText( value.gx ) );
      hash = Combine( hash, HashText( value.gw ) );
      hash = Combine( hash, value.gv );
      hash = Combine( hash, HashText( value.gu ) );
      hash = Combine( hash, HashText( value.gt ) );
      return hash;
    }

    /// <summary>
    /// Skips gv. The overload below checks it.
    /// </summary>
    internal static bool EqualsRuntimeTokenEventPayloadFields( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      return string.Equals( left.gw, right.gw )
        && string.Equals( left.gx, right.gx )
        && left.gy == right.gy
        && left.gz == right.gz
        && string.Equals( left.ha, right.ha )
        && string.Equals( left.hb, right.hb )
        && string.Equals( left.hc, right.hc )
        && string.Equals( left.hd, right.hd )
        && left.he == right.he;
    }

    internal static bool EqualsRuntimeTokenEventPayload( RuntimeTokenEventPayload left, RuntimeTokenEventPayload right, Unit unit ) {
      return left.gv == right.gv
        && string.Equals( left.gw, right.gw )
        && string.Equals( left.gx, right.gx )
        && left.gy == right.gy
        && left.gz == right.gz
        && string.Equals( left.ha, right.ha )
        && string.Equals( left.hb, right.hb )
        && string.Equals( left.hc, right.hc )
        && string.Equals( left.hd, right.hd )
        && left.he == right.he;
    }

    // RuntimeCallTimeoutPayload

    internal static int CompareRuntimeCallTimeoutPayloadRest( RuntimeCallTimeoutPayload left, RuntimeCallTimeoutPayload right, int previous, Unit unit ) {
      if ( previous > 0 ) return previous;
      int result = string.CompareOrdinal( left.hj, right.hj );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.hk, right.hk );
      if ( result != 0 ) return result;
      result = Order( left.hl, right.hl );
      if ( result != 0 ) return result;
      return Order( left.hm, right.hm );
    }

    /// <summary>
    /// A null right sorts before left. A positive hi result passes through Rest unchanged.
    /// </summary>
    internal static int CompareRuntimeCallTimeoutPayload( RuntimeCallTimeoutPayload left, RuntimeCallTimeoutPayload right, Unit unit ) {
      if ( right is not null ) {
        int result = string.CompareOrdinal( left.hf, right.hf );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.hg, right.hg );
        if ( result != 0 ) return result;
        result = Order( left.hh, right.hh );
        if ( result != 0 ) return result;
        result = string.CompareOrdinal( left.hi, right.hi );
        if ( result < 0 ) return result;
        return CompareRuntimeCallTimeoutPayloadRest( left, right, result, null );
      }
      return 1;
    }

    /// <summary>
    /// Repeats hi itself, because no previous result is passed in.
    /// </summary>
    internal static int CompareRuntimeCallTimeoutPayloadRestDirect( RuntimeCallTimeoutPayload left, RuntimeCallTimeoutPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.hi, right.hi );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.hj, right.hj );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.hk, right.hk );
      if ( result != 0 ) return result;
      result = Order( left.hl, right.hl );
      if ( result != 0 ) return result;
      return Order( left.hm, right.hm );
    }

    internal static int HashRuntimeCallTimeoutPayload( RuntimeCallTimeoutPayload value, Unit unit ) {
      int hash = 0;
      hash = Combine( hash, HashLong( value.hm ) );
      hash = Combine( hash, value.hl );
      hash = Combine( hash, HashText( value.hk ) );
      hash = Combine( hash, HashText( value.hj ) );
      hash = Combine( hash, HashText( value.hi ) );
      hash = Combine( hash, value.hh );
      hash = Combine( hash, HashText( value.hg ) );
      hash = Combine( hash, HashText( value.hf ) );
      return hash;
    }

    // RuntimeHomingPhaseCompletedPayload

    internal static int CompareRuntimeHomingPhaseCompletedPayload( RuntimeHomingPhaseCompletedPayload left, RuntimeHomingPhaseCompletedPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.hn, right.hn );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ho, right.ho );
      if ( result != 0 ) return result;
      result = Order( left.hp, right.hp );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.hq, right.hq );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.hr, right.hr );
    }

    internal static int CompareRuntimeHomingPhaseCompletedPayloadDirect( RuntimeHomingPhaseCompletedPayload left, RuntimeHomingPhaseCompletedPayload right, Unit unit ) {
      int result = string.CompareOrdinal( left.hn, right.hn );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.ho, right.ho );
      if ( result != 0 ) return result;
      result = Order( left.hp, right.hp );
      if ( result != 0 ) return result;
      result = string.CompareOrdinal( left.hq, right.hq );
      if ( result != 0 ) return result;
      return DateTime.Compare( left.hr, right.hr );
    }

    static RecordComparison() {
      KnownSourceSet = new HashSet<string>( StringComparer.OrdinalIgnoreCase );
      ControlAdded = HubSource.lu.Add( "control" );
      VirtualPlantAdded = HubSource.lu.Add( "virtualplant" );
      MonitoringAdded = HubSource.lu.Add( "monitoring" );
      PlcAdded = HubSource.lu.Add( "plc" );
      WebAdded = HubSource.lu.Add( "web" );
      ResyncAdded = HubSource.lu.Add( "resync" );
      KnownSources = HubSource.lu;
      CoreSources = new string[] { "control", "virtualplant", "plc", "resync" };
    }
  }
}
