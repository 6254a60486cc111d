/*
 * Saves call logs, user Custom Setup parameters and the user's phone extension in the background,
 * and reads the defaults used for call log tasks. The public Upsert/Save methods pack their data
 * into a SaveThreadInfo and start a task that runs RunTask. RunTask builds its own toolkit
 * session, attaches the caller's instance and sid, and hands off to one worker by command code.
 * Each worker fills ISObject4 records and creates or updates them, and logs failures instead of
 * throwing. ThreadInitializeSave runs on the caller's session and sets
 * AppExchange.TaskCompletedStatus and TaskSubject, falling back to fixed text when lookups fail.
 */
using System;
using System.Collections.Generic; //KeyValuePair
using System.Linq; //Iterator
using System.Runtime.InteropServices; //COMException
using RalriDex;
using System.Globalization;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.Logging;
using System.Text;

namespace CTIAdapterSharpLib
{
  /// <summary>
  /// Static helpers only; the class keeps no instance state, and each background save works on its
  /// own session and SaveThreadInfo.
  /// </summary>
  public class CTIAppExchangeSaveThread
  {
    #region Constants

    /// <summary>
    /// Command codes passed to RunTask to pick which worker runs.
    /// </summary>
    public const Int32 CMD_UPSERT_LOG = 2000;
    public const Int32 CMD_SAVE_USER_EXTENSION = 2001;
    public const Int32 CMD_SAVE_USER_PARAMS = 2002;
    public const Int32 CMD_INITIALIZE_SAVE = 2004;
    
    public const Int32 WM_SAVE_RETURNED = 5000;

    #endregion

    #region Protected Methods

    /// <summary>
    /// Every call creates a new Office Toolkit session, so concurrent saves never share session
    /// state such as cookies or SOAP headers. Both HTTP timeouts are set to 45. A command with no
    /// matching case still creates the session but sends nothing.
    /// </summary>
    protected static void RunTask( CTIAppExchange AppExchange, SaveThreadInfo info, Int32 command)
    {
      ISForceSession4 session = CTIAppExchange.CreateOfficeToolkit();
      session.HTTPConnectTimeout = 45;
      session.HTTPReceiveTimeout = 45;

      // Each handled case attaches the instance and sid carried in info before calling its worker,
      // so the worker acts under the same login as the code that queued it.
      switch ( command)
      {
        case CTIAppExchangeSaveThread.CMD_UPSERT_LOG:
          CTIAppExchange.SetSessionInstanceAndSid(session, info.m_Instance, info.m_Sid);
          ThreadUpsertCallLog(session, info);
          break;

        case CTIAppExchangeSaveThread.CMD_SAVE_USER_EXTENSION:
          CTIAppExchange.SetSessionInstanceAndSid(session, info.m_Instance, info.m_Sid);
          ThreadSaveUserExtension(session, info.m_UserId, info.m_Extension);
          break;

        case CTIAppExchangeSaveThread.CMD_SAVE_USER_PARAMS:
          CTIAppExchange.SetSessionInstanceAndSid(session, info.m_Instance, info.m_Sid);
          ThreadSaveUserParams(session, info);
          break;

        default:
          break;
      }
    }

