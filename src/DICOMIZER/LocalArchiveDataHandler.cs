using System;
using System.ComponentModel;
using DICOMCommon;

namespace DICOMIZER
{
    /// <summary>The Local Archive screen's filter; dates are compared with the DICOM StudyDate.</summary>
    public class ArchiveFilter
    {
        public string Patient_Name = "";
        public string Patient_ID = "";
        public string AccessionNumber = "";
        public bool checkDateExact;
        public DateTime dateExact;
        public bool checkDateFrom;
        public DateTime dateStartDate;
        public bool checkDateTo;
        public DateTime dateEndDate;
    }

    /// <summary>Loads, filters and pages the archive's studies for the Local Archive screen.</summary>
    public class LocalArchiveDataHandler
    {
        public LocalArchiveDataHandler(Func<BindingList<ArchiveItem>> loadStudies)
        {
        }

        public int TotalPageCount { get { throw new NotImplementedException("[archive-db]"); } }
        public int CurrentPageNumber { get { throw new NotImplementedException("[archive-db]"); } }
        public BindingList<ArchiveItem> CurrentPageStudies { get { throw new NotImplementedException("[archive-db]"); } }

        public void ReloadAllStudies(ArchiveFilter filter) { throw new NotImplementedException("[archive-db]"); }
        public void SetPaging(int gridHeight) { throw new NotImplementedException("[archive-db]"); }
        public void LoadCurrentPage() { throw new NotImplementedException("[archive-db]"); }
        public void NextPage() { throw new NotImplementedException("[archive-db]"); }
        public void PreviousPage() { throw new NotImplementedException("[archive-db]"); }
    }
}
