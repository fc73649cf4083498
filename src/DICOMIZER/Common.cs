/*
 * Defines the two actions, Send and Export, shared across the application.
 */
using System.Windows.Forms;

namespace DICOMIZER
{
    public enum ItemAction
    {
        Send,
        Export
    }
}
