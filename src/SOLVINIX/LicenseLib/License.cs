/*
 * Binds a licence to this machine and keeps it in a text file of up to two lines. The License
 * constructor reads the disk serial and CPU id through MachineInfo, then GetReg loads the file.
 * Line one is registration text with SN, EMAIL and a hex REGCODE, and goes through DecodeCSV; line
 * two is the activation code. EncodeCSV(serial, email) creates the registration text and SetReg
 * writes the file. Activate and Check compare a code with HashSN's SHA-1 of product, serial,
 * email, optional hardware values and optional expiry, after ValidateHash takes the expiry and
 * hardware flag from the code itself.
 */
using System;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.Web;
using System.IO;
using SOLVINIX.LicenseProduct;

namespace SOLVINIX.LicenseLib
{
    public class MachineInfo
    {
        /// <summary>
        /// An empty or null letter means drive C; any WMI failure, including a missing provider,
        /// returns the fixed fallback string instead of a serial.
        /// </summary>
        public static string GetVolumeSerial(string strDriveLetter)
        {

            if (strDriveLetter == "" || strDriveLetter == null) strDriveLetter = "C";
            // Without WMI (Mono does not implement it) the serial is unknown; the licence check
            // still runs and fails without a matching activation code.
            try
            {
                System.Management.ManagementObject disk = new System.Management.ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
                disk.Get();
                return disk["VolumeSerialNumber"].ToString();
            }
            catch (Exception)
            {
                return "00000000";
            }
        }

        /// <summary>
        /// Takes the MAC of the first adapter with IPEnabled set and strips the colons, e.g.
        /// 00:1A:2B:3C:4D:5E gives 001A2B3C4D5E; no such adapter gives an empty string, and WMI
        /// errors are not caught here.
        /// </summary>
        public static string GetMACAddress()
        {

            System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
            System.Management.ManagementObjectCollection moc = mc.GetInstances();

            string MACAddress = string.Empty;
            foreach (System.Management.ManagementObject mo in moc)
            {
                if (MACAddress == string.Empty)
                {
                    if ((bool)mo["IPEnabled"] == true)
                        MACAddress = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }
            MACAddress = MACAddress.Replace(":", "");
            return MACAddress;
        }

        /// <summary>
        ///  Get CPU ID.
        /// </summary>
        /// <returns>CPU ID</returns>
        public static string GetCPUId()
        {
            // Keeps only the first processor's id; an empty collection gives an empty string, and
            // any exception, such as a null ProcessorId value, gives the fixed fallback string.
            try
            {
                string cpuInfo = string.Empty;
                string temp = string.Empty;
                System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_Processor");
                System.Management.ManagementObjectCollection moc = mc.GetInstances();
                foreach (System.Management.ManagementObject mo in moc)
                {
                    if (cpuInfo == string.Empty)
                    {
                        // only return cpuInfo from first CPU
                        cpuInfo = mo.Properties["ProcessorId"].Value.ToString();
                    }
                }
                return cpuInfo;
            }
            catch (Exception ex)
            {
                return "12345";
            }
        }
    }

    public sealed class License
    {
        public const string LICENSE_TYPE_ACTIVATED = "ACTIVATED";
        public const string LICENSE_TYPE_TRIAL = "TRIAL";
        public const string LICENSE_TYPE_EXPIRED = "EXPIRED";
        public const string TRIAL_EVALUATE = "EVALUATE";
        public const string TRIAL_ACTIVATE = "ACTIVATE";
        public const string DAYS_REMAINING = "You may continue to evaluate this software without activation. Your evaluation period will continue for {0} days.";
        public const string RUNS_REMAINING = "You may continue to evaluate this software without activation. Your evaluation period will continue for {0} runs.";

        private string _product;
        private string _serial;
        private string _email;
        private string _harddisk;
        private string _nic;
        private string _processor;
        private string _csv;
        private string _ack;
        private DateTime _expDate;
        /// <summary>
        /// When true, the disk serial, NIC and CPU id join the hashed text; ValidateHash clears it
        /// for a code with a third segment.
        /// </summary>
        private bool _hb;
        public string _PCHash;