    /// <summary>
    /// Make the Office Toolkit calls to communicate call log uptate to Force.com
    /// </summary>
    /// <param name="Session">Acrive Office Toolkit Session</param>
    /// <param name="Info">Call log data to save</param>
    protected static void ThreadUpsertCallLog( ISForceSession4 Session, SaveThreadInfo Info)
    {
      // A non-empty log id means the Task already exists and is updated. An empty id means a new
      // Task is created.
      bool bUpdating = !CTIUtils.StringIsEqual(Info.m_LogId, String.Empty);
      Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadUpsertCallLog: {(bUpdating ? "bUpdating" : "Creating")} call log...");

      // When the log is not dirty, nothing is sent and the UI gets no callback.
      if (Info.m_bLogDirty)
      {
        try
        {
          ISObject4 task = Session.CreateObject("Task");

          //now, the task fields themselves
          if (bUpdating)
          {
            // Id is set only for updates; on create the server assigns it and it is read back
            // after the save.
            CTIAppExchange.SetFieldValue(task, "Id", Info.m_LogId);
          }

          string shortDateFormat = "MM/dd/yyyy";
          StringBuilder shortDate=new StringBuilder(shortDateFormat.Length+16);
          nint locale = 0;
          // Formats the activity date into the buffer using the month/day/year pattern; the
          // capacity is the pattern length plus 16 characters of headroom.
          CTIUtils.GetDateFormat(0, 0, locale, shortDateFormat, shortDate, shortDate.Capacity);
          CTIAppExchange.SetFieldValue(task, "ActivityDate", shortDate.ToString());

          CTIAppExchange.SetFieldValue(task, "Subject", Info.m_LogLabel);
          CTIAppExchange.SetFieldValue(task, "CallDurationInSeconds", Info.m_nLogDuration.ToString());

          // Disposition is only written when non-empty, so an empty value is never sent in the
          // request.
          if (!CTIUtils.StringIsEqual(Info.m_LogDisposition, String.Empty)) //not set up yet
          {
            CTIAppExchange.SetFieldValue(task, "CallDisposition", Info.m_LogDisposition);
          }

          CTIAppExchange.SetFieldValue(task, "CallObject", Info.m_LogCallObjectId);

          string callType = String.Empty;
          // Maps the numeric call type: 0 is Internal, 1 is Inbound, 2 is Outbound. Any other
          // value leaves callType empty, and that empty string is still written to CallType.
          switch (Info.m_LogCallType)
          {
            case 0: callType = SoftphoneLayoutCallType.Internal.ToString(); break;
            case 1: callType = SoftphoneLayoutCallType.Inbound.ToString(); break;
            case 2: callType = SoftphoneLayoutCallType.Outbound.ToString(); break;
          }
          CTIAppExchange.SetFieldValue(task, "CallType", callType);
          CTIAppExchange.SetFieldValue(task, "OwnerId", Info.m_UserId);

          CTIAppExchange.SetFieldValue(task, "Status", Info.m_TaskCompletedStatus);

          if (!CTIUtils.StringIsEqual(Info.m_LogComments, String.Empty))
          {
            CTIAppExchange.SetFieldValue(task, "Description", Info.m_LogComments);
          }

          CTIAppExchange.SetFieldValue(task, "WhoId", Info.m_LogWhoId);
          
          //Salesforce doesn't allow us to assign a call log to both a Lead and another object. One has to take precedence. In case both
          //Relate To and Name were set to a Lead, we want the Lead to take precedence
          if (!CTICallLog.IsALead(Info.m_LogWhoId) && !CTICallLog.IsALead(Info.m_LogWhatId)) //don't pass in a value, also; invalid argument exception as though we were passing in an id of the wrong "type"
          {
            CTIAppExchange.SetFieldValue(task, "WhatId", Info.m_LogWhatId);
          }
          else if (!CTIUtils.StringIsEqual(Info.m_LogWhatId, String.Empty))
          {
            Logger.Log(Level.DEBUG, new Token("CTIConnector"), "CTIAppExchangeSaveThread::ThreadUpsertCallLog: The Who was a lead, so the selected What must be ignored.");
          }

          // Custom call log fields are written after the standard ones, so a key that matches a
          // standard field name (for example Subject) overrides the value set above.
          foreach (KeyValuePair<String, String> pair in Info.m_mapCallLogData)
          {
            Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadUpsertCallLog: Saving custom Call Log Data {pair.Key} : {pair.Value}");
            CTIAppExchange.SetFieldValue(task, pair.Key, pair.Value);
          }

          if (!bUpdating)
          {
            task.Create();
          }
          else
          {
            task.Update();
          }

          // On success the Id is read back from the task, which gives the new record id after
          // Create. The UI is then told which record belongs to this call object.
          if ((Error)(task.Error) == Error.NoError)
          {
            Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadUpsertCallLog: Call log {(bUpdating ? "updated" : "created")} successfully.");

            String id = CTIAppExchange.GetFieldValue(Session, task, "Id");
            SaveThreadInfo return_info = new SaveThreadInfo(Info.m_UI, Info.m_LogCallObjectId, id);
            Info.m_UI.UIUpdateSavedCallLog(Info.m_LogCallObjectId, id);
          }
          else //display the error message to the user
          {
            // Server-side errors are only logged. There is no retry, and the UI is not notified.
            Logger.Log(Level.ERROR, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadUpsertCallLog: Error {(bUpdating ? "updating" : "creating")} call log: {task.ErrorMessage}.");
          }
        }
        catch (Exception ex)
        {
          // Any exception from a toolkit call ends this save. The session's error text is logged
          // together with the exception message.
          Logger.Log(Level.ERROR, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadUpsertCallLog: COM Error {(bUpdating ? "updating" : "creating")} call log: {Session.ErrorMessage}.  Exception: {ex.Message}");
        }
      }
    }

    /// <summary>
    /// Writes each parameter as a CustomSetup row whose KeyPath is USER_KEY_PATH plus the parameter
    /// key and whose parent is the user. All rows are created in a single batch call.
    /// </summary>
    protected static void ThreadSaveUserParams(ISForceSession4 Session, SaveThreadInfo ThreadInfo)
    {
      ISObject4[] sobjects = new ISObject4[ThreadInfo.m_parameters.Count];
      try
      {
        //encrypt the password if there is one
        if (ThreadInfo.m_parameters.ContainsKey(Key.PASSWORD))
        {
          String password = ThreadInfo.m_parameters[Key.PASSWORD];
          if (!CTIUtils.StringIsEqual(password, String.Empty))
          {
            Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadSaveUserParams: Getting encryption code.");
            String code_url = ThreadInfo.m_Instance + CTIAppExchange.CODE_SERVLET_PATH;
            Session.SetCookie(code_url, "sid", ThreadInfo.m_Sid);
            object missing = Type.Missing;
            String code = Session.MakeHttpRequest(code_url, Key.GET, String.Empty, String.Empty, false, false, ref missing);
            if (!CTIUtils.StringIsEqual(code, string.Empty))
            {
              //we call the code in reverse in CTIMisc, so do the reverse here
              Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadSaveUserParams: Encrypting pword.");
              // Reverses the fetched code character by character, so "abc" becomes "cba", before
              // using it as the encryption key.
              string reversed_code = new string(code.Reverse().ToArray());
              ThreadInfo.m_parameters[Key.PASSWORD] = CTIAppExchange.EncryptString(password, reversed_code); //encrypt it
            }
            else
            {
              Logger.Log(Level.ERROR, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadSaveUserParams: Unable to get encryption code from OfflineCode servlet.  Will not save unencrypted pword.");
              ThreadInfo.m_parameters.Remove(Key.PASSWORD);
            }
          }
        }

        //about to do a bunch of stuff with the ISForceSession4 which we need to do as the user, so switch into admin context - CallOptions
        if (ThreadInfo.m_parameters.Count() > 0)
        {
          String nspace_query = "Select c.ClientName From CustomSetupDefinition c Where KeyPath='";
          nspace_query += (CTIAppExchange.USER_KEY_PATH + ThreadInfo.m_parameters.First().Key).Replace("\\", "\\\\").Replace("'", "\\'");
          nspace_query += "'";

          string client = CTIAppExchange.GetValueFromQuery(Session, nspace_query, "ClientName");
          if (!CTIUtils.StringIsEqual(client, string.Empty))
          {
            // The CallOptions client header is only changed when the lookup returns a non-empty
            // name. Otherwise the session keeps its current header.
            Session.SetSoapHeader("CallOptions", "client", client);
          }
        }

        // sobjects is filled in the dictionary's enumeration order, one slot per remaining
        // parameter.
        int count = 0;
        foreach (KeyValuePair<String, String> pair in ThreadInfo.m_parameters)
        {
          String key = CTIAppExchange.USER_KEY_PATH + pair.Key;
          ISObject4 custom_setup = Session.CreateObject("CustomSetup");
          CTIAppExchange.SetFieldValue(custom_setup, "KeyPath", key);
          CTIAppExchange.SetFieldValue(custom_setup, "ParentId", ThreadInfo.m_UserId);
          CTIAppExchange.SetFieldValue(custom_setup, "Value", pair.Value);

          sobjects[count] = custom_setup;
          ++count;
        }
      }
      catch (Exception ex)
      {
        Logger.Log(Level.ERROR, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadSaveUserParams: COM error setting up custom setup objects: {Session.ErrorMessage}.  Exception: {ex.Message}");
      }

      Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadSaveUserParams: Created SObjects; saving login data to Custom Setup tables.");
      try
      {
        Session.Create(sobjects, false);
      }
      catch (Exception ex)
      {
        Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadSaveUserParams: COM error creating custom setup rows: {Session.ErrorMessage}.  Exception: {ex.Message}");

        // When the batch create throws, each built object's own error message is logged. Empty
        // slots are skipped.
        for (long i = sobjects.GetLowerBound(0); i <= sobjects.GetUpperBound(0); i++)
        {
          ISObject4 sobject = (ISObject4)sobjects.GetValue(i);
          if (sobject != null && (Error)(sobject.Error) != Error.NoError)
          {
            Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadSaveUserParams: Object error: {sobject.ErrorMessage}.");
          }
        }
      }
      // Runs after both try blocks, so the header is restored to CTIUserInterface.ClientId whether
      // or not the create succeeded.
      Session.SetSoapHeader("CallOptions", "client", CTIUserInterface.ClientId); //it turns out Session is not fully RAII so we need to set its state back for our purposes
      Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadSaveUserParams: Save complete.");
    }

    /// <summary>
    /// Updates the Extension field of the User record with the given Id. Any failure is logged at
    /// debug level and not passed back to the caller.
    /// </summary>
    protected static void ThreadSaveUserExtension(ISForceSession4 Session, String UserId, String Extension)
    {
      //not the most exacting of error reporting
      try
      {
        SObject4 user = Session.CreateObject("User");

        CTIAppExchange.SetFieldValue(user, "Id", UserId);
        CTIAppExchange.SetFieldValue(user, "Extension", Extension);

        user.Update();
        Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadSaveUserExtension: Updated user's {UserId} extension to {Extension}.");
      }
      catch (Exception ex)
      {
        Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadSaveUserExtension(session, UserId:'{UserId}', Extension:'{Extension}'): COM error updating user extension: {Session.ErrorMessage}.  Exception: {ex.Message}");
      }
    }
    #endregion

    /// <summary>
    /// Runs synchronously on the session passed in, not through RunTask. It first picks the
    /// completed status for tasks, then the call log subject label. Each part has its own fixed
    /// fallback.
    /// </summary>
    public static void ThreadInitializeSave(ISForceSession4 Session, CTIAppExchange AppExchange)
    {
      //call completed status
      bool read_ok = false;
      // Selects the first closed status by SortOrder. The loop still checks IsClosed before taking
      // the label, and stops at the first match.
      string cc_status_query = "Select MasterLabel, IsClosed From TaskStatus Where IsClosed=true Order By SortOrder Limit 1";
      try
      {
        IQueryResultSet4 ccstatus_result_sets = null;
        ccstatus_result_sets = Session.Query(cc_status_query, false);
        if ( ccstatus_result_sets != null)
        {
          foreach (ISObject4 sobject in ccstatus_result_sets.Cast<ISObject4>().ToArray())
          {
            IField4 isClosed = sobject.Item("IsClosed");
            if ( isClosed != null)
            {
              if (isClosed.Value)
              {
                String label = CTIAppExchange.GetFieldValue(Session, sobject, "MasterLabel");
                AppExchange.TaskCompletedStatus = label;
                read_ok = true;
                break;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Log(Level.ERROR, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadInitializeSave: Error running task status query: {ex.Message}");
      }
      // Falls back to "Completed" when the query throws, returns nothing, or no row has IsClosed
      // set.
      if ( !read_ok)
      {
        AppExchange.TaskCompletedStatus = "Completed";
      }
      Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadInitializeSave: Using {AppExchange.TaskCompletedStatus} for task completed status.");

      //call log subject
      bool read_subject = false;
      try
      {
        // The current culture's LCID, as decimal text, selects which localized label set is
        // loaded.
        String lcid = CultureInfo.CurrentCulture.LCID.ToString();
        ILocalizationContext4 locale = Session.GetLocalizationContext(CTIConstants.CTI_APPLICATION_NAME, CTIConstants.CTI_APPLICATION_VERSION, lcid);
        bool res = false;
        if (locale != null)
        {
          try
          {
            // Local label files are tried first and the server second. Each failure is logged at
            // debug level, and res stays false if both fail.
            res = locale.LoadLocal(); //can throw if there are no local files
          }
          catch(Exception ex)
          {
            Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadInitializeSave: COM Error getting local label files: {ex.ToString()}.  Trying load from server.");
          }
          if (!res)
          {
            try
            {
              res = locale.LoadAndCheck(); //can throw if we're offline
            }
            catch(Exception ex)
            {
              Logger.Log(Level.DEBUG, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadInitializeSave: COM Error getting label files from server: {ex.ToString()}.");
            }
          }
        }
        if (res)
        {
          // A label that is empty or equal to "SoftPhone" is treated as not found, and the default
          // subject below is used instead.
          String label = locale.GetLabel("SoftPhone", "CallLogTaskSubject"); //if no entry exists in the language files, we'll never get "CallLogTaskSubject" back because GetLabel() returns the first argument if it can't find one
          if (!CTIUtils.StringIsEqual(label, string.Empty) && !CTIUtils.StringIsEqual(label, "SoftPhone"))
          {
            read_subject = true;
            AppExchange.TaskSubject = label;
          }
        }
        else
        {
          Logger.Log(Level.ERROR, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadInitializeSave: Office Toolkit Error getting call log subject label:.  Will use default subject text.");
        }
      }
      catch (Exception ex)
      {
        Logger.Log(Level.ERROR, new Token("CTIConnector"), $"CTIAppExchangeSaveThread::ThreadInitializeSave: COM Error getting call log subject label: {ex.ToString()}.  Will use default subject text.");
      }
      if (!read_subject)
      {
        // Default subject format string with two placeholders. It is used when no localized label
        // was read.
        AppExchange.TaskSubject = "Call {0} {1}"; //this must match the subject in the language specific properties files
        Logger.Log(Level.ERROR, new Token("CTIConnector"), "CTIAppExchangeSaveThread::ThreadInitializeSave: Will use default subject text");
      }
    }

    /// <summary>
    /// Builds info on the calling thread, then queues the upsert on a thread-pool task and returns
    /// at once. The caller cannot wait for the save or see whether it failed.
    /// </summary>
    public static void UpsertCallLog(CTIAppExchange AppExchange, CTICallLog Log)
    {
      Dictionary<String, String> parameters = new Dictionary<String, String>();
      SaveThreadInfo info = new SaveThreadInfo(AppExchange, parameters, Log);
      Task.Factory.StartNew(() => RunTask( AppExchange, info, CTIAppExchangeSaveThread.CMD_UPSERT_LOG));
    }

    /// <summary>
    /// The worker may overwrite or remove the password entry in info.m_parameters while it runs.
    /// </summary>
    public static void SaveUserParamsToCustomSetup(CTIAppExchange AppExchange, Dictionary<String, String> parameters)
    {
      SaveThreadInfo info = new SaveThreadInfo(AppExchange, parameters, null);
      Task.Factory.StartNew(() => RunTask(AppExchange, info, CTIAppExchangeSaveThread.CMD_SAVE_USER_PARAMS));
    }

    /// <summary>
    /// The extension is put on info after construction but before the task is started, so the
    /// worker always sees it.
    /// </summary>
    public static void SaveUserExtension(CTIAppExchange AppExchange, String Extension)
    {
      SaveThreadInfo info = new SaveThreadInfo(AppExchange);
      info.m_Extension = Extension;
      Task.Factory.StartNew(() => RunTask(AppExchange, info, CTIAppExchangeSaveThread.CMD_SAVE_USER_EXTENSION));
    }

  }
}
