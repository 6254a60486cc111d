/*
 * Holds the latest RSS snapshot of active alarms. UpdateFeed builds a whole new SyndicationFeed
 * and replaces the field, and GetFeed returns whichever snapshot is current. Each alarm becomes
 * one item listing severity, classifier, optional details, category and an optional formatted
 * value, separated by br tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Syndication;
using System.Text;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Monitoring.Client.Alarms;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms
{
    using jaltaRen.MaintenanceAlarmDispatcher.Properties;

    class RssFeed : IRssFeed
    {
        public SyndicationFeed GetFeed()
        {
            return mSyndicationFeed;
        }

        public void UpdateFeed(IEnumerable<AlarmStatus> aActiveAlarms)
        {
            mSyndicationFeed = CreateFeed(aActiveAlarms);
        }

        private static SyndicationFeed CreateFeed(IEnumerable<AlarmStatus> statuses)
        {
            return new SyndicationFeed
                {
                    Title = new TextSyndicationContent(Resources.ActiveZENVAFENAlarms),
                    Items = statuses == null ? new List<SyndicationItem>() : statuses.Select(CreateItemFrom).ToList()
                };
        }

        private static SyndicationItem CreateItemFrom(AlarmStatus aStatus)
        {
            var content = new StringBuilder();
            content.AppendFormat("{0}:  {1}<br/>", Resources.Severity, aStatus.Severity.TypeConverterToString());
            var classifier = aStatus.Classifier;
            // The classifier is escaped only when it holds XML delimiters, and the escaped form is
            // also used in the item id.
            if (classifier.HasXmlDelimeter())
            {
                classifier = classifier.MakeXmlSafe();
            }
            content.AppendFormat("{0}:  {1}<br/>", Resources.Classifier, classifier);
            if (!string.IsNullOrWhiteSpace(aStatus.AdditionalDetails))
            {
                content.AppendFormat("{0}<br/>", aStatus.AdditionalDetails);
            }
            content.AppendFormat("{0}:  {1}<br/>", Resources.Category, aStatus.CategoryName);
            var formattedValue = aStatus.GetFormattedValue();
            if (!string.IsNullOrWhiteSpace(formattedValue))
            {
                content.AppendFormat("{0}:  {1}<br/>", Resources.Value, formattedValue);
            }
            // Title is the translated alarm name. The link is built from the alarm code, and the
            // id is the alarm id followed by the classifier, so one alarm on several classifiers
            // yields distinct items. TimeGenerated serves as both last-updated and publish date.
            return new SyndicationItem(aStatus.TranslateAlarmName(), content.ToString(),
                                       new Uri("http://kb.vendor.example/kb/SystemMessages/" + aStatus.Code),
                                       aStatus.Id.ToString() + classifier, aStatus.TimeGenerated)
                {
                    PublishDate = aStatus.TimeGenerated
                };
        }

        /// <summary>
        /// Starts with an empty feed, so GetFeed returns a feed before the first update.
        /// </summary>
        private SyndicationFeed mSyndicationFeed = CreateFeed(null);
    }
}
