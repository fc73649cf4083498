/*
 * Enumeration of how far a study has progressed, valued 0 (New) to 2 (Committed).
 */
namespace DICOMIZER
{
    public enum StudyStatus
    {
        New,
        Stored_Remotely,
        Committed,
    }
}
