/*
 * Tracks a single conference: the global call ID it was first set up with, and a list of
 * participant names kept free of duplicates and empty names. Callers add and remove names as the
 * conference changes, and read the live list or its count.
 */
namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats
{
    using System;
    using System.Collections.Generic;
    using jaltaRen.Framework.Common.Logging;

    public class MiTAIConferenceMgr
    {
        public MiTAIConferenceMgr()
        {
            mConfGlobalCallID = string.Empty;
            mConfParticipantList = new List<string>();
        }

        /// <summary>
        /// Works as check-and-set. With no ID stored, it stores ConfGlobalCallID and returns false.
        /// Once a non-empty ID is stored, it returns true and ignores the argument. Passing null or
        /// empty leaves the manager uninitialized, so the next call stores again.
        /// </summary>
        public bool isConferenceInitialized(string ConfGlobalCallID)
        {
            if (string.IsNullOrEmpty(mConfGlobalCallID) == false)
            {
                return true;
            }
            else
            {
                mConfGlobalCallID = ConfGlobalCallID;
                return false;
            }
        }

        public int ConfParticipantCount
        {
            get
            {
                return mConfParticipantList.Count;
            }
        }

        /// <summary>
        /// Returns the internal list itself, so changes made through it bypass the checks in
        /// AddParticipant.
        /// </summary>
        public List<string> ConfParticipantsList
        {
            get
            {
                return mConfParticipantList;
            }
        }

        public void AddParticipant(string participant)
        {
            try
            {
                if (string.IsNullOrEmpty(participant) == false)
                {
                    if (mConfParticipantList.Contains(participant) == false)
                    {
                        mConfParticipantList.Add(participant);
                    }
                }
            }
            catch (Exception err)
            {
                Logger.Log(err);
            }
        }

        public void RemoveParticipant(string participant)
        {
            try
            {
                // A null or empty name that is not in the list removes an entry named "Private
                // Number" instead, if one is present.
                if (mConfParticipantList.Contains(participant))
                {
                    mConfParticipantList.Remove(participant);
                }
                else if (string.IsNullOrEmpty(participant))
                {
                    mConfParticipantList.Remove("Private Number");
                }
                // A single remaining participant is dropped as well: with ["A","B"], removing "A"
                // leaves ["B"], which is then cleared to a count of 0.
                if (mConfParticipantList.Count == 1)
                {
                    mConfParticipantList.Clear();
                }
            }
            catch (Exception err)
            {
                Logger.Log(err);
            }
        }

        private string mConfGlobalCallID;
        private List<string> mConfParticipantList;
    }
}
