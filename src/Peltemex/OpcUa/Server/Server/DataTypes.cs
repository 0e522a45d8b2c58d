/*
 * Translates OPC UA built-in types into data type node IDs, zero values and checked conversions of
 * incoming values. defaultValue is the hub: its result gives both a node's initial value and the
 * CLR type that coerceNonNull converts to. A built-in type with no case there therefore cannot be
 * coerced. tryCoerce rejects null and turns any conversion exception into an Error carrying the
 * exception's message.
 */
using System;
using System.Globalization;
using Microsoft.FSharp.Core;
using Opc.Ua;

namespace Peltemex.OpcUa.Server.Server
{
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  internal static partial class DataTypes
  {
    /// <summary>
    /// Built-in types outside the listed cases, such as Variant or LocalizedText, fall back to
    /// BaseDataType instead of failing.
    /// </summary>
    internal static NodeId ofBuiltIn(BuiltInType t)
    {
      switch (t)
      {
        case BuiltInType.Boolean:
          return DataTypeIds.Boolean;
        case BuiltInType.SByte:
          return DataTypeIds.SByte;
        case BuiltInType.Byte:
          return DataTypeIds.Byte;
        case BuiltInType.Int16:
          return DataTypeIds.Int16;
        case BuiltInType.UInt16:
          return DataTypeIds.UInt16;
        case BuiltInType.Int32:
          return DataTypeIds.Int32;
        case BuiltInType.UInt32:
          return DataTypeIds.UInt32;
        case BuiltInType.Int64:
          return DataTypeIds.Int64;
        case BuiltInType.UInt64:
          return DataTypeIds.UInt64;
        case BuiltInType.Float:
          return DataTypeIds.Float;
        case BuiltInType.Double:
          return DataTypeIds.Double;
        case BuiltInType.String:
          return DataTypeIds.String;
        case BuiltInType.DateTime:
          return DataTypeIds.DateTime;
        case BuiltInType.Guid:
          return DataTypeIds.Guid;
        case BuiltInType.ByteString:
          return DataTypeIds.ByteString;
        // XmlElement has a node ID here but no case in defaultValue, so tryCoerce reports it as an
        // unsupported built-in type.
        case BuiltInType.XmlElement:
          return DataTypeIds.XmlElement;
        default:
          return DataTypeIds.BaseDataType;
      }
    }

    /// <summary>
    /// Each zero is boxed as its exact CLR type, for example (short)0 rather than 0, because
    /// coerceNonNull uses that runtime type as its conversion target. Types with no case give null,
    /// and ByteString gets a new empty array on every call.
    /// </summary>
    internal static object defaultValue(BuiltInType t)
    {
      switch (t)
      {
        case BuiltInType.Boolean:
          return false;
        case BuiltInType.SByte:
          return (sbyte)0;
        case BuiltInType.Byte:
          return (byte)0;
        case BuiltInType.Int16:
          return (short)0;
        case BuiltInType.UInt16:
          return (ushort)0;
        case BuiltInType.Int32:
          return 0;
        case BuiltInType.UInt32:
          return 0U;
        case BuiltInType.Int64:
          return 0L;
        case BuiltInType.UInt64:
          return 0UL;
        case BuiltInType.Float:
          return 0f;
        case BuiltInType.Double:
          return 0.0;
        case BuiltInType.String:
          return "";
        case BuiltInType.DateTime:
          return DateTime.MinValue;
        case BuiltInType.Guid:
          return Guid.Empty;
        case BuiltInType.ByteString:
          return new byte[0];
        default:
          return null;
      }
    }

    [CompilationArgumentCounts(new int[] { 1, 1 })]
    internal static FSharpResult<object, string> tryCoerce(BuiltInType target, object value)
    {
      // The invariant culture makes string parsing independent of the machine locale; the text 1.5
      // becomes 1.5 for a Double on any machine.
      CultureInfo invariantCulture = CultureInfo.InvariantCulture;
      FSharpResult<object, string> result;
      try
      {
        bool flag = value == null;
        if (flag)
        {
          result = FSharpResult<object, string>.NewError("null is not valid for a scalar value");
        }
        else
        {
          result = coerceNonNull(target, value, invariantCulture, null);
        }
      }
      catch (Exception ex)
      {
        // FormatException, InvalidCastException and OverflowException all land here. Example: Byte
        // from 300 overflows and yields an Error with that message instead of throwing.
        result = FSharpResult<object, string>.NewError(ex.Message);
      }
      return result;
    }

    /// <summary>
    /// Converts a non-null value to the CLR type of the built-in type (the type of its defaultValue),
    /// reading strings with the given culture. Conversion failures throw; tryCoerce turns them into Error.
    /// </summary>
    internal static FSharpResult<object, string> coerceNonNull(BuiltInType target, object value, CultureInfo culture, Unit _arg)
    {
      object zero = defaultValue(target);
      if (zero == null)
      {
        return FSharpResult<object, string>.NewError("unsupported built-in type " + target);
      }
      // A Guid from text goes through Guid.Parse, because Convert.ChangeType cannot produce a
      // Guid, and any non-string value for a Guid target fails. For ByteString, a byte array
      // passes through unchanged and anything else fails. Example: Int32 from the string 42 gives
      // Ok with a boxed 42.
      return FSharpResult<object, string>.NewOk(zero is Guid && value is string text ? Guid.Parse(text) : Convert.ChangeType(value, zero.GetType(), culture));
    }
  }
}
