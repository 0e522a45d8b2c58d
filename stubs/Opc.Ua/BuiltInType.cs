// Stand-in for Opc.Ua.BuiltInType of the OPC UA .NET stack (not served by the package registry here).
// Only the cases that the OPC UA server uses, with the stack's numbering.
namespace Opc.Ua
{
    public enum BuiltInType
    {
        Null = 0,
        Boolean = 1,
        SByte = 2,
        Byte = 3,
        Int16 = 4,
        UInt16 = 5,
        Int32 = 6,
        UInt32 = 7,
        Int64 = 8,
        UInt64 = 9,
        Float = 10,
        Double = 11,
        String = 12,
        DateTime = 13,
        Guid = 14,
        ByteString = 15,
        XmlElement = 16
    }
}
