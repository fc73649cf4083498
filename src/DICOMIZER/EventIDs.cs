/*
 * Gives each event an explicit integer from 1 to 10, so its numeric value does not depend on
 * member order.
 */
using System.Xml.Serialization;
using System.Data.SQLite;
namespace DICOMIZER
{
    public enum EventIDs
    {
        EXAPStarted = 1,
        EXAPEnded = 2,
        StopProcedure = 3,
        EndProcedure = 4,
        StudyDeleted = 5,
        StudyStored = 6,
        StudyCommited = 7,
        StudyNotCommited = 8,
        StudyNotStored = 9,
        SendToPACSError = 10,
    }

}
