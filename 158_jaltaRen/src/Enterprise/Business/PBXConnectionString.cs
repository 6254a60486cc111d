/*
 * Parses and rebuilds semicolon-delimited device connection strings whose first field names the
 * transport: COM, TCP, FTP, FILE or VT100. The string constructor passes its input to ParseString,
 * which matches that first field case-insensitively. It then hands the whole string to a per-type
 * parser that fills the shared fields. ToDelimitedString writes the same fields back in the
 * matching layout with a trailing ';', optionally gated on a traffic-reporting license check. It
 * returns an empty string when the connection is disabled, the check fails, or anything throws. An
 * empty input string marks the connection disabled instead of being parsed.
 */
using System;
using jaltaRen.Enterprise.Data;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Enterprise.Business
{
    /// <summary>
    /// Holds Connection information for PBX generically
    /// </summary>
    /// <remarks>
    /// This class has been used for connection to any device connected either via COM, TCP, FTP
    /// </remarks>
    public class PBXConnectionString
    {
        #region Constants

        /// <summary>
        /// ACD and SMDR defaults match the ports written as literals in the default media server's
        /// TCP strings: 15373 and 1752.
        /// </summary>
        public const int DEFAULT_SMDR_TCPIP_PORT = 1752;
        public const int DEFAULT_ACD_TCPIP_PORT = 15373;
        public const int DEFAULT_ACD_TRAFFIC_PORT = 1754; // Non Standard port 
        public const int DEFAULT_FTP_PORT = 21;
        public const int DEFAULT_VT100_PORT = 23;

        /// <summary>
        /// These prefixes are matched against the first ';' field case-insensitively, and
        /// ToDelimitedString writes them back as that first field.
        /// </summary>
        private const String STRING_START_COM = "COM";
        private const String STRING_START_TCP = "TCP";
        private const String STRING_START_FTP = "FTP";
        private const string STRING_START_FILE = "FILE";
        private const string STRING_START_VT100 = "VT100";

        /// <summary>
        /// COM has value 0, so a default-constructed instance or one built from an empty string
        /// reports COM.
        /// </summary>
        public enum ConnectionTypes
        {
            COM,
            TCP,
            FTP,
            File,
            VT100
        }

        public enum TCPNameTypes
        {
            IPAddress,
            DNSName
        }

        /// <summary>
        /// The stored number is the enum position, not the baud rate. ToDelimitedString writes
        /// (int)BaudRate, so BaudRate19200 is saved as "3". ParseComString accepts either "3" or
        /// "BaudRate19200".
        /// </summary>
        public enum BaudRates
        {
            BaudRate9600,
            BaudRate1200,
            BaudRate2400,
            BaudRate19200
        }

        /// <summary>
        /// Saved as the member position too: DataBits7 is "0" and DataBits8 is "1".
        /// </summary>
        public enum DataBits
        {
            DataBits7,
            DataBits8
        }

        /// <summary>
        /// StopBits1 is written as "0" and StopBits2 as "1", and ParseComString reads them back
        /// from the sixth field.
        /// </summary>
        public enum StopBits
        {
            StopBits1,
            StopBits2
        }

        #endregion

        #region Fields
        private ConnectionTypes _connectionType;
        private TCPNameTypes _tcpNameType;
        private BaudRates _baudRate;
        private DataBits _dataBits;
        /// <summary>
        /// Parity is kept as the raw text of the fifth COM field and written back unchanged.
        /// </summary>
        private string _parityBit;
        private StopBits _stopBits;
        private string _IPAddress;
        private int _PortNumber;
        private int _comPort;
        private string _ftpUserName;
        private string _ftpPassword;
        private string _ftpSubDir;
        private string _filePath;
        /// <summary>
        /// Set when the constructor receives an empty string. ToDelimitedString returns an empty
        /// string while it is true, unless the licensing check is skipped.
        /// </summary>
        private bool _connectionDisabled;
        #endregion
        #region Properties

        /// <summary>
        /// Getter/Setter for Connection disabled or not
        /// </summary>
        /// <remarks></remarks>
        public bool ConnectionDisabled
        {
            get { return _connectionDisabled; }
            set { _connectionDisabled = value; }
        }

        /// <summary>
        /// returns the first octet of the IP Address
        /// </summary>
        /// <remarks></remarks>
        public string IPOctet1
        {
            get
            {
                // Length is read without a null check, so IPAddress must be set first. Only TCP,
                // FTP and VT100 parsing assign it.
                if (this._IPAddress.Length > 0)
                {
                    return this._IPAddress.Split(char.Parse("."))[0];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// returns the second octet of the IP Address
        /// </summary>
        /// <remarks></remarks>
        public string IPOctet2
        {
            get
            {
                if (this._IPAddress.Length > 0)
                {
                    return this._IPAddress.Split(char.Parse("."))[1];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// returns the third octet of the IP Address
        /// </summary>
        /// <remarks></remarks>
        public string IPOctet3
        {
            get
            {
                if (this._IPAddress.Length > 0)
                {
                    return this._IPAddress.Split(char.Parse("."))[2];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// returns the fourth octet of the IP Address
        /// </summary>
        /// <remarks></remarks>
        public string IPOctet4
        {
            get
            {
                if (this._IPAddress.Length > 0)
                {
                    return _IPAddress.Split(char.Parse("."))[3];
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Simulation file path
        /// </summary>
        /// <remarks>
        /// used only when running in simulation mode
        /// </remarks>
        public string SimFilePath
        {
            // Backed by _filePath, which only ParseFileString sets and only the File case of
            // ToDelimitedString writes.
            get { return _filePath; }
            set { _filePath = value; }
        }

        /// <summary>
        /// Getter & Setter for Connection Type
        /// </summary>
        public ConnectionTypes ConnectionType
        {
            get { return _connectionType; }
            set { _connectionType = value; }
        }

        /// <summary>
        /// Getter & Setter for TCP name type
        /// </summary>
        public TCPNameTypes TCPNameType
        {
            get { return _tcpNameType; }
            set { _tcpNameType = value; }
        }

        /// <summary>
        /// Getter & Setter for Baud Rate
        /// </summary>
        public BaudRates BaudRate
        {
            get { return _baudRate; }
            set { _baudRate = value; }
        }

        /// <summary>
        /// Getter & Setter for Data Bits
        /// </summary>
        public DataBits DataBit
        {
            get { return _dataBits; }
            set { _dataBits = value; }
        }

        /// <summary>
        /// Getter & Setter for partyBits
        /// </summary>
        public string ParityBit
        {
            get { return _parityBit; }
            set { _parityBit = value; }
        }

        /// <summary>
        /// Getter and Setter for Stop Bits
        /// </summary>
        public StopBits StopBit
        {
            get { return _stopBits; }
            set { _stopBits = value; }
        }

        /// <summary>
        /// Getter and Setter for the IPAddress from the connection string
        /// </summary>
        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }

        /// <summary>
        /// Getter and Setter for the Port from the connection string
        /// </summary>
        public int PortNumber
        {
            get { return _PortNumber; }
            set { _PortNumber = value; }
        }

        /// <summary>
        /// Getter and Setter for COM port number
        /// </summary>
        public int ComPort
        {
            get { return _comPort; }
            set { _comPort = value; }
        }

        /// <summary>
        /// Getter and Setter for FTP User name
        /// </summary>
        public string FTPUserName
        {
            get { return _ftpUserName; }
            set { _ftpUserName = value; }
        }

        /// <summary>
        /// Getter and Setter for FTP Password
        /// </summary>
        public string FTPPassword
        {
            get { return _ftpPassword; }
            set { _ftpPassword = value; }
        }

        /// <summary>
        /// Getter and Setter for the FTP subdirectory
        /// </summary>
        public string FTPSubDir
        {
            get { return _ftpSubDir; }
            set { _ftpSubDir = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PBXConnectionString(string PBXConnString)
        {
            // Reset explicitly so a non-empty string always starts in the enabled state.
            this._connectionDisabled = false;
            // Operators.CompareString with true compares text case-insensitively and treats null
            // as an empty string, so null also takes the disabled branch.
            if (Operators.CompareString(PBXConnString, string.Empty, true) == 0)
            {
                this._connectionDisabled = true;
                // Skips parsing entirely. The type stays COM and every other field keeps its
                // default.
                return;
            }
            ParseString(PBXConnString);
        }

        public PBXConnectionString()
        {
            // Leaves all other fields at their defaults, so IPAddress is null until set. The octet
            // properties throw until then.
            this._connectionDisabled = false;
        }
        /// <summary>
        /// Function for parsing the PBXConnectionString from
        /// the database
        /// </summary>
        /// <param name="stringToParse"></param>
        public void ParseString(string stringToParse)
        {
            string connStringType = stringToParse.Split(char.Parse(";"))[0];
            if (Operators.CompareString(connStringType, STRING_START_COM, true) == 0)
            {
                // The type is set before the sub-parser runs. If that parser throws on a short or
                // malformed string, the type has already changed while its fields are only partly
                // filled.
                this._connectionType = ConnectionTypes.COM;
                ParseComString(stringToParse);
            }
            else if (Operators.CompareString(connStringType, STRING_START_TCP, true) == 0)
            {
                this._connectionType = ConnectionTypes.TCP;
                ParseTCPString(stringToParse);
            }
            else if (Operators.CompareString (connStringType, STRING_START_FTP, true) == 0)
            {
                this._connectionType = ConnectionTypes.FTP;
                ParseFTPString(stringToParse);
            }
            else if (Operators.CompareString(connStringType, STRING_START_FILE, true) == 0)
            {
                // This is for a File based connection - Simulation

                this._connectionType = ConnectionTypes.File;
                // An unmatched prefix falls through every branch, leaving the type and all fields
                // as they were.
                ParseFileString(stringToParse);
            }
            else if (Operators.CompareString(connStringType, STRING_START_VT100, true) == 0)
            {
                this._connectionType = ConnectionTypes.VT100;
                ParseVT100String(stringToParse);
            }

        }

        //used to parse the SMDR COMPort connection string
        private void ParseComString(string stringToParse)
        {
            // Expects "COM;port;baud;databits;parity;stopbits". Fewer than six fields throws
            // IndexOutOfRangeException.
            string[] conString = stringToParse.Split(char.Parse(";"));

            // For "COM;1;3;1;N;0;" this gives port 1, BaudRate19200, DataBits8, parity "N" and
            // StopBits1.
            this._comPort = Convert.ToInt32(conString[1]);
            // Enum.Parse accepts a member name or a number. A number outside the enum, such as
            // "7", is kept as an unnamed value.
            this._baudRate = (BaudRates)Convert.ToInt32(Enum.Parse(typeof(BaudRates), conString[2]));
            this._stopBits = (StopBits)Convert.ToInt32(Enum.Parse(typeof(StopBits), conString[5]));
            this._dataBits = (DataBits)Convert.ToInt32(Enum.Parse(typeof(DataBits), conString[3]));
            this._parityBit = conString[4];
        }

        //used to parse TCPIP SMDR connection string
        private void ParseTCPString(string stringToParse)
        {
            string[] conString = stringToParse.Split(char.Parse(";"))[1].Split(char.Parse(":"));

            this._IPAddress = conString[0];
            this._PortNumber = Convert.ToInt32(conString[1]);
            if (System.Text.RegularExpressions.Regex.IsMatch(this._IPAddress, "[a-z,A-Z]"))
            {
                this._tcpNameType = TCPNameTypes.DNSName;
            }
            else
            {
                this._tcpNameType = TCPNameTypes.IPAddress;
            }
        }

        #region VT100
        /// <summary>
        /// Parse the VT100 string
        /// </summary>
        /// <param name="stringToParse"></param>
        /// <remarks></remarks>
        private void ParseVT100String(string stringToParse)
        {
            // Expects "VT100;host:port[;user[;password]]". Any credential not read keeps its
            // previous value.
            string[] conString = stringToParse.Split(char.Parse(";"));
            string[] ipAddr = conString[1].Split(char.Parse(":"));

            this._IPAddress = ipAddr[0];
            this._PortNumber = Convert.ToInt32(ipAddr[1]);

            // Length - 1 discounts the empty part after a trailing ';'. "VT100;h:23;u;p;" splits
            // into 5 parts, so both user and password are read. "VT100;h:23;u;p" has 4 parts: the
            // user is read (2 < 3) but the password is skipped (3 < 3 is false).
            if (2 < conString.Length - 1)
            {
                this._ftpUserName = conString[2];
            }
            if (3 < conString.Length - 1)
            {
                this._ftpPassword = conString[3];
            }

            if (System.Text.RegularExpressions.Regex.IsMatch(this._IPAddress, "[a-z,A-Z]"))
            {
                this._tcpNameType = TCPNameTypes.DNSName;
            }
            else
            {
                this._tcpNameType = TCPNameTypes.IPAddress;
            }
        }
        #endregion

        //used to parse FTP connection string
        private void ParseFTPString(string stringToParse)
        {
            // Expects all five fields "FTP;host:port;user;password;subdir". Any missing field
            // throws IndexOutOfRangeException.
            string[] conString = stringToParse.Split(char.Parse(";"));
            string[] ipAddress = conString[1].Split(char.Parse(":"));
            this._IPAddress = ipAddress[0];
            this._PortNumber = Convert.ToInt32(ipAddress[1]);
            this._ftpUserName = conString[2];
            this._ftpPassword = conString[3];
            this._ftpSubDir = conString[4];

            if (System.Text.RegularExpressions.Regex.IsMatch(this._IPAddress, "[a-z,A-Z]"))
            {
                this._tcpNameType = TCPNameTypes.DNSName;
            }
            else
            {
                this._tcpNameType = TCPNameTypes.IPAddress;
            }
        }

        /// <summary>
        /// Parser File string
        /// </summary>
        /// <param name="stringToParse"></param>
        private void ParseFileString(string stringToParse)
        {
            // The path is cut at its first ';', so a path containing ';' is truncated.
            string[] conString = stringToParse.Split(char.Parse(";"));
            this._filePath = conString[1];
        }

        /// <summary>
        /// Builds up the connection string to be written to the DB for
        /// Traffic/ACD/SMDR PBX data stream ports
        /// </summary>
        /// <returns></returns>
        public string ToDelimitedString(bool skipTrafficReportingLicensedCheck = false)
        {
            // Every failure, including the licensing service call, is caught and turned into an
            // empty string.
            try
            {
                // With skipTrafficReportingLicensedCheck true, both the disabled flag and the
                // license are ignored. The string is built from whatever the fields hold.
                if (!skipTrafficReportingLicensedCheck )
                {
                    // Check if TR is licensed
                    if (this._connectionDisabled)
                    {
                        return string.Empty;
                    }

                    // A licensing request is made on every unskipped call, after the disabled
                    // check has already returned.
                    var licService = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Management.CreateLicensingService();
                    var request = new jaltaRen.Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationRequest();
                    request.IncludeAllocationInformation = true;
                    var response = licService.GetLicenseInformation(request);

                    // A licensing error is treated the same as a missing license: nothing is
                    // written.
                    if (response.HasErrors)
                    {
                        return string.Empty;
                    }

                    if (response.License.IsLicensedForTrafficReporting == false)
                    {
                        return string.Empty;
                    }
                }


                switch (this.ConnectionType)
                {
                    case PBXConnectionString.ConnectionTypes.COM:
                        // Enums are written as integers in the order ParseComString reads them.
                        // Port 1, BaudRate19200, DataBits8, "N" and StopBits1 give
                        // "COM;1;3;1;N;0;".
                        return String.Join(";", new string[] { STRING_START_COM,
                            Convert.ToString(this.ComPort),
                            Convert.ToString((int)this.BaudRate),
                            Convert.ToString((int)this.DataBit),
                            this.ParityBit,
                            Convert.ToString((int)this.StopBit)}
                            ) + ";";
                    case PBXConnectionString.ConnectionTypes.FTP:
                        // String.Join writes null credentials or subdirectory as empty fields, so
                        // the five-field layout that ParseFTPString requires is kept.
                        return String.Join(";", new string[] { STRING_START_FTP, 
                            this.IPAddress + ":"+ Convert.ToString(this.PortNumber), 
                            this.FTPUserName,
                            this.FTPPassword,
                            this.FTPSubDir}
                            ) + ";";
                    case PBXConnectionString.ConnectionTypes.TCP:
                        return String.Join(";", new string[] { STRING_START_TCP, 
                            this.IPAddress + ":"+ Convert.ToString(this.PortNumber)}
                            ) + ";";
                    case PBXConnectionString.ConnectionTypes.File:
                        return String.Join(";", new string[] { STRING_START_FILE, 
                            this.SimFilePath }) + ";";
                    case PBXConnectionString.ConnectionTypes.VT100:
                        // The trailing ';' makes the result split into five parts, so
                        // ParseVT100String reads back both user and password.
                        return String.Join(";", new string[] { STRING_START_VT100, 
                            this.IPAddress + ":"+ Convert.ToString(this.PortNumber),                             
                            this.FTPUserName,
                            this.FTPPassword}
                            ) + ";";
                    default:
                        // Only a ConnectionType value outside the five named members reaches this
                        // case.
                        return "";
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }

        #endregion
        }
    }
}
