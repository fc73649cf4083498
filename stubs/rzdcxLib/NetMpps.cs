// Stand-in for rzdcxLib's network side, normalized operations for Modality Performed Procedure Step
// (PS3.4 annex F): N-CREATE of an instance with its attributes and N-SET of changes to it. See
// NetAssociation.cs and NetDimse.cs.
namespace rzdcxLib
{
    public static class NetMpps
    {
        public const string SOPClass = "1.2.840.10008.3.1.2.3.3";
    }

    public partial class NetAssociation
    {
        /// <summary>
        /// N-CREATE of the SOP instance (a new UID when instanceUID is empty) with the attributes;
        /// returns the instance UID. Throws when the peer refuses it.
        /// </summary>
        public string CreateInstance(string sopClassUID, string instanceUID, DCXOBJClass attributes)
        {
            if (string.IsNullOrEmpty(instanceUID))
                instanceUID = new DCXUIDClass().CreateUID(UID_TYPE.UID_TYPE_INSTANCE);
            NetMessage rq = NetMessage.CreateRequest(NetCommand.NCreateRQ, sopClassUID, attributes);
            rq.AffectedSOPInstanceUID = instanceUID;
            CheckStatus(SendRequest(rq, null));
            return instanceUID;
        }

        /// <summary>N-SET of the modifications on the SOP instance; throws when the peer refuses them.</summary>
        public void SetInstance(string sopClassUID, string instanceUID, DCXOBJClass modifications)
        {
            NetMessage rq = NetMessage.CreateRequest(NetCommand.NSetRQ, sopClassUID, modifications);
            rq.RequestedSOPInstanceUID = instanceUID;
            CheckStatus(SendRequest(rq, null));
        }

        /// <summary>Success and warnings pass; anything else throws with the status and the peer's comment.</summary>
        void CheckStatus(NetMessage rsp)
        {
            if (rsp.Status == 0 || (rsp.Status & 0xF000) == 0xB000 || rsp.Status == 0x0107 || rsp.Status == 0x0116)
                return;
            throw Fail(NetCommand.Name(rsp.CommandField) + " failed: status 0x" + rsp.Status.ToString("X4") + " (" + NetCommand.StatusText(rsp.Status) + ")"
                + (rsp.ErrorComment != "" ? ": " + rsp.ErrorComment : ""));
        }
    }
}
