// Stand-in for rzdcxLib's data dictionary: the value representations of the tags the program, the
// worklist, MPPS, storage commitment and DICOMDIR code use. Unknown tags read as UN. See Application.cs.
using System.Collections.Generic;

namespace rzdcxLib
{
    static class DCXDictionary
    {
        // Tag (8 hex digits) and VR, one entry per line group.
        const string Table =
            // Command group
            "00000000UL 00000002UI 00000003UI 00000100US 00000110US 00000120US 00000600AE 00000700US " +
            "00000800US 00000900US 00000901AT 00000902LO 00000903US 00001000UI 00001001UI 00001002US " +
            "00001005AT 00001008US 00001020US 00001021US 00001022US 00001023US 00001030AE 00001031US " +
            // File meta
            "00020000UL 00020001OB 00020002UI 00020003UI 00020010UI 00020012UI 00020013SH 00020016AE " +
            "00020100UI 00020102OB " +
            // DICOMDIR
            "00041130CS 00041141CS 00041142CS 00041200UL 00041202UL 00041212US 00041220SQ 00041400UL " +
            "00041410US 00041420UL 00041430CS 00041432UI 00041500CS 00041504UL 00041510UI 00041511UI " +
            "00041512UI 0004151AUI 00880200SQ " +
            // General study, series, equipment, SOP common
            "00080005CS 00080008CS 00080012DA 00080013TM 00080014UI 00080016UI 00080018UI 00080020DA " +
            "00080021DA 00080022DA 00080023DA 0008002ADT 00080030TM 00080031TM 00080032TM 00080033TM " +
            "00080050SH 00080052CS 00080054AE 00080056CS 00080058UI 00080060CS 00080061CS 00080064CS " +
            "00080068CS 00080070LO 00080080LO 00080081ST 00080090PN 00080100SH 00080102SH 00080103SH " +
            "00080104LO 00080201SH 00081010SH 00081030LO 00081032SQ 0008103ELO 00081040LO 00081050PN " +
            "00081060PN 00081070PN 00081090LO 00081110SQ 00081111SQ 00081115SQ 00081120SQ 00081140SQ " +
            "00081150UI 00081155UI 00081160IS 00081195UI 00081197US 00081198SQ 00081199SQ 00082111ST " +
            "00082144IS " +
            // Patient
            "00100010PN 00100020LO 00100021LO 00100030DA 00100032TM 00100040CS 00101000LO 00101001PN " +
            "00101010AS 00101020DS 00101030DS 00101040LO 00102000LO 00102110LO 00102160SH 00102180SH " +
            "001021B0LT 001021C0US 00104000LT " +
            // Acquisition, secondary capture, cine
            "00180010LO 00180015CS 00180040IS 00180050DS 00180072DS 00181000LO 00181012DA 00181016LO " +
            "00181018LO 00181019LO 00181020LO 00181030LO 00181063DS 00181065DS 00181242IS 00185100CS " +
            // Study, series, instance numbers
            "0020000DUI 0020000EUI 00200010SH 00200011IS 00200012IS 00200013IS 00200020CS 00200032DS " +
            "00200037DS 00200052UI 00200060CS 00200062CS 00201040LO 00201206IS 00201208IS 00201209IS " +
            "00204000LT " +
            // Image pixel
            "00280002US 00280004CS 00280006US 00280008IS 00280009AT 00280010US 00280011US 00280030DS " +
            "00280034IS 00280100US 00280101US 00280102US 00280103US 00280301CS 00281050DS 00281051DS " +
            "00281052DS 00281053DS 00281054LO 00282110CS 00282112DS 00282114CS " +
            // Requests, visits
            "00321032PN 00321033LO 00321060LO 00321064SQ 00321070LO 00324000LT 00380010LO 00380050LO " +
            "00380300LO 00380500LO " +
            // Scheduled and performed procedure steps
            "00400001AE 00400002DA 00400003TM 00400004DA 00400005TM 00400006PN 00400007LO 00400008SQ " +
            "00400009SH 00400010SH 00400011SH 00400012LO 00400020CS 00400100SQ 00400241AE 00400242SH " +
            "00400243SH 00400244DA 00400245TM 00400250DA 00400251TM 00400252CS 00400253SH 00400254LO " +
            "00400255LO 00400260SQ 00400270SQ 00400275SQ 00400280ST 00400281SQ 00400340SQ 00400400LT " +
            "00401001SH 00401002LO 00401003SH 00401004LO 00401010PN 00401400LT 00402001LO 00402004DA " +
            "00402005TM 00402016LO 00402017LO 00402400LT 00403001LO " +
            // Encapsulated document, pixel data
            "00420010ST 00420011OB 00420012LO 7FE00010OW";

        static readonly Dictionary<uint, string> _VRs = Load();

        static Dictionary<uint, string> Load()
        {
            Dictionary<uint, string> vrs = new Dictionary<uint, string>();
            foreach (string entry in Table.Split(' '))
                vrs[System.Convert.ToUInt32(entry.Substring(0, 8), 16)] = entry.Substring(8, 2);
            return vrs;
        }

        /// <summary>The tag's VR; group lengths are UL, private creators LO; anything else unknown is UN.</summary>
        public static string GetVR(int tag)
        {
            string vr;
            if (_VRs.TryGetValue((uint)tag, out vr)) return vr;
            if ((tag & 0xFFFF) == 0) return "UL";
            // Private creator elements (gggg,0010-00FF) of odd groups.
            if ((tag & 0x10000) != 0 && (tag & 0xFFFF) >= 0x10 && (tag & 0xFFFF) <= 0xFF) return "LO";
            return "UN";
        }

        /// <summary>True when the VR's explicit form has a 4-byte length.</summary>
        public static bool HasLongLength(string vr)
        {
            switch (vr)
            {
                case "OB": case "OD": case "OF": case "OL": case "OV": case "OW": case "SQ":
                case "SV": case "UC": case "UN": case "UR": case "UT": case "UV":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>True for the string VRs.</summary>
        public static bool IsText(string vr)
        {
            switch (vr)
            {
                case "AE": case "AS": case "CS": case "DA": case "DS": case "DT": case "IS": case "LO":
                case "LT": case "PN": case "SH": case "ST": case "TM": case "UC": case "UI": case "UR":
                case "UT":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>True for the string VRs that the specific character set (0008,0005) applies to.</summary>
        public static bool UsesCharset(string vr)
        {
            switch (vr)
            {
                case "LO": case "LT": case "PN": case "SH": case "ST": case "UC": case "UT":
                    return true;
                default:
                    return false;
            }
        }
    }
}
