/*
 * Enumerations for a message's kind, the buttons it offers and the action the user chose.
 */
using System.Windows.Forms;

namespace DICOMIZER
{
    public enum MessageType
    {
        Success,
        Warning,
        Error,
        Information,
    }
    public enum MessageButtons
    {
        OK,
        YesNo,
        YesNoCancel,
        None,
        /// <summary>
        /// Declared after None, so its underlying value is 4 rather than 3.
        /// </summary>
        OKCancel,
    }
    public enum MessageAction
    {
        None,
        Yes,
        No,
        Cancel,
    }

}
