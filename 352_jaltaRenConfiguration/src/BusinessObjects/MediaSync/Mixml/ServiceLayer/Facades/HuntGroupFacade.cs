/*
 * Keeps hunt groups and their member lists on a MiXML node in step with the values it is given,
 * through the CUS_HUNT_GROUP_INFO and CUS_HUNT_GROUP_DATA tables. InsertUpdate decides between
 * insert and update by looking the group up by its dialable number. On insert it first checks that
 * the number is free, and on update it blocks a type change while the group has members. Both
 * paths also write the group's name to the corporate directory through the base class. Every
 * public method logs a MixmlException at Warn and rethrows it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades
{
	public class HuntGroupFacade : MixmlConnectorFacade
	{
        public HuntGroupFacade(string aIpAddress, string aUsername, string aPassword, bool aIsInGdmMode)
            : base(aIpAddress, aUsername, aPassword, aIsInGdmMode)
        {}

        internal HuntGroupFacade(MixmlConnectorNode aNode, bool aIsInGdmMode)
            : base(aNode, aIsInGdmMode)
        { }

        public void InsertUpdate(string aNumber, PbxDeviceName aName, bool aShouldUpdateName, HuntGroupMode aMode, HuntGroupType aType, int aPriority, TimeSpan aPhaseTimerRing, int aCos, string aFailoverIpAddress)
        {
            try
            {
                if (!HuntGroupExists(aNumber))
                {
                    // New Hunt Group: only the dialable is specified in the
                    // criteria
                    AssertDialableIsFree(aNumber);
                    // The new row is built from a fresh schema row keyed only by the hunt group
                    // number, then filled with the settings.
                    DataRow lNewHuntGroup = EditCriteria(aNumber, aMode, aType, aPriority, aPhaseTimerRing, aCos, aFailoverIpAddress);
                    mMixmlNode.InsertRow("CUS_HUNT_GROUP_INFO", lNewHuntGroup);
                    UpdateDirectory(aNumber, aName, aShouldUpdateName);
                }
                else
                {
                    // The existing row is later passed to UpdateRow unchanged as the row being
                    // replaced. Its clone carries the new values.
                    DataRow lExistingHuntGroup = Get(aNumber);
                    DataRow lHuntGroupUpdates = EditCriteria(lExistingHuntGroup.Clone(), aMode, aType, aPriority, aPhaseTimerRing, aCos, aFailoverIpAddress);
                    // Type values are compared as the strings ReadField returns, with a missing
                    // field read as "". Members are looked up only when the type actually differs.
                    if (MixmlUtility.ReadField(lExistingHuntGroup, "Hunt Group Type", "") != MixmlUtility.ReadField(lHuntGroupUpdates, "Hunt Group Type", "") && GetMembers(aNumber).Any())
                    {
                        throw new HuntGroupTypeChangeException("You cannot change the type of a hunt group that has members") { Dialable = aNumber };
                    }
                    // The current name is read from the PBX row, so the directory entry that still
                    // carries the old name is the one renamed.
                    UpdateDirectory(aNumber, PbxDeviceName.FromPbx(lExistingHuntGroup["Hunt Group Name"].ToString()), aName, aShouldUpdateName);
                    mMixmlNode.UpdateRow("CUS_HUNT_GROUP_INFO", lExistingHuntGroup, lHuntGroupUpdates);
                }
            }
            catch (MixmlException ex)
            {
                Logger.Log(this, Level.Warn, "InsertUpdate failed on HuntGroup {0}:  {1}", aNumber, ex);
                throw;
            }
        }

        public void Delete(string aNumber, bool aShouldUpdateName)
        {
            try
            {
                DataRow lHuntGroup = Get(aNumber);
                if (lHuntGroup != null)
                {
                    PbxDeviceName lHuntGroupName = PbxDeviceName.FromPbx(MixmlUtility.ReadField(lHuntGroup, "Hunt Group Name", ""));
                    DeleteEntity(aNumber, lHuntGroupName, "CUS_HUNT_GROUP_INFO", aShouldUpdateName, lHuntGroup);
                }
            }
            catch (MixmlException ex)
            {
                Logger.Log(this, Level.Warn, "Delete failed for HuntGroup {0}:  {1}", aNumber, ex);
                throw;
            }
        }

        public void InsertUpdateMembers(string aHuntGroupNumber, IList<string> aMembers)
        {
            try
            {
                IList<string> lPbxMembers = GetMembers(aHuntGroupNumber);

                // The following implementation minimizes the round-trips to pbx web services
                aMembers.Where(aMember => !(lPbxMembers.Contains(aMember))).ForEach(aNewMember => { InsertMember(aHuntGroupNumber, aNewMember); lPbxMembers.Add(aNewMember); });
                // ToList() makes a snapshot, so removing from lPbxMembers inside the loop does not
                // change the sequence being enumerated.
                lPbxMembers.ToList().Where((aPbxMember => !(aMembers.Contains(aPbxMember)))).ForEach((aMemberToDelete) => { DeleteMember(aHuntGroupNumber, aMemberToDelete); lPbxMembers.Remove(aMemberToDelete); });

                // The loop treats lPbxMembers as the PBX order, with each insert appended at its
                // end. Whenever the next wanted member sits earlier than the current one, it is
                // deleted and reinserted to move it to the end. Example: wanted [A,B,C] and PBX
                // [B,C,D]. After the two passes above the list is [B,C,A]. At A, B sits earlier,
                // so the list becomes [C,A,B]. At B, C sits earlier, so it becomes [A,B,C].
                for (int lIndex = 0; lIndex < aMembers.Count; lIndex++)
                {
                    string lCurrMember = aMembers[lIndex];
                    int lCurrIndex = lPbxMembers.IndexOf(lCurrMember);
                    if (lCurrIndex == -1)
                    {
                        InsertMember(aHuntGroupNumber, lCurrMember);
                        lPbxMembers.Add(lCurrMember);
                    }
                    else if (lIndex + 1 < aMembers.Count)
                    {
                        string lNextMember = aMembers[lIndex + 1];
                        int lNextIndex = lPbxMembers.IndexOf(lNextMember);

                        if (lNextIndex != -1 && lNextIndex < lCurrIndex)
                        {
                            DeleteMember(aHuntGroupNumber, lNextMember);
                            lPbxMembers.Remove(lNextMember);
                            InsertMember(aHuntGroupNumber, lNextMember);
                            lPbxMembers.Add(lNextMember);
                        }
                    }
                }
            }
            catch (MixmlException ex)
            {
                Logger.Log(this, Level.Warn, "InsertUpdateMembers failed for HuntGroup {0}:  {1}", aHuntGroupNumber, ex);
                throw;
            }
        }

        public void DeleteMember(string aHuntGroupNumber, string aMemberNumber)
        {
            try
            {
                DataRow lMember = GetMember(aHuntGroupNumber, aMemberNumber);
                // A member that is not found is silently ignored.
                if (lMember != null)
                {
                    lMember["Member Index"] = 1;
                    mMixmlNode.DeleteRow("CUS_HUNT_GROUP_DATA", lMember);
                }
            }
            catch (MixmlException ex)
            {
                Logger.Log(this, Level.Warn, "DeleteMember failed for HuntGroup {0} member number {1}:  {2}", aHuntGroupNumber, aMemberNumber, ex);
                throw;
            }
        }

        private DataRow GetMember(string aHuntGroupNumber, string aMemberNumber)
        {
            // Only the first row matching both group and member number is returned, or null if
            // none.
            return mMixmlNode.FindRows("CUS_HUNT_GROUP_DATA", new SearchPair("Hunt Group", aHuntGroupNumber), new SearchPair("Number", aMemberNumber)).FirstOrDefault();
        }

        private IList<string> GetMembers(string aHuntGroupId)
        {
            // A row with no Number field contributes "" to the list.
            return mMixmlNode.FindRows("CUS_HUNT_GROUP_DATA", new SearchPair("Hunt Group", aHuntGroupId)).Select(aRow => MixmlUtility.ReadField(aRow, "Number", "")).ToList();
        }

        private DataRow Get(string aDialableNumber)
        {
            return mMixmlNode.GetRow("CUS_HUNT_GROUP_INFO", FetchCriteria(aDialableNumber));
        }

        private DataRow FetchCriteria(string aDialableNumber)
        {
            DataRow lDataRow = mMixmlNode.ReadTableSchema("CUS_HUNT_GROUP_INFO").NewRow();
            lDataRow["Hunt Group"] = aDialableNumber;
            return lDataRow;
        }

        private bool HuntGroupExists(string aDialableNumber)
        {
            // A group exists exactly when GetRow returns a row for its number.
            return (Get(aDialableNumber) != null);
        }

        private DataRow EditCriteria(string aNumber, HuntGroupMode aMode, HuntGroupType aType, int aPriority, TimeSpan aPhaseTimerRing, int aCos, string aFailoverIpAddress)
        {
            return EditCriteria(FetchCriteria(aNumber), aMode, aType, aPriority, aPhaseTimerRing, aCos, aFailoverIpAddress);
        }

        private DataRow EditCriteria(DataRow aHuntGroupRow, HuntGroupMode aMode, HuntGroupType aType, int aPriority, TimeSpan aPhaseTimerRing, int aCos, string aFailoverIpAddress)
        {
            aHuntGroupRow["Hunt Group Mode"] = (int)aMode;
            aHuntGroupRow["Hunt Group Type"] = (int)aType;
            aHuntGroupRow["Hunt Group Priority"] = aPriority;
            // A positive timer is stored as whole seconds, with the fraction dropped: 1.9 s
            // becomes 1. Zero or a negative span writes DBNull.
            aHuntGroupRow["Phase Timer Ring"] = (aPhaseTimerRing > TimeSpan.Zero ? (object)((int)aPhaseTimerRing.TotalSeconds) : (object)DBNull.Value);

            // A cos of -1 clears all three class-of-service columns. Any other value is written to
            // day, night1 and night2 alike.
            if (aCos == -1)
            {
                aHuntGroupRow["Class of Service - Day"] = (object)DBNull.Value;
                aHuntGroupRow["Class of Service - Night1"] = (object)DBNull.Value;
                aHuntGroupRow["Class of Service - Night2"] = (object)DBNull.Value;
            }
            else
            {
                aHuntGroupRow["Class of Service - Day"] = aCos;
                aHuntGroupRow["Class of Service - Night1"] = aCos;
                aHuntGroupRow["Class of Service - Night2"] = aCos;
            }

            // An empty failover address stores "". A non-empty address that matches no ICP3300
            // element throws BadFailOverMediaServerIpException before anything is written.
            aHuntGroupRow["Secondary Element"] = GetFailoverId(aFailoverIpAddress);

            return aHuntGroupRow;
        }

        private DataRow FetchMemberCriteria(string aHuntGroupId, string aMemberNumber)
        {
            DataRow lDataRow = mMixmlNode.ReadTableSchema("CUS_HUNT_GROUP_DATA").NewRow();
            lDataRow["Hunt Group"] = aHuntGroupId;
            lDataRow["Number"] = aMemberNumber;
            return lDataRow;
        }

        private void InsertMember(string aHuntGroupNumber, string aMemberNumber)
        {
            mMixmlNode.InsertRow("CUS_HUNT_GROUP_DATA", FetchMemberCriteria(aHuntGroupNumber, aMemberNumber));
        }
    }
}
