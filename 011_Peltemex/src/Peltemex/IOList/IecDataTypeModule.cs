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
        // Any tag not listed falls back to BOOL instead of failing. A new ValueSpec case added
        // without a line here is typed as BOOL with no error.
        return spec switch
        {
            ValueSpec.BoolValue => IOTagDataType.BOOL,
            ValueSpec.Int8Value => IOTagDataType.SINT,
            ValueSpec.Int16Value => IOTagDataType.INT,
            ValueSpec.Int32Value => IOTagDataType.DINT,
            ValueSpec.Int64Value => IOTagDataType.LINT,
            ValueSpec.UInt8Value => IOTagDataType.USINT,
            ValueSpec.UInt16Value => IOTagDataType.UINT,
            ValueSpec.UInt32Value => IOTagDataType.UDINT,
            ValueSpec.UInt64Value => IOTagDataType.ULINT,
            ValueSpec.Float32Value => IOTagDataType.REAL,
            ValueSpec.Float64Value => IOTagDataType.LREAL,
            ValueSpec.StringValue => IOTagDataType.STRING,
            _ => IOTagDataType.BOOL  // 默认BOOL
        };
    }

    /// <summary>
    /// 转换为字符串表示
    /// </summary>
    public static string toString(IOTagDataType dataType)
    {
        // Each name is the tag spelled as its keyword, so a UDINT spec goes through fromValueSpec
        // and then toString to "UDINT". Unlisted tags give "BOOL", the same fallback fromValueSpec
        // uses.
        return dataType switch
        {
            { IsBOOL: true } => "BOOL",
            { IsSINT: true } => "SINT",
            { IsINT: true } => "INT",
            { IsDINT: true } => "DINT",
            { IsLINT: true } => "LINT",
            { IsUSINT: true } => "USINT",
            { IsUINT: true } => "UINT",
            { IsUDINT: true } => "UDINT",
            { IsULINT: true } => "ULINT",
            { IsREAL: true } => "REAL",
            { IsLREAL: true } => "LREAL",
            { IsSTRING: true } => "STRING",
            _ => "BOOL"
        };
    }
}
