// Stand-in for rzdcxLib's DICOMDIR writing: hands on to dcmtk's dcmmkdir (Debian package dcmtk).
// See Application.cs.
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace rzdcxLib
{
    public class DCXDICOMDIRClass
    {
        /// <summary>
        /// Writes folder/DICOMDIR (General Purpose CD-R profile, missing type 1 attributes invented,
        /// compressed transfer syntaxes accepted) indexing every DICOM Part 10 file under folder;
        /// other files (a viewer, Autorun.inf) are left out. dcmmkdir takes only file IDs in
        /// ISO 9660 form: every path component at most 8 characters of A-Z, 0-9 and '_', no
        /// extension (e.g. DICOM/ST000001/SE000001/IM000001), so the caller copies the files into
        /// such names first. Throws COMException with dcmmkdir's output when it fails or leaves a
        /// file out.
        /// </summary>
        public void CreateDICOMDIR(string folder)
        {
            string full = Path.GetFullPath(folder);
            string dicomdir = Path.Combine(full, "DICOMDIR");
            if (File.Exists(dicomdir)) File.Delete(dicomdir);
            string[] files = Directory.GetFiles(full, "*", SearchOption.AllDirectories)
                .Where(IsPart10).Select(f => f.Substring(full.Length).TrimStart('/', '\\')).ToArray();
            if (files.Length == 0) throw new COMException("No DICOM files in " + folder);

            ProcessStartInfo psi = new ProcessStartInfo("dcmmkdir",
                "+I -Nxc +id " + Quote(full) + " +D " + Quote(dicomdir) + " " + string.Join(" ", files.Select(Quote)));
            psi.WorkingDirectory = full;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            string output;
            int exitCode;
            try
            {
                using (Process p = Process.Start(psi))
                {
                    var stdout = p.StandardOutput.ReadToEndAsync();
                    string stderr = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    output = stdout.Result + stderr;
                    exitCode = p.ExitCode;
                }
            }
            catch (System.Exception ex)
            {
                throw new COMException("dcmmkdir could not be run: " + ex.Message);
            }
            if (exitCode != 0 || output.Contains("cannot be added") || !File.Exists(dicomdir))
                throw new COMException("dcmmkdir failed (" + exitCode + "):\n" + output);
        }

        static bool IsPart10(string path)
        {
            if (Path.GetFileName(path) == "DICOMDIR") return false;
            byte[] head = new byte[132];
            using (FileStream fs = File.OpenRead(path))
            {
                if (fs.Read(head, 0, 132) != 132) return false;
            }
            return head[128] == 'D' && head[129] == 'I' && head[130] == 'C' && head[131] == 'M';
        }

        static string Quote(string s)
        {
            return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
