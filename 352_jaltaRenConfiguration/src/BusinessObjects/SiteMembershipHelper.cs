/*
 * Binds the generic membership helper to sites and their speech synthesis voices. A link table
 * holds one row per voice of a site, keyed by a parent column and a child column. The names of
 * those columns are exposed as properties and reused, with an @ prefix, as command parameter
 * names. Members and NonMembers filter the base collections by the parent site on each read.
 * RefreshMemberIds reloads the ID list from the link table, and the two Setup methods fill the
 * insert and delete commands that the base class builds.
 */
using System;
using System.Collections.Generic;
using System.Data;

using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;

using Csla;
using Csla.Core;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class SiteMembershipHelper : MembershipHelper<Sites, SpeechSynthesisVoiceCollection, SpeechSynthesisVoice>
    {
        public string MembersTableName
        {
            get
            {
                return "tblEnterpriseConfig_Site_TTSVoice";
            }
        }

        public string ChildIdField
        {
            get { return "Pkey"; }
        }

        public string ParentIdField
        {
            get { return "FKSite"; }
        }

        public override SpeechSynthesisVoiceCollection Members
        {
            // The filter is applied on every read. It keeps voices whose site reference equals
            // Parent.ID, and the same collection instance is returned.
            get { return  base.Members.Where(Parent, false); }
        }

        public override SpeechSynthesisVoiceCollection NonMembers
        {
            get
            {
                // Filters out voices whose IDs appear in the parent site's current member ID list.
                return base.NonMembers.Where(Parent, true);
            }
        }

        public override void RefreshMemberIds()
        {
            // The list is cleared first, so IDs of voices no longer linked disappear after the
            // reload.
            mMemberIds.Clear();
            PropertyInfo<Guid>lPropParentInfo = new PropertyInfo<Guid>(ParentIdField) { FieldType = typeof(Guid), FieldName = ParentIdField };
            PropertyInfo<Guid>lPropChildInfo = new PropertyInfo<Guid>(ChildIdField) { FieldType = typeof(Guid), FieldName = ChildIdField };
            // Selects the parent and child columns from the link table where the parent column
            // equals Parent.ID.
            DataProviderCriteria lCriteria = new DataProviderCriteria(GetType(), MembersTableName, new Dictionary<string, IPropertyInfo> {{ParentIdField, lPropParentInfo}, {ChildIdField, lPropChildInfo}}, new WhereInfo(lPropParentInfo, Parent.ID));

            using (var lResult = DataProviderManager.GetProvider().GetResultFor(lCriteria))
            {
                while (lResult.NextRecord())
                {
                    // AddUnique keeps a repeated child ID from being listed twice.
                    mMemberIds.AddUnique(lResult.GetField<Guid>(ChildIdField));
                }
            }
        }

        public override void SetupDeleteItemCommand(IDbCommand aCommand, SpeechSynthesisVoice aDeletedItem)
        {
            // A delete needs only the child key, for example a parameter named "@Pkey".
            DbWrapper.SetParamValue(aCommand, "@" + ChildIdField, aDeletedItem.ID);
        }

        public override void SetupAddedMemberCommand(IDbCommand aCommand, SpeechSynthesisVoice aMember)
        {
            // An insert sets the child key, the parent site key, and the voice's name and
            // language. The last two parameter names come from the registered column names.
            DbWrapper.SetParamValue(aCommand, "@" + ChildIdField, aMember.ID);
            DbWrapper.SetParamValue(aCommand, "@" + ParentIdField, Parent.ID);
            DbWrapper.SetParamValue(aCommand, "@" + SpeechSynthesisVoice.Properties.Name.FieldName, aMember.Name);
            DbWrapper.SetParamValue(aCommand, "@" + SpeechSynthesisVoice.Properties.LanguageRefId.FieldName, aMember.LanguageRefId);
        }
    }
}
