/*
 * Loads history sets and items from the data layer and attaches each item to its set. It then
 * groups the sets into Today, LastWeek, LastMonth and Older holders, each filtered by a date
 * window. All holders share the same HistorySet objects. A new set goes only into the Today
 * holder, at the front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DICOMViewerDAL;
using DICOMCommon;

namespace DICOMIZER
{
	public class MainHistoryHolder
	{
		public HistoryPeriod Period
		{
			get { return _MyPeriod; }
		}

		HistoryPeriod _MyPeriod;
		List<HistorySet> _AllHistorySets;

		public MainHistoryHolder(HistoryPeriod period, List<HistorySet> pAllHistorySets)
		{
			_MyPeriod = period;
			DateTime from = DateTime.Now;
			DateTime to = DateTime.Now;
			// Windows are relative to now. LastWeek spans 7 to 1 days ago, LastMonth 30 to 8 days
			// ago, and Older everything up to 31 days ago. Today and any other period keep both
			// bounds at now. SuitForPeriod decides membership.
			switch (period)
			{
				case HistoryPeriod.LastWeek:
					from = from.Subtract(new TimeSpan(7, 0, 0, 0));
					to = to.Subtract(new TimeSpan(1, 0, 0, 0));
					break;
				case HistoryPeriod.LastMonth:
					from = from.Subtract(new TimeSpan(30, 0, 0, 0));
					to = to.Subtract(new TimeSpan(8, 0, 0, 0));
					break;
				case HistoryPeriod.Older:
					from = DateTime.MinValue;
					to = to.Subtract(new TimeSpan(31, 0, 0, 0));
					break;
			}

			_AllHistorySets = new List<HistorySet>();
			foreach (HistorySet hs in pAllHistorySets)
			{
				if (hs.SuitForPeriod(period, from, to))
				{
					_AllHistorySets.Add(hs);
				}
			}
		}

		public void InsertSet(HistorySet set)
		{
			// Index 0 keeps the newest set first.
			_AllHistorySets.Insert(0, set);
		}

		public List<HistorySet> GetMySets()
		{
			// Returns the holder's own list, not a copy, so changes a caller makes show in later
			// calls.
			return _AllHistorySets;
		}
	}

	public class HistoryHandler : DICOMViewControlLibrary.IHistoryInterface
	{
		DAL _DataLayer = new DAL();

		List<HistoryItem> _AllHistoryItems;
		List<HistorySet> _AllHistorySets;

		MainHistoryHolder _Today;
		MainHistoryHolder _LastWeek;
		MainHistoryHolder _LastMonth;
		MainHistoryHolder _Older;

		public HistoryHandler()
		{
			int oldestSetId = -1;
			List<int> ids = _DataLayer.GetByIds(ref oldestSetId);
			if (ids.Count > 20000) // prune the oldest set once more than 20,000 entries exist
			{
				_DataLayer.DeleteOldestSet(oldestSetId);
			}

			_AllHistoryItems = _DataLayer.GetHistory();
			_AllHistorySets = _DataLayer.GetHistorySets();

			// The early break assumes the items of one set sit together in _AllHistoryItems. An
			// item separated from its set's run is not attached.
			foreach (HistorySet hs in _AllHistorySets)
			{
				bool setFound = false;
				for (int i = 0; i < _AllHistoryItems.Count; i++)
				{
					HistoryItem hi = _AllHistoryItems[i];
					if (hi.SetId == hs.SetId)
					{
						setFound = true;
						hs.AddItem(hi);
					}
					else if (setFound)
						break;
				}
			}

			_Today = new MainHistoryHolder(HistoryPeriod.Today, _AllHistorySets);
			_LastWeek = new MainHistoryHolder(HistoryPeriod.LastWeek, _AllHistorySets);
			_LastMonth = new MainHistoryHolder(HistoryPeriod.LastMonth, _AllHistorySets);
			_Older = new MainHistoryHolder(HistoryPeriod.Older, _AllHistorySets);
		}

		/// <summary>
		/// The set is written to the data layer before it is added to Today, and SetId is read only
		/// after both steps.
		/// </summary>
		public int AddSet(HistorySet set)
		{
			_DataLayer.InsertNewHistorySet(set);
			_Today.InsertSet(set);
			return set.SetId;
		}

		public void AddItems(List<HistoryItem> opened)
		{
			foreach (HistoryItem hi in opened)
			{
				_DataLayer.InsertNewHistoryItem(hi);
				// Each item is saved, then placed at the front of the in-memory list. It is not
				// attached to any set here.
				_AllHistoryItems.Insert(0, hi);
			}
		}

		public HistorySet GetTodaySetByID(int setId)
		{
			List<HistorySet> todaySets = _Today.GetMySets();
			// Scans from the end and returns null when no Today set has the id.
			for (int i = todaySets.Count - 1; i >= 0; i--)
			{
				if (todaySets[i].SetId == setId)
					return todaySets[i];
			}
			return null;
		}

		public List<HistorySet> GetSets(HistoryPeriod period)
		{
			switch (period)
			{
				case HistoryPeriod.Today:
					return _Today.GetMySets();
				case HistoryPeriod.LastWeek:
					return _LastWeek.GetMySets();
				case HistoryPeriod.LastMonth:
					return _LastMonth.GetMySets();
				case HistoryPeriod.Older:
					return _Older.GetMySets();
				case HistoryPeriod.All:
					return _AllHistorySets;
				default:
					// An unrecognised period yields null, not an empty list.
					return null;
			}
		}

		public ArchiveItem FindStudy(string StudyUID)
		{
			return _DataLayer.FindStudyByUID(StudyUID);
		}
	}
}
