using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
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
        // The grid's row and column header heights as LocalArchive's designer leaves them (the
        // row template keeps the default height).
        const int RowHeight = 22;
        const int HeaderHeight = 40;

        readonly Func<BindingList<ArchiveItem>> _LoadStudies;
        List<ArchiveItem> _AllStudies = new List<ArchiveItem>();
        int _RowsPerPage = 1;

        public LocalArchiveDataHandler(Func<BindingList<ArchiveItem>> loadStudies)
        {
            _LoadStudies = loadStudies;
        }

        public int TotalPageCount { get; private set; }
        public int CurrentPageNumber { get; private set; } = 1;
        public BindingList<ArchiveItem> CurrentPageStudies { get; private set; } = new BindingList<ArchiveItem>();

        /// <summary>A null filter keeps every study.</summary>
        public void ReloadAllStudies(ArchiveFilter filter)
        {
            _AllStudies = _LoadStudies().Where(s => filter == null || Matches(s, filter)).ToList();
        }

        /// <summary>As many rows per page as the grid shows below its header; back to page 1.</summary>
        public void SetPaging(int gridHeight)
        {
            _RowsPerPage = Math.Max(1, (gridHeight - HeaderHeight) / RowHeight);
            TotalPageCount = (_AllStudies.Count + _RowsPerPage - 1) / _RowsPerPage;
            CurrentPageNumber = 1;
        }

        public void LoadCurrentPage()
        {
            CurrentPageStudies = new BindingList<ArchiveItem>(
                _AllStudies.Skip((CurrentPageNumber - 1) * _RowsPerPage).Take(_RowsPerPage).ToList());
        }

        public void NextPage()
        {
            if (CurrentPageNumber < TotalPageCount) CurrentPageNumber++;
        }

        public void PreviousPage()
        {
            if (CurrentPageNumber > 1) CurrentPageNumber--;
        }

        /// <summary>
        /// Texts match case-insensitively anywhere in the value; each date counts only when its
        /// check box is on and is compared with the StudyDate text (yyyyMMdd).
        /// </summary>
        static bool Matches(ArchiveItem study, ArchiveFilter filter)
        {
            string day = (study.Study_Date ?? "").Trim();
            return Contains(study.Patient_Name, filter.Patient_Name)
                && Contains(study.Patient_ID, filter.Patient_ID)
                && Contains(study.AccessionNumber, filter.AccessionNumber)
                && (!filter.checkDateExact || day == DicomDate(filter.dateExact))
                && (!filter.checkDateFrom || string.CompareOrdinal(day, DicomDate(filter.dateStartDate)) >= 0)
                && (!filter.checkDateTo || (day != "" && string.CompareOrdinal(day, DicomDate(filter.dateEndDate)) <= 0));
        }

        static bool Contains(string value, string part)
        {
            return string.IsNullOrEmpty(part) || (value ?? "").IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        static string DicomDate(DateTime date)
        {
            return date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }
    }
}
