/*
 * Builds small DICOM files with the dcmtk tools, then checks two things: how the database is
 * rebuilt from an archive folder, and how folders are imported into that archive. MakeFile writes
 * a text dump, converts it with dump2dcm and deletes the dump. Each test first calls
 * TestSetup.Start and then Scratch, which gives an empty Archive folder. The tests then read their
 * results back through the DAL's study list. The archive layout they expect is study UID, then
 * series UID, then SOP UID plus ".dcm".
 */
using System.Diagnostics;
using System.Text;
using DICOMCommon;
using DICOMIZER;
using Xunit;

namespace MODALIZER.Tests
{
    /// <summary>[dicom-files]: rebuild and import of the local archive from DICOM files made by dcmtk.</summary>
    public class DicomFilesTests
    {
        /// <summary>A DICOM file made by dump2dcm; bodyPart null leaves (0018,0015) out.</summary>
        static void MakeFile(string path, string study, string series, string sop, string modality, string bodyPart, string name, bool utf8)
        {
            // dump2dcm does not create folders, so the series folder must exist before the tool
            // writes into it.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // With utf8 set, Specific Character Set ISO_IR 192 (UTF-8) comes first so the patient
            // name is read as UTF-8. The patient ID is "P" plus the study UID. The image is 1 row
            // by 2 columns of 8-bit pixels, which matches the two bytes of pixel data.
            string dump = (utf8 ? "(0008,0005) CS [ISO_IR 192]\n" : "") +
                "(0008,0016) UI =SecondaryCaptureImageStorage\n(0008,0018) UI [" + sop + "]\n" +
                "(0008,0020) DA [20240102]\n(0008,0060) CS [" + modality + "]\n(0010,0010) PN [" + name + "]\n" +
                "(0010,0020) LO [P" + study + "]\n" + (bodyPart == null ? "" : "(0018,0015) CS [" + bodyPart + "]\n") +
                "(0020,000d) UI [" + study + "]\n(0020,000e) UI [" + series + "]\n(0028,0002) US 1\n" +
                "(0028,0004) CS [MONOCHROME2]\n(0028,0010) US 1\n(0028,0011) US 2\n(0028,0100) US 8\n" +
                "(0028,0101) US 8\n(0028,0102) US 7\n(0028,0103) US 0\n(7fe0,0010) OB 00\\ff\n";
            // The dump is written without a byte order mark, so dump2dcm sees only the tag lines.
            File.WriteAllText(path + ".txt", dump, new UTF8Encoding(false));
            // TestSetup.Run asserts a zero exit code, so a dump that dump2dcm rejects fails the
            // test right here.
            TestSetup.Run("dump2dcm", "\"" + path + ".txt\" \"" + path + "\"");
            File.Delete(path + ".txt");
        }

        /// <summary>
        /// Single throws unless exactly one study in the database has this UID, so a duplicate or
        /// missing study fails the lookup itself.
        /// </summary>
        static ArchiveItem Study(DAL dal, string uid)
        {
            return dal.GetAllStudies().Single(s => s.Study_Instance_UID == uid);
        }

        /// <summary>
        /// Three files make study 1.1 (two CT images in one series, one MR image in another) and
        /// one file makes study 1.2. A folder holding only a text file makes no study, so the
        /// rebuild counts 2.
        /// </summary>
        [Fact]
        public void RebuildFromFiles_ListsStudiesWithSeriesModalitiesAndUnicodeName()
        {
            TestSetup.Start();
            string archive = TestSetup.Scratch("Archive");
            // Study 1.1: a CT series of two images and an MR series without body part.
            MakeFile(Path.Combine(archive, "1.1", "1.1.1", "1.1.1.1.dcm"), "1.1", "1.1.1", "1.1.1.1", "CT", "HEAD", "Doe^John", false);
            MakeFile(Path.Combine(archive, "1.1", "1.1.1", "1.1.1.2.dcm"), "1.1", "1.1.1", "1.1.1.2", "CT", "HEAD", "Doe^John", false);
            MakeFile(Path.Combine(archive, "1.1", "1.1.2", "1.1.2.1.dcm"), "1.1", "1.1.2", "1.1.2.1", "MR", null, "Doe^John", false);
            // Study 1.2: ISO_IR 192 patient name.
            MakeFile(Path.Combine(archive, "1.2", "1.2.1", "1.2.1.1.dcm"), "1.2", "1.2.1", "1.2.1.1", "US", "ABDOMEN", "Müller^Jürgen", true);
            // A folder holding no DICOM file gives no study.
            Directory.CreateDirectory(Path.Combine(archive, "junk"));
            File.WriteAllText(Path.Combine(archive, "junk", "notes.txt"), "not DICOM");

            DAL dal = new DAL();
            // RebuildFromFiles returns the number of studies it found, here 2.
            Assert.Equal(2, dal.RebuildFromFiles(null));

            ArchiveItem ctmr = Study(dal, "1.1");
            // The modalities come back as one backslash-joined string. They are sorted before
            // comparing, so the order the rebuild lists them in does not matter.
            Assert.Equal(new[] { "CT", "MR" }, ctmr.Modalities_In_Study.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).OrderBy(m => m));
            // The expected value keeps a trailing backslash even though the MR series has no body
            // part.
            Assert.Equal("HEAD\\", ctmr.Body_Part_Examined);
            Assert.Equal(2, ctmr.Series_Num);
            // Series and images are counted across the whole study: 2 series and 3 images for
            // study 1.1.
            Assert.Equal(3, ctmr.Images_Num);
            ArchiveItem us = Study(dal, "1.2");
            // The umlauts survive only because the file declared ISO_IR 192.
            Assert.Equal("Müller^Jürgen", us.Patient_Name);
            Assert.Equal("US", us.Modalities_In_Study);
            Assert.Equal("ABDOMEN", us.Body_Part_Examined);
            Assert.Equal(1, us.Images_Num);
            // The junk folder added no row, so the database holds just the two studies.
            Assert.Equal(2, dal.GetAllStudies().Count);
        }

