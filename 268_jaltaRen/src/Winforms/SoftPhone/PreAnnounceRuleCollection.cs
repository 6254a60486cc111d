/*
 * Holds pre-announce rules together with named wave-file contents, and can write those contents
 * into the user's temp folder. Each wave entry pairs an integer with a memory stream.
 * ExtractPreAnnounceWaves writes entries whose integer is positive and drops the rest from the
 * dictionary. Cloning copies the rule list rule by rule and copies the wave dictionary into a new
 * one.
 */
using System;
using System.Collections.Generic;
using System.IO;

using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.WinForms.SoftPhone
{
    [Serializable]
    public class PreAnnounceRuleCollection : ICloneable
    {
		private Dictionary<string, KeyValuePair<int, MemoryStream>> m_waveFiles; 

        protected PreAnnounceRuleCollection(PreAnnounceRuleCollection existingCollection)
        {
            // A null rule list on the source is replaced on the source object itself before
            // copying.
            if (existingCollection.PreAnnounceRules == null)
            {
                existingCollection.PreAnnounceRules = new List<PreAnnounceRule>();
            }

            PreAnnounceRules = new List<PreAnnounceRule>(existingCollection.PreAnnounceRules.Count);

			// Only the dictionary is new: its values still reference the same MemoryStream
			// objects, so the clone and the original share wave data.
			m_waveFiles = new Dictionary<string, KeyValuePair<int, MemoryStream>>(existingCollection.m_waveFiles);
            
			foreach (PreAnnounceRule rule in existingCollection.PreAnnounceRules)
            {
                PreAnnounceRules.Add(rule.Clone() as PreAnnounceRule);
            }
        }

        public PreAnnounceRuleCollection()
        {
            PreAnnounceRules = new List<PreAnnounceRule>();
			m_waveFiles = new Dictionary<string, KeyValuePair<int, MemoryStream>>();
        }

        public List<PreAnnounceRule> PreAnnounceRules { get; private set; }
		

		public Dictionary<string, KeyValuePair<int, MemoryStream>> WaveFilesContent
		{
			get { return m_waveFiles; }
			set { m_waveFiles = value; }	
		}

        public bool ExtractPreAnnounceWaves()
        {
            bool bSuccess = true;
	
	        List<string> fileNames = new List<string>();
	        foreach(string fileName in m_waveFiles.Keys)
	        {
		        try
		        {
			        if (m_waveFiles[fileName].Key > 0)
			        {
				        // path should be: AppData\Local\Temp
				        string strTempPath = Path.GetFullPath (Path.GetTempPath());
				        if (!strTempPath.EndsWith (Path.DirectorySeparatorChar.ToString()))
				        {
					        strTempPath += Path.DirectorySeparatorChar;
				        }
				        // The temp folder always ends in a separator by this point. A name that
				        // resolves outside it, such as '..\x.wav' or a rooted path, fails the
				        // prefix check, is logged and counts as a failure.
				        string strNewFilename = Path.GetFullPath (Path.Combine (strTempPath, fileName));
				        if (!strNewFilename.StartsWith (strTempPath, StringComparison.OrdinalIgnoreCase))
				        {
					        Logger.Log (Level.Error, "PreAnnounceRuleCollection::ExtractPreAnnounceWaves - file name {0} is outside of the temp folder", fileName);
					        bSuccess = false;
					        continue;
				        }
                        // An existing file with the same name is replaced.
                        if(File.Exists(strNewFilename))
                        {
                            File.Delete(strNewFilename);
                        }
				        File.WriteAllBytes(strNewFilename, m_waveFiles[fileName].Value.ToArray());
			        }
			        else
			        {
				        fileNames.Add (fileName); // so we don't modify the contents of the dictionary while iterating through it
			        }
		        }
		        catch(Exception ex)
		        {
			        // A failure on one file is logged and the loop goes on to the rest; the method
			        // then returns false.
			        Logger.Log (Level.Error,"PreAnnounceRuleCollection::ExtractPreAnnounceWaves - {0} {1}", ex.Message, ex.StackTrace);
			        bSuccess = false;
		        }
	        }

	        // Entries set aside above are removed now; the entries that were written stay in the
	        // dictionary.
	        foreach (string fileName in fileNames)
	        {
		        m_waveFiles.Remove (fileName);
	        }

	        return bSuccess;
        }

        
        public PreAnnounceRuleCollection Clone()
        {
            return new PreAnnounceRuleCollection(this);
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion
    }
}
