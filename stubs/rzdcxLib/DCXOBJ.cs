// Stand-in for rzdcxLib's DICOM object (DCXOBJ), element (DCXELM) and UID maker (DCXUIDClass):
// a DICOM Part 10 codec for explicit and implicit VR little endian, sequences and encapsulated
// pixel data. See Application.cs.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace rzdcxLib
{
    [ComImport, Guid("6C5E5B7A-3D0C-4C55-9E43-7E2D1A1A0002"), CoClass(typeof(DCXOBJClass))]
    public interface DCXOBJ
    {
        void openFile(string path);
        void saveFile(string path);
        DCXELM getElementByTag(int tag);
        void insertElement(DCXELM elm);
        void removeElementByTag(int tag);
        IList<DCXELMClass> Elements { get; }
        string TransferSyntax { get; set; }
        byte[] EncodeDataset(string transferSyntaxUID);
        void SetString(int tag, string value);
    }

    [ComImport, Guid("6C5E5B7A-3D0C-4C55-9E43-7E2D1A1A0003"), CoClass(typeof(DCXELMClass))]
    public interface DCXELM
    {
        int Tag { get; }
        string VR { get; set; }
        string Value { get; set; }
        byte[] RawValue { get; set; }
        List<byte[]> Fragments { get; set; }
        List<DCXOBJClass> Items { get; set; }
        void Init(int tag);
    }

    /// <summary>Well-known transfer syntax UIDs.</summary>
    public static class DCXTransferSyntax
    {
        public const string ImplicitLittleEndian = "1.2.840.10008.1.2";
        public const string ExplicitLittleEndian = "1.2.840.10008.1.2.1";
        public const string DeflatedExplicitLittleEndian = "1.2.840.10008.1.2.1.99";
        public const string ExplicitBigEndian = "1.2.840.10008.1.2.2";
    }

    /// <summary>
    /// One element. Text values keep the bytes read from a file and are decoded on request with the
    /// character set of the data set that holds the element (ISO_IR 192 = UTF-8, else Latin-1);
    /// text set through Value is encoded the same way when the data set is written.
    /// </summary>
    public class DCXELMClass : DCXELM
    {
        int _Tag;
        string _VR;
        byte[] _Raw;
        string _Text;
        internal DCXOBJClass Owner;

        public DCXELMClass() { }
        public DCXELMClass(int tag) { Init(tag); }

        public void Init(int tag)
        {
            _Tag = tag;
            _VR = null;
            _Raw = null;
            _Text = null;
            Items = null;
            Fragments = null;
        }

        public int Tag { get { return _Tag; } set { _Tag = value; } }

        public string VR
        {
            get
            {
                if (!string.IsNullOrEmpty(_VR)) return _VR;
                if (Items != null) return "SQ";
                if (Fragments != null) return "OB";
                return DCXDictionary.GetVR(_Tag);
            }
            set { _VR = value; }
        }

        /// <summary>Encapsulated pixel data items, the first being the offset table.</summary>
        public List<byte[]> Fragments { get; set; }

        /// <summary>Sequence items.</summary>
        public List<DCXOBJClass> Items { get; set; }

        /// <summary>The value bytes (little endian, without padding for text).</summary>
        public byte[] RawValue
        {
            get
            {
                if (_Text != null) return Charset().GetBytes(_Text);
                return _Raw ?? new byte[0];
            }
            set { _Raw = value; _Text = null; }
        }

        public string Value
        {
            get
            {
                string vr = VR;
                if (vr == "SQ" || Fragments != null) return "";
                if (DCXDictionary.IsText(vr))
                {
                    if (_Text != null) return _Text;
                    return Decode(DCXDictionary.UsesCharset(vr) ? Charset() : DCXOBJClass.Latin1);
                }
                return DCXCodec.BinaryToText(vr, _Raw ?? new byte[0]);
            }
            set
            {
                string vr = VR;
                if (DCXDictionary.IsText(vr))
                {
                    _Text = value ?? "";
                    _Raw = null;
                }
                else
                {
                    _Raw = DCXCodec.TextToBinary(vr, value ?? "");
                    _Text = null;
                }
            }
        }

        /// <summary>The value bytes decoded with the given encoding, padding removed.</summary>
        internal string Decode(Encoding enc)
        {
            if (_Text != null) return _Text;
            return enc.GetString(_Raw ?? new byte[0]).TrimEnd(' ', '\0');
        }

        /// <summary>The bytes to write, for a data set whose character set is enc.</summary>
        internal byte[] GetBytes(Encoding enc)
        {
            if (_Text != null) return (DCXDictionary.UsesCharset(VR) ? enc : DCXOBJClass.Latin1).GetBytes(_Text);
            return _Raw ?? new byte[0];
        }

        Encoding Charset()
        {
            return Owner != null ? Owner.Charset() : DCXOBJClass.Latin1;
        }
    }

    /// <summary>
    /// A data set, read from and written to DICOM Part 10 files or bare data sets. The file meta
    /// group is made by saveFile (group 0002 elements inserted by the caller are added to it).
    /// </summary>
    public class DCXOBJClass : DCXOBJ
    {
        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        const string ImplementationClassUID = "2.25.305113957853139532185958339516305463811";
        const string ImplementationVersionName = "RZDCX_STANDIN";

        SortedList<uint, DCXELMClass> _Elements = new SortedList<uint, DCXELMClass>();
        internal DCXOBJClass Parent;

        public DCXOBJClass()
        {
            TransferSyntax = DCXTransferSyntax.ExplicitLittleEndian;
        }

        /// <summary>The transfer syntax read from the file, and used by saveFile.</summary>
        public string TransferSyntax { get; set; }

        /// <summary>The elements sorted by tag (a copy; change them through insertElement).</summary>
        public IList<DCXELMClass> Elements
        {
            get { return _Elements.Values.ToList().AsReadOnly(); }
        }

        /// <summary>Reads a Part 10 file; on failure the object keeps what it held.</summary>
        public void openFile(string path)
        {
            byte[] data;
            try
            {
                data = File.ReadAllBytes(path);
            }
            catch (System.Exception ex)
            {
                throw new COMException("Can not read file " + path + ": " + ex.Message);
            }
            if (data.Length < 132 || data[128] != 'D' || data[129] != 'I' || data[130] != 'C' || data[131] != 'M')
                throw new COMException("Not a DICOM Part 10 file: " + path);
            // The file meta group gives the transfer syntax; the object holds the data set only.
            DCXOBJClass read = new DCXOBJClass();
            DCXReader meta = new DCXReader(data, 132, true);
            meta.ReadMeta(read);
            DCXElementText(read, 0x00020010, out string ts);
            read = new DCXOBJClass();
            if (ts == "") ts = DCXTransferSyntax.ExplicitLittleEndian;
            DCXReader reader = new DCXReader(data, meta.Position, IsExplicit(ts));
            reader.ReadDataset(read, data.Length, false);
            _Elements = read._Elements;
            foreach (DCXELMClass e in _Elements.Values) e.Owner = this;
            TransferSyntax = ts;
        }

        /// <summary>Writes a Part 10 file: preamble, "DICM", file meta group and the data set.</summary>
        public void saveFile(string path)
        {
            try
            {
                string ts = string.IsNullOrEmpty(TransferSyntax) ? DCXTransferSyntax.ExplicitLittleEndian : TransferSyntax;
                DCXOBJClass meta = new DCXOBJClass();
                foreach (DCXELMClass e in _Elements.Values)
                    if ((e.Tag >> 16) == 0x0002) meta.insertElement(e);
                DCXELMClass version = new DCXELMClass(0x00020001);
                version.RawValue = new byte[] { 0, 1 };
                meta.insertElement(version);
                meta.SetString(0x00020002, DCXElementText(this, 0x00080016, out string sopClass));
                meta.SetString(0x00020003, DCXElementText(this, 0x00080018, out string sopInstance));
                meta.SetString(0x00020010, ts);
                meta.SetString(0x00020012, ImplementationClassUID);
                meta.SetString(0x00020013, ImplementationVersionName);
                byte[] metaBytes = DCXWriter.Encode(meta, true, Latin1, false);
                byte[] dataset = EncodeDataset(ts);
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(new byte[128], 0, 128);
                    fs.Write(Encoding.ASCII.GetBytes("DICM"), 0, 4);
                    byte[] groupLength = { 0x02, 0x00, 0x00, 0x00, (byte)'U', (byte)'L', 4, 0,
                        (byte)metaBytes.Length, (byte)(metaBytes.Length >> 8), (byte)(metaBytes.Length >> 16), (byte)(metaBytes.Length >> 24) };
                    fs.Write(groupLength, 0, groupLength.Length);
                    fs.Write(metaBytes, 0, metaBytes.Length);
                    fs.Write(dataset, 0, dataset.Length);
                }
            }
            catch (COMException) { throw; }
            catch (System.Exception ex)
            {
                throw new COMException("Can not save file " + path + ": " + ex.Message);
            }
        }

        public DCXELM getElementByTag(int tag)
        {
            DCXELMClass e;
            if (!_Elements.TryGetValue((uint)tag, out e))
                throw new COMException("Element " + tag.ToString("X8") + " not found");
            return e;
        }

        /// <summary>Adds the element, replacing one of the same tag.</summary>
        public void insertElement(DCXELM elm)
        {
            DCXELMClass e = elm as DCXELMClass;
            if (e == null) throw new COMException("Not a DCXELMClass element");
            e.Owner = this;
            if (e.Items != null)
                foreach (DCXOBJClass item in e.Items) item.Parent = this;
            _Elements[(uint)e.Tag] = e;
        }

        public void removeElementByTag(int tag)
        {
            _Elements.Remove((uint)tag);
        }

        /// <summary>Inserts a new element with the tag's dictionary VR and the value.</summary>
        public void SetString(int tag, string value)
        {
            DCXELMClass e = new DCXELMClass(tag);
            e.Value = value;
            insertElement(e);
        }

        /// <summary>
        /// The data set without preamble and file meta (group 0002 is left out), in the given
        /// transfer syntax. A command group 0000 gets its group length.
        /// </summary>
        public byte[] EncodeDataset(string transferSyntaxUID)
        {
            return DCXWriter.Encode(this, IsExplicit(transferSyntaxUID), Charset(), true);
        }

        /// <summary>A bare data set (e.g. a network message's) in the given transfer syntax.</summary>
        public static DCXOBJClass DecodeDataset(byte[] data, string transferSyntaxUID)
        {
            DCXOBJClass obj = new DCXOBJClass();
            obj.TransferSyntax = transferSyntaxUID;
            new DCXReader(data, 0, IsExplicit(transferSyntaxUID)).ReadDataset(obj, data.Length, false);
            return obj;
        }

        /// <summary>The character set of this data set, or the one it is nested in.</summary>
        internal Encoding Charset()
        {
            DCXELMClass e;
            if (_Elements.TryGetValue(0x00080005, out e))
                return e.Decode(Latin1).Contains("192") ? Encoding.UTF8 : Latin1;
            return Parent != null ? Parent.Charset() : Latin1;
        }

        internal void Add(DCXELMClass e)
        {
            e.Owner = this;
            _Elements[(uint)e.Tag] = e;
        }

        internal static bool IsExplicit(string ts)
        {
            if (ts == DCXTransferSyntax.ImplicitLittleEndian) return false;
            if (ts == DCXTransferSyntax.ExplicitBigEndian || ts == DCXTransferSyntax.DeflatedExplicitLittleEndian)
                throw new COMException("Transfer syntax " + ts + " is not supported");
            return true;
        }

        static string DCXElementText(DCXOBJClass obj, int tag, out string text)
        {
            DCXELMClass e;
            text = obj._Elements.TryGetValue((uint)tag, out e) ? e.Decode(Latin1) : "";
            return text;
        }
    }

    /// <summary>Reads little endian data sets.</summary>
    class DCXReader
    {
        const uint Undefined = 0xFFFFFFFF;
        const int Item = unchecked((int)0xFFFEE000);
        const int ItemDelimitation = unchecked((int)0xFFFEE00D);
        const int SequenceDelimitation = unchecked((int)0xFFFEE0DD);

        readonly byte[] _Data;
        int _Pos;
        bool _Explicit;

        public DCXReader(byte[] data, int pos, bool explicitVR)
        {
            _Data = data;
            _Pos = pos;
            _Explicit = explicitVR;
        }

        public int Position { get { return _Pos; } }

        /// <summary>Reads the explicit VR file meta elements (group 0002).</summary>
        public void ReadMeta(DCXOBJClass obj)
        {
            while (_Pos + 2 <= _Data.Length && U16(_Pos) == 0x0002)
            {
                if (!ReadElement(obj, out _)) throw Truncated();
            }
        }

        /// <summary>Reads elements up to end, or up to an item delimitation when inItem.</summary>
        public void ReadDataset(DCXOBJClass obj, int end, bool inItem)
        {
            while (_Pos < end)
            {
                if (ReadElement(obj, out bool delimiter)) continue;
                if (delimiter && inItem) return;
                throw new COMException("Unexpected delimitation item at " + _Pos);
            }
            if (inItem) throw Truncated();
        }

        // False when an item delimitation was read instead of an element.
        bool ReadElement(DCXOBJClass obj, out bool delimiter)
        {
            delimiter = false;
            Need(8);
            int tag = (U16(_Pos) << 16) | U16(_Pos + 2);
            _Pos += 4;
            if (tag == ItemDelimitation)
            {
                _Pos += 4;
                delimiter = true;
                return false;
            }
            if (((uint)tag >> 16) == 0xFFFE) throw new COMException("Unexpected item tag at " + (_Pos - 4));
            string vr;
            uint length;
            if (_Explicit)
            {
                vr = Encoding.ASCII.GetString(_Data, _Pos, 2);
                if (vr[0] < 'A' || vr[0] > 'Z' || vr[1] < 'A' || vr[1] > 'Z')
                    throw new COMException("Bad VR at " + _Pos);
                if (DCXDictionary.HasLongLength(vr))
                {
                    Need(8);
                    length = U32(_Pos + 4);
                    _Pos += 8;
                }
                else
                {
                    length = (uint)U16(_Pos + 2);
                    _Pos += 4;
                }
            }
            else
            {
                vr = DCXDictionary.GetVR(tag);
                length = U32(_Pos);
                _Pos += 4;
            }

            // A UN value is in implicit VR little endian: a known tag gets its dictionary VR back,
            // and an undefined length UN is a sequence.
            bool implicitValue = false;
            if (_Explicit && vr == "UN" && (tag & 0xFFFF) != 0)
            {
                string known = DCXDictionary.GetVR(tag);
                implicitValue = true;
                if (known != "UN") vr = known;
                else if (length == Undefined) vr = "SQ";
            }
            else if (!_Explicit && vr == "UN" && length == Undefined)
                vr = "SQ";
            DCXELMClass e = new DCXELMClass(tag);
            e.VR = vr;
            bool wasExplicit = _Explicit;
            if (implicitValue && vr == "SQ") _Explicit = false;
            if (length == Undefined)
            {
                if (vr == "SQ")
                    e.Items = ReadItems(obj, -1);
                else if (vr == "OB" || vr == "OW")
                {
                    e.VR = "OB";
                    e.Fragments = ReadFragments();
                }
                else
                    throw new COMException("Undefined length for " + tag.ToString("X8"));
            }
            else
            {
                if (length > (uint)(_Data.Length - _Pos)) throw Truncated();
                if (vr == "SQ")
                    e.Items = ReadItems(obj, _Pos + (int)length);
                else
                {
                    byte[] raw = new byte[length];
                    System.Buffer.BlockCopy(_Data, _Pos, raw, 0, (int)length);
                    _Pos += (int)length;
                    e.RawValue = raw;
                }
            }
            _Explicit = wasExplicit;
            // Group lengths are left out; the writer makes the ones it needs.
            if ((tag & 0xFFFF) != 0) obj.Add(e);
            return true;
        }

        List<DCXOBJClass> ReadItems(DCXOBJClass parent, int end)
        {
            List<DCXOBJClass> items = new List<DCXOBJClass>();
            while (end < 0 || _Pos < end)
            {
                Need(8);
                int tag = (U16(_Pos) << 16) | U16(_Pos + 2);
                uint length = U32(_Pos + 4);
                _Pos += 8;
                if (tag == SequenceDelimitation) break;
                if (tag != Item) throw new COMException("Item expected at " + (_Pos - 8));
                DCXOBJClass item = new DCXOBJClass();
                item.Parent = parent;
                if (length == Undefined)
                    ReadDataset(item, _Data.Length, true);
                else
                {
                    if (length > (uint)(_Data.Length - _Pos)) throw Truncated();
                    ReadDataset(item, _Pos + (int)length, false);
                }
                items.Add(item);
            }
            return items;
        }

        List<byte[]> ReadFragments()
        {
            List<byte[]> fragments = new List<byte[]>();
            while (true)
            {
                Need(8);
                int tag = (U16(_Pos) << 16) | U16(_Pos + 2);
                uint length = U32(_Pos + 4);
                _Pos += 8;
                if (tag == SequenceDelimitation) return fragments;
                if (tag != Item) throw new COMException("Fragment item expected at " + (_Pos - 8));
                if (length > (uint)(_Data.Length - _Pos)) throw Truncated();
                byte[] fragment = new byte[length];
                System.Buffer.BlockCopy(_Data, _Pos, fragment, 0, (int)length);
                _Pos += (int)length;
                fragments.Add(fragment);
            }
        }

        void Need(int count)
        {
            if (_Pos + count > _Data.Length) throw Truncated();
        }

        COMException Truncated()
        {
            return new COMException("DICOM data is truncated or damaged at " + _Pos);
        }

        int U16(int pos) { return _Data[pos] | (_Data[pos + 1] << 8); }
        uint U32(int pos) { return (uint)(_Data[pos] | (_Data[pos + 1] << 8) | (_Data[pos + 2] << 16) | (_Data[pos + 3] << 24)); }
    }

    /// <summary>Writes little endian data sets; sequences and items with undefined length.</summary>
    static class DCXWriter
    {
        public static byte[] Encode(DCXOBJClass obj, bool explicitVR, Encoding charset, bool skipMeta)
        {
            MemoryStream command = new MemoryStream();
            MemoryStream rest = new MemoryStream();
            foreach (DCXELMClass e in obj.Elements)
            {
                int group = e.Tag >> 16;
                if ((e.Tag & 0xFFFF) == 0 || (skipMeta && group == 0x0002)) continue;
                WriteElement(group == 0 ? command : rest, e, explicitVR, charset);
            }
            MemoryStream all = new MemoryStream();
            if (command.Length > 0)
            {
                // Command group length (0000,0000), always needed by DIMSE commands.
                WriteHeader(all, 0, "UL", 4, explicitVR);
                WriteU32(all, (uint)command.Length);
                command.WriteTo(all);
            }
            rest.WriteTo(all);
            return all.ToArray();
        }

        static void WriteElement(Stream s, DCXELMClass e, bool explicitVR, Encoding charset)
        {
            string vr = e.VR;
            if (e.Items != null || vr == "SQ")
            {
                WriteHeader(s, e.Tag, "SQ", 0xFFFFFFFF, explicitVR);
                foreach (DCXOBJClass item in e.Items ?? new List<DCXOBJClass>())
                {
                    WriteU16(s, 0xFFFE); WriteU16(s, 0xE000); WriteU32(s, 0xFFFFFFFF);
                    byte[] itemBytes = Encode(item, explicitVR, ItemCharset(item, charset), false);
                    s.Write(itemBytes, 0, itemBytes.Length);
                    WriteU16(s, 0xFFFE); WriteU16(s, 0xE00D); WriteU32(s, 0);
                }
                WriteU16(s, 0xFFFE); WriteU16(s, 0xE0DD); WriteU32(s, 0);
                return;
            }
            if (e.Fragments != null)
            {
                WriteHeader(s, e.Tag, "OB", 0xFFFFFFFF, explicitVR);
                foreach (byte[] fragment in e.Fragments)
                {
                    int padded = fragment.Length + (fragment.Length & 1);
                    WriteU16(s, 0xFFFE); WriteU16(s, 0xE000); WriteU32(s, (uint)padded);
                    s.Write(fragment, 0, fragment.Length);
                    if (padded != fragment.Length) s.WriteByte(0);
                }
                WriteU16(s, 0xFFFE); WriteU16(s, 0xE0DD); WriteU32(s, 0);
                return;
            }
            byte[] value = e.GetBytes(charset);
            bool pad = (value.Length & 1) == 1;
            uint length = (uint)(value.Length + (pad ? 1 : 0));
            if (explicitVR && !DCXDictionary.HasLongLength(vr) && length > 0xFFFF)
                throw new COMException("Value of " + e.Tag.ToString("X8") + " is too long for VR " + vr);
            WriteHeader(s, e.Tag, vr, length, explicitVR);
            s.Write(value, 0, value.Length);
            if (pad) s.WriteByte(DCXDictionary.IsText(vr) && vr != "UI" ? (byte)' ' : (byte)0);
        }

        static Encoding ItemCharset(DCXOBJClass item, Encoding inherited)
        {
            foreach (DCXELMClass e in item.Elements)
                if (e.Tag == 0x00080005) return item.Charset();
            return inherited;
        }

        static void WriteHeader(Stream s, int tag, string vr, uint length, bool explicitVR)
        {
            WriteU16(s, (tag >> 16) & 0xFFFF);
            WriteU16(s, tag & 0xFFFF);
            if (!explicitVR)
            {
                WriteU32(s, length);
                return;
            }
            s.WriteByte((byte)vr[0]);
            s.WriteByte((byte)vr[1]);
            if (DCXDictionary.HasLongLength(vr))
            {
                WriteU16(s, 0);
                WriteU32(s, length);
            }
            else
                WriteU16(s, (int)length);
        }

        static void WriteU16(Stream s, int v) { s.WriteByte((byte)v); s.WriteByte((byte)(v >> 8)); }
        static void WriteU32(Stream s, uint v) { WriteU16(s, (int)(v & 0xFFFF)); WriteU16(s, (int)(v >> 16)); }
    }

    /// <summary>Text forms of binary values: numbers joined by '\', tags and bytes as hex.</summary>
    static class DCXCodec
    {
        public static string BinaryToText(string vr, byte[] raw)
        {
            List<string> values = new List<string>();
            CultureInfo c = CultureInfo.InvariantCulture;
            switch (vr)
            {
                case "US": for (int i = 0; i + 2 <= raw.Length; i += 2) values.Add(System.BitConverter.ToUInt16(raw, i).ToString(c)); break;
                case "SS": for (int i = 0; i + 2 <= raw.Length; i += 2) values.Add(System.BitConverter.ToInt16(raw, i).ToString(c)); break;
                case "UL": for (int i = 0; i + 4 <= raw.Length; i += 4) values.Add(System.BitConverter.ToUInt32(raw, i).ToString(c)); break;
                case "SL": for (int i = 0; i + 4 <= raw.Length; i += 4) values.Add(System.BitConverter.ToInt32(raw, i).ToString(c)); break;
                case "UV": for (int i = 0; i + 8 <= raw.Length; i += 8) values.Add(System.BitConverter.ToUInt64(raw, i).ToString(c)); break;
                case "SV": for (int i = 0; i + 8 <= raw.Length; i += 8) values.Add(System.BitConverter.ToInt64(raw, i).ToString(c)); break;
                case "FL": for (int i = 0; i + 4 <= raw.Length; i += 4) values.Add(System.BitConverter.ToSingle(raw, i).ToString("R", c)); break;
                case "FD": for (int i = 0; i + 8 <= raw.Length; i += 8) values.Add(System.BitConverter.ToDouble(raw, i).ToString("R", c)); break;
                case "AT":
                    for (int i = 0; i + 4 <= raw.Length; i += 4)
                        values.Add(System.BitConverter.ToUInt16(raw, i).ToString("X4") + System.BitConverter.ToUInt16(raw, i + 2).ToString("X4"));
                    break;
                default: foreach (byte b in raw) values.Add(b.ToString("X2")); break;
            }
            return string.Join("\\", values);
        }

        public static byte[] TextToBinary(string vr, string text)
        {
            MemoryStream s = new MemoryStream();
            CultureInfo c = CultureInfo.InvariantCulture;
            try
            {
                foreach (string part in text.Split('\\'))
                {
                    string v = part.Trim();
                    if (v == "") continue;
                    byte[] b;
                    switch (vr)
                    {
                        case "US": b = System.BitConverter.GetBytes(ushort.Parse(v, c)); break;
                        case "SS": b = System.BitConverter.GetBytes(short.Parse(v, c)); break;
                        case "UL": b = System.BitConverter.GetBytes(uint.Parse(v, c)); break;
                        case "SL": b = System.BitConverter.GetBytes(int.Parse(v, c)); break;
                        case "UV": b = System.BitConverter.GetBytes(ulong.Parse(v, c)); break;
                        case "SV": b = System.BitConverter.GetBytes(long.Parse(v, c)); break;
                        case "FL": b = System.BitConverter.GetBytes(float.Parse(v, c)); break;
                        case "FD": b = System.BitConverter.GetBytes(double.Parse(v, c)); break;
                        case "AT":
                            uint tag = uint.Parse(v.Replace("(", "").Replace(")", "").Replace(",", ""), NumberStyles.HexNumber, c);
                            b = System.BitConverter.GetBytes((ushort)(tag >> 16)).Concat(System.BitConverter.GetBytes((ushort)tag)).ToArray();
                            break;
                        default: b = new[] { byte.Parse(v, NumberStyles.HexNumber, c) }; break;
                    }
                    s.Write(b, 0, b.Length);
                }
            }
            catch (System.FormatException)
            {
                throw new COMException("\"" + text + "\" is not a valid " + vr + " value");
            }
            catch (System.OverflowException)
            {
                throw new COMException("\"" + text + "\" is out of range for " + vr);
            }
            return s.ToArray();
        }
    }

    public enum UID_TYPE
    {
        UID_TYPE_STUDY,
        UID_TYPE_SERIES,
        UID_TYPE_INSTANCE,
    }

    public class DCXUIDClass
    {
        /// <summary>A new UID of the 2.25.&lt;decimal of a random UUID&gt; form.</summary>
        public string CreateUID(UID_TYPE type)
        {
            byte[] number = System.Guid.NewGuid().ToByteArray();
            // Long division of the 128-bit number by 10 until it is zero.
            StringBuilder digits = new StringBuilder();
            while (number.Any(b => b != 0))
            {
                int remainder = 0;
                for (int i = number.Length - 1; i >= 0; i--)
                {
                    int cur = (remainder << 8) | number[i];
                    number[i] = (byte)(cur / 10);
                    remainder = cur % 10;
                }
                digits.Insert(0, (char)('0' + remainder));
            }
            return "2.25." + (digits.Length == 0 ? "0" : digits.ToString());
        }
    }
}
