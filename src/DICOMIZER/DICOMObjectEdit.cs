using System;
using System.Windows.Forms;

namespace DICOMIZER
{
    /// <summary>The template tag editor of the Settings screen.</summary>
    public class DICOMObjectEdit : UserControl
    {
        public void LoadTemplate(string file, bool unicode) { throw new NotImplementedException("[settings]"); }
        public void DICOMObjectSaveTags(string file, bool unicode) { throw new NotImplementedException("[settings]"); }
        public void ClearList() { throw new NotImplementedException("[settings]"); }
        public void UnselectTags() { throw new NotImplementedException("[settings]"); }
        public void DICOMObjectEditResize() { throw new NotImplementedException("[settings]"); }
    }

    public static class TagsListHandler
    {
        public static int ConvertTagToInteger(string group, string element) { throw new NotImplementedException("[settings]"); }
    }
}
