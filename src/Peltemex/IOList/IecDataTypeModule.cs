/*
 * Maps value specifications to IEC tag data types and turns those types into their IEC type names.
 */
using Peltemex.Core;

namespace Peltemex.IOList;

/// <summary>
/// IEC数据类型模块（C#版本）
/// </summary>
public static class IecDataTypeModule
{
    /// <summary>
    /// 从值类型规格获取数据类型
    /// </summary>
    public static IOTagDataType fromValueSpec(ValueSpec spec)
    {
        // Signed 8/16/32/64-bit integers become SINT/INT/DINT/LINT, the unsigned ones take the U
        // prefix (USINT to ULINT), and 32/64-bit floats become REAL/LREAL; any tag not listed
        // falls back to BOOL rather than throwing.
        return spec.Tag switch
        {
            ValueSpec.Tags.BoolValue => IOTagDataType.BOOL,
            ValueSpec.Tags.Int8Value => IOTagDataType.SINT,
            ValueSpec.Tags.Int16Value => IOTagDataType.INT,
            ValueSpec.Tags.Int32Value => IOTagDataType.DINT,
            ValueSpec.Tags.Int64Value => IOTagDataType.LINT,
            ValueSpec.Tags.UInt8Value => IOTagDataType.USINT,
            ValueSpec.Tags.UInt16Value => IOTagDataType.UINT,
            ValueSpec.Tags.UInt32Value => IOTagDataType.UDINT,
            ValueSpec.Tags.UInt64Value => IOTagDataType.ULINT,
            ValueSpec.Tags.Float32Value => IOTagDataType.REAL,
            ValueSpec.Tags.Float64Value => IOTagDataType.LREAL,
            ValueSpec.Tags.StringValue => IOTagDataType.STRING,
            _ => IOTagDataType.BOOL  // 默认BOOL
        };
    }

    /// <summary>
    /// 转换为字符串表示
    /// </summary>
    public static string toString(IOTagDataType dataType)
    {
        // Each case name is returned as written; a tag not listed also yields "BOOL", so an
        // unknown type renders the same as BOOL.
        return dataType.Tag switch
        {
            IOTagDataType.Tags.BOOL => "BOOL",
            IOTagDataType.Tags.SINT => "SINT",
            IOTagDataType.Tags.INT => "INT",
            IOTagDataType.Tags.DINT => "DINT",
            IOTagDataType.Tags.LINT => "LINT",
            IOTagDataType.Tags.USINT => "USINT",
            IOTagDataType.Tags.UINT => "UINT",
            IOTagDataType.Tags.UDINT => "UDINT",
            IOTagDataType.Tags.ULINT => "ULINT",
            IOTagDataType.Tags.REAL => "REAL",
            IOTagDataType.Tags.LREAL => "LREAL",
            IOTagDataType.Tags.STRING => "STRING",
            _ => "BOOL"
        };
    }
}
