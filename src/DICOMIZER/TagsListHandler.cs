using System.Globalization;

namespace DICOMIZER
{
    public static class TagsListHandler
    {
        /// <summary>
        /// The tag typed as two hexadecimal fields, e.g. "0010" and "0020", as (group &lt;&lt; 16) | element.
        /// HexTextBox calls this on every keystroke, so an empty, partly typed or pasted non-hex
        /// field returns -1 instead of throwing.
        /// </summary>
        public static int ConvertTagToInteger(string group, string element)
        {
            int g, e;
            if (!int.TryParse(group, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out g) ||
                !int.TryParse(element, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out e) ||
                g > 0xFFFF || e > 0xFFFF)
            {
                return -1;
            }
            return (g << 16) | e;
        }
    }
}
