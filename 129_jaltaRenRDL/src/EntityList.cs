/*
 * Keeps a list of report entities that can be saved to and loaded from XML with XmlSerializer,
 * translated through a ResourceManager, checked against report-definition fields, and filtered by
 * stat type, stream type, media server family or device type. The three-argument Load runs Load,
 * then ValidateFields, then Translate. Translate stores its ResourceManager on the instance, and
 * DebugTranslate and the stat-type and stream-type helpers read it later, so Translate must run
 * first on that same instance. Small data classes for fields, filters, groupings and an image
 * header item follow. Filters pulls a column name out of an expression and maps its operator to
 * comparison text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Resources;
using System.Threading;

using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace jaltaRen.RDL
{
    [XmlType("entityList")]
    public partial class EntityList : List<Entity>
    {
        #region construction

        /// <summary>
        /// XmlSerializer needs this constructor to create instances. Directory and file name stay
        /// empty, so Save throws until FileName is set.
        /// </summary>
        public EntityList() { }

        /// <summary>
        /// Appends a trailing backslash so FullPath can join the parts directly. For example,
        /// "C:\Reports" and "list.xml" give "C:\Reports\list.xml". A null directory throws a
        /// NullReferenceException at EndsWith.
        /// </summary>
        public EntityList(string directory, string file)
        {
            if (!directory.EndsWith(@"\"))
                directory += @"\";
            m_Directory = directory;
            m_Filename = file;
        }
        #endregion construction

        #region methods
        /// <summary>
        /// Contains uses the default equality comparer for Entity, so "already present" means
        /// Entity.Equals. Within merge, the first of two equal entries is added and the later one
        /// is skipped, because Contains then finds the added one. Order is kept.
        /// </summary>
        public void Merge(List<Entity> merge)
        {
            foreach (Entity e in merge)
            {
                if (!this.Contains(e))
                    this.Add(e);
            }
        }

        /// <summary>
        /// FindAll returns a new list, so removing entries from this list while looping over that
        /// snapshot is allowed. Every entry whose DeviceType equals any listed id is removed. Ids
        /// that match nothing are ignored.
        /// </summary>
        public void RemoveDevices(List<int> devices)
        {
            foreach (int i in devices)
            {
                int deviceID = i;   // need a local copy for closure
                foreach (Entity ent in FindAll(x => x.DeviceType == deviceID))
                {
                    if (ent != null)
                        Remove(ent);
                }
            }
        }

        /// <summary>
        /// GetPath is called outside the try, so a missing file name throws to the caller. Open and
        /// serialization errors are only logged, so the caller gets no sign of failure. Serializing
        /// GetType() writes a derived type with its own members.
        /// </summary>
        public virtual void Save()
        {
            string path = GetPath();

            FileStream writer = null;
            try
            {
                writer = File.Open(path, FileMode.Create);   // or overwrite
                XmlSerializer xSer = new XmlSerializer(GetType());
                xSer.Serialize(writer, this);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "EntityList: Error occured during Save() {0}", e);
            }
            finally
            {
                // writer is null when File.Open threw, so there is nothing to release.
                if (writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes to the given path without changing Directory or FileName, so a later Save still
        /// targets the earlier path. Errors are logged and swallowed, as in Save.
        /// </summary>
        public virtual void SaveAs(string fileName)
        {
            FileStream writer = null;
            try
            {
                writer = File.Open(fileName, FileMode.Create);   // or overwrite
                XmlSerializer xSer = new XmlSerializer(GetType());
                xSer.Serialize(writer, this);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "EntityList: Error occured during SaveAs() {0}", e);
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                    writer.Dispose();
                }
            }
        }

        /// <summary>
        /// Changes the entries of the list argument in place and returns that same list. Setting
        /// CurrentUICulture makes the culture-less GetString calls resolve for the user's culture,
        /// and the change stays on the thread after the call. If the current identity is not a
        /// UserIdentity, the as-cast gives null and the next line throws before any entry is
        /// processed.
        /// </summary>
        public EntityList Translate(EntityList list, ResourceManager resMan)
        {
            UserIdentity userProfile = Authentication.Instance.CurrentIdentity as UserIdentity;
            Thread.CurrentThread.CurrentUICulture = userProfile.Culture;
            m_DeviceTrans = new jaltaRen.Lookup.Translation.DeviceTypes((Languages)userProfile.LanguageID);
            m_ResMan = resMan;

            foreach (Entity entry in list)
            {
                // Each entry has its own try, so a failure leaves only that entry partly
                // translated. The steps run in order: DisplayName, stat type, stream type, device
                // type. A step that throws leaves the later fields of that entry unchanged.
                try
                {
                    // translate the column name first
                    entry.DisplayName = (m_ResMan.GetString(entry.SourceDataColumn) != null ? m_ResMan.GetString(entry.SourceDataColumn) : entry.DisplayName);
                    // ResourceManager.GetString returns null for a missing key, so displayStatType
                    // and displayStreamType can become null. They become empty for enum values
                    // with no case in the helper.
                    entry.displayStatType = GetStatTypeTranslateString(entry.StatType);
                    entry.displayStreamType = GetStreamTypeTranslateString(entry.StreamType);
                    // m_DeviceTrans was just assigned a new object, so the lookup always runs. For
                    // DeviceType -1, whatever the lookup returns is then blanked.
                    entry.DisplayDeviceType = (m_DeviceTrans != null ? m_DeviceTrans.getSingleStringValueForKey(entry.DeviceType) : string.Empty);
                    if (entry.DeviceType == -1)
                        entry.DisplayDeviceType = string.Empty;
                }
                catch
                {
                    // don't care
                }
            }

            // The argument list is returned, not this instance.
            return list;
        }

        /// <summary>
        /// Returns the entries that have no translation, keyed by column. It uses the
        /// ResourceManager from the last Translate call. If Translate has not been called, every
        /// entry fails and is recorded. A duplicate SourceDataColumn keeps the last entry recorded.
        /// </summary>
        public Dictionary<string, string> DebugTranslate(EntityList list)
        {
            string res = string.Empty;
            Dictionary<string, string> errVals = new Dictionary<string, string>();

            foreach (Entity entry in list)
            {
                try
                {
                    res = m_ResMan.GetString(entry.SourceDataColumn);
                    // An empty resource string counts as missing, the same as null. The value
                    // recorded is the DisplayName as it stands at that moment. A found translation
                    // is written into DisplayName, so this call also changes the list.
                    if (res == null || res.Length <= 0)
                        errVals[entry.SourceDataColumn] = entry.DisplayName;
                    else
                        entry.DisplayName = res;
                }
                catch
                {
                    // A null SourceDataColumn makes this indexer throw. Because the indexer is
                    // inside the catch, that exception leaves the method.
                    errVals[entry.SourceDataColumn] = entry.DisplayName;
                }
            }

            return errVals;
        }

        /// <summary>
        /// Builds each resource key as "StatTypeIs" plus the enum name. Values without a case
        /// return an empty string, and a missing resource returns null. It reads m_ResMan, which
        /// only Translate sets.
        /// </summary>
        private string GetStatTypeTranslateString(StatType value)
        {
            string res = string.Empty;

            switch (value)
            {
                case StatType.ACD:
                    res = m_ResMan.GetString("StatTypeIsACD");
                    break;
                case StatType.AgentEvent:
                    res = m_ResMan.GetString("StatTypeIsAgentEvent");
                    break;
                case StatType.Misc:
                    res = m_ResMan.GetString("StatTypeIsMisc");
                    break;
                case StatType.NonACD:
                    res = m_ResMan.GetString("StatTypeIsNonACD");
                    break;
                case StatType.Out:
                    res = m_ResMan.GetString("StatTypeIsOut");
                    break;
                case StatType.QueueEvent:
                    res = m_ResMan.GetString("StatTypeIsQueueEvent");
                    break;
                case StatType.Spectrum:
                    res = m_ResMan.GetString("StatTypeIsSpectrum");
                    break;
            }

            return res;
        }

        /// <summary>
        /// Only ACD and SMDR have keys. StreamType.None and any other value give an empty string.
        /// </summary>
        private string GetStreamTypeTranslateString(StreamType value)
        {
            string res = string.Empty;

            switch (value)
            {
                case StreamType.ACD:
                    res = m_ResMan.GetString("StreamTypeIsACD");
                    break;
                case StreamType.SMDR:
                    res = m_ResMan.GetString("StreamTypeIsSMDR");
                    break;
            }

            return res;
        }

        /// <summary>
        /// Returns a new deserialized list and leaves this instance unchanged. Errors are logged
        /// and rethrown, unlike Save. It deserializes typeof(EntityList) rather than GetType(), and
        /// the returned list has an empty Directory and FileName because those are XmlIgnore.
        /// </summary>
        public EntityList Load(string fileName)
        {
            EntityList list = null;

            FileStream fs = null;
            try
            {
                XmlSerializer xSer = new XmlSerializer(typeof(EntityList));
                fs = File.OpenRead(fileName);
                list = xSer.Deserialize(fs) as EntityList;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "EntityList: Error occured during Load() {0}", e);
                throw;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            return list;
        }

        /// <summary>
        /// This and the accessors below return a new List&lt;Entity&gt; in list order. The list
        /// holds the same Entity objects, so edits made through it show up in this list.
        /// </summary>
        public List<Entity> ACDStreamData()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityStreamIsACD);
            return FindAll(finder);
        }

        public List<Entity> SMDRStreamData()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityStreamIsSMDR);
            return FindAll(finder);
        }

        public List<Entity> ACDStatistics()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityStatIsACD);
            return FindAll(finder);
        }

        public List<Entity> NonACDStatistics()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityStatIsNonACD);
            return FindAll(finder);
        }

        public List<Entity> OutboundStatistics()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityStatIsOut);
            return FindAll(finder);
        }

        public List<Entity> AgentEvents()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityStatIsAgentEvent);
            return FindAll(finder);
        }

        public List<Entity> MiscStatistics()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityStatIsMiscellaneous);
            return FindAll(finder);
        }

        /// <summary>
        /// A null reader returns null without logging. The reader is closed whether or not
        /// deserialization succeeds, so the caller cannot read from it afterwards. Errors are
        /// logged and rethrown.
        /// </summary>
        public EntityList Load(XmlTextReader fs)
        {
            EntityList list = null;
            if (fs != null)
            {
                try
                {
                    XmlSerializer xSer = new XmlSerializer(typeof(EntityList));
                    list = xSer.Deserialize(fs) as EntityList;
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "EntityList: Error occured during Load() {0}", e);
                    throw;
                }
                finally
                {
                    if (fs != null)
                        fs.Close();
                }
            }
            return list;
        }

        /// <summary>
        /// For every report-definition field whose DataField matches no entity Field (ignoring
        /// case), a placeholder entity is added. Matching calls ToUpper on Field, and an existing
        /// entity with a null Field never matches.
        /// </summary>
        public EntityList ValidateFields(EntityList list, List<Field> rdlFields)
        {
            // let's look at the incoming fields, looking for mappings from the RDL file that may not already exist in the list
            foreach (Field field in rdlFields)
            {
                // FindByField calls ToUpper on DataField, so a field with a null DataField throws
                // here.
                if (list.FindByField(field.DataField) == null)
                {
                    // if not found, then add per the following parameters
                    Logger.Log(Level.Information, "EntityList: ValidateFields - " + field.DataField);
                    // Builds a placeholder entry for a definition field that the loaded list
                    // lacks.
                    Entity e = new Entity();
                    e.ColumnWidth = 56.1;
                    // With DeviceType 0, UniqueDeviceTypes skips the placeholder, because it only
                    // counts values above zero. The placeholder therefore never changes the result
                    // of GetCurrentCommandText.
                    e.DeviceType = 0;
                    e.DisplayDeviceType = "unknown";
                    e.DisplayMediaServerFamily = "unknown";
                    // DisplayName starts as the field's Name. Translate replaces it only when a
                    // resource exists for the column.
                    e.DisplayName = field.Name;
                    e.displayStatType = "unknown";
                    e.displayStreamType = "unknown";
                    e.EntityType = eEntityType.Standard;
                    e.HasDependency = false;
                    e.MediaServerFamily = 0;
                    e.ReadOnly = false;
                    e.RequiredSDC = string.Empty;
                    // SourceDataColumn and Field both take DataField. Translate uses that name as
                    // its resource key, and a second ValidateFields run finds the entry by Field.
                    e.SourceDataColumn = field.DataField;
                    e.Field = field.DataField;
                    e.SourceDataTable = "unknown";
                    e.SourceDataType = "unknown";
                    // StatType.Misc places the placeholder in MiscStatistics. StreamType.None
                    // keeps it out of ACDStreamData and SMDRStreamData.
                    e.StatType = StatType.Misc;
                    e.StreamType = StreamType.None;

                    list.Add(e);
                }
            }
            // Works on the list argument, not this instance, and returns that same list.
            return list;
        }

        /// <summary>
        /// A null reader, or a deserialization that yields null, returns null and skips the later
        /// steps. Because ValidateFields runs before Translate, placeholders are translated too.
        /// Translate stores resMan on this instance, not on the returned list, so DebugTranslate
        /// must be called on the instance that ran this Load.
        /// </summary>
        public EntityList Load(XmlTextReader fs, List<Field> rdlFields, ResourceManager resMan)
        {
            EntityList list = null;
            list = Load(fs);
            if (list != null)
            {
                list = ValidateFields(list, rdlFields);
                if (resMan != null)
                    list = Translate(list, resMan);
            }
            return list;
        }

        /// <summary>
        /// VoiceEntities and EmailEntities test only MediaServerFamily. The Voice-named device
        /// filters also require the Voice family. MakeBusyCodes, AccountCodes, Employees and
        /// EmployeeGroups test only DeviceType, in any family.
        /// </summary>
        public List<Entity> VoiceEntities()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsVoice);
            return FindAll(finder);
        }

        public List<Entity> EmailEntities()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsEmail);
            return FindAll(finder);
        }

        public List<Entity> VoiceQueues()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsVoiceQueue);
            return FindAll(finder);
        }

        public List<Entity> MakeBusyCodes()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsMakeBusy);
            return FindAll(finder);
        }

        public List<Entity> AccountCodes()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsAccountCode);
            return FindAll(finder);
        }

        public List<Entity> VoiceQueueGroups()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsVoiceQueueGroup);
            return FindAll(finder);
        }

        public List<Entity> VoiceTrunks()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsVoiceTrunk);
            return FindAll(finder);
        }

        public List<Entity> VoiceTrunkGroups()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsVoiceTrunkGroup);
            return FindAll(finder);
        }

        public List<Entity> VoiceExtensions()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsVoiceExtension);
            return FindAll(finder);
        }

        public List<Entity> VoiceExtensionGroups()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsVoiceExtensionGroup);
            return FindAll(finder);
        }

        public List<Entity> VoiceDnis()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsVoiceDnis);
            return FindAll(finder);
        }

        public List<Entity> VoiceDnisGroup()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsVoiceDnisGroup);
            return FindAll(finder);
        }

        public List<Entity> VoiceAgents()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsVoiceAgent);
            return FindAll(finder);
        }

        public List<Entity> Employees()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsEmployee);
            return FindAll(finder);
        }

        public List<Entity> EmployeeGroups()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsEmployeeGroup);
            return FindAll(finder);
        }

        public List<Entity> VoiceAgentGroups()
        {
            Predicate<Entity> finder = new Predicate<Entity>(entityIsVoiceAgentGroup);
            return FindAll(finder);
        }

        /// <summary>
        /// Only positive device types are kept, in the order first seen. For example, types 3, 0,
        /// 3, -1, 5 give [3, 5].
        /// </summary>
        public List<int> UniqueDeviceTypes()
        {
            List<int> uniqueList = new List<int>();

            foreach (Entity ent in this)
            {
                if (ent.DeviceType > 0)
                {
                    if (!uniqueList.Contains(ent.DeviceType))
                        uniqueList.Add(ent.DeviceType);
                }
            }

            return uniqueList;
        }

        /// <summary>
        /// Includes null or empty device names, and the list is sorted with string.Compare, which
        /// places a null name first.
        /// </summary>
        public List<string> UniqueDeviceNames()
        {
            List<string> uniqueList = new List<string>();

            foreach (Entity ent in this)
            {
                if (!uniqueList.Contains(ent.DisplayDeviceType))
                    uniqueList.Add(ent.DisplayDeviceType);
            }

            // string.Compare is culture-sensitive and uses the thread's current culture.
            uniqueList.Sort(delegate(string s1, string s2)
            {
                return string.Compare(s1, s2);
            });

            return uniqueList;
        }

        /// <summary>
        /// Exact match in list order with no sorting. Zero and -1 are matched like any other value.
        /// </summary>
        public List<Entity> GetBySingleDeviceType(int device)
        {
            List<Entity> retval = new List<Entity>();
            foreach (Entity ent in this)
            {
                if (ent.DeviceType == device)
                    retval.Add(ent);
            }
            return retval;
        }

        /// <summary>
        /// The case-sensitive comparison is on the translated DisplayDeviceType, so results depend
        /// on Translate having run. Entries with a null DisplayName are left out, which keeps the
        /// CompareTo in the sort off a null receiver.
        /// </summary>
        public List<Entity> GetAllDevicesPerType(string devicename)
        {
            List<Entity> retval = new List<Entity>();
            foreach (Entity ent in this)
            {
                if (ent.DisplayDeviceType == devicename && ent.DisplayName != null)
                    retval.Add(ent);
            }
            // List.Sort is unstable, so entries with equal names may come back in any order.
            retval.Sort(delegate(Entity e1, Entity e2)
            {
                return e1.DisplayName.CompareTo(e2.DisplayName);
            });
            return retval;
        }

        /// <summary>
        /// The command text depends on the distinct positive device types in the list. With exactly
        /// one type, it uses the SourceDataTable of the first entry of that type. With several types, it asks
        /// for the combined procedure name. With none, it returns an empty string.
        /// </summary>
        public string GetCurrentCommandText()
        {
            // For example, Agent and Queue give the combined procedure name, while Agent and Trunk
            // give an empty string. FindByDeviceType cannot return null here, because the type
            // came from this list. A null SourceDataTable would throw at ToString.
            List<int> allDeviceTypes = UniqueDeviceTypes();
            // With a single device type, the first entry of that type stands for the whole list.
            // UniqueDeviceTypes skips zero and -1 when counting.
            if (allDeviceTypes.Count == 1)
                return FindByDeviceType(allDeviceTypes[0]).SourceDataTable.ToString();
            else if (allDeviceTypes.Count > 0)
                return GetCombinedDeviceCommandText(allDeviceTypes);
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns the first match in list order, or null when none matches.
        /// </summary>
        public Entity FindByDeviceType(int device)
        {
            Entity entity = null;

            for (int i = 0; i < Count; i++)
            {
                if (this[i].DeviceType == device)
                {
                    entity = this[i];
                    break;
                }
            }

            return entity;
        }

        /// <summary>
        /// Both comparisons are ordinal and case-sensitive. The loop condition stops at the first
        /// match.
        /// </summary>
        public Entity FindByTableAndColumn(string table, string column)
        {
            Entity entity = null;

            for (int i = 0; i < Count && entity == null; i++)
            {
                if (this[i].SourceDataTable == table && this[i].SourceDataColumn == column)
                    entity = this[i];
            }

            return entity;
        }

        /// <summary>
        /// Compares case-insensitively by upper-casing both sides with the current culture. A null
        /// column argument, or an entry with a null SourceDataColumn reached before a match, throws
        /// a NullReferenceException.
        /// </summary>
        public Entity FindByColumn(string column)
        {
            Entity entity = null;

            for (int i = 0; i < Count; i++)
            {
                if (this[i].SourceDataColumn.ToUpper() == column.ToUpper())
                {
                    entity = this[i];
                    break;
                }
            }

            return entity;
        }

        /// <summary>
        /// Same as FindByColumn, but on Field, and entries with a null Field are skipped. A null
        /// column throws once the loop reaches an entry with a non-null Field.
        /// </summary>
        public Entity FindByField(string column)
        {
            Entity entity = null;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Field != null && this[i].Field.ToUpper() == column.ToUpper())
                {
                    entity = this[i];
                    break;
                }
            }
            return entity;
        }

        /// <summary>
        /// Ordinal and case-sensitive. A null argument matches the first entry whose DisplayName is
        /// null.
        /// </summary>
        public Entity FindByDisplayName(string displayName)
        {
            Entity entity = null;

            for (int i = 0; i < Count; i++)
            {
                if (this[i].DisplayName == displayName)
                {
                    entity = this[i];
                    break;
                }
            }

            return entity;
        }

        /// <summary>
        /// Collects, for each requested id, the result of the matching filter. Repeated ids add
        /// nothing new, because Merge skips entries already present. Agent, Queue, Trunk, DNIS,
        /// extension and their group types require the Voice family, while account, make-busy and
        /// employee types do not. The result has no directory or file name.
        /// </summary>
        public EntityList GetByDeviceType(List<int> devices)
        {
            List<Entity> list;
            EntityList reeList = new EntityList();

            foreach (int dev in devices)
            {
                // Ids with no named case in the switch add nothing.
                switch ((DeviceTypes)dev)
                {
                    case DeviceTypes.AccountCode:
                        list = AccountCodes();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.Agent:
                        list = VoiceAgents();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.AgentGroup:
                        list = VoiceAgentGroups();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.Queue:
                        list = VoiceQueues();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.QueueGroup:
                        list = VoiceQueueGroups();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.Trunk:
                        list = VoiceTrunks();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.TrunkGroup:
                        list = VoiceTrunkGroups();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.DNIS:
                        list = VoiceDnis();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.DNISGroup:
                        list = VoiceDnisGroup();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.VoiceExtension:
                        list = VoiceExtensions();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.VoiceExtensionGroup:
                        list = VoiceExtensionGroups();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.MakeBusyReasonCode:
                        list = MakeBusyCodes();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.Employee:
                        list = Employees();
                        reeList.Merge(list);
                        break;
                    case DeviceTypes.EmployeeGroup:
                        list = EmployeeGroups();
                        reeList.Merge(list);
                        break;
                }
            }

            // A null DisplayName on the first compared entry throws in CompareTo.
            reeList.Sort(delegate(Entity e1, Entity e2)
            {
                return e1.DisplayName.CompareTo(e2.DisplayName);
            });

            return reeList;
        }
        #endregion methods

        #region helpers

        #region filters
        /// <summary>
        /// These predicates are handed to FindAll by the accessors above. Each compares enum values
        /// cast to int against the entity's integer fields.
        /// </summary>
        private bool entityIsVoice(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Voice;
        }

        private bool entityIsEmployee(Entity e)
        {
            return e.DeviceType == ((int)DeviceTypes.Employee);
        }

        private bool entityIsEmployeeGroup(Entity e)
        {
            return e.DeviceType == ((int)DeviceTypes.EmployeeGroup);
        }

        private bool entityIsEmail(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Email;
        }

        private bool entityStreamIsACD(Entity e)
        {
            return e.StreamType == StreamType.ACD;
        }

        private bool entityStreamIsSMDR(Entity e)
        {
            return e.StreamType == StreamType.SMDR;
        }

        private bool entityStatIsACD(Entity e)
        {
            return e.StatType == StatType.ACD;
        }

        private bool entityStatIsNonACD(Entity e)
        {
            return e.StatType == StatType.NonACD;
        }

        private bool entityStatIsOut(Entity e)
        {
            return e.StatType == StatType.Out;
        }

        private bool entityStatIsAgentEvent(Entity e)
        {
            return e.StatType == StatType.AgentEvent;
        }

        private bool entityStatIsMiscellaneous(Entity e)
        {
            return e.StatType == StatType.Misc;
        }

        private bool entityIsVoiceQueue(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Voice && e.DeviceType == (int)DeviceTypes.Queue;
        }

        private bool entityIsVoiceQueueGroup(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Voice && e.DeviceType == (int)DeviceTypes.QueueGroup;
        }

        private bool entityIsMakeBusy(Entity e)
        {
            return e.DeviceType == (int)DeviceTypes.MakeBusyReasonCode;
        }

        private bool entityIsAccountCode(Entity e)
        {
            return e.DeviceType == (int)DeviceTypes.AccountCode;
        }

        private bool entityIsVoiceTrunk(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Voice && e.DeviceType == (int)DeviceTypes.Trunk;
        }

        private bool entityIsVoiceTrunkGroup(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Voice && e.DeviceType == (int)DeviceTypes.TrunkGroup;
        }

        private bool entityIsVoiceDnis(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Voice && e.DeviceType == (int)DeviceTypes.DNIS;
        }

        private bool entityIsVoiceDnisGroup(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Voice && e.DeviceType == (int)DeviceTypes.DNISGroup;
        }

        private bool entityIsVoiceExtension(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Voice && e.DeviceType == (int)DeviceTypes.VoiceExtension;
        }

        private bool entityIsVoiceExtensionGroup(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Voice && e.DeviceType == (int)DeviceTypes.VoiceExtensionGroup;
        }

        private bool entityIsVoiceAgent(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Voice && e.DeviceType == (int)DeviceTypes.Agent;
        }
        
        private bool entityIsVoiceAgentGroup(Entity e)
        {
            return e.MediaServerFamily == (int)NodeFamilies.Voice && e.DeviceType == (int)DeviceTypes.AgentGroup;
        }
        #endregion filters

        /// <summary>
        /// FullPath is the directory joined to the file name, with a backslash between them when
        /// the directory is not empty and lacks one.
        /// </summary>
        private string GetPath()
        {
            // Throws when the file name is empty, even if a directory is set. FullPath is only
            // empty when both parts are empty.
            if (string.IsNullOrEmpty(m_Filename) || string.IsNullOrEmpty(FullPath))
                throw new ArgumentNullException("Filename is null or empty");

            return FullPath;
        }

        /// <summary>
        /// Only the exact pair Agent and Queue, in either order, has a combined name. Any other set
        /// of two or more types, such as Agent, Queue and Trunk, returns an empty string.
        /// </summary>
        private string GetCombinedDeviceCommandText(List<int> devices)
        {
            if (devices.Count == 2 && devices.Contains((int)DeviceTypes.Agent) && devices.Contains((int)DeviceTypes.Queue))
                return "proc_Reporting_FlexibleReports_AgentandQueueByPeriod";
            else
                return string.Empty;
        }
       
        #endregion helpers
        #region properties

        /// <summary>
        /// Directory and FileName are XmlIgnore, so they are neither written by Save nor restored
        /// by Load. Setting Directory here does not add a backslash; FullPath supplies it.
        /// </summary>
        [XmlIgnore]
        public string Directory
        {
            get { return m_Directory; }
            set { m_Directory = value; }
        }
        [XmlIgnore]
        public string FileName
        {
            get { return m_Filename; }
            set { m_Filename = value; }
        }
        [XmlIgnore]
        public string FullPath
        {
            // For example, "C:\data" and "a.xml" give "C:\data\a.xml". An empty directory gives
            // just the file name.
            get { return (string.IsNullOrEmpty(m_Directory) || m_Directory.EndsWith(@"\") ? m_Directory + m_Filename : m_Directory + @"\" + m_Filename); }
        }
        #endregion properties

        #region vars

        /// <summary>
        /// Set only by Translate and null until then. While it is null, DebugTranslate records
        /// every entry as failed.
        /// </summary>
        ResourceManager m_ResMan = null;
        /// <summary>
        /// Rebuilt on each Translate call from the current user's language.
        /// </summary>
        jaltaRen.Lookup.Translation.DeviceTypes m_DeviceTrans = null;

        string m_Directory = string.Empty;
        string m_Filename = string.Empty;
        
        #endregion vars
    }

    /// <summary>
    /// Describes one report-definition field. ValidateFields matches entities by DataField and uses
    /// Name as the placeholder's display name.
    /// </summary>
    public class Field
    {
        #region ctor/dtor
        public Field() { }
        #endregion ctor/dtor

        #region properties
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public string DataField
        {
            get { return m_datafield; }
            set { m_datafield = value; }
        }
        #endregion properties

        #region methods
        /// <summary>
        /// The comparison ignores case through a current-culture ToLower. A null Type throws.
        /// </summary>
        public bool IsTimeField()
        {
            if (this.Type.ToLower() == "system.datetime")
                return true;
            else
                return false;
        }

        #endregion methods

        #region convenience vars
        private string m_name;
        private string m_type;
        private string m_datafield;
        #endregion convenience vars
    }

    /// <summary>
    /// Serialized as a "Filter" element with child elements Expression, Value and Operator. Value
    /// defaults to an empty string, while Expression starts null.
    /// </summary>
    [XmlType("Filter")]
    public class Filters
    {
        #region ctor/dtor
        public Filters() { }
        #endregion ctor/dtor

        #region properties
        [XmlElement("Expression")]
        public string Expression
        {
            get { return m_Expression; }
            set { m_Expression = value; }
        }

        [XmlElement("Value")]
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        [XmlElement("Operator")]
        public Operator Operator
        {
            get { return m_operator; }
            set { m_operator = value; }
        }
        #endregion properties

        #region methods

        /// <summary>
        /// Takes the text between "=Fields!" and the next ".Value". For example,
        /// "=Fields!AGENT_NAME.Value" gives "AGENT_NAME". If there is no "=Fields!", the result is
        /// an empty string. If there is no ".Value" after the marker, the result is also an empty
        /// string.
        /// </summary>
        public string GetDataColumnName()
        {
            // the data column name should be something like "=Fields!AGENT_NAME.Value"
            // let's find that name

            int expIndex = Expression.IndexOf("=Fields!");
            if (expIndex != -1)
            {
                // This searches from just after "=Fields!".
                expIndex += "=Fields!".Length;
                int valueIndex = Expression.IndexOf(".Value", expIndex);
                if (valueIndex == -1)
                    return string.Empty;
                // Worked example for "=Fields!AGENT_NAME.Value": the marker is at 0, so expIndex
                // becomes 8, ".Value" is at 18, and the length is 18 - 8 = 10, giving
                // "AGENT_NAME". "=Sum(Fields!X.Value)" has no "=Fields!" and gives an empty
                // string.
                return Expression.Substring(expIndex, valueIndex - expIndex);
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// BottomN, TopPercent, BottomPercent and any unlisted value return an empty string. TopN
        /// returns "Top" with no count attached.
        /// </summary>
        public string GetOperator()
        {
            string retval = string.Empty;

            switch (this.Operator)
            {
                case jaltaRen.RDL.Operator.Equal:
                    retval = "=";
                    break;
                case jaltaRen.RDL.Operator.Like:
                    retval = "Like";
                    break;
                case jaltaRen.RDL.Operator.NotEqual:
                    retval = "<>";
                    break;
                case jaltaRen.RDL.Operator.GreaterThan:
                    retval = ">";
                    break;
                case jaltaRen.RDL.Operator.GreaterThanOrEqual:
                    retval = ">=";
                    break;
                case jaltaRen.RDL.Operator.LessThan:
                    retval = "<";
                    break;
                case jaltaRen.RDL.Operator.LessThanOrEqual:
                    retval = "<=";
                    break;
                case jaltaRen.RDL.Operator.TopN:
                    retval = "Top";
                    break;
                case jaltaRen.RDL.Operator.BottomN:
                    retval = string.Empty;
                    break;
                case jaltaRen.RDL.Operator.TopPercent:
                    retval = string.Empty;
                    break;
                case jaltaRen.RDL.Operator.BottomPercent:
                    retval = string.Empty;
                    break;
                case jaltaRen.RDL.Operator.In:
                    retval = "IN";
                    break;
                case jaltaRen.RDL.Operator.Between:
                    retval = "Between";
                    break;
            }

            return retval;
        }
        #endregion methods

        #region vars
        private Operator m_operator;
        private string m_value = string.Empty;
        private string m_Expression;
        #endregion vars
    }

    public class FilterValues
    {
        #region ctor/dtor
        public FilterValues() { }
        #endregion ctor/dtor

        #region properties
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        #endregion properties

        #region variables
        private string m_value;
        #endregion variables
    }

    public class GroupExpression
    {
        #region ctor/dtor
        public GroupExpression() { }
        #endregion ctor/dtor

        #region properties
        public string Expression
        {
            get { return m_expression; }
            set { m_expression = value; }
        }
        #endregion properties

        #region convenience variables
        private string m_expression;
        #endregion convenience variables
    }

    public class Grouping
    {
        #region ctor/dtor
        public Grouping() 
        {
            // Created here so GroupExpression is non-null on a new instance until a caller sets
            // it.
            m_groupExpression = new GroupExpression();
        }   
        #endregion ctor/dtor

        #region properties
        public GroupExpression GroupExpression
        {
            get { return m_groupExpression; }
            set { m_groupExpression = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        #endregion properties

        #region more variables
        private GroupExpression m_groupExpression;
        private string m_name = string.Empty;
        #endregion more variables
    }
    
    #region Header items
    /// <summary>
    /// Adds an image data string, kept under the name EmdeddedImageData, to BaseHeaderItem.
    /// </summary>
    public class ImageHeaderItem : BaseHeaderItem
    {
        #region ctor/dtor
        public ImageHeaderItem() { }
        #endregion ctor/dtor

        #region properties
        public string EmdeddedImageData
        {
            get { return m_emdeddedImageData; }
            set { m_emdeddedImageData = value; }
        }
        #endregion properties

        #region variables
        private string m_emdeddedImageData;
        #endregion variables
    }
    #endregion Header items
}
