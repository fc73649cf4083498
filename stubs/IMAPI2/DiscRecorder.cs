// Stand-in for IMAPI2 (the Windows disc recorder, a device), which can't be had here. [export-burn]
namespace IMAPI2.Interop
{
    public interface IDiscRecorder2
    {
        string[] VolumePathNames { get; }
        string ProductId { get; }
    }

    public class MsftDiscRecorder2 : IDiscRecorder2
    {
        public string[] VolumePathNames { get { throw new System.NotImplementedException("[export-burn]"); } }
        public string ProductId { get { throw new System.NotImplementedException("[export-burn]"); } }
    }
}
