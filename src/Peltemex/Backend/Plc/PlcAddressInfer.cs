/*
 * Guesses the value data type of a PLC address string, with rules chosen by vendor. LS addresses
 * are read from the size letter after the area letter. Mitsubishi addresses are read from the
 * device letter. MicrexSx addresses go to infer, which uses an explicit ":TYPE" suffix when
 * present and otherwise looks at a "%" prefix and the number of dots. Unknown vendors and
 * unrecognised forms resolve to Bool.
 */
using System;
using System.Linq;
using Ev2.PLC.Common;
using Microsoft.FSharp.Core;
using static Ev2.PLC.Common.CoreDataTypesModule;

namespace Peltemex.Backend.Plc;

/// <summary>PLC 주소문자열 → 값데이터타입 추정(벤더별).</summary>
[RequireQualifiedAccess]
public static class PlcAddressInfer
{
    // LS 계열은 영역 뒤 크기문자(X/B/W/D/L)로 타입을 정하고, 점(.)이 붙으면 비트 접근이다.
    public static PlcDataType dataType(PlcVendor vendor, string? address)
    {
        // A null address becomes empty text, so each vendor branch falls through to its default of
        // Bool.
        var c = (address ?? "").Trim();
        var upper = c.ToUpperInvariant();

        switch (vendor)
        {
            case var v when v.IsLsXgi || v.IsLsXgk || v.IsLsXgb:
                // With a "%" prefix the size letter is the third character, so "%MW100" gives 'W'
                // and then Int16. Without the prefix it is the second character, so "MD10" gives
                // 'D' and then Int32. Shorter text defaults to 'X', which maps to Bool.
                var ch = upper.StartsWith("%") && upper.Length >= 3 ? upper[2]
                       : upper.Length >= 2 ? upper[1]
                       : 'X';
                // A dot anywhere in the text turns any sized area into a bit access, so "%MW100.3"
                // gives Bool.
                var hasDot = upper.Contains(".");
                switch (ch)
                {
                    case 'B': return hasDot ? PlcDataTypes.Bool : PlcDataTypes.UInt16;
                    case 'D': return hasDot ? PlcDataTypes.Bool : PlcDataTypes.Int32;
                    case 'L': return hasDot ? PlcDataTypes.Bool : PlcDataTypes.Float64;
                    case 'W': return hasDot ? PlcDataTypes.Bool : PlcDataTypes.Int16;
                    default: return PlcDataTypes.Bool;
                }
            case var v when v.IsMitsubishi:
                // An empty address defaults to 'M', which maps to Bool.
                var deviceLetter = upper.Length > 0 ? upper[0] : 'M';
                switch (deviceLetter)
                {
                    case 'D':
                    case 'R':
                    case 'W':
                    case 'Z': return PlcDataTypes.Int16;
                    case 'C':
                    case 'T':
                        // A second letter 'N' selects the word value, so "TN5" gives Int16 while
                        // "TS5" gives Bool.
                        if (upper.Length >= 2 && upper[1] == 'N') { return PlcDataTypes.Int16; }
                        return PlcDataTypes.Bool;
                    default:
                        return PlcDataTypes.Bool;
                }
            case var v when v.IsMicrexSx:
                // Both forms are passed on. The original text is used for the colon and type-name
                // search and for counting dots, and the upper-case copy is used for the "%" test.
                return infer(c, upper);
            default:
                return PlcDataTypes.Bool;
        }
    }

    /// <summary>
    /// Only the first colon counts. Text after it is cut at '*' and then at '[', so "Tag:WORD[4]"
    /// gives "WORD" and then UInt16. Empty or unknown names, as in "x:", map to Bool.
    /// </summary>
    internal static PlcDataType infer(string s, string upper)
    {
        string? typeName = null;
        var colon = s.IndexOf(':');
        if (colon >= 0)
        {
            var rest = s.Substring(colon + 1);
            var star = rest.IndexOf('*');
            if (star >= 0) rest = rest.Substring(0, star);
            var bracket = rest.IndexOf('[');
            if (bracket >= 0) rest = rest.Substring(0, bracket);
            typeName = rest.Trim().ToUpperInvariant();
        }
        // When a colon is present, the type name alone decides the result and the fallbacks below
        // never run.
        if (typeName is not null)
        {
            return typeName switch
            {
                "BOOL" => PlcDataTypes.Bool,
                "SINT" or "INT8" => PlcDataTypes.Int8,
                "BYTE" or "USINT" or "UINT8" => PlcDataTypes.UInt8,
                "INT" or "INT16" => PlcDataTypes.Int16,
                "WORD" or "UINT" or "UINT16" => PlcDataTypes.UInt16,
                "DINT" or "INT32" => PlcDataTypes.Int32,
                "DWORD" or "UDINT" or "UINT32" => PlcDataTypes.UInt32,
                "LINT" or "INT64" => PlcDataTypes.Int64,
                "LWORD" or "ULINT" or "UINT64" => PlcDataTypes.UInt64,
                "REAL" or "FLOAT32" => PlcDataTypes.Float32,
                "LREAL" or "FLOAT64" => PlcDataTypes.Float64,
                _ => PlcDataTypes.Bool,
            };
        }

        if (upper.StartsWith("%"))
        {
            return PlcDataTypes.Bool;
        }
        // Without a type name, "1.2.3" has two dots and gives Bool, while "1.2" or text with no
        // dots gives UInt16.
        var dots = s.Count(y => '.' == y);
        return dots >= 2 ? PlcDataTypes.Bool : PlcDataTypes.UInt16;
    }
}
