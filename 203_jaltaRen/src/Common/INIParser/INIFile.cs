using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace jaltaRen.Common.INIParser
{
    //http://www.codeproject.com/KB/cs/system_ini.aspx


    /// <summary>
    /// Contains the contents of a single INI file
    /// </summary>
    /// <remarks>
    /// This class parses and stores the contents of an INI file
    /// using a structure similar to the one outlined 
    /// <see href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dnwinnt/html/win32.asp">here</see>.
    /// </remarks>
    public class INIFile
    {
        public const char SectionOpenChar = '[';
        public const char SectionCloseChar = ']';
        public const char NameValueDelimChar = '=';
        public const char CommentChar = ';'; // Multiple comments per line are not supported.
        public FileInfo File;
        public List<Section> Sections = new List<Section>();

        
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <remarks>
        /// The file must be read in later using <see cref="LoadFile()"/> or <see cref="LoadFile(FileInfo)"/>.
        /// </remarks>
        public INIFile()
        {

        }

        /// <summary>
        /// Constructor accepting a <see cref="FileInfo"/> object
        /// </summary>
        /// <param name="file">The file to be read in</param>
        public INIFile(FileInfo File)
        {
            // The file is read inside the constructor, so a missing or unreadable file throws here
            // instead of on first use.
            LoadFile(File);
        }

        /// <summary>
        /// Constructor accepting a file name
        /// </summary>
        /// <param name="file">The file to be read in</param>
        public INIFile(string FileName)
        {
            // A null or empty name falls back to the File field, which is still null at this
            // point, so this throws FileNotSpecifiedException.
            LoadFile(FileName);
        }

        /// <summary>
        /// Loads an INI file using the path specified by <see cref="File"/>.  Throws an exception if
        /// <see cref="File"/> is <c>Nothing</c> (<c>null</c>).
        /// </summary>
        public void LoadFile()
        {
            // Every load overload that gets no usable file ends here, so the caller gets this
            // exception rather than a NullReferenceException.
            if (this.File == null)
            {
                throw new FileNotSpecifiedException();
            }
            LoadFile(this.File);

        }

        /// <summary>
        /// Loads an INI file using the path specified by <c>FileName</c>.  Throws an exception if
        /// <c>FileName</c> is <c>Nothing</c> (<c>null</c>).
        /// </summary>
        public void LoadFile(string FileName)
        {
            // Null and empty are treated alike: both fall back to the stored File field.
            if (string.IsNullOrEmpty(FileName))
            {
                LoadFile();
                return;
            }
            LoadFile(new FileInfo(FileName));
        }

        /// <summary>
        /// Loads an INI file using the <see cref="FileInfo"/> object provided.  Throws an exception if
        /// <see cref="File"/> is <c>Nothing</c> (<c>null</c>).
        /// </summary>
        /// <remarks>
        /// The legacy .INI File format supports only 64K of data per file, so the stream reader's
        /// encoding detection can be safely left on.
        /// </remarks>
        public void LoadFile(FileInfo File)
        {
            string Text = null;

            // The null check comes before the store, so a null argument never clears a File set
            // earlier. The fallback overload checks the field for null before calling back here,
            // so the two cannot recurse endlessly.
            if (File == null)
            {
                LoadFile(); // Attempt to use File field.
                return;
            }
            // The field is replaced before reading, so it already points at the new file if the
            // read throws, and a later SaveFile() writes there.
            this.File = File; // Store file

            // Read in file.
            using (StreamReader Reader = File.OpenText())
            {
                Text = Reader.ReadToEnd();
                Reader.Close();
            }

            // Assigning Contents discards all current sections and reparses them, so unsaved
            // in-memory edits are lost on reload.
            Contents = Text;

        }

        /// <summary>
        /// Mirrors LoadFile: every save overload without a usable file ends in
        /// FileNotSpecifiedException.
        /// </summary>
        public void SaveFile()
        {
            if (File == null)
            {
                throw new FileNotSpecifiedException();
            }
            SaveFile(File);
        }

        public void SaveFile(string FileName)
        {
            if (string.IsNullOrEmpty(FileName))
            {
                SaveFile();
                return;
            }
            SaveFile(new FileInfo(FileName));
        }

        public void SaveFile(FileInfo File)
        {
            if (File == null)
            {
                SaveFile(); // Attempt to use File field
                return;
            }
            // As with loading, saving under a new path rebinds the instance to that path for later
            // parameterless saves.
            this.File = File; // Store file

            // Save File.
            using (StreamWriter Writer = File.CreateText())
            {
                // The whole file is created or truncated and rewritten from the parsed structure.
                // Blank lines from the source are dropped, and one is written after every section.
                Writer.Write(Contents);
                Writer.Flush();
                Writer.Close();
            }


        }

        /// <summary>
        /// Finds a particular section by name
        /// </summary>
        /// <param name="SectionName">The name of the section to find, or <c>Nothing</c> (<c>null</c>) to find the global section.</param>
        /// <returns>The section if found, <c>Nothing</c> (<c>null</c>) otherwise</returns>
        public Section FindSection(string SectionName)
        {
            // First match wins, so when two sections share a name the later one is never found.
            // Names compare through ToLower under the current culture, so "Main" and "MAIN" are
            // the same section.
            foreach (Section SectionItem in Sections)
            {
                // A null name marks the global section. It matches only a null argument, and a
                // null argument never matches a named section.
                if (SectionItem.Name == null)
                {
                    if (SectionName == null)
                    {
                        return SectionItem;
                    }
                } else if (SectionName != null && SectionItem.Name.ToLower() == SectionName.ToLower())
                {
                    return SectionItem;
                }
            }
            return null;
        }


        /// <summary>
        /// Finds a particular key, in a particular section by name
        /// </summary>
        /// <param name="SectionName">The name of the section to find, or <c>Nothing</c> (<c>null</c>) to find the global section.</param>
        /// <param name="KeyName">The name of key to find, must not be <c>Nothing</c> (<c>null</c>).</param>
        /// <returns>The key if found, <c>Nothing</c> (<c>null</c>) otherwise</returns>
        public Key FindKey(string SectionName, string KeyName)
        {

            Section SectionItem = FindSection(SectionName);
            if (SectionItem != null)
            {
                // Section.FindKey calls ToLower on KeyName as soon as it reaches a named key, so a
                // null KeyName throws there.
                return SectionItem.FindKey(KeyName);
            }
            return null;
        }

        /// <summary>
        /// Finds the value of a named key in a  particular section.
        /// </summary>
        /// <param name="SectionName">The name of the section to find, or <c>Nothing</c> (<c>null</c>) to find the global section.</param>
        /// <param name="KeyName">The name of key to find, must not be <c>Nothing</c> (<c>null</c>).</param>
        /// <returns>The value of the key if found, <c>Nothing</c> (<c>null</c>) otherwise</returns>
        public string GetValue(string SectionName, string KeyName)
        {
            Key KeyItem = FindKey(SectionName, KeyName);

            if (KeyItem != null)
            {
                return KeyItem.Value;
            }
            return null;

        }

        /// <summary>
        /// Finds the value of a named key in a  particular section.
        /// </summary>
        /// <param name="SectionName">The name of the section to find, or <c>Nothing</c> (<c>null</c>) to find the global section.</param>
        /// <param name="KeyName">The name of key to find, must not be <c>Nothing</c> (<c>null</c>).</param>
        /// <param name="FileName">The INI file to open and check.</param>
        /// <returns>The value of the key if found, <c>Nothing</c> (<c>null</c>) otherwise</returns>
        /// <remarks>
        /// This is a Static method, the values specified in <See cref="File"/> and INIFile instance will not be respected.
        /// 
        /// The file is still opened with full INI format rules, comments and multiple lines are not supported but
        /// are correctly ignored.
        /// </remarks>
        public static string GetValue(string SectionName, string KeyName, string FileName)
        {
            var ini = new INIFile(FileName);
            return ini.GetValue(SectionName, KeyName);
        }

        /// <summary>
        /// Sets the value of a named key in a particular section.  Overwrites any existing value<br/>
        /// Creates the section and/or key if not present.
        /// </summary>
        /// <param name="SectionName">The name of the section to find or create, or <c>Nothing</c> (<c>null</c>) to find or create the global section.</param>
        /// <param name="KeyName">The name of key to find or create, must not be <c>Nothing</c></param>
        /// <param name="Value">The value to set</param>
        public void SetValue(string SectionName, string KeyName, string Value)
        {
            Section SectionItem = null;
            Key KeyItem = null;

            // This is rejected before any lookup, so an empty key name never leaves a freshly
            // created, empty section behind.
            if (string.IsNullOrEmpty(KeyName))
            {
                throw new KeyNotFoundException(null);
            }

            SectionItem = FindSection(SectionName);

            // Create section if it doesn't exist.
            if (SectionItem == null)
            {
                // New sections, including a new global one, are appended, and list order is the
                // order in which sections are written.
                SectionItem = new Section(SectionName);
                this.Sections.Add(SectionItem);
            }

            KeyItem = SectionItem.FindKey(KeyName);

            // Create key if it doesn't exist.
            if (KeyItem == null)
            {
                KeyItem = new Key();
                KeyItem.Name = KeyName;
                // The new key goes after all existing keys and comments of the section.
                SectionItem.Keys.Add(KeyItem);
            }

            KeyItem.Value = Value;

        }

        /// <summary>
        /// Sets the value of a named key in a particular section.<br/>
        /// Creates the section and/or key if not present.
        /// </summary>
        /// <param name="SectionName">The name of the section to find or create, or <c>Nothing</c> (<c>null</c>) to find or create the global section.</param>
        /// <param name="KeyName">The name of key to find or create, must not be <c>Nothing</c></param>
        /// <param name="Value">The value to set</param>
        /// <param name="FileName">The INI file to open and set.</param>
        /// <remarks>
        /// This is a Static method, the values specified in <See cref="File"/> and INIFile instance will not be respected.
        /// 
        /// The file is still opened with full INI format rules, comments and multiple lines are not supported but
        /// are correctly ignored.<br/>
        /// Just like <see cref="SetValue">SetValue</see> this static method will create the specified file if it does not
        /// exist.<br/>
        /// Comments will be respected in the file and the file will be saved when the method is complete.
        /// </remarks>
        public static void SetValue(string SectionName, string KeyName, string Value, string FileName)
        {
            // Each static helper reloads the whole file, applies one change and rewrites the file,
            // so a series of calls rereads and rewrites it every time.
            var ini = string.IsNullOrEmpty(FileName) || System.IO.File.Exists(FileName) ? new INIFile(FileName) : new INIFile { File = new FileInfo(FileName) };

            ini.SetValue(SectionName, KeyName, Value);
            // The parameterless save targets the File field set when the instance was created.
            ini.SaveFile();
        }

        /// <summary>
        /// Deletes the section specified if present
        /// </summary>
        /// <param name="SectionName">The section to delete or <c>Nothing</c> (<c>null</c>) for the global section.</param>
        public void DeleteSection(string SectionName)
        {
            var section = FindSection(SectionName);
            if (section != null)
            {
                // Only the first section with that name is removed; a duplicate stays.
                Sections.Remove(section);
            }
        }

        /// <summary>
        /// Deletes the section specified if present
        /// </summary>
        /// <param name="SectionName">The section to delete or <c>Nothing</c> (<c>null</c>) for the global section.</param>
        /// <param name="FileName">The INI file to open and set.</param>
        /// <remarks>
        /// This is a Static method, the values specified in <See cref="File"/> and INIFile instance will not be respected.
        /// 
        /// The file is still opened with full INI format rules, comments and multiple lines are not supported but
        /// are correctly ignored.<br/>
        /// Just like <see cref="SetValue">SetValue</see> this static method will create the specified file if it does not
        /// exist.<br/>
        /// Comments will be respected in the file and the file will be saved when the method is complete.
        /// </remarks>
        public static void DeleteSection(string SectionName, string FileName)
        {
            var ini = new INIFile(FileName);
            ini.DeleteSection(SectionName);
            ini.SaveFile();
        }

        /// <summary>
        /// Deletes the key and section specified if present
        /// </summary>
        /// <param name="SectionName">The section of the key to delete or <c>Nothing</c> (<c>null</c>) for the global section.</param>
        /// <param name="KeyName">The key name to delete</param>
        public void DeleteKey(string SectionName, string KeyName)
        {
            var section = FindSection(SectionName);
            if (section != null)
            {
                var key = section.FindKey(KeyName);

                if (key != null)
                {
                    // Only the first matching key is removed. Comment entries never match because
                    // their Name is null.
                    section.Keys.Remove(key);
                }
            }
        }

        /// <summary>
        /// Deletes the section specified if present
        /// </summary>
        /// <param name="SectionName">The section of the key to delete or <c>Nothing</c> (<c>null</c>) for the global section.</param>
        /// <param name="KeyName">The key name to delete</param>
        /// <param name="FileName">The INI file to open and set.</param>
        /// <remarks>
        /// This is a Static method, the values specified in <See cref="File"/> and INIFile instance will not be respected.
        /// 
        /// The file is still opened with full INI format rules, comments and multiple lines are not supported but
        /// are correctly ignored.<br/>
        /// Just like <see cref="SetValue">SetValue</see> this static method will create the specified file if it does not
        /// exist.<br/>
        /// Comments will be respected in the file and the file will be saved when the method is complete.
        /// </remarks>
        public static void DeleteKey(string SectionName, string KeyName, string FileName)
        {
            var ini = new INIFile(FileName);
            ini.DeleteKey(SectionName, KeyName);
            ini.SaveFile();
        }

        /// <summary>
        /// Renames a section in the ini file specified by the parameters provided
        /// </summary>
        /// <param name="SectionName">The section of the key to delete or <c>Nothing</c> (<c>null</c>) for the global section.</param>
        /// <param name="NewSectionName">The key name to delete or <c>Nothing</c> (<c>null</c>) for the global section, to rename to.</param>
        public void RenameSection(string SectionName, string NewName)
        {
            var section = FindSection(SectionName);
            if (section != null)
            {
                // Renaming to null makes the section global. Only keys written before the first
                // header are read back as global, so the global section has to sit at index 0.
                if (NewName == null)
                {
                    // Sections holds at least the section just found, so index 0 exists.
                    if (Sections[0].Name != null)
                    {
                        // Need to actually move the section to slot 0
                        Sections.Remove(section);
                        // The section is moved to the front before its name is cleared. Written
                        // anywhere else, its headerless keys would fall under the preceding header
                        // on reload.
                        Sections.Insert(0, section);
                        section.Name = null; // Rename
                    } else if (Sections[0] != section)
                    {
                        // Move Keys into first global section
                        Sections[0].Keys.AddRange(section.Keys);
                        // An existing global section at index 0 takes the keys after its own, and
                        // the emptied section is dropped.
                        Sections.Remove(section); // Remove emptied section
                    }
                }  else
                {
                    // There is no check for an existing section of that name. A clash leaves two
                    // sections, and lookups only see the earlier one.
                    section.Name = NewName;
                }
            }
        }
        /// <summary>
        /// Renames a section in the ini file specified by the parameters provided
        /// </summary>
        /// <param name="SectionName">The section of the key to delete or <c>Nothing</c> (<c>null</c>) for the global section.</param>
        /// <param name="NewSectionName">The key name to delete or <c>Nothing</c> (<c>null</c>) for the global section, to rename to.</param>
        /// <param name="FileName">The INI file to open and set.</param>
        /// <remarks>
        /// This is a Static method, the values specified in <See cref="File"/> and INIFile instance will not be respected.
        /// 
        /// The file is still opened with full INI format rules, comments and multiple lines are not supported but
        /// are correctly ignored.<br/>
        /// Comments will be respected in the file and the file will be saved when the method is complete.
        /// </remarks>
        public static void RenameSection(string SectionName, string NewName, string FileName)
        {
            var ini = new INIFile(FileName);
            ini.RenameSection(SectionName, NewName);
            ini.SaveFile();
        }

        /// <summary>
        /// Renames a key in the ini file specified by the parameters provided
        /// </summary>
        /// <param name="SectionName">The section of the key to rename or <c>Nothing</c> (<c>null</c>) for the global section.</param>
        /// <param name="KeyName">The name of the key to rename</param>
        /// <param name="NewName">The key name to rename to.</param>
        public void RenameKey(string SectionName, string KeyName, string NewName)
        {
            var key = FindKey(SectionName, KeyName);
            if (key != null)
            {
                // Likewise for keys: renaming onto an existing name hides whichever key comes
                // later in the section.
                key.Name = NewName;
            }
        }

        /// <summary>
        /// Renames a key in the ini file specified by the parameters provided
        /// </summary>
        /// <param name="SectionName">The section of the key to rename or <c>Nothing</c> (<c>null</c>) for the global section.</param>
        /// <param name="KeyName">The name of the key to rename</param>
        /// <param name="NewName">The key name to rename to.</param>
        /// <param name="FileName">The INI file to open and set.</param>
        /// <remarks>
        /// This is a Static method, the values specified in <See cref="File"/> and INIFile instance will not be respected.
        /// 
        /// The file is still opened with full INI format rules, comments and multiple lines are not supported but
        /// are correctly ignored.<br/>
        /// Comments will be respected in the file and the file will be saved when the method is complete.
        /// </remarks>
        public static void RenameKey(string SectionName, string KeyName, string NewName, string FileName)
        {
            var ini = new INIFile(FileName);
            ini.RenameKey(SectionName, KeyName, NewName);
            ini.SaveFile();

        }

        /// <summary>
        /// The contents of the Ini file
        /// </summary>
        /// <remarks>
        /// When read, <see cref="Contents"/> creates a string suitable for writing.<br/>
        /// When set, <see cref="Contents"/> parses the string and stores it internally.
        /// </remarks>
        public string Contents
        {

            // The text is rebuilt from Sections on every read; nothing from the loaded text
            // survives except what the parser stored.
            get
            {
                StringBuilder ContentsBuilder = new StringBuilder();

                foreach (Section SectionItem in Sections)
                {
                    // The global section has no header line, so its keys read back as global only
                    // when it is first in the list.
                    if (SectionItem.Name != null)
                    {
                        ContentsBuilder.AppendLine((SectionOpenChar + SectionItem.Name + SectionCloseChar));
                    }

                    foreach (Key KeyItem in SectionItem.Keys)
                    {
                        if (KeyItem.IsComment)
                        {
                            // Comment text was stored without its ';', so adding the prefix here
                            // restores the line.
                            ContentsBuilder.AppendLine((CommentChar + KeyItem.Value));
                        }
                        else {
                            // A null value is written as an empty string. A bare line "flag" loads
                            // with Value null, saves as "flag=", and reloads with Value "".
                            ContentsBuilder.AppendLine(KeyItem.Name + NameValueDelimChar + KeyItem.Value);
                        }
                    }
                    // A blank line follows every section, the global one included.
                    ContentsBuilder.AppendLine(); // Add Empty line after section ends.
                }

                return ContentsBuilder.ToString();
            }
            set
            {
                // Sections are cleared first, so null or empty text leaves an instance with no
                // sections at all.
                Sections.Clear(); // Clear Existing Sections
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                using (StringReader Reader = new StringReader(value))
                {
                    // value is not empty here, so the first ReadLine returns a line and Trim is
                    // never called on null.
                    string Line = Reader.ReadLine().Trim();

                    // This placeholder is never added to Sections. The Contains checks below use
                    // it to spot keys or comments that come before any header, and open a global
                    // section for them.
                    Section CurrentSection = new Section();

                    // Parse File
                    while (!(Line == null))
                    {
                        string TrimmedLine = Line.Trim();

                        if (TrimmedLine.Length > 0)
                        {
                            switch (TrimmedLine[0])
                            {
                                case CommentChar: // Comment Handling
                                    // Check for new section
                                    if (!Sections.Contains(CurrentSection))
                                    {
                                        // This is a Global Section
                                        CurrentSection = new Section();
                                        Sections.Add(CurrentSection);
                                    }

                                    // Substring(1) drops only the ';'. The rest, including leading
                                    // spaces, is kept as the comment text.
                                    CurrentSection.Keys.Add(new Key(TrimmedLine.Substring(1)));
                                    break;
                                case SectionOpenChar: // Section Names
                                    // Only the text between '[' and the first ']' becomes the
                                    // name: "[Main] ;note" gives "Main". Without a ']' the rest of
                                    // the line is used, so "[Main" also gives "Main".
                                    if (TrimmedLine.IndexOf(SectionCloseChar) >= 0)
                                    {
                                        // "[]" yields an empty name. That is not null, so it is a
                                        // named section separate from the global one.
                                        CurrentSection = new Section(TrimmedLine.Substring(1, TrimmedLine.IndexOf(SectionCloseChar) - 1));
                                    } else
                                    {
                                        CurrentSection = new Section(TrimmedLine.Substring(1, TrimmedLine.Length - 1));
                                    }

                                    // A repeated header creates a second section rather than
                                    // merging into the first; FindSection will only return the
                                    // first.
                                    Sections.Add(CurrentSection);
                                    break;
                                default: // Value
                                    // Check if the user has added anything besides comments
                                    // The user has the possibility to add keys in the global section
                                    // We need to create one of these here.
                                    string KeyName = null;
                                    string KeyValue = null;

                                    // The line is split at the first '=': "a=b=c" gives name "a"
                                    // and value "b=c". Spaces around '=' are kept, so "a = b"
                                    // gives name "a " and value " b". A ';' after the value
                                    // becomes part of the value.
                                    if (TrimmedLine.IndexOf(NameValueDelimChar) >= 0)
                                    {
                                        // Has both "name" and "value"
                                        KeyName = TrimmedLine.Substring(0, TrimmedLine.IndexOf(NameValueDelimChar));
                                        // Length + 1 skips the '=' itself.
                                        KeyValue = TrimmedLine.Substring(KeyName.Length + 1);
                                    } else
                                    {
                                        // Has only name
                                        KeyName = TrimmedLine;
                                        KeyValue = null;
                                    }
                                    // Check for new section
                                    if (!Sections.Contains(CurrentSection))
                                    {
                                        // This is a Global Section
                                        CurrentSection = new Section(null);
                                        Sections.Add(CurrentSection);
                                    }
                                    CurrentSection.Keys.Add(new Key(KeyName, KeyValue));

                                    
                                    break;
                            }
                        }

                        // Later lines are not trimmed here; TrimmedLine above does that for every
                        // line.
                        Line = Reader.ReadLine();
                    }

                    Reader.Close();
                }
            }
        }


        
    }

    /// <summary>
    /// Represents an INI file Section.
    /// </summary>
    /// <remarks>
    /// This structure is used to represent a portion of the INI file specified by <see href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dnwinnt/html/win32.asp">the specs</see> as a section.<br/>
    /// A section consists of a section identifier and key/value pairs.
    /// This structure also includes one section
    /// with the name <c>Nothing</c> (<c>null</c>) to support the global keys that are specified
    /// at the beginning of an INI file.
    /// </remarks>
    public class Section
    {
        /// <summary>
        /// Null marks the global section; the empty string is an ordinary name.
        /// </summary>
        public string Name;
        public List<Key> Keys = new List<Key>();

        /// <summary>
        /// Default Constructor.
        /// </summary>
        /// <remarks>
        /// Usually used by the parser to construct the global section.
        /// </remarks>
        public Section()
        {
        }

        /// <summary>
        /// Constructor accepting an section name/identifier.
        /// </summary>
        /// <param name="SectionName">The name of the section</param>
        /// <remarks>
        /// Creates a section with the name given.  This will be manually
        /// applied to a regular <see cref="INIFile">INIFile</see> object via the public <see cref="INIFile.Sections">Sections</see> member.<br/>
        /// Each name/identifier must be unique if predictable operation is required, otherwise only the first
        /// instance will be considered when saving the INI, reading elements, setting elements etc.
        /// </remarks>
        public Section(string SectionName)
        {
            Name = SectionName;
        }

        /// <summary>
        /// Finds a particular key by name
        /// </summary>
        /// <param name="KeyName">The name of key to find, must not be <c>Nothing</c> (<c>null</c>).</param>
        /// <returns>The key if found, <c>Nothing</c> (<c>null</c>) otherwise</returns>
        public Key FindKey(string KeyName)
        {

            foreach (Key KeyItem in Keys)
            {
                // Comment entries have a null Name and are skipped. The match ignores case, like
                // section lookup.
                if (KeyItem.Name != null && KeyItem.Name.ToLower() == KeyName.ToLower())
                {
                    return KeyItem;
                }
            }
            return null;
        }

    }

    /// <summary>
    /// Represents an INI file key.
    /// </summary>
    /// <remarks>
    /// This structure is used to represent lines in the INI file specified by <see href="http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dnwinnt/html/win32.asp">the specs</see> in the individual INI sections as key/value pairs.
    /// </remarks>
    public class Key
    {
        /// <summary>
        /// For comments, Name stays null and Value holds the text after ';'.
        /// </summary>
        public string Name;
        public string Value;
        public bool IsComment;

        /// <summary>
        /// Constructor requiring the key name and value
        /// </summary>
        /// <param name="KeyName">The name/identifier of the key</param>
        /// <param name="Value">The value of the key</param>
        /// <remarks>
        /// This key will be added to the global section (<c>Nothing</c> section name) if it is applied
        /// directly to an INI file. Otherwise the key must be manually applied to the INI file via the parent 
        /// <see cref="Section">Section</see>'s public <see cref="Section.Keys">Keys</see> member.<br/>
        /// Each name/identifier must be unique if predictable operation is required, otherwise only the first
        /// instance will be considered when saving the INI, reading elements, setting elements etc.
        /// </remarks>
        public Key(string KeyName, string Value)
        {
            Name = KeyName;
            this.Value = Value;
            IsComment = false;
        }

        /// <summary>
        /// Constructor accepting a comment and no name/key. 
        /// </summary>
        /// <param name="Comment">The comment to store</param>
        /// <remarks>
        /// The resulting key will have an empty name and a comment will be added to the resulting file line.<br/>
        /// This Key will technically have a value, this value will be the comment.
        /// </remarks>
        public Key(string Comment)
        {
            // Name stays null, so FindKey never returns a comment.
            Value = Comment;
            IsComment = true;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <remarks>
        /// Empty constructor, used by the parser. Not terribly useful to the user unless the user is going to manipulate 
        /// the object properties directly.
        /// </remarks>
        public Key()
        {
        }
    }

    /// <summary>
    /// Thrown when a nonoperational call requiring a specific file is made when the validity of the assumed
    /// file <see cref="INIFile.File">File</see> is <c>Nothing</c> (<c>null</c>).
    /// </summary>
    public class FileNotSpecifiedException : Exception
    {

        /// <summary>
        /// The constructor simply provides a descriptive message for this exception.
        /// </summary>
        /// <remarks>
        /// This exception is most likely thrown when methods like <see cref="INIFile.LoadFile()">LoadFile</see>
        /// or <see cref="INIFile.SaveFile()">SaveFile</see> are called and the file <see cref="INIFile.File">File</see> is <c>Nothing</c> (<c>null</c>).<br/>
        /// For small ini files, caching is usually a non issue and ensures the file contents remain relatively static
        /// during regular execution of the program.<br/>
        /// Using the method where a filename or <see cref="FileInfo">FileInfo</see> is passed in <see cref="INIFile.LoadFile(string)">LoadFile</see>/<see cref="INIFile.LoadFile(FileInfo)">LoadFile</see> or <see cref="INIFile.SaveFile(string)">SaveFile</see>/<see cref="INIFile.SaveFile(FileInfo)">SaveFile</see> ensure that the file remains
        /// up to date when the methods are called.
        /// </remarks>
        public FileNotSpecifiedException() : base("A file was not specified for reading or writing. The field 'File' is set to 'Nothing'.")
        {

        }

    }

} // End Namespace
