// Stand-in for Opc.Ua.DataTypeIds of the OPC UA .NET stack (not served by the package registry here).
// Only the ids that the OPC UA server uses, with the standard numbers of namespace 0.
namespace Opc.Ua
{
    public static class DataTypeIds
    {
        public static readonly NodeId Boolean = new NodeId(1);
        public static readonly NodeId SByte = new NodeId(2);
        public static readonly NodeId Byte = new NodeId(3);
        public static readonly NodeId Int16 = new NodeId(4);
        public static readonly NodeId UInt16 = new NodeId(5);
        public static readonly NodeId Int32 = new NodeId(6);
        public static readonly NodeId UInt32 = new NodeId(7);
        public static readonly NodeId Int64 = new NodeId(8);
        public static readonly NodeId UInt64 = new NodeId(9);
        public static readonly NodeId Float = new NodeId(10);
        public static readonly NodeId Double = new NodeId(11);
        public static readonly NodeId String = new NodeId(12);
        public static readonly NodeId DateTime = new NodeId(13);
        public static readonly NodeId Guid = new NodeId(14);
        public static readonly NodeId ByteString = new NodeId(15);
        public static readonly NodeId XmlElement = new NodeId(16);
        public static readonly NodeId BaseDataType = new NodeId(24);
    }
}
