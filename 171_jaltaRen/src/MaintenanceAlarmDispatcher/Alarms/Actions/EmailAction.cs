/*
 * Collects alarm status changes pushed in through Process and emails them in batches from a
 * background thread started by the constructor. Process merges changes into a pending map keyed by
 * alarm Id under mLocker and signals mWaitHandle. ProcessStatuses wakes on that signal or after
 * mEmailInterval. Once more than mEmailInterval has passed since the last successful send, it
 * takes a business-hours-filtered snapshot and clears the pending map. It then builds one message
 * with a summary subject, a plain-text body and an HTML alternate view, and sends it through the
 * configured SMTP server, re-queuing the batch if sending throws. Nothing is sent until
 * LoadConfiguration has set the enterprise and SMTP server, because both fields start null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Culture;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Alarms;
using Rebex.Mail;
using Rebex.Mime.Headers;
using EnumUtil = jaltaRen.Framework.Common.Utils.EnumUtil;

namespace jaltaRen.MaintenanceAlarmDispatcher.Alarms.Actions
{
  using jaltaRen.MaintenanceAlarmDispatcher.Properties;

  internal class EmailAction : ConfigFetchingActionBase
  {
    #region fields

    /// <summary>
    /// Inline CSS values shared by the table, header cells and data cells so that all borders and
    /// padding in the HTML body match.
    /// </summary>
    private const string mBorderColor = "SteelBlue";
    private const string mBorderWidth = "1px";
    private const string mCellPadding = "10px";

    /// <summary>
    /// Static, so every EmailAction instance locks the same object around its pending and active
    /// status collections.
    /// </summary>
    private static readonly object mLocker = new object();
    private static IDictionary<Guid, AlarmNotification> cNotificationMap = new Dictionary<Guid, AlarmNotification>();
    private SMTPServer mSmtpServer;
    private global::jaltaRen.Configuration.BusinessObjects.Enterprise mEnterprise;
    /// <summary>
    /// Set to construction time, so the first email can go out only after one full interval has
    /// passed since the action was created.
    /// </summary>
    private DateTime mLastSendTime = DateTime.Now;
    /// <summary>
    /// Replaced wholesale on each Process call; the thread reads only the most recent active list.
    /// </summary>
    private IEnumerable<AlarmStatus> mActiveStatuses = new List<AlarmStatus>();

    /// <summary>
    /// Keyed by alarm Id, so several changes to one alarm between sends collapse to the latest
    /// status.
    /// </summary>
    private readonly Dictionary<Guid, AlarmStatus> mChangedStatuses =
      new Dictionary<Guid, AlarmStatus>();

    /// <summary>
    /// An AutoResetEvent clears itself when WaitOne returns. A Set made while the thread is busy or
    /// sleeping makes the next wait return at once.
    /// </summary>
    private readonly EventWaitHandle mWaitHandle = new AutoResetEvent(false);
    /// <summary>
    /// Default used until LoadConfiguration runs SetEmailAlertFrequency, which never sets it below
    /// five minutes.
    /// </summary>
    private TimeSpan mEmailInterval = TimeSpan.FromMinutes(5);

    #endregion fields

    #region constructors

    /// <summary>
    /// The worker thread starts here, before any configuration is loaded. It keeps logging the
    /// missing-configuration warning until LoadConfiguration fills mEnterprise and mSmtpServer.
    /// IsBackground stops the thread from keeping the process alive.
    /// </summary>
    public EmailAction()
    {
      var thread = new Thread(ProcessStatuses)
                     {
                       Name = "Email action processing thread",
                       IsBackground = true
                     };
      thread.Start();
    }

    #endregion constructors

    #region properties

    public override ActionType Type
    {
      get { return ActionType.Email; }
    }

    #endregion properties

    #region public methods

    public override void Process(IEnumerable<AlarmStatus> changedStatuses,
                                 IEnumerable<AlarmStatus> activeAlarms)
    {
      // Writers lock mLocker, the same lock ProcessStatuses holds while it reads and clears
      // mChangedStatuses.
      lock (mLocker)
      {
        mActiveStatuses = activeAlarms;

        // A later status for an alarm Id already pending overwrites the earlier one instead of
        // adding a second entry.
        changedStatuses.ForEach(status => mChangedStatuses[status.Id] = status);

        // Signal the thread that it has something to process
        mWaitHandle.Set();
      }
    }

    /// <summary>
    ///   Hook up the DataChanged Event.
    /// </summary>
    protected override void AttachToEntityDataChanges()
    {
      // Changes to either the enterprise or any SMTP server are routed to the same OnEntityChanged
      // handler.
      global::jaltaRen.Configuration.BusinessObjects.Enterprise.Get().DataChanged += OnEntityChanged;
      SMTPServerCollection.EntityDataChanged += OnEntityChanged;
    }

    /// <summary>
    ///   Used to populate the configuration
    ///   This method will determine the configured enterprise and load the associated SMTPServer.
    /// </summary>
    protected override void LoadConfiguration()
    {
      Logger.Log(Level.Informational, "Attempting to load configuration");

      //-- Get the Enterprise object
      mEnterprise = global::jaltaRen.Configuration.BusinessObjects.Enterprise.Get();

      //-- Find the associated SMTP server.  We can't know if it has been changed, so just
      //-- Grab the first one available
      mSmtpServer = new SMTPServerCollection().Where(SMTPServer.Properties.ID, mEnterprise.SMTPServerAssociated).Load().
                                               FirstOrDefault();

      // Must run after mEnterprise is assigned, because the interval is read from the enterprise.
      SetEmailAlertFrequency();

      Logger.Log(Level.Informational, "Configuration is loaded. Admin email addresses: {0}. Email Interval {1}",
                 mEnterprise.AdminEmailAddress, mEmailInterval);

      //-- Trigger the main worker thread, there's a chance that it wasted 5 minutes looping-out waiting for a configuration
      //-- after having sent notifications-out anyway.
      mWaitHandle.Set();
    }

    /// <summary>
    /// Sends through whichever server LoadConfiguration picked. ProcessStatuses checks that
    /// mSmtpServer is not null before calling this.
    /// </summary>
    private void SendMail(MailMessage message)
    {
      mSmtpServer.SendMail(message);
    }

    /// <summary>
    /// Builds the full message: subject from severity counts, plain-text body, recipients, and an
    /// HTML alternate view. All of it is created inside a CultureSwap scope for the enterprise
    /// language.
    /// </summary>
    private MailMessage CreateMailMessage(IEnumerable<AlarmStatus> changedStatuses, IEnumerable<AlarmStatus> activeAlarms)
    {
      using (new CultureSwap(LookUpManager.Enterprise.Language))
      {
        // Active counts come from activeAlarms and drive the subject. The cleared and fired counts
        // come from changedStatuses and only add the action text.
        var ctyCritical = activeAlarms.Count(status => status.Severity == AlarmSeverity.Critical);
        var ctyMajor = activeAlarms.Count(status => status.Severity == AlarmSeverity.Major);
        var ctyMinor = activeAlarms.Count(status => status.Severity == AlarmSeverity.Minor);
        var cntCleared = changedStatuses.Count(status => status.Severity == AlarmSeverity.Normal);
        var cntFired = changedStatuses.Count(status => status.Severity != AlarmSeverity.Normal);

        var subject = Resources.AllAlarmsCleared;

        var actionText = string.Empty;

        // Example: active alarms of 2 Critical and 1 Minor, changes of 1 Normal and 2 others. The
        // inner subject becomes "2 Critical 1 Minor Active". The action text becomes "1 Cleared 2
        // Fired". Both are trimmed and placed into the AlarmsChanged format. With no Critical,
        // Major or Minor active alarms, the subject stays AllAlarmsCleared.
        if (ctyCritical > 0 || ctyMajor > 0 || ctyMinor > 0)
        {
          subject = string.Format("{0}{1}{2}{3}",
                                  (ctyCritical > 0)
                                    ? string.Format("{0} {1} ", ctyCritical, Resources.Critical)
                                    : string.Empty,
                                  (ctyMajor > 0) ? string.Format("{0} {1} ", ctyMajor, Resources.Major) : string.Empty,
                                  (ctyMinor > 0) ? string.Format("{0} {1} ", ctyMinor, Resources.Minor) : string.Empty,
                                  Resources.Active);

          if (cntCleared > 0)
            actionText += string.Format("{0} {1} ", cntCleared, Resources.Cleared);

          if (cntFired > 0)
            actionText += string.Format("{0} {1} ", cntFired, Resources.Fired);

          subject = string.Format(Resources.AlarmsChanged, actionText.Trim(), subject.Trim());
        }

        var message = new MailMessage
                        {
                          From = new MailAddress(mSmtpServer.FromEmailAddress, mSmtpServer.FromName),
                          Subject = subject,
                          BodyText = CreateTextBody(changedStatuses, activeAlarms)
                        };

        if (!string.IsNullOrEmpty(mEnterprise.AdminEmailAddress))
        {
          // Addresses may be separated by commas or semicolons, and empty pieces are dropped. So
          // "a;;b," yields two recipients, a and b.
          foreach (var adminEmail in mEnterprise.AdminEmailAddress.Split(new[] { ',', ';' },
                                                                         StringSplitOptions.RemoveEmptyEntries))
          {
            message.To.Add(adminEmail);
          }
        }

        // The HTML body is serialized to a stream and attached as a text/html alternate view
        // beside the plain-text BodyText.
        using (var mStream = GenerateStreamFromString(CreateHtmlBody(changedStatuses, activeAlarms)))
        {
          message.AlternateViews.Add(new AlternateView(mStream, "text/html"));
        }

        return message;
      }
    }

    #endregion public methods

    #region private methods

    /// <summary>
    /// Writes an XHTML document into a StringBuilder through an indented XmlTextWriter. The
    /// document has a doctype, then html containing head and body.
    /// </summary>
    private static string CreateHtmlBody(IEnumerable<AlarmStatus> changedStatuses,
                                         IEnumerable<AlarmStatus> activeAlarms)
    {
      var stringBuilder = new StringBuilder();
      var xmlWriter = new XmlTextWriter(new StringWriter(stringBuilder))
                        {
                          Formatting = Formatting.Indented
                        };

      xmlWriter.WriteStartDocument();
      // The public identifier string also carries the closing quote and the DTD location, so the
      // system identifier argument is left empty.
      xmlWriter.WriteDocType("html",
                             "-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd",
                             string.Empty, null);
      xmlWriter.WriteStartElement("html");
      WriteHeader(xmlWriter);
      WriteBody(xmlWriter, changedStatuses, activeAlarms);
      xmlWriter.WriteEndElement();
      xmlWriter.WriteEndDocument();

      return stringBuilder.ToString();
    }

    /// <summary>
    /// The StreamWriter is flushed and the position reset to 0 so that a reader of the returned
    /// MemoryStream starts at the first written byte.
    /// </summary>
    private static Stream GenerateStreamFromString(string s)
    {
      var stream = new MemoryStream();
      var writer = new StreamWriter(stream);
      writer.Write(s);
      writer.Flush();
      stream.Position = 0;
      return stream;
    }

    /// <summary>
    /// Body layout: an overall status heading coloured by the highest active severity, then the
    /// changed-alarms table, then the active-alarms table, then the fine print.
    /// </summary>
    private static void WriteBody(XmlWriter xmlWriter, IEnumerable<AlarmStatus> changedStatuses,
                                  IEnumerable<AlarmStatus> activeAlarms)
    {
      xmlWriter.WriteStartElement("body");
      xmlWriter.WriteAttributeString("style", "font-family:arial;");

      WriteDescriptiveParagraph(xmlWriter, Resources.EnterpriseStatus, aWriter =>
                                                                       {
                                                                         var severity =
                                                                           AlarmUtil.GetMaxSeverity(activeAlarms);
                                                                         // This span is left open by the lambda. The end call
                                                                         // inside WriteDescriptiveParagraph closes the span,
                                                                         // and the WriteEndElement after this call closes the
                                                                         // paragraph. Removing either call would leave the
                                                                         // elements unbalanced.
                                                                         xmlWriter.WriteStartElement("span");
                                                                         xmlWriter.WriteAttributeString("style",
                                                                                                        string.Format(
                                                                                                          "color:{0}",
                                                                                                          GetColorFor(
                                                                                                            severity)));
                                                                         xmlWriter.WriteString("  " +
                                                                                               AlarmUtil.
                                                                                                 GetTranslatedSeverity
                                                                                                 (severity));
                                                                       });

      xmlWriter.WriteEndElement();

      WriteStatusTable(xmlWriter, Resources.ChangedAlarms, Resources.ChangedDescription, changedStatuses);
      WriteStatusTable(xmlWriter, Resources.ActiveAlarms, Resources.ActiveDescription, activeAlarms);
      WriteFinePrint(xmlWriter);

      xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Small-print notes listing the time zone used for timestamps, why the recipient gets the
    /// mail, and the knowledgebase pointer.
    /// </summary>
    private static void WriteFinePrint(XmlWriter xmlWriter)
    {
      xmlWriter.WriteStartElement("p");
      xmlWriter.WriteAttributeString("style", "font-size:8px;");
      xmlWriter.WriteString(Resources.NotesHeader);
      xmlWriter.WriteEndElement();

      xmlWriter.WriteStartElement("ul");
      xmlWriter.WriteAttributeString("style", "font-size:8px;");
      xmlWriter.WriteElementString("li", GetTimeZoneMessage());
      xmlWriter.WriteElementString("li", Resources.ReceivingNotificationReason);
      xmlWriter.WriteElementString("li", GetKnowledgebaseMessage());

      xmlWriter.WriteEndElement();
    }

    private static string GetKnowledgebaseMessage()
    {
      var message = Resources.KnowledgebaseLinkDescription + "  " + "https://support.example/";
      return message;
    }

    /// <summary>
    /// Reports the machine's current zone name and offset, which matches GetLocalTime converting
    /// alarm times to local time. The daylight or standard name is chosen for the current moment,
    /// and the offset prints as a TimeSpan such as 01:00:00 or -05:00:00.
    /// </summary>
    private static string GetTimeZoneMessage()
    {
      var zone = System.TimeZone.CurrentTimeZone;
      var localDate = DateTime.Now;
      return string.Format("{0}  {1} ({2})", Resources.ShowInTimeZoneHeader,
                           zone.IsDaylightSavingTime(localDate) ? zone.DaylightName : zone.StandardName,
                           zone.GetUtcOffset(localDate));
    }

    /// <summary>
    /// Writes a large bold paragraph with headerText, then lets subItemWriter add content before
    /// the paragraph is closed. Any element the callback leaves open is what this method's end call
    /// closes.
    /// </summary>
    private static void WriteDescriptiveParagraph(XmlWriter xmlWriter, string headerText,
                                                  Action<XmlWriter> subItemWriter)
    {
      xmlWriter.WriteStartElement("p");
      xmlWriter.WriteAttributeString("style", "font-size:20px; font-weight:bold;");
      xmlWriter.WriteString(headerText);
      subItemWriter.Invoke(xmlWriter);
      xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Only a boxed AlarmSeverity gets a severity colour. Strings, dates and alarm objects passed
    /// by WriteRow all come out Black.
    /// </summary>
    private static string GetColorFor(object @object)
    {
      if (@object is AlarmSeverity)
        return GetColorFor((AlarmSeverity)@object);

      return "Black";
    }

    /// <summary>
    /// Severity values not listed, including any new enum members, fall back to Black.
    /// </summary>
    private static string GetColorFor(AlarmSeverity severity)
    {
      switch (severity)
      {
        case AlarmSeverity.Normal:
          return "Green";
        case AlarmSeverity.Minor:
          return "GoldenRod";
        case AlarmSeverity.Major:
          return "OrangeRed";
        case AlarmSeverity.Critical:
          return "Red";
        default:
          return "Black";
      }
    }

    /// <summary>
    /// Writes a titled paragraph with an italic description, then a table with one header row and
    /// one row per status. An empty statuses sequence yields a table with only the header row.
    /// </summary>
    private static void WriteStatusTable(XmlWriter xmlWriter, string title, string description,
                                         IEnumerable<AlarmStatus> statuses)
    {
      WriteDescriptiveParagraph(xmlWriter, title, aWriter =>
                                                  {
                                                    xmlWriter.WriteElementString("br", null);

                                                    // ReSharper disable PossibleNullReferenceException
                                                    xmlWriter.WriteStartElement("span");
                                                    // ReSharper restore PossibleNullReferenceException

                                                    xmlWriter.WriteAttributeString("style",
                                                                                   "font-style:italic; font-weight:normal; font-size:16px;");
                                                    xmlWriter.WriteString(description);
                                                    xmlWriter.WriteEndElement();
                                                  });

      xmlWriter.WriteStartElement("table");
      xmlWriter.WriteAttributeString("style",
                                     string.Format("border-collapse:collapse; border:{1} solid {0};", mBorderColor,
                                                   mBorderWidth));

      WriteRow(xmlWriter, WriteHeaderCell, Resources.Severity, Resources.Name, Resources.Triggered,
               Resources.Classifier, Resources.Category, Resources.Value);

      foreach (var status in statuses)
      {
        // Cell order must match the header row. The severity enum comes first so that GetColorFor
        // colours that cell. The status object comes second so that WriteRow renders the
        // translated name with the knowledgebase link.
        WriteRow(xmlWriter, WriteCell, status.Severity, status,
                 GetLocalTime(status),
                 status.Classifier + (string.IsNullOrWhiteSpace(status.AdditionalDetails)
                                        ? string.Empty
                                        : string.Format(" ({0})", status.AdditionalDetails)),
                 status.CategoryName, status.GetFormattedValue());
      }

      xmlWriter.WriteEndElement();
    }

    private static DateTime GetLocalTime(AlarmStatus status)
    {
      // Converts the offset-based timestamp to this machine's local time and drops the offset.
      return status.TimeGenerated.ToLocalTime().DateTime;
    }

    /// <summary>
    /// Turns each value into cell text. Null becomes an empty string, an AlarmStatus becomes its
    /// translated name plus its knowledgebase link, and anything else goes through the type
    /// converter. Each cell writer is told whether the cell is first or last in the row, so only
    /// the outer edges get side borders.
    /// </summary>
    private static void WriteRow(XmlWriter xmlWriter,
                                 Action<XmlWriter, string, string, bool, bool, string> cellWriter,
                                 params object[] cellValues)
    {
      xmlWriter.WriteStartElement("tr");

      for (var i = 0; i < cellValues.Length; i++)
      {
        var cellValue = cellValues[i] ?? string.Empty;
        string cellText = null;
        string cellHref = null;
        var alarm = cellValue as AlarmStatus;
        if (alarm != null)
        {
          cellText = ConfigUtils.TranslateAlarmName(alarm);
          cellHref = alarm.KnowledgebaseLink;
        }
        else
        {
          cellText = EnumUtil.TypeConverterToString(cellValue);
        }
        
        cellWriter.Invoke(xmlWriter, cellText, cellHref, i == 0, i == (cellValues.Length - 1),
                          GetColorFor(cellValue));
      }

      xmlWriter.WriteEndElement();
    }

    private static void WriteCell(XmlWriter xmlWriter, string cellValue, string link, bool isLeftMost, bool isRightMost,
                                  string color)
    {
      xmlWriter.WriteStartElement("td");

      // Every cell gets a bottom border, but only the leftmost gets a left border and only the
      // rightmost a right border. With border-collapse on the table, this draws horizontal row
      // separators with no vertical lines between columns.
      xmlWriter.WriteAttributeString("style",
                                     string.Format(
                                       "padding:{0}; border-color:{1}; border-width:{2}; border-bottom-style:solid; border-left-style:{3}; border-right-style:{4}; color:{5}",
                                       mCellPadding, mBorderColor, mBorderWidth, isLeftMost ? "solid" : "none",
                                       isRightMost ? "solid" : "none", color));

      // A link is present only for the alarm-name cell, and only when the alarm has a non-empty
      // knowledgebase link.
      if (string.IsNullOrEmpty(link))
      {
        xmlWriter.WriteString(cellValue);
      }
      else
      {
        xmlWriter.WriteStartElement("a");
        xmlWriter.WriteAttributeString("href", link);
        xmlWriter.WriteString(cellValue);
        xmlWriter.WriteEndElement();
      }

      xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Same signature as WriteCell so WriteRow can take either. The colour argument is ignored
    /// because headers always use white text on the border colour.
    /// </summary>
    private static void WriteHeaderCell(XmlWriter xmlWriter, string headerName, string link, bool isLeftMost,
                                        bool isRightMost, string color)
    {
      xmlWriter.WriteStartElement("th");

      xmlWriter.WriteAttributeString("style",
                                     string.Format("color:White; background-color:{0}; padding:{1}; text-align:left;",
                                                   mBorderColor, mCellPadding));

      if (string.IsNullOrEmpty(link))
      {
        xmlWriter.WriteString(headerName);
      }
      else
      {
        xmlWriter.WriteStartElement("a");
        xmlWriter.WriteAttributeString("href", link);
        xmlWriter.WriteString(headerName);
        xmlWriter.WriteEndElement();
      }

      xmlWriter.WriteEndElement();
    }

    private static void WriteHeader(XmlWriter xmlWriter)
    {
      xmlWriter.WriteStartElement("head");
      xmlWriter.WriteElementString("title", "Alarms changed update");
      xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Plain-text counterpart of the HTML body, with the same sections in the same order, used as
    /// the message's BodyText.
    /// </summary>
    private static string CreateTextBody(IEnumerable<AlarmStatus> changedStatuses, IEnumerable<AlarmStatus> activeAlarms)
    {
      var builder = new StringBuilder();

      builder.AppendLine(Resources.EnterpriseStatus + "  " +
                         AlarmUtil.GetTranslatedSeverity(AlarmUtil.GetMaxSeverity((activeAlarms))));

      builder.AppendLine();

      CreateTextTable(builder, Resources.ChangedAlarms, changedStatuses);
      CreateTextTable(builder, Resources.ActiveAlarms, activeAlarms);

      builder.AppendLine(Resources.NotesHeader);
      builder.AppendLine("\t-" + GetTimeZoneMessage());
      builder.AppendLine("\t-" + Resources.ReceivingNotificationReason);
      builder.AppendLine("\t-" + GetKnowledgebaseMessage());

      return builder.ToString();
    }

    private static void CreateTextTable(StringBuilder builder, string title, IEnumerable<AlarmStatus> statuses)
    {
      builder.AppendLine(string.Format("{0} ({1}, {2}, {3}, {4}, {5}, {6}):", title,
                                       Resources.Severity, Resources.Name, Resources.Triggered, Resources.Classifier,
                                       Resources.Category, Resources.Value));

      foreach (var status in statuses)
      {
        // The classifier and additional details are joined by a line break, so each row spans at
        // least two lines, with the category and later fields after the break.
        builder.AppendLine(string.Format("{0}, {1}, {2}, {3}, {4}, {5}",
                                         EnumUtil.TypeConverterToString(status.Severity),
                                         ConfigUtils.TranslateAlarmName(status),
                                         GetLocalTime(status),
                                         status.Classifier + Environment.NewLine + status.AdditionalDetails,
                                         status.CategoryName,
                                         status.GetFormattedValue()));
      }

      builder.AppendLine();
    }

    /// <summary>
    /// Worker loop that never exits. A failure anywhere in one pass is logged by the outer catch,
    /// and the loop continues after the 10 second sleep.
    /// </summary>
    private void ProcessStatuses()
    {
      while (true)
      {
        try
        {
          mWaitHandle.WaitOne(mEmailInterval);

          // Checked on every pass. With missing configuration, the warning is logged each time and
          // pending statuses stay queued until configuration arrives.
          if (mEnterprise == null || mSmtpServer == null || string.IsNullOrWhiteSpace(mEnterprise.AdminEmailAddress))
          {
            new ZenvafenSystemMessage("MAD0004", "Unable to send email alert", "This error means that there are no destination configuration is present. Please configure an SMTP server in YourSiteExplorer, associate it to the enterprise, and set an alert destination email address.", Level.Warning).Log();
            continue;
          }

          var changedStatuses = new List<AlarmStatus>();
          var activeStatuses = new List<AlarmStatus>();

          // Example: with a 5 minute interval and a last send at 10:00, a signal at 10:02 finds
          // only 2 minutes elapsed. The lists stay empty, nothing is sent, and the pending map is
          // kept for a later pass.
          if (DateTime.Now.Subtract(mLastSendTime) > mEmailInterval)
          {
            lock (mLocker)
            {
              // Statuses without an entry in NotificationMap, or outside business hours, are
              // dropped here. Clear then removes them from pending as well, so they are not
              // retried.
              activeStatuses = FilterInBusinessHoursStatuses(mActiveStatuses.ToList()).ToList();
              changedStatuses = FilterInBusinessHoursStatuses(mChangedStatuses.Values.ToList()).ToList();
              mChangedStatuses.Clear();
            }
          }


          if (changedStatuses.Any())
          {
            try
            {
              SendMail(CreateMailMessage(changedStatuses, activeStatuses));
              // Only updated after a successful send, so a failure is retried on the next pass
              // with the unsent statuses restored.
              mLastSendTime = DateTime.Now;
            }
            catch (Exception e)
            {
              Logger.Log(this, Level.Alert, "Error sending alarm email:  {0}", e);
              lock (mLocker)
              {
                // A newer status for the same alarm that arrived meanwhile is kept.
                foreach (var status in changedStatuses)
                {
                  if (!mChangedStatuses.ContainsKey(status.Id))
                    mChangedStatuses[status.Id] = status;
                }
              }
            }
          }
          // Else we didn't actually have any updates that need to be send

        }
        catch (Exception e)
        {
          // Keeps the worker thread alive after unexpected errors such as a failure in filtering
          // or configuration access.
          Logger.Log(e);
        }
        finally
        {
          // Wait 10 seconds in between loops.  
          Thread.Sleep(TimeSpan.FromSeconds(10));
        }
      }
    }

    /// <summary>
    /// Takes the enterprise's notification interval with a floor of five minutes. A configured 2
    /// minutes becomes 5, and 15 stays 15. If mEnterprise is null or the read throws, the finally
    /// block still sets 5 minutes.
    /// </summary>
    private void SetEmailAlertFrequency()
    {
      var timeoutmin = 5d;

      try
      {
        if (mEnterprise != null)
          timeoutmin = System.Math.Max(5d, mEnterprise.GetEmailNotificationInterval().TotalMinutes);
      }
      catch (Exception e)
      {
        Logger.Log(e);
      }
      finally
      {
        mEmailInterval = TimeSpan.FromMinutes(timeoutmin);
      }
    }

    /// <summary>
    /// Keeps only statuses whose alarm Id has a notification in NotificationMap and that pass
    /// ConsiderStatusInBusinessHours. Input order is preserved.
    /// </summary>
    private IEnumerable<AlarmStatus> FilterInBusinessHoursStatuses(List<AlarmStatus> alarmList)
    {
      var statusesInBusinessHours = new List<AlarmStatus>();

      foreach (var status in alarmList)
      {
        AlarmNotification notification;
        if (NotificationMap.TryGetValue(status.Id, out notification) &&
            ConsiderStatusInBusinessHours(notification, status))
        {
          statusesInBusinessHours.Add(status);
        }
      }

      return statusesInBusinessHours;
    }
    /// <summary>
    /// Critical statuses pass at any time when the notification ignores business hours for critical
    /// alerts. Every other status passes only if the current time, not the alarm's generation time,
    /// is within the notification's business hours.
    /// </summary>
    private bool ConsiderStatusInBusinessHours(AlarmNotification notification, AlarmStatus status)
    {
      return (notification.IgnoreBusinessHoursOnCriticalAlerts && status.Severity == AlarmSeverity.Critical) ||
             notification.ValidTimeCheck.InBusinessHours(DateTime.Now);
    }

    #endregion private methods
  }
}
