/*
 * Holds the settings for replaying a simulated media day and derives them from configuration
 * strings. Load accepts an SMDR setting of the form "file;path" and an optional ACD one. The file
 * names must start with 's' and 'a' respectively, end in ".txt" and share the eight characters
 * after the first letter. The date is read from those characters, start and end are converted from
 * quarter-hour slots, and IsValidConfig is set true only after every check passes.
 */
using System;
using System.Data.SqlClient;
using System.IO;

namespace jaltaRen.BAL.DataAnalysis
{
    public struct SimMediaReplayParams
    {
        public bool IsRunningInSimulationMode;
        public bool IsValidConfig;
        public DateTime Day;
        public TimeSpan StartTime;
        public TimeSpan EndTime;
        public int SpeedMultiplier;
        public int Reps;

        public SimMediaReplayParams(bool bIsRunningInSimulationMode,
            bool bIsValidConfig,
            DateTime day,
            TimeSpan startTime,
            TimeSpan endTime,
            int speedMultiplier,
            int reps)
        {
            this.IsRunningInSimulationMode = bIsRunningInSimulationMode;
            this.IsValidConfig = bIsValidConfig;
            this.Day = day;
            this.StartTime = startTime;
            this.EndTime = endTime;
            this.SpeedMultiplier = speedMultiplier;
            this.Reps = reps;
        }

        /// <summary>
        /// Any early return or caught exception, including a null string failing in Trim, leaves
        /// IsValidConfig false, and fields not reached keep their old values.
        /// </summary>
        public void Load(int mediaId, string SmdrConfigString,
            string AcdConfigString,
            int start,
            int end,
            int speed,
            int reps
            )
        {
            try
            {
                //initialize
                IsValidConfig = false;

                // Lowercasing makes the "file" prefix and the 's'/'a' and ".txt" checks
                // case-insensitive, and it also lowercases the paths.
                String cleanSmdrConfigString = SmdrConfigString.Trim().ToLower();
                String cleanAcdConfigString = AcdConfigString.Trim().ToLower();


                //Check config string
                if (!cleanSmdrConfigString.StartsWith("file"))
                {
                    return; //bail
                }

                //Parse file URI
                string smdrFileUri = ParseFilename(cleanSmdrConfigString);
                if (smdrFileUri == String.Empty)
                {                    
                    return; //bail
                }

                // FileInfo.Name drops the directory, so the checks apply to the bare file name.
                String simMediaConfigSmdrFilename = new FileInfo(smdrFileUri).Name;
                if (!simMediaConfigSmdrFilename.StartsWith("s") || !simMediaConfigSmdrFilename.EndsWith(".txt"))
                {
                    return; //bail
                }

                string simMediaConfigAcdFilename = null;
                // An empty ACD setting skips all ACD checks and allows an SMDR-only configuration.
                if(cleanAcdConfigString != String.Empty)
                {
                    //Check config string
                    if(!cleanAcdConfigString.StartsWith("file"))
                    {
                        return; //bail
                    }

                    //Parse file
                    string acdFileUri = ParseFilename(cleanAcdConfigString);
                    if (acdFileUri == String.Empty)
                    {                        
                        return; //bail
                    }

                    simMediaConfigAcdFilename = new FileInfo(acdFileUri).Name;
                    if (!simMediaConfigAcdFilename.StartsWith("a") || !simMediaConfigAcdFilename.EndsWith(".txt"))
                    {
                        return; //bail
                    }                    

                    //check for matching dates
                    if (simMediaConfigSmdrFilename.Substring(1, 8) != simMediaConfigAcdFilename.Substring(1, 8))
                    {
                        return; //bail
                    }
                }


                //Parse date
                String simDate = simMediaConfigSmdrFilename.Substring(1, 8);
                // The eight characters are read as yyyyMMdd; non-digits or an impossible date
                // throw, which the catch turns into an invalid configuration.
                Day = new DateTime(int.Parse(simDate.Substring(0, 4)), int.Parse(simDate.Substring(4, 2)), int.Parse(simDate.Substring(6, 2)));
                
                //Build remaining replay params
                StartTime = TimeSpan.FromMinutes(start * 15);
                EndTime = TimeSpan.FromMinutes(end * 15);
                SpeedMultiplier = speed;
                Reps = reps;

                IsValidConfig = true;
            }
            catch
            {
                IsValidConfig = false;
            }

        }

        /// <summary>
        /// Requires the text before the first ';' to be exactly "file" and returns the text up to
        /// the next ';': "file;data.txt;extra" yields "data.txt". Any other shape yields an empty
        /// string.
        /// </summary>
        private static string ParseFilename(string configString)
        {
            string filename = string.Empty;
            
            try
            {
                int delimiterIndex = configString.IndexOf(";"); //search for ";filename" pattern
                if (delimiterIndex >= 0 && configString.Substring(0, delimiterIndex).ToLower().Equals("file"))
                {
                    string[] parts = configString.Substring(delimiterIndex + 1).Split(";".ToCharArray());
                    if (parts.Length >= 1) { filename = parts[0]; }
                }
            }
            catch
            {
            }

            return filename;
        }

    }
    
}
