/*
 * Appends one line per event to MODALIZER.log in the logs folder, stamped with the local time and
 * the event's number and name, with writes serialized by a single lock.
 */
using System;
using System.IO;
using DICOMCommon;

namespace DICOMIZER
{
    /// <summary>Dated event lines in MODALIZER.log under the logs folder.</summary>
    public static class Logger
    {
        static readonly object _Lock = new object();

        public static void Information(string message, EventIDs eventId)
        {
            // The event appears as its numeric value followed by its enum name inside the
            // brackets.
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + (int)eventId + " " + eventId + "] " + message + Environment.NewLine;
            lock (_Lock)
            {
                // Any write failure is swallowed, so logging never throws to the caller and that
                // line is lost.
                try
                {
                    File.AppendAllText(Path.Combine(GlobalObjects.PathToLogs, "MODALIZER.log"), line);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
