/*
 * Configures and runs a workflow step that reads, upserts or deletes CRM records through
 * Crm2011Search. The step's Target is a three-entry string list holding server URI, organization
 * name and entity name, which the Uri, OrganizationName and EntityName properties wrap.
 * Credentials, server version and operation live in private fields, and every setter raises change
 * notifications including IsValid, so bound views re-check the configuration while it is edited.
 * Execute flattens runtime inputs into parallel lists, dispatches on CRMOperation, and turns any
 * returned pairs into outputs. A failure is captured as an exception in the result rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Properties;
using Microsoft.Crm.Services.Utility;
using Cfg = jaltaRen.Configuration;
using Lg = jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework;
using jaltaRen.Framework.ContactCenterManagement;

namespace Elderix.Routing.Workflow.Activities.Execution
{
    using global::Elderix.Routing.Workflow.Common.Media;

    /// <summary>
    /// Clone copies each configurable member by hand, so a new field added here also needs a
    /// matching line in Clone.
    /// </summary>
    [Serializable]
    public class ExecuteProcessCrm : ExecuteProcess
    {
        #region Private Members
        /// <summary>
        /// Backing fields for the properties below; each setter raises its own change event plus
        /// IsValid.
        /// </summary>
        private MSCRMVersion mMsCrmVersion;
        private CRMOperation mCrmOperation;
        private string mPassword;
        private string mUsername;
        private string mDomainName;
        #endregion
        #region Public Members
        /// <summary>
        /// Gets or sets target for the action.
        /// </summary>
        public override object Target
        {
            get
            {
                return mTarget;
            }
            // The notifications for derived display members and IsValid follow the assignment. An
            // exception from any notification is logged at verbose level and not rethrown, so the
            // notifications after it in the list are skipped.
            set
            {
                try
                {
                    mTarget = value;
                    NotifyPropertyChanged("Target");
                    NotifyPropertyChanged("TargetAsString");
                    NotifyPropertyChanged("DescriptionShort");
                    NotifyPropertyChanged("DescriptionLong");
                    NotifyPropertyChanged("IsValid");
                }
                catch (Exception ex)
                {
                    Lg.Logger.Log(Lg.Level.Verbose, ex.Message);
                }
            }
        }

        /// <summary>
        /// URI of the Crm server
        /// </summary>
        public string Uri
        {
            get
            {
                // Target is cast to List<string>, so it must hold a list with at least three
                // entries, as the constructor sets up. Any other value assigned through Target
                // makes these three properties throw.
                return ((List<string>)mTarget)[0];
            }
            // Writes into the existing list in place, unlike the OrganizationName and EntityName
            // setters, which replace the list.
            set
            {
                ((List<string>)mTarget)[0] = value;
                NotifyPropertyChanged("Target");
                NotifyPropertyChanged("Uri");
                NotifyPropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// Name of the Crm organization
        /// </summary>
        public string OrganizationName
        {
            get
            {
                return ((List<string>)mTarget)[1];
            }
            set
            {
                ((List<string>)mTarget)[1] = value;

                // After the in-place write, Target is replaced with a fresh list of the same three
                // values, so a list obtained earlier from Target stops tracking later edits.
                mTarget = new List<string>(new String[] { Uri, OrganizationName, EntityName });
                NotifyPropertyChanged("Target");
                NotifyPropertyChanged("OrganizationName");
                NotifyPropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// URI describing which entity should be edited.
        /// </summary>
        public string EntityName
        {
            get
            {
                return ((List<string>)mTarget)[2];
            }
            set
            {
                ((List<string>)mTarget)[2] = value;
                // This is the same rebuild as in OrganizationName: the values are unchanged and
                // only the list instance is new.
                mTarget = new List<string>(new String[] { Uri, OrganizationName, EntityName });
                NotifyPropertyChanged("Target");
                NotifyPropertyChanged("EntityName");
                NotifyPropertyChanged("IsValid");
            }
        }

        public Lg.Token LoggingToken
        {
            get;
            set;
        }

        /// <summary>
        /// User Password For Crm access  
        /// </summary>
        public string Password
        {
            get
            {
                return mPassword;
            }
            set
            {
                mPassword = value;
                NotifyPropertyChanged("Password");
                NotifyPropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// Username  For Crm access 
        /// </summary>
        public string Username
        {
            get
            {
                return mUsername;
            }
            set
            {
                mUsername = value;
                NotifyPropertyChanged("Username");
                NotifyPropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// Domain Name  For Crm access 
        /// </summary>
        public string DomainName
        {
            get
            {
                return mDomainName;
            }
            set
            {
                mDomainName = value;
                NotifyPropertyChanged("DomainName");
                NotifyPropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// Gets server type for Crm
        /// </summary>
        public MSCRMVersion MSCRMVersion
        {
            get
            {
                return mMsCrmVersion;
            }
            set
            {
                mMsCrmVersion = value;
                NotifyPropertyChanged("MSCRMVersion");
                NotifyPropertyChanged("IsValid");

            }
        }

        /// <summary>
        /// Gets selectable user action types.
        /// </summary>
        public CRMOperation CRMOperation
        {
            get
            {
                return mCrmOperation;
            }
            set
            {
                mCrmOperation = value;
                NotifyPropertyChanged("CRMOperation");
                NotifyPropertyChanged("IsValid");
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Base Constructor
        /// </summary>
        public ExecuteProcessCrm()
        {
            // Three empty strings give Uri, OrganizationName and EntityName valid slots. An empty
            // Uri still fails IsValid because it does not parse.
            mTarget = new List<string>(new String[] { "", "", "" });
        }


        /// <summary>
        /// Validation Test For Valid Input
        /// </summary>
        public override bool IsValid
        {
            get
            {
                try
                {
                    // The parsed value is discarded; only whether Uri parses as an absolute URI
                    // matters. Null, an empty string or a relative path throws here and makes the
                    // step invalid.
                    new Uri(Uri);
                }
                catch (Exception)
                {
                    return false;
                }
                // Mirrors Crm2011Search.Update, which looks up the value paired with the name
                // attribute and throws if there is none.
                if (mCrmOperation == CRMOperation.InsertUpdate && InputParameters.All(ip => ip.Parameter != "name"))
                    return false;

                // Crm2007 also needs a domain name and CrmOnline does not; any other version value
                // is reported invalid.
                switch (mMsCrmVersion)
                {
                    case MSCRMVersion.Crm2007:
                        return
                                Uri != null
                && Username != null
                && Password != null
                && EntityName != null
                && DomainName != null;
                case MSCRMVersion.CrmOnline:
                        return
                            Uri != null
                            && Username != null
                            && Password != null
                            && EntityName != null;
                }
                return false;
            }
        }

        /// <summary>
        /// Very Short Description.
        /// </summary>
        public override string DescriptionShort
        {
            get { return Resources.CrmService; }
        }

        /// <summary>
        /// Long Description
        /// </summary>
        public override string DescriptionLong
        {
            // The long form joins the resource text and the command string with a pipe.
            get { return Resources.CrmService + "|" + DisplayCommandString; }

        }

        /// <summary>
        /// Gets actual command displayed
        /// </summary>
        public override string DisplayCommandString
        {
            get
            {
                // Builds a readable command line: each Target entry followed by a space, then for
                // each input parameter a dash, its name and its value. For example, Target [u,
                // org, account] with a parameter name holding the plain value Acme gives "u org
                // account -name Acme".
                if (Target != null)
                {
                    Guid dynamicVal;
                    string rtrn = string.Empty;
                    foreach (string s in ((List<string>)Target))
                    {
                        rtrn += s + " ";
                    }

                    foreach (var ip in InputParameters)
                    {
                        // A value that parses as a Guid is treated as a call variable id and shown
                        // by that variable's name, or as [NULL] when no call variable has that id.
                        if (Guid.TryParse(ip.Value, out dynamicVal))
                        {
                            if (LookUpManager.CallVariableAll.Contains(dynamicVal))
                            {
                                rtrn += "-" + ip.Parameter + " " + LookUpManager.CallVariableAll.First<CallVariable>(cv => cv.ID == dynamicVal).Name;
                            }
                            else
                                rtrn += "-" + ip.Parameter + " [NULL]";
                        }
                        else
                            rtrn += "-" + ip.Parameter + " " + ip.Value;

                    }
                    return rtrn;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Executes process definition immediatelly
        /// </summary>
        /// <returns>ExecutionResult holding the outputs and any exceptions raised</returns>
        protected override ExecutionResult Execute(Dictionary<ExecutionInputParameter, object> inputParameters, Dictionary<ExecutionInputParameter, object> headers, bool waitForCompletion, Lg.Token token, IMediaRecord mediaRecord, double timeout)
        {

            // The three lists are filled in one pass, so index i in each refers to the same input
            // parameter, which Crm2011Search relies on when pairing attributes with values and
            // masked log text.
            List<string> queryAttributes = new List<string>();
            List<string> queryValues = new List<string>();
            List<string> queryValuesMasked = new List<string>();


            foreach (var ip in inputParameters.Keys)
            {
                queryAttributes.Add(ip.Parameter);
                // Values are sent as their ToString text, while LogValue supplies the masked form
                // that is used only in log lines.
                queryValues.Add(inputParameters[ip].ToString());
                queryValuesMasked.Add(ip.LogValue(mediaRecord));
            }
            List<KeyValuePair<string, string>> resultList = new List<KeyValuePair<string, string>>();
            List<ExecutionOutput> collected = new List<ExecutionOutput>();
            List<Exception> exceptions = new List<Exception>();
            try
            {
                // Only Read returns pairs, because Update and Delete return empty lists, so those
                // two operations produce no outputs. An unknown operation calls nothing and yields
                // an empty result.
                switch (this.CRMOperation)
                {
                    case CRMOperation.Read:
                        resultList = Crm2011Search.Retrieve(DomainName, new Uri(Uri), Username, Password, EntityName, MSCRMVersion, queryAttributes, queryValues, queryValuesMasked, token);
                        break;
                    case CRMOperation.InsertUpdate:
                        resultList = Crm2011Search.Update(DomainName, new Uri(Uri), Username, Password, EntityName, MSCRMVersion, queryAttributes, queryValues, queryValuesMasked, token);
                        break;
                    case CRMOperation.Delete:
                        resultList = Crm2011Search.Delete(DomainName, new Uri(Uri), Username, Password, EntityName, MSCRMVersion, queryAttributes, queryValues, queryValuesMasked, token);
                        break;
                    default:
                        resultList = new List<KeyValuePair<string, string>>();
                        break;
                }
            }
            catch (Exception exception)
            {
                // The failure is recorded in the result instead of propagating. resultList keeps
                // its empty initial value, so the result then carries no outputs.
                exceptions.Add(exception);
            }



            foreach (KeyValuePair<string, string> kp in resultList)
            {
                // Each key becomes an output name and each value its text, so attribute names from
                // the retrieved record serve directly as output names.
                ExecutionOutput eOut = new ExecutionOutput(kp.Key, kp.Value);
                collected.Add(eOut);
            }

            return new ExecutionResult(this, collected, exceptions);

        }

        /// <summary>
        /// TrySetProcessTarget
        /// </summary>
        public override void TrySetProcessTarget()
        {
            // Always throws NotImplementedException, so callers must not invoke it on this process
            // type.
            throw new NotImplementedException("Web Service Process does not support this function");
        }

        /// <summary>
        /// AutoGenerateOutputMappings
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public override List<ExecutionOutputMapping> AutoGenerateOutputMappings(ExecutionResult source)
        {
            return base.AutoGenerateOutputMappings(source);
        }
        /// <summary>
        /// AutoGenerateInputParameters
        /// </summary>
        /// <returns></returns>
        public override List<ExecutionInputParameter> AutoGenerateInputParameters()
        {
            // Returns an empty list; this step generates no input parameters of its own.
            return new List<ExecutionInputParameter>();
        }

        /// <summary>
        /// GetAvailableInputParameters
        /// </summary>
        /// <returns></returns>
        public override List<string> GetAvailableInputParameters()
        {
            return base.GetAvailableInputParameters();
        }

        /// <summary>
        /// Clones current process
        /// </summary>
        /// <returns></returns>
        public override ExecuteProcess Clone()
        {
            // Target is assigned before the other properties, and the connection fields go through
            // their setters, so the copy raises the same notifications an edit would.
            ExecuteProcessCrm copy = new ExecuteProcessCrm();
            // The copy gets its own Target list, so none of its setters write into this process's list.
            copy.Target = this.Target is List<string> ? new List<string>((List<string>)this.Target) : this.Target;
            copy.MSCRMVersion = this.MSCRMVersion;
            copy.CRMOperation = this.CRMOperation;
            copy.DomainName = this.DomainName;
            copy.Username = this.Username;
            copy.Password = this.Password;

            // copy output parameters:
            ObservableCollection<ExecutionOutputMapping> mappings = new ObservableCollection<ExecutionOutputMapping>();
            // Persisted output mappings and input parameters are cloned element by element into
            // new collections, which are then assigned to the copy.
            foreach (ExecutionOutputMapping op in OutputMappings_Persisted)
            {
                mappings.Add((ExecutionOutputMapping)op.Clone());
            }
            ObservableCollection<ExecutionInputParameter> parameters = new ObservableCollection<ExecutionInputParameter>();
            foreach (ExecutionInputParameter ip in InputParameters_Persisted)
            {
                parameters.Add((ExecutionInputParameter)ip.Clone());
            }
            copy.OutputMappings_Persisted = mappings;
            copy.InputParameters_Persisted = parameters;
            return copy;
        }
        #endregion
    }
}
