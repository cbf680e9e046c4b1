// Stand-in for tabtoy's C# runtime: reads the binary table data that DataObject.Deserialize
// consumes. Little-endian numbers; a field is preceded by its tag (an i32, field type << 16 |
// field index); a string is an i32 byte count and UTF-8 bytes; a struct is an i32 byte count and
// its fields; a file starts with the "TT" mark and an i32 version.
using System;
using System.IO;
using System.Text;

namespace tabtoy
{
    public class DataReader
    {
        private readonly BinaryReader reader;
        private readonly long limit;

        public DataReader(Stream stream)
            : this(stream, stream.Length)
        {
        }

        public DataReader(byte[] data)
            : this(new MemoryStream(data))
        {
        }

        private DataReader(Stream stream, long limit)
        {
            reader = new BinaryReader(stream, Encoding.UTF8);
            this.limit = limit;
        }

        /// <summary>True while bytes of the current struct (or file) remain.</summary>
        public bool IsDataEnd
        {
            get { return reader.BaseStream.Position >= limit; }
        }

        /// <summary>Checks the file mark and returns the format version.</summary>
        public int ReadHeader()
        {
            string mark = Encoding.ASCII.GetString(reader.ReadBytes(2));
            if (mark != "TT") throw new InvalidDataException("tabtoy: bad file mark");
            return reader.ReadInt32();
        }

        /// <summary>The next field tag, or -1 at the end of the current struct.</summary>
        public int ReadTag()
        {
            return IsDataEnd ? -1 : reader.ReadInt32();
        }

        public int ReadInt32() { return reader.ReadInt32(); }
        public long ReadInt64() { return reader.ReadInt64(); }
        public uint ReadUInt32() { return reader.ReadUInt32(); }
        public ulong ReadUInt64() { return reader.ReadUInt64(); }
        public float ReadFloat() { return reader.ReadSingle(); }
        public bool ReadBool() { return reader.ReadBoolean(); }

        public string ReadString()
        {
            int len = reader.ReadInt32();
            return Encoding.UTF8.GetString(reader.ReadBytes(len));
        }

        public T ReadEnum<T>()
        {
            return (T)Enum.ToObject(typeof(T), reader.ReadInt32());
        }

        /// <summary>Reads a length-prefixed struct into a new T through its Deserialize.</summary>
        public T ReadStruct<T>() where T : DataObject, new()
        {
            int len = reader.ReadInt32();
            long end = reader.BaseStream.Position + len;
            T obj = new T();
            obj.Deserialize(new DataReader(reader.BaseStream, end));
            reader.BaseStream.Position = end;
            return obj;
        }
    }
}
