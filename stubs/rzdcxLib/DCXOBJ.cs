// Stand-in for rzdcxLib's DICOM object (DCXOBJ) and element (DCXELM). See Application.cs.
using System.Runtime.InteropServices;

namespace rzdcxLib
{
    [ComImport, Guid("6C5E5B7A-3D0C-4C55-9E43-7E2D1A1A0002"), CoClass(typeof(DCXOBJClass))]
    public interface DCXOBJ
    {
        void openFile(string path);
        void saveFile(string path);
        DCXELM getElementByTag(int tag);
    }

    [ComImport, Guid("6C5E5B7A-3D0C-4C55-9E43-7E2D1A1A0003"), CoClass(typeof(DCXELMClass))]
    public interface DCXELM
    {
        int Tag { get; }
        string Value { get; set; }
    }

    public class DCXELMClass : DCXELM
    {
        public int Tag { get; set; }
        public string Value { get; set; }
    }

    public class DCXOBJClass : DCXOBJ
    {
        public void openFile(string path) { throw new System.NotImplementedException("[dicom-files]"); }
        public void saveFile(string path) { throw new System.NotImplementedException("[dicom-files]"); }
        public DCXELM getElementByTag(int tag) { throw new System.NotImplementedException("[dicom-files]"); }
    }

    public enum UID_TYPE
    {
        UID_TYPE_STUDY,
        UID_TYPE_SERIES,
        UID_TYPE_INSTANCE,
    }

    public class DCXUIDClass
    {
        public string CreateUID(UID_TYPE type) { throw new System.NotImplementedException("[dicom-files]"); }
    }
}
