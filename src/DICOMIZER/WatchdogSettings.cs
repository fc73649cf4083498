using System.Xml.Serialization;

namespace DICOMIZER
{
    public enum DeleteAfterMode
    {
        Never,
        OneDay,
        OneWeek,
        OneMonth,
    }
}
