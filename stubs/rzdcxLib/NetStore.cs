// Stand-in for rzdcxLib's network side, storage SCU: C-STORE of DICOM Part 10 files over a
// NetAssociation. Each file's SOP class is proposed with the file's own transfer syntax (and, for an
// uncompressed file, explicit and implicit VR little endian); the data set goes as stored, or
// re-encoded when only the other uncompressed syntax was accepted. See NetAssociation.cs.
using System.IO;
using System.Runtime.InteropServices;

namespace rzdcxLib
{
    /// <summary>A Part 10 file to send: its SOP class and instance (from the file meta), its transfer syntax and its data set as stored.</summary>
    public class NetStoreFile
    {
        public string Path;
        public string SOPClassUID;
        public string SOPInstanceUID;
        public string TransferSyntax;
        byte[] _Data;
        int _DatasetStart;

        /// <summary>Reads the file meta; throws COMException when it is not a Part 10 file.</summary>
        public static NetStoreFile Read(string path)
        {
            NetStoreFile f = new NetStoreFile();
            f.Path = path;
            try
            {
                f._Data = File.ReadAllBytes(path);
            }
            catch (Exception ex)
            {
                throw new COMException("Can not read file " + path + ": " + ex.Message);
            }
            if (f._Data.Length < 132 || f._Data[128] != 'D' || f._Data[129] != 'I' || f._Data[130] != 'C' || f._Data[131] != 'M')
                throw new COMException("Not a DICOM Part 10 file: " + path);
            DCXOBJClass meta = new DCXOBJClass();
            DCXReader reader = new DCXReader(f._Data, 132, true);
            reader.ReadMeta(meta);
            f._DatasetStart = reader.Position;
            f.SOPClassUID = MetaText(meta, 0x00020002);
            f.SOPInstanceUID = MetaText(meta, 0x00020003);
            f.TransferSyntax = MetaText(meta, 0x00020010);
            if (f.SOPClassUID == "" || f.SOPInstanceUID == "" || f.TransferSyntax == "")
                throw new COMException("The file meta of " + path + " lacks the SOP class, instance or transfer syntax");
            return f;
        }

        /// <summary>Explicit or implicit VR little endian.</summary>
        public bool IsUncompressed
        {
            get { return TransferSyntax == DCXTransferSyntax.ExplicitLittleEndian || TransferSyntax == DCXTransferSyntax.ImplicitLittleEndian; }
        }

        /// <summary>The data set in the transfer syntax: the stored bytes when it is the file's own.</summary>
        internal byte[] GetDataset(string transferSyntax)
        {
            byte[] stored = new byte[_Data.Length - _DatasetStart];
            Buffer.BlockCopy(_Data, _DatasetStart, stored, 0, stored.Length);
            if (transferSyntax == TransferSyntax)
                return stored;
            return DCXOBJClass.DecodeDataset(stored, TransferSyntax).EncodeDataset(transferSyntax);
        }

        static string MetaText(DCXOBJClass meta, int tag)
        {
            DCXELMClass e = meta.Elements.FirstOrDefault(x => x.Tag == tag);
            return e == null ? "" : e.Value.Trim();
        }
    }

    public partial class NetAssociation
    {
        /// <summary>
        /// Proposes a context per SOP class and transfer syntax of the files: the file's syntax, and
        /// for an uncompressed file explicit and implicit VR little endian too. Call before Connect.
        /// </summary>
        public void AddStorageContexts(IEnumerable<NetStoreFile> files)
        {
            foreach (NetStoreFile f in files)
            {
                string[] syntaxes = f.IsUncompressed
                    ? new[] { f.TransferSyntax, DCXTransferSyntax.ExplicitLittleEndian, DCXTransferSyntax.ImplicitLittleEndian }.Distinct().ToArray()
                    : new[] { f.TransferSyntax };
                if (!_Contexts.Any(pc => pc.AbstractSyntax == f.SOPClassUID && pc.TransferSyntaxes.SequenceEqual(syntaxes)))
                    AddPresentationContext(f.SOPClassUID, syntaxes);
            }
        }

        /// <summary>
        /// C-STORE of the file on an accepted context of its SOP class; returns the response (its
        /// Status says whether the peer stored it). Throws when no accepted context can carry it.
        /// </summary>
        public NetMessage Store(NetStoreFile file)
        {
            NetPresentationContext pc = _Contexts.FirstOrDefault(c => c.Accepted && c.AbstractSyntax == file.SOPClassUID && c.TransferSyntax == file.TransferSyntax);
            if (pc == null && file.IsUncompressed)
                pc = _Contexts.FirstOrDefault(c => c.Accepted && c.AbstractSyntax == file.SOPClassUID
                    && (c.TransferSyntax == DCXTransferSyntax.ExplicitLittleEndian || c.TransferSyntax == DCXTransferSyntax.ImplicitLittleEndian));
            if (pc == null)
                throw Fail("No accepted presentation context for " + file.SOPClassUID + " in " + file.TransferSyntax + " (" + file.Path + ")");
            if (_Stream == null) throw Fail("The association is closed");

            NetMessage rq = NetMessage.CreateRequest(NetCommand.CStoreRQ, file.SOPClassUID, null);
            rq.PresentationContextID = pc.ID;
            rq.MessageID = _NextMessageID++;
            rq.AffectedSOPInstanceUID = file.SOPInstanceUID;
            rq.SetUS(0x00000700, 0);
            rq.SetUS(0x00000800, 0);
            WriteLog(LOG_LEVEL.LOG_INFO, "Sending " + rq + " " + file.SOPInstanceUID + " from " + file.Path + " in " + pc.TransferSyntax);
            byte[] dataset = file.GetDataset(pc.TransferSyntax);
            WritePData(pc.ID, true, rq.Command.EncodeDataset(DCXTransferSyntax.ImplicitLittleEndian));
            WritePData(pc.ID, false, dataset);
            while (true)
            {
                NetMessage m = Receive();
                if (m == null) throw Fail("The peer released the association before answering " + rq);
                if (m.IsResponse && m.MessageIDBeingRespondedTo == rq.MessageID)
                    return m;
                WriteLog(LOG_LEVEL.LOG_WARNING, "Ignored " + m + " while waiting for the C-STORE response");
            }
        }
    }
}
