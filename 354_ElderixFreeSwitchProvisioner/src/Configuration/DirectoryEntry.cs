/*
 * Models a FreeSWITCH directory user file (an include root holding one user element with params
 * and variables) and reads and writes it with XmlSerializer. A new UserEntry starts with default
 * params and variables. Assigning Id fills in fresh random secrets and copies the id into two
 * variables, and assigning Name sets the caller id name variable. Load records the source path in
 * FilePath, so the parameterless Save writes back to the same file. Each AddParam or AddVariable
 * call builds a new array and assigns it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

namespace Elderix.FreeSwitch_Provisioner.Configuration
{
    [Serializable]
    [XmlRoot("include")]
    public class DirectoryEntry
    {
        public DirectoryEntry()
        {
            User = new UserEntry();
        }

        [XmlElement("user")]
        public UserEntry User { get; set; }

        /// <summary>
        /// Not written to the XML. Load sets it and Save() uses it. On an instance made with the
        /// constructor it stays null until assigned, so Save() needs it set first.
        /// </summary>
        [XmlIgnore]
        public string FilePath { get; set; }

        public void Save()
        {
            Save(FilePath);
        }

        public void Save(string path)
        {
            Serialize(this, path);
        }

        /// <summary>
        /// StreamWriter creates or truncates the target file. OmitXmlDeclaration and the empty
        /// prefix-to-namespace mapping drop the &lt;?xml?&gt; line and the xsi/xsd namespace
        /// attributes XmlSerializer adds by default.
        /// </summary>
        private static void Serialize<T>(T obj, string filepath)
        {
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                Indent = true
            };
            using (var stream = new StreamWriter(filepath))
            {
                using (var xml = XmlWriter.Create(stream, settings))
                {
                    var serializer = new XmlSerializerNamespaces();
                    serializer.Add("", "");
                    var x = new XmlSerializer(typeof(T));
                    x.Serialize(xml, obj, serializer);
                }
            }
        }

        /// <summary>
        /// XmlSerializer builds the object through the constructors, so the defaults are loaded
        /// first. It also assigns the id attribute through the Id setter, so UpudateStandardFields
        /// runs during the read.
        /// </summary>
        public static DirectoryEntry Load(string path)
        {
            var serializedDirectoryEntry = new XmlSerializer(typeof(DirectoryEntry));

            DirectoryEntry entry;

            using (var stream = File.OpenRead(path))
            {
                entry = serializedDirectoryEntry.Deserialize(stream) as DirectoryEntry;
            }
            entry.FilePath = path;
            return entry;
        }

        /// <summary>
        /// The constructor makes Params and Variables non-null, which AddParam and AddVariable rely
        /// on when copying them into a list.
        /// </summary>
        [Serializable]
        public class UserEntry
        {
            public UserEntry()
            {
                LoadDefaultParams();
                LoadDefaultVariables();
            }

            [XmlAttribute("id")]
            public string Id
            {
                get => mId;
                set
                {
                    mId = value;
                    // Setting the id sets password and vm-password to new random values and
                    // overwrites accountcode and effective_caller_id_number with the id itself,
                    // so assign Id before any custom values for those four or they are lost.
                    UpudateStandardFields(mId);
                }
            }

            public const string Password = "password";
            public const string VMPassword = "vm-password";

            public const string TollAllow = "toll_allow";
            public const string AccountCode = "accountcode";
            public const string UserContext = "user_context";
            public const string EffectiveCallerIdName = "effective_caller_id_name";
            public const string EffectiveCallerIdNumber = "effective_caller_id_number";


            public const string OutboundCallerIdName = "outbound_caller_id_name";
            public const string OutboundCallerIdNumber = "outbound_caller_id_number";

            private string mId;
            private string mName;

            /// <summary>
            /// Not serialized, so after Load this is null, even though the effective_caller_id_name
            /// variable it wrote is kept in the file.
            /// </summary>
            [XmlIgnore]
            public string Name
            {
                get => mName;
                set
                {
                    mName = value;
                    AddVariable(EffectiveCallerIdName, mName);
                }
            }

            [XmlArray("params")]
            [XmlArrayItem(typeof(Item), ElementName = "param")]
            public Item[] Params { get; set; }

            /// <summary>
            /// Upsert that matches an existing param by name, ignoring case. Only the first match
            /// is updated, and a new name is appended at the end. Example: with password present,
            /// AddParam("PASSWORD", "x") changes its value and keeps the lower-case name.
            /// </summary>
            public void AddParam(string name, string value)
            {
                var items = new List<Item>();
                items.AddRange(Params);
                var item = items.Where(i => i.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                if (item == null)
                {
                    items.Add(new Item() { Name = name, Value = value });
                }
                else
                {
                    item.Value = value;
                }

                Params = items.ToArray();
            }

            [XmlArray("variables")]
            [XmlArrayItem(typeof(Item), ElementName = "variable")]
            public Item[] Variables { get; set; }

            /// <summary>
            /// Same upsert rule as AddParam, applied to Variables.
            /// </summary>
            public void AddVariable(string name, string value)
            {
                var items = new List<Item>();
                items.AddRange(Variables);
                var item = items.Where(i => i.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                if (item == null)
                {
                    items.Add(new Item() { Name = name, Value = value });
                }
                else
                {
                    item.Value = value;
                }

                Variables = items.ToArray();
            }

            /// <summary>
            /// The $${...} values are FreeSWITCH preprocessor variable references, left for
            /// FreeSWITCH to expand. vm-password starts empty.
            /// </summary>
            private void LoadDefaultParams()
            {
                var items = new List<Item>();
                items.Add(new Item() { Name = Password, Value = "$${default_password}" });
                items.Add(new Item() { Name = VMPassword, Value = "" });
                Params = items.ToArray();
            }

            [Serializable]
            public class Item
            {
                [XmlAttribute("name")]
                public string Name { get; set; }

                [XmlAttribute("value")]
                public string Value { get; set; }
            }

            private void LoadDefaultVariables()
            {
                var items = new List<Item>();
                items.Add(new Item() { Name = TollAllow, Value = "domestic,international,local" });
                items.Add(new Item() { Name = AccountCode, Value = "" });
                items.Add(new Item() { Name = UserContext, Value = "default" });
                items.Add(new Item() { Name = EffectiveCallerIdName, Value = "" });
                items.Add(new Item() { Name = EffectiveCallerIdNumber, Value = "" });
                items.Add(new Item() { Name = OutboundCallerIdName, Value = "$${outbound_caller_name}" });
                items.Add(new Item() { Name = OutboundCallerIdNumber, Value = "$${outbound_caller_id}" });
                Variables = items.ToArray();
            }

            /// <summary>
            /// Called from the Id setter. It replaces both secrets on every assignment, even when
            /// the same id is assigned again.
            /// </summary>
            private void UpudateStandardFields(string mId)
            {
                AddParam(Password, GenerateSecret(16, "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789"));
                AddParam(VMPassword, GenerateSecret(8, "0123456789"));
                AddVariable(AccountCode, mId);
                AddVariable(EffectiveCallerIdNumber, mId);
            }

            /// <summary>
            /// Uses rejection sampling over single random bytes so every alphabet character is
            /// equally likely: bytes at or above 256 - 256 % n are discarded. For the 57-character
            /// password alphabet the limit is 228, so each character maps from exactly 4 byte
            /// values. For the 10 digits it is 250, with 25 values each. Length 0 returns an empty
            /// string, and an empty alphabet makes the modulo throw.
            /// </summary>
            private static string GenerateSecret(int length, string alphabet)
            {
                var chars = new char[length];
                var buffer = new byte[1];
                using (var rng = RandomNumberGenerator.Create())
                {
                    for (var i = 0; i < length;)
                    {
                        rng.GetBytes(buffer);
                        if (buffer[0] < 256 - 256 % alphabet.Length)
                        {
                            chars[i++] = alphabet[buffer[0] % alphabet.Length];
                        }
                    }
                }
                return new string(chars);
            }
        }


    }
}
