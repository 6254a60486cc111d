/*
 * Carries the result of a pre-save check: the base Response error state, broken-rule messages, the
 * Guid and description of the failing entity, and the container involved. HasBrokenRules is true
 * only when the list is non-null and holds at least one message.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.ObjectModel.Messages
{
    public class BeforeSaveResponse : Response
    {
        private List<string> m_brokenRuleDescriptions;
        private string m_brokenEntityDescription = string.Empty;
        private Guid m_brokenEntity;
        private YourSiteExplorer.ObjectModel.Base.IBusinessObjectContainer m_businessObjectcontainer;

        /// <summary>
        /// The list starts empty rather than null, so messages can be added at once. Assigning null
        /// through BrokenRuleDescriptions is still allowed, and HasBrokenRules then reports false.
        /// </summary>
        public BeforeSaveResponse()
        {
            m_brokenRuleDescriptions = new List<string>();
        }

        public bool HasBrokenRules { get { return m_brokenRuleDescriptions != null && m_brokenRuleDescriptions.Count > 0; } }

        public List<string> BrokenRuleDescriptions
        {
            get { return m_brokenRuleDescriptions; }
            set { m_brokenRuleDescriptions = value; }
        }

        public static BeforeSaveResponse Empty
        {
            get { return new BeforeSaveResponse(); }
        }

        public Guid BrokenEntity
        {
            get { return m_brokenEntity; }
            set { m_brokenEntity = value; }
        }

        public string BrokenEntityDescription
        {
            get { return m_brokenEntityDescription; }
            set { m_brokenEntityDescription = value; }
        }

        public YourSiteExplorer.ObjectModel.Base.IBusinessObjectContainer BusinessObjectContainer
        {
            get { return m_businessObjectcontainer; }
            set { m_businessObjectcontainer = value; }
        }
    }
}
