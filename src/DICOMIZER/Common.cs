using System.Windows.Forms;

namespace DICOMIZER
{
    public enum ItemAction
    {
        Send,
        Export
    }
    public delegate void HexChanged(int TagEnum);
}
