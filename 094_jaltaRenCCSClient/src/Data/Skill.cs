/*
 * Wraps a skill-type row for display. ToString gives the skill's display name, and when a job ID
 * is associated it appends that job's required skill level. The level is found in the job/skill
 * relation table of the configuration data passed in.
 */
using System;
using System.Text;

using jaltaRen.CCS.Data;

namespace jaltaRen.CCS.Client.Data
{
    #region Skill
    /// <summary>
    /// This class stores the minimal skill information in a display format.
    /// </summary>
    public class Skill
    {
        /// <summary>
        /// m_skillRow is always non-null after construction. m_localData is read only when a job is
        /// associated.
        /// </summary>
        private ConfigurationData.tblSkillTypeRow m_skillRow;
        private ConfigurationData m_localData;
        private Guid m_jobId;

        public System.Guid SkillTypeID { get { return m_skillRow.SkillTypeID; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public Skill(ConfigurationData.tblSkillTypeRow skillRow, ConfigurationData localData )
        {
            SkillConstructorCommon(skillRow, localData);
        }

        /// <summary>
        /// Changes what ToString shows from now on; passing Guid.Empty goes back to showing the
        /// plain name.
        /// </summary>
        public void AssociateJob( Guid jobId )
        {
            m_jobId = jobId;
        }

        private void SkillConstructorCommon(ConfigurationData.tblSkillTypeRow skillRow, ConfigurationData localData)
        {
            // Rejects a null row straight away, so the SkillTypeID property and ToString can read
            // m_skillRow without checks. localData is not checked here.
            if (skillRow == null)
            {
                throw new NullReferenceException("Skill was passed in a null value");
            }

            m_skillRow = skillRow;
            m_localData = localData;
        }

        /// <summary>
        /// Constructor designed for disply of job specific skill (duh).
        /// </summary>
        public Skill(ConfigurationData.tblSkillTypeRow skillRow, Guid jobId, ConfigurationData localData)
        {
            SkillConstructorCommon(skillRow, localData);
            m_jobId = jobId;
        }

        public override string ToString()
        {
            // Guid.Empty is the field's default value, so a skill built without a job shows only
            // its name.
            if (m_jobId == Guid.Empty)
            {
                return m_skillRow.DisplayName;
            }
            else
            {
                // The lookup uses the job and skill pair; if that pair has no relation row,
                // relationRow is null and reading SkillLevel throws.
                ConfigurationData.tblJobTypeSkillTypeRelationRow relationRow = m_localData.tblJobTypeSkillTypeRelation.FindByJobTypeIDSkillTypeID(m_jobId, m_skillRow.SkillTypeID);
                StringBuilder sb = new StringBuilder(m_skillRow.DisplayName);
                // The level is formatted through the localized StringSkillLevel pattern and then
                // appended after the display name.
                sb.Append(String.Format(Strings.StringSkillLevel, relationRow.SkillLevel));
                return sb.ToString();
            }
        }
    } // Skill 
    #endregion
}