        public string _LicHash;

        /// <summary>
        /// Hardware values are captured before GetReg, since DecodeCSV may then replace _nic and
        /// _expDate from the file; with no file, the registration and activation fields stay null.
        /// </summary>
        public License()
        {
            _product = Product.PRODUCT_CODE;
            _harddisk = MachineInfo.GetVolumeSerial("C");
            _nic = "MACAddress";
            _processor = MachineInfo.GetCPUId();
            _expDate = DateTime.MinValue;
            _hb = true;
            GetReg();
        }

        public string SerialNo
        {
            get { return _serial; }
        }

        public string EMailAddress
        {
            get { return _email; }
        }

        public string RegistrationCode
        {
            get { return _csv; }
        }

        public string ActivationCode
        {
            get { return _ack; }
        }

        public DateTime ExpirationDate
        {
            get { return _expDate; }
        }

        public void SetReg()
        {
            string _path = "";
            // RemoveEmptyEntries drops the empty piece after the trailing backslash, so
            // strs[strs.Length - 1] is the last key name of REGISTRY_PATH_MAIN.
            string[] strs = Product.REGISTRY_PATH_MAIN.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
            PathToLicense eAppDataPath = Product.PATH_TO_LICENSE;
            switch (eAppDataPath)
            {
                case PathToLicense.ProgramData:
                    _path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    _path += @"\" + Product.COMPANY_SHORT_NAME + @"\";
                    break;
                case PathToLicense.EXEFolder:
                    _path = System.AppDomain.CurrentDomain.BaseDirectory;
                    break;
                case PathToLicense.UserData:
                    _path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    _path = _path + @"\" + strs[strs.Length - 1] + @"\";
                    break;
            }
            if (eAppDataPath != PathToLicense.EXEFolder && !Directory.Exists(_path))
            {
                Directory.CreateDirectory(_path);
            }
            // These paths must equal those GetReg builds, e.g.
            // CommonApplicationData\<COMPANY_SHORT_NAME>\<PRODUCT_SHORT_NAME>.Lic for ProgramData,
            // or the file is not found on the next start.
            if (eAppDataPath == PathToLicense.ProgramData)
            {
                _path += Product.PRODUCT_SHORT_NAME + ".Lic";
            }
            else
                _path = _path + strs[strs.Length - 1] + ".Lic";
            // The file is overwritten each time; write failures, such as a denied folder, are
            // caught and ignored without any signal to the caller.
            try
            {
                TextWriter textWriter = new StreamWriter(_path);
                textWriter.WriteLine(_csv);
                if (_ack!=null)
                    textWriter.WriteLine(_ack);
                textWriter.Close();
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Rebuilds SetReg's path, appending the name before the shared .Lic suffix; a missing file
        /// leaves all registration state unset.
        /// </summary>
        private void GetReg()
        {
            string _path = "";
            string[] strs = Product.REGISTRY_PATH_MAIN.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
            PathToLicense eAppDataPath = Product.PATH_TO_LICENSE;
            switch (eAppDataPath)
            {
                case PathToLicense.ProgramData:
                    _path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    _path += @"\" + Product.COMPANY_SHORT_NAME + @"\";
                    _path += Product.PRODUCT_SHORT_NAME;
                    break;
                case PathToLicense.EXEFolder:
                    _path = System.AppDomain.CurrentDomain.BaseDirectory + strs[strs.Length - 1];
                    break;
                case PathToLicense.UserData:
                    _path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    _path = _path + @"\" + strs[strs.Length - 1] + @"\";
                    _path += strs[strs.Length - 1];
                    break;
            }
            
            _path += ".Lic";
            if (!File.Exists(_path)) return;
            try
            {
                TextReader textReader = new StreamReader(_path);
                // DecodeCSV throws on malformed text, and the catch below logs that message to the
                // Windows event log, keeping any fields already set.
                _csv = textReader.ReadLine();
                if (_csv!=null)
                    DecodeCSV(_csv);
                if (textReader.Peek() != -1)
                {
                    _ack = textReader.ReadLine();
                }
                textReader.Close();
            }
            catch (Exception e) 
            {
                System.Diagnostics.EventLog.WriteEntry("RZHL7Pro", e.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Splits the code on ':' into the hash, an optional expiry (DateTime.ToBinary as decimal)
        /// and an optional third marker. These set _expDate and clear _hb before HashSN runs, so
        /// the code chooses what is hashed, and the whole string must then match. A null code
        /// returns false; a non-numeric second segment makes long.Parse throw out of this method.
        /// </summary>
        private bool ValidateHash(string aHash)
        {
            if (aHash!=null)
            {
                char[] seps={':'};
                string[] hashes = aHash.Split(seps);
                if (hashes.Length>1)
                    _expDate = DateTime.FromBinary(long.Parse(hashes[1]));
                if (hashes.Length>2)
                    _hb = false;
                _LicHash = hashes[0];
                string _hash="";
                HashSN(ref  _hash);
                string[] pcHashes = _hash.Split(seps);
                _PCHash = pcHashes[0];
                return _hash == aHash;
             }
            else return false;
        }

        /// <summary>
        /// Takes SHA-1 of the ASCII text and keeps the first 12 hex digits, uppercased. With _hb
        /// true the result is HASH, or HASH:&lt;binary&gt; when an expiry is set; with _hb false it
        /// is HASH:&lt;binary&gt;:A. These are the shapes ValidateHash splits.
        /// </summary>
        private void HashSN(ref string aRetHash)
        {
            string _strToHash;
            string _hash = "";
            _strToHash = _product + _serial + _email + (_hb?_harddisk+_nic+_processor:"") + (_expDate > DateTime.MinValue ? _expDate.ToBinary().ToString("+{0:X}") : "");
            string _str;
            byte[] _bytes = Encoding.ASCII.GetBytes(_strToHash);
            byte[] _hashvalue;
            SHA1Managed _sha1 = new SHA1Managed();
            _hashvalue = _sha1.ComputeHash(_bytes);
            for (int i = 0; i < _hashvalue.Length; i++)
            {
                _hash += String.Format("{0:x2}", _hashvalue[i]);
            }
            _str = _hash.Substring(0, 12);
            aRetHash = _hb?_str.ToUpper() + (_expDate > DateTime.MinValue? ":" + _expDate.ToBinary().ToString() : ""):_str.ToUpper() + ":" + _expDate.ToBinary().ToString() + ":A";
        }

        /// <summary>
        /// SN and EMAIL each end at the next comma, so a comma inside a value cuts it short, and a
        /// missing comma makes Substring throw. REGCODE runs to the end as hex pairs, e.g. 5052
        /// decodes to PR; an odd trailing digit is dropped.
        /// </summary>
        private void DecodeCSV(string strCSVin)
        {
            _serial = strCSVin.Substring(strCSVin.IndexOf("SN=")+3, strCSVin.IndexOf(",", strCSVin.IndexOf("SN="))-strCSVin.IndexOf("SN=")-3);
            _email = strCSVin.Substring(strCSVin.IndexOf("EMAIL=") + 6, strCSVin.IndexOf(",", strCSVin.IndexOf("EMAIL="))-strCSVin.IndexOf("EMAIL=")-6);
            string _regCode = strCSVin.Substring(strCSVin.IndexOf("REGCODE=") + 8);
            byte[] _bytes = new byte[_regCode.Length / 2];
            for (int i = 0; i < _regCode.Length - 1; i += 2)
            {
                _bytes[i / 2] = byte.Parse(_regCode.Substring(i, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            string _csvD = new string(Encoding.ASCII.GetChars(_bytes));
            string _productD = _csvD.Substring(_csvD.IndexOf("PRODUCT=") + 8, _csvD.IndexOf(",", _csvD.IndexOf("PRODUCT=")) - _csvD.IndexOf("PRODUCT=") - 8);
            string _hardDiskD = _csvD.Substring(_csvD.IndexOf("HDSN=") + 5, _csvD.IndexOf(",", _csvD.IndexOf("HDSN=")) - _csvD.IndexOf("HDSN=") - 5);
            string _nicD = _csvD.Substring(_csvD.IndexOf("NIC=") + 4, _csvD.IndexOf(",", _csvD.IndexOf("NIC=")) - _csvD.IndexOf("NIC=") - 4);
            // Only NIC and EXP from the decoded text change state; the disk serial and CPU id in
            // later hashes stay as this machine reported them.
            _nic = _nicD;
            string _cpuD = _csvD.Substring(_csvD.IndexOf("CPUID=") + 6, _csvD.IndexOf(",", _csvD.IndexOf("CPUID=")) - _csvD.IndexOf("CPUID=") - 6);
            DateTime dt = DateTime.Now;
            int v2 = _csvD.IndexOf("EXP=");
            // EXP is optional and parsed with the current culture; an empty or unparsable value
            // leaves _expDate unchanged.
            if (v2 >= 0)
            {
                string _expD = _csvD.Substring(_csvD.IndexOf("EXP=") + 4, _csvD.IndexOf(",", _csvD.IndexOf("EXP=")) - _csvD.IndexOf("EXP=") - 4);
                bool canp = false;
                if (_expD.Length > 0) canp = DateTime.TryParse(_expD, out dt);
                if (canp)
                {
                    _expDate = dt;
                }
            }
            string _verifyD = _csvD.Substring(_csvD.IndexOf("MSVERIFY=") + 9);
        }

        /// <summary>
        /// Encodes each ASCII character as two uppercase hex digits, e.g. PRODUCT= begins 50524F44;
        /// MSVERIFY, last and without a comma, is the field DecodeCSV reads to the end.
        /// </summary>
        private string EncodeCSV()
        {
            string _upperHex = string.Format(
                "PRODUCT={0},HDSN={1},NIC={2},CPUID={3},MSVERIFY={4}",
                 _product,
                _harddisk,
                _nic,
                _processor,
                "RZ");
            byte[] _bytes = Encoding.ASCII.GetBytes(_upperHex);
            _upperHex = string.Empty;
            for (int i = 0; i < _bytes.Length; i++)
            {
                _upperHex += String.Format("{0:x2}", _bytes[i]);
            }
            return _upperHex.ToUpper();
        }

        /// <summary>
        /// Stores the serial and email for hashing, composes the line GetReg reads back and saves
        /// it at once, keeping any existing activation code as line two.
        /// </summary>
        public string EncodeCSV(string serialNo, string eMailAddr)
        {
            _serial = serialNo;
            _email = eMailAddr;
            _csv = string.Format("SN={0},EMAIL={1},REGCODE={2}", serialNo, eMailAddr, EncodeCSV());
            SetReg();
            return _csv;
        }

        /// <summary>
        /// Uppercasing matches HashSN's uppercase output and the A marker. A null code throws, and
        /// a mismatch still leaves _expDate and _hb as ValidateHash set them.
        /// </summary>
        public ACTIVATION_ERROR_CODES Activate(string phActvnCode)
        {
            if (ValidateHash(phActvnCode.ToUpper()))
            {
               _ack = phActvnCode;
               SetReg();
               return ACTIVATION_ERROR_CODES.ACTIVATED;
            }
            
            else
            {
                return ACTIVATION_ERROR_CODES.INVALID_SERIAL;
            }
        }

        /// <summary>
        /// ValidateHash reloads _expDate from the stored code, so the expiry tested here is the one
        /// inside the activation code. DateTime.MinValue means none, and no stored code gives
        /// false.
        /// </summary>
        public bool Check()
        {
            return ValidateHash(_ack)
              && (_expDate == DateTime.MinValue || _expDate > DateTime.Now);
        }

    }
}
