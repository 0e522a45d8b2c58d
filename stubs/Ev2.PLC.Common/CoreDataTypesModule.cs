// Stands in for the in-house PLC data-type library Ev2.PLC.Common (not served by any registry):
// the PLC data-type union PlcDataType, its case values PlcDataTypes, and the PlcValue a PLC read
// returns. Only the members that the PLC back end and the simulated adapters in stubs/Plc call.
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Ev2.PLC.Common
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class CoreDataTypesModule
    {
        /// <summary>PLC data type: a field-less union, equal, hashed and ordered by its tag.</summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public sealed class PlcDataType : IEquatable<PlcDataType>, IStructuralEquatable, IComparable<PlcDataType>, IComparable, IStructuralComparable
        {
            private static readonly string[] Names = { "Bool", "Int8", "UInt8", "Int16", "UInt16", "Int32", "UInt32", "Int64", "UInt64", "Float32", "Float64" };

            private readonly int _tag;

            internal PlcDataType(int tag)
            {
                _tag = tag;
            }

            public static PlcDataType Bool { get; } = new PlcDataType(0);
            public static PlcDataType Int8 { get; } = new PlcDataType(1);
            public static PlcDataType UInt8 { get; } = new PlcDataType(2);
            public static PlcDataType Int16 { get; } = new PlcDataType(3);
            public static PlcDataType UInt16 { get; } = new PlcDataType(4);
            public static PlcDataType Int32 { get; } = new PlcDataType(5);
            public static PlcDataType UInt32 { get; } = new PlcDataType(6);
            public static PlcDataType Int64 { get; } = new PlcDataType(7);
            public static PlcDataType UInt64 { get; } = new PlcDataType(8);
            public static PlcDataType Float32 { get; } = new PlcDataType(9);
            public static PlcDataType Float64 { get; } = new PlcDataType(10);

            public int Tag => _tag;

            public bool IsBool => Tag == 0;
            public bool IsInt8 => Tag == 1;
            public bool IsUInt8 => Tag == 2;
            public bool IsInt16 => Tag == 3;
            public bool IsUInt16 => Tag == 4;
            public bool IsInt32 => Tag == 5;
            public bool IsUInt32 => Tag == 6;
            public bool IsInt64 => Tag == 7;
            public bool IsUInt64 => Tag == 8;
            public bool IsFloat32 => Tag == 9;
            public bool IsFloat64 => Tag == 10;

            public override string ToString() => Names[_tag];

            public int CompareTo(PlcDataType obj) => obj is null ? 1 : _tag - obj._tag;

            public int CompareTo(object obj) => CompareTo((PlcDataType)obj);

            public int CompareTo(object obj, IComparer comp) => CompareTo((PlcDataType)obj);

            public int GetHashCode(IEqualityComparer comp) => _tag;

            public override int GetHashCode() => _tag;

            public bool Equals(PlcDataType obj, IEqualityComparer comp) => Equals(obj);

            public bool Equals(object obj, IEqualityComparer comp) => obj is PlcDataType other && Equals(other);

            public bool Equals(PlcDataType obj) => obj is not null && _tag == obj._tag;

            public override bool Equals(object obj) => obj is PlcDataType other && Equals(other);
        }

        /// <summary>A value read from or written to a PLC.</summary>
        [Serializable]
        public sealed class PlcValue
        {
            public PlcValue(object value)
            {
                Value = value;
            }

            public object Value { get; }
        }
    }

    /// <summary>The PlcDataType cases under the names the callers use.</summary>
    public static class PlcDataTypes
    {
        public static CoreDataTypesModule.PlcDataType Bool => CoreDataTypesModule.PlcDataType.Bool;
        public static CoreDataTypesModule.PlcDataType Int8 => CoreDataTypesModule.PlcDataType.Int8;
        public static CoreDataTypesModule.PlcDataType UInt8 => CoreDataTypesModule.PlcDataType.UInt8;
        public static CoreDataTypesModule.PlcDataType Int16 => CoreDataTypesModule.PlcDataType.Int16;
        public static CoreDataTypesModule.PlcDataType UInt16 => CoreDataTypesModule.PlcDataType.UInt16;
        public static CoreDataTypesModule.PlcDataType Int32 => CoreDataTypesModule.PlcDataType.Int32;
        public static CoreDataTypesModule.PlcDataType UInt32 => CoreDataTypesModule.PlcDataType.UInt32;
        public static CoreDataTypesModule.PlcDataType Int64 => CoreDataTypesModule.PlcDataType.Int64;
        public static CoreDataTypesModule.PlcDataType UInt64 => CoreDataTypesModule.PlcDataType.UInt64;
        public static CoreDataTypesModule.PlcDataType Float32 => CoreDataTypesModule.PlcDataType.Float32;
        public static CoreDataTypesModule.PlcDataType Float64 => CoreDataTypesModule.PlcDataType.Float64;
    }
}
