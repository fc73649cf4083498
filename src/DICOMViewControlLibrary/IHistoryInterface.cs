using System.Collections.Generic;
using DICOMCommon;
using DICOMViewerDAL;

namespace DICOMViewControlLibrary
{
    /// <summary>What the viewer records its openings through and lists the history from.</summary>
    public interface IHistoryInterface
    {
        int AddSet(HistorySet set);
        void AddItems(List<HistoryItem> opened);
        HistorySet GetTodaySetByID(int setId);
        List<HistorySet> GetSets(HistoryPeriod period);
        ArchiveItem FindStudy(string StudyUID);
    }
}
