/*
 * A collection of speech synthesis voices over the entity's table. Its Where helper narrows the
 * collection to the voices of one site, or to voices whose IDs are missing from that site's member
 * ID list. The criteria override forwards a uniqueness flag held in a private field.
 */
using System;

using Csla;
using jaltaRen.Configuration.BusinessObjects.DataProviders;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class SpeechSynthesisVoiceCollection : EntityCollection<SpeechSynthesisVoiceCollection, SpeechSynthesisVoice>
    {
        public SpeechSynthesisVoiceCollection ()
        {
        }

        SpeechSynthesisVoiceCollection(System.Data.IDataReader aDataReader)
            : base(aDataReader)
        {
        }

        /// <summary>
        /// Wraps the reader-based constructor, which is not public, so code in the assembly can
        /// build a collection from a data reader.
        /// </summary>
        internal static SpeechSynthesisVoiceCollection Get(System.Data.IDataReader aDataReader)
        {
            return new SpeechSynthesisVoiceCollection(aDataReader);
        }

        #region Site Channel operations

        /// <summary>
        /// The filter is applied through the base collection's Where or WhereNotIn on this
        /// instance. The same instance is then returned, so calls can be chained as the membership
        /// helper does.
        /// </summary>
        public SpeechSynthesisVoiceCollection Where(Sites aGroup, bool aReturnNonMembers)
        {
            if (!aReturnNonMembers)
            {
                this.Where(SpeechSynthesisVoice.Properties.SiteRefId, aGroup.ID);
            }
            else
            {
                // The result depends on the site's member ID list being current, which
                // RefreshMemberIds, AddToGroup and RemoveFromGroup maintain.
                this.WhereNotIn (SpeechSynthesisVoice.Properties.ID, aGroup.SpeechSynthesisVoices.MemberIds);
            }

            return this;
        }
        #endregion

        #region Overrides
        protected override string TableName
        {
            // Uses the table name set in the entity's static constructor, so the collection and
            // the entity read the same table.
            get { return Entity <SpeechSynthesisVoice>.TableName; }
        }

        protected override EntityCollectionCriteria CreateCollectionCriteria()
        {
            EntityCollectionCriteria lCriteria = base.CreateCollectionCriteria();
            // Copies the private flag into the criteria's AddUnique setting before the criteria is
            // used.
            lCriteria.AddUnique = mReturnUniqueEndpoints;
            return lCriteria;
        }
        #endregion

        
        #region Locals
        bool mReturnUniqueEndpoints;
        #endregion
    }
}
