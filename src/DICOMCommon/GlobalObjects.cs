using System;
using System.Collections.Generic;
using System.IO;
using rzdcxLib;

namespace DICOMCommon
{
    /// <summary>
    /// State shared by every screen of one run: data paths, licence and database availability,
    /// and the procedure in progress.
    /// </summary>
    public static class GlobalObjects
    {
        public static string DBPath = "";
        public static string PathToLogs = "";
        public static LOG_LEVEL LogLevel = LOG_LEVEL.LOG_LEVEL_NONE;
        public static bool HasLicense = true;
        public static bool ViewerOnly = false;
        public static bool DataBaseAvailable = true;
        public static ScheduledProcedure CurrentProcedure = null;
        public static List<string> TakenImageFolders = new List<string>();

        /// <summary>
        /// Data lives in the shared application-data folder, under company and product.
        /// </summary>
        public static void OnStart(string company, string product)
        {
            string root = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), company), product);
            PathToLogs = Path.Combine(root, "Logs");
            Directory.CreateDirectory(PathToLogs);
            DBPath = Path.Combine(root, product + ".db");
        }

        /// <summary>
        /// The program counts as started from a disc when its own folder holds a DICOMDIR, as on a
        /// disc exported with the viewer; then it runs as a viewer only.
        /// </summary>
        public static bool IsFromCD(string path)
        {
            string exeDir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            ViewerOnly = File.Exists(Path.Combine(exeDir, "DICOMDIR"))
                && (Path.GetFullPath(path) + Path.DirectorySeparatorChar).StartsWith(exeDir, StringComparison.OrdinalIgnoreCase);
            return ViewerOnly;
        }

        /// <summary>Removes capture folders left by an earlier run.</summary>
        public static void DeleteOldTakenImages()
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "MODALIZERPLUS\\TAKEN_IMAGES");
            if (Directory.Exists(root))
                DeleteFolders(Directory.GetDirectories(root));
        }

        /// <summary>At exit: removes this run's capture folders.</summary>
        public static void Finishing()
        {
            DeleteFolders(TakenImageFolders);
        }

        static void DeleteFolders(IEnumerable<string> folders)
        {
            foreach (string folder in folders)
            {
                try
                {
                    if (Directory.Exists(folder))
                        Directory.Delete(folder, true);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
