/*
 * Defines a workflow activity that looks up a CRM record and exposes the record's fields as
 * execution outputs. The server URI, organization name and entity name live together in the
 * three-element string array held in m_Target, while credentials and the CRM version sit in their
 * own fields; every setter raises change notifications, including IsValid, so a designer can
 * refresh. IsValid checks the URI and the fields each version needs. Execute_OVERRIDE turns the
 * input parameters into an equality query, dispatches to Crm2007Search or Crm2011Search by
 * version, and wraps each returned name/value pair as an output, recording any exception in the
 * result instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using System.Drawing.Design;


using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;

using Microsoft.Crm.SdkTypeProxy;
using Microsoft.Crm.Sdk;
using Microsoft.Crm.SdkTypeProxy.Metadata;
using Microsoft.Crm.Sdk.Metadata;
using Microsoft.Crm.Sdk.Query;
using Microsoft.Crm.Services.Utility;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [Serializable]
    public class ExecuteProcessCrm : ExecuteProcess
    {
        public ExecuteProcessCrm()
        {
            // Index 0 holds Uri, 1 OrganizationName and 2 EntityName; starting with empty strings
            // lets the indexed getters work before anything is set.
            m_Target = new string[] { string.Empty, string.Empty, string.Empty };
        }


        #region "Properties"



        public override object Target
        {
            get
            {
                return m_Target;
            }
            set
            {
                // Any exception raised by a notification is logged and swallowed, so the new value
                // stays assigned even if a listener fails.
                try
                {
                    m_Target = value;
                    NotifyPropertyChanged("Target");
                    NotifyPropertyChanged("TargetAsString");
                    NotifyPropertyChanged("DescriptionShort");
                    NotifyPropertyChanged("DescriptionLong");
                    NotifyPropertyChanged("IsValid");
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Information, e.Message);
                }
            }
        }

        /// <summary>
        /// The URI of the CRM server
        /// </summary>
        public string Uri
        {
            // The getter casts Target with 'as' and then indexes it, so it throws if Target has
            // been set to anything other than a string array.
            get { return (m_Target as string[])[0]; }

            set
            {
                (m_Target as string[])[0] = value;
                NotifyPropertyChanged("Target");
                NotifyPropertyChanged("Uri");
                NotifyPropertyChanged("IsValid");
            }
        }

        public string OrganizationName
        {
            get { return (m_Target as string[])[1]; }
            set
            {
                (m_Target as string[])[1] = value;
                // After index 1 is written, m_Target is replaced by a new array holding the same
                // three values, so the array object returned by Target changes on each set; the
                // Uri setter writes in place and does not replace the array.
                m_Target = new string[] { this.Uri, OrganizationName, EntityName };
                NotifyPropertyChanged("Target");
                NotifyPropertyChanged("OrganizationName");
                NotifyPropertyChanged("IsValid");
            }
        }

        public string EntityName
        {
            get { return (m_Target as string[])[2]; }
            set
            {
                (m_Target as string[])[2] = value;
                m_Target = new string[] { this.Uri, OrganizationName, EntityName };
                NotifyPropertyChanged("Target");
                NotifyPropertyChanged("EntityName");
                NotifyPropertyChanged("IsValid");
            }
        }

        public Token LoggingToken { get; set; }

        private string m_Password;
        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
                NotifyPropertyChanged("Password");
                NotifyPropertyChanged("IsValid");
            }
        }

        private string m_Username;
        public string Username
        {
            get
            {
                return m_Username;
            }
            set
            {
                m_Username = value;
                NotifyPropertyChanged("Username");
                NotifyPropertyChanged("IsValid");
            }
        }

        private string m_DomainName;
        public string DomainName
        {
            get
            {
                return m_DomainName;
            }
            set
            {
                m_DomainName = value;
                NotifyPropertyChanged("DomainName");
                NotifyPropertyChanged("IsValid");
            }
        }


        private MSCRMVersion m_MSCRMVersion;
        public MSCRMVersion MSCRMVersion
        {
            get
            {
                return m_MSCRMVersion;
            }
            set
            {
                m_MSCRMVersion = value;
                NotifyPropertyChanged("MSCRMVersion");
                NotifyPropertyChanged("IsValid");
            }
        }

        //Uri, OrganizationName and EntityName are actually stored in m_Target, the advantage is the designer gets these notifications
        #endregion



        public override bool IsValid
        {
            get
            {
                //validate uri and additional props
                try
                {
                    // Construction throws for a null, empty or relative URI string, so any of
                    // these makes the activity invalid before the field checks run.
                    Uri jk = new Uri(this.Uri);
                }
                catch (Exception e)
                {
                    return false;
                }

                //2007 check
                if (m_MSCRMVersion == MSCRMVersion.Crm2007)
                    return Uri != null && OrganizationName != null && Username != null && Password != null && DomainName != null && EntityName != null;
                else if (m_MSCRMVersion == MSCRMVersion.CrmOnline)
                    return Uri != null && Username != null && Password != null && EntityName != null;
                else if (m_MSCRMVersion == MSCRMVersion.Crm2011)
                    return Uri != null && Username != null && Password != null && EntityName != null && DomainName != null;

                // Any other version is invalid.
                return false;
            }
        }

        public override string DescriptionShort
        {
            get { return jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CrmService; }
        }

        public override string DescriptionLong
        {
            get { return jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CrmService + "|" + this.DisplayCommandString; }
        }


        public override string DisplayCommandString
        {
            get
            {
                if (this.Target != null)
                {
                    string outString = string.Empty;
                    

                    // Each Target entry is followed by a space, then each input parameter is
                    // appended as "-Name value"; for example, Target {u, org, account} with one
                    // parameter id=5 gives "u org account -id 5".
                    foreach (string s in (string[])Target)
                        outString += s + " ";

                    foreach (ExecutionInputParameter eip in this.InputParameters)
                    {


                        Guid dynamicVal;
                        // A GUID value is treated as a call variable reference and shown by that
                        // variable's name, or as [NULL] when no call variable has that ID.
                        if (Guid.TryParse(eip.Value, out dynamicVal))
                        {
                            if (LookUpManager.CallVariableAll.Contains(dynamicVal))
                            {
                                outString += "-" + eip.Parameter + " " + (from global::jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable cv in LookUpManager.CallVariableAll where cv.ID == dynamicVal select cv).First().Name;
                            }
                            else
                            {
                                outString += "-" + eip.Parameter + " [NULL]";
                            }
                        }
                        else
                        {
                            outString += "-" + eip.Parameter + " " + eip.Value;
                        }
                    }

                    return outString;
                }


                return string.Empty;
            }
        }

        protected override ExecutionResult Execute_OVERRIDE(Dictionary<ExecutionInputParameter, object> inputParameters, bool waitForCompletion, Token token)
        {
            //setup properties
            List<string> queryAttributes = new List<string>();
            List<string> queryVals = new List<string>();
            // Each input parameter's name becomes a query attribute and its value's text becomes
            // the required value; both lists keep the same order, so the searches can pair them by
            // index.
            foreach (var k in inputParameters.Keys)
            {
                queryAttributes.Add(k.Parameter);
                queryVals.Add(inputParameters[k].ToString());
            }

           


            List<KeyValuePair<string,string>> hrProps= new List<KeyValuePair<string,string>>();

            

            List<ExecutionOutput> mappings = new List<ExecutionOutput>();

            ExecutionOutput outProp;

            
           
            

            List<Exception> exceptions = new List<Exception>();


            try
            {

                // The 2007 search receives OrganizationName and the raw URI string; the
                // 2011/Online search receives a parsed Uri plus the version, which it uses to
                // decide whether to add proxy types. A version outside these three runs no query
                // and yields no outputs.
                if (MSCRMVersion == MSCRMVersion.Crm2007)
                {
                    hrProps = Crm2007Search.Retrieve(DomainName, Username, Password, OrganizationName, Uri,
                                                   EntityName, queryAttributes, queryVals,token);
                }
                else if (MSCRMVersion == MSCRMVersion.Crm2011 ||  MSCRMVersion == MSCRMVersion.CrmOnline)
                {

                    hrProps = Crm2011Search.Retrieve(DomainName, new Uri(Uri), Username, Password, EntityName, MSCRMVersion, queryAttributes,
                                                    queryVals,token);
                }
            }
            catch (Exception e)
            {
                // Exceptions are collected instead of thrown, and hrProps then stays empty, so a
                // failed lookup produces no outputs and the exception travels in the result.
                exceptions.Add(e);
            }

            foreach (var kvp in hrProps)
            {
                outProp = new ExecutionOutput(kvp.Key, kvp.Value);
                mappings.Add(outProp);
            }

            // The lambda sets the activity status from the result: Error when it reports errors,
            // otherwise Success.
            return new ExecutionResult(this, mappings, exceptions,
                                             (result) => ((result.HasErrors) ? eActivityReturns.Error : eActivityReturns.Success));



        }

        public override void TrySetProcessTarget()
        {
            // This activity has no target detection; the target comes only from the Uri,
            // OrganizationName and EntityName properties.
            throw new NotImplementedException("Web Service Process does not support this function");
        }

        public override List<ExecutionOutputMapping> AutoGenerateOutputMappings(ExecutionResult source)
        {
            return base.AutoGenerateOutputMappings(source);
           
        }

        public override List<ExecutionInputParameter> AutoGenerateInputParameters()
        {
            // No input parameters are suggested, so the query attributes come entirely from
            // parameters the user adds.
            return new List<ExecutionInputParameter>();
        }

        public override List<string> GetAvailableInputParameters()
        {
            return base.GetAvailableInputParameters();
        }


        public override ExecuteProcess Clone()
        {
            ExecuteProcessCrm srep = new ExecuteProcessCrm();
            // The target array is cloned because the Uri, OrganizationName and EntityName setters
            // write into that array, and sharing it would let edits to the copy change this
            // instance.
            srep.Target = (this.Target is string[]) ? ((string[])this.Target).Clone() : this.Target; 
            srep.MSCRMVersion=this.MSCRMVersion; 
            srep.DomainName=this.DomainName;
            srep.Username=this.Username;
            srep.Password=this.Password;
            // The persisted mapping and parameter arrays are copied into new arrays, so replacing
            // entries in the clone's arrays leaves this instance's arrays untouched; LoggingToken
            // is not carried over.
            ExecutionOutputMapping[] outMap = new ExecutionOutputMapping[OutputMappings_Persisted.Length];
            ExecutionInputParameter[] inPara = new ExecutionInputParameter[InputParameters_Persisted.Length];
            this.OutputMappings_Persisted.CopyTo(outMap, 0);
            this.InputParameters_Persisted.CopyTo(inPara, 0);
            srep.OutputMappings_Persisted = outMap;
            srep.InputParameters_Persisted = inPara;
            return srep;
        }

     
        
    }
}