        /// <summary>
        /// The source mixes files without a .dcm extension, one of them in a subfolder, a text file
        /// and a truncated DICOM file. Only study 2.1 is imported.
        /// </summary>
        [Fact]
        public void ImportFiles_CopiesFolderIntoArchiveLayoutAndSkipsNonDicom()
        {
            TestSetup.Start();
            string archive = TestSetup.Scratch("Archive");
            string source = TestSetup.Scratch("ImportSource");
            // Source file names do not matter; the archive path is built from the UIDs inside the
            // file.
            MakeFile(Path.Combine(source, "a", "one"), "2.1", "2.1.1", "2.1.1.1", "CT", "CHEST", "Roe^Jane", false);
            MakeFile(Path.Combine(source, "two"), "2.1", "2.1.2", "2.1.2.1", "MR", "CHEST", "Roe^Jane", false);
            File.WriteAllText(Path.Combine(source, "readme.txt"), "not DICOM");
            // A DICOM file cut short in its pixel data is skipped too.
            MakeFile(Path.Combine(source, "cut"), "2.2", "2.2.1", "2.2.1.1", "CT", "CHEST", "Roe^Jane", false);
            // Dropping the last byte cuts the pixel data short, so study 2.2 must be skipped
            // rather than archived.
            byte[] cut = File.ReadAllBytes(Path.Combine(source, "cut"));
            File.WriteAllBytes(Path.Combine(source, "cut"), cut.Take(cut.Length - 1).ToArray());

            DAL dal = new DAL();
            // The rebuild runs first over the empty Archive folder, so the database and the
            // archive start out empty together.
            dal.RebuildFromFiles(null);
            // ImportFiles returns the number of studies imported: 1, because both series of 2.1
            // belong to one study.
            Assert.Equal(1, dal.ImportFiles(source, false, null));

            Assert.True(File.Exists(Path.Combine(archive, "2.1", "2.1.1", "2.1.1.1.dcm")));
            Assert.True(File.Exists(Path.Combine(archive, "2.1", "2.1.2", "2.1.2.1.dcm")));
            // Exactly two files end up in the archive, so neither the text file nor the cut file
            // was copied.
            Assert.Equal(2, Directory.GetFiles(archive, "*", SearchOption.AllDirectories).Length);
            Assert.Equal(2, Study(dal, "2.1").Series_Num);
            // With false as the second argument, the source file is still in place after the
            // import.
            Assert.True(File.Exists(Path.Combine(source, "two")));
        }

        /// <summary>
        /// A DICOMDIR made by dcmmkdir lists IM1 and IM2. IM3 is written after it, so only the
        /// referenced files are imported.
        /// </summary>
        [Fact]
        public void ImportFiles_FromDicomdirFolder_TakesTheReferencedFiles()
        {
            TestSetup.Start();
            string archive = TestSetup.Scratch("Archive");
            string source = TestSetup.Scratch("DicomdirSource");
            MakeFile(Path.Combine(source, "DICOM", "ST1", "IM1"), "3.1", "3.1.1", "3.1.1.1", "XA", "HAND", "Poe^Ann", false);
            MakeFile(Path.Combine(source, "DICOM", "ST1", "IM2"), "3.1", "3.1.1", "3.1.1.2", "XA", "HAND", "Poe^Ann", false);
            TestSetup.Run("dcmmkdir", "+I +id . +D DICOMDIR DICOM/ST1/IM1 DICOM/ST1/IM2", source);
            // A DICOM file the DICOMDIR does not reference is left out.
            MakeFile(Path.Combine(source, "DICOM", "ST1", "IM3"), "3.1", "3.1.1", "3.1.1.3", "XA", "HAND", "Poe^Ann", false);

            DAL dal = new DAL();
            dal.RebuildFromFiles(null);
            // Here the second argument is true, and the referenced source file IM1 is gone after
            // the import.
            Assert.Equal(1, dal.ImportFiles(source, true, null));

            Assert.Equal(new[] { "3.1.1.1.dcm", "3.1.1.2.dcm" },
                Directory.GetFiles(Path.Combine(archive, "3.1", "3.1.1")).Select(Path.GetFileName).OrderBy(f => f));
            Assert.False(File.Exists(Path.Combine(source, "DICOM", "ST1", "IM1")));
            ArchiveItem xa = Study(dal, "3.1");
            Assert.Equal("Poe^Ann", xa.Patient_Name);
            // The image count of 2 also shows that the unreferenced IM3 was not counted.
            Assert.Equal(2, xa.Images_Num);
        }
    }
}
