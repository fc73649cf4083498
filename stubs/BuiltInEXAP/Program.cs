// Stand-in for BuiltInEXAP.exe, the default acquisition device (EXAP): it reads the patient data
// file it is given and "acquires" one image for that patient into the output folder, then exits.
// Usage: BuiltInEXAP.exe <patient data file> <output folder>
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;

namespace BuiltInEXAP
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: BuiltInEXAP.exe <patient data file> <output folder>");
                return 1;
            }
            XmlDocument patient = new XmlDocument();
            patient.Load(args[0]);
            string name = Text(patient, "PatientName");
            string id = Text(patient, "PatientID");

            Directory.CreateDirectory(args[1]);
            using (Bitmap image = new Bitmap(640, 480))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 24))
            {
                g.Clear(Color.Black);
                g.DrawString(name, font, Brushes.White, 20, 200);
                g.DrawString(id, font, Brushes.White, 20, 240);
                image.Save(Path.Combine(args[1], "IMG_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".jpg"), ImageFormat.Jpeg);
            }
            return 0;
        }

        static string Text(XmlDocument doc, string element)
        {
            XmlNode node = doc.DocumentElement.SelectSingleNode(element);
            return node != null ? node.InnerText : "";
        }
    }
}
