using System;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

namespace jaltaRen.Configuration.BusinessObjects.QuickSetup
{
    /// <summary>
    /// Quick-setup settings for subscribers on a given plan. The short constructor uses the
    /// Subscriber_Text resource as the prefix.
    /// </summary>
    [Serializable()]
    public class QuickSetupInfoSubscriber : QuickSetupInfoBase<QuickSetupInfoSubscriber>
    {
        private SubscriberPlan m_plan;
        
        public SubscriberPlan Plan
        {
            get
            {
                return m_plan;
            }
            set
            {
                m_plan = value;
            }
        }

        public QuickSetupInfoSubscriber(int start, int end, SubscriberPlan plan)
            : this(start, end, Properties.Resources.Subscriber_Text, String.Empty, plan, 0)
        {
        }
      
        public QuickSetupInfoSubscriber(int start, int end, string prefixName, string postfixName, SubscriberPlan plan,int digitLength) : base(start, end, prefixName, postfixName, digitLength)
        {
            m_plan = plan;
        }
    }
}
