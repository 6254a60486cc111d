using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Base;
using System;

namespace YourSiteExplorer.ObjectModel.Messages
{
	// Summary description for SaveResponse.
	public class SaveResponse : Response
	{
        /// <summary>
        /// Null until assigned; HasBrokenRules is false both when null and when only warnings or
        /// information entries exist, since only ErrorCount is counted.
        /// </summary>
        private BrokenRulesCollection mBrokenRules;
        private IBusinessObjectContainer mFailedContainer;
		private YourSiteExplorer.ObjectModel.Base.IBusinessObjectContainer m_container;
		private IEntityCollection m_entCollection;

		public static SaveResponse Empty
		{
			get { return new SaveResponse(); }
		}

		public IBusinessObjectContainer Container
		{
			get { return m_container; }
			set { m_container = value; }
		}

		public IEntityCollection EntityCollection
		{
			get { return m_entCollection; }
			set { m_entCollection = value; }
		}

        public bool HasBrokenRules { get { return mBrokenRules != null && mBrokenRules.ErrorCount > 0; } }

        public BrokenRulesCollection BrokenRules
        {
            get { return mBrokenRules; }
            set { mBrokenRules = value; }
        }

		/// <summary>
		/// Separate from Container; it holds the container whose save failed.
		/// </summary>
		public IBusinessObjectContainer FailedContainer
		{
			get { return mFailedContainer; }
			set { mFailedContainer = value; }
		}

        /// <summary>
        /// Just before Cslaobjects are saved, this value is assigned
        /// This then can be used for comparison with subsequent "LastChanged" updates on these Cslaobject via "TimeStampedCslaObject"
        /// </summary>
        public DateTime CompleteTime { get; set; }
	}
}
