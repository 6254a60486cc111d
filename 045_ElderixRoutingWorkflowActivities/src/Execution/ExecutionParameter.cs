/*
 * Defines the two stored pieces that link a process step to call data. The first is an input
 * parameter whose value is either literal text or the GUID of a call variable. The second is an
 * output mapping that ties an output ID to a call variable. ExecutionInputParameter keeps a
 * separate test value for design-time previews and resolves GUID references against a media record
 * at run time, while ExecutionOutputMapping resolves its mapping against the configured call
 * variables. Both raise PropertyChanged from their setters and clone by copying their string
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using CallVariableExtensions = Elderix.Routing.Workflow.Common.Telephony.CallVariableExtensions;

namespace Elderix.Routing.Workflow.Activities.Execution
{
    /// <summary>
    /// The argument passed into a process during execution
    /// </summary>
    [Serializable]
    public class ExecutionInputParameter : INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Name sent to the service; DisplayCommandString also treats a GUID here as a call
        /// variable reference.
        /// </summary>
        private string mParameter;
        /// <summary>
        /// Either literal text or the string form of a call variable GUID; IsGuid decides which
        /// throughout this class.
        /// </summary>
        private string mValue;
        /// <summary>
        /// Sample value used for previews, and for logging when there is no media record.
        /// </summary>
        private string mValueTest;

        public string Parameter
        {
            get { return mParameter; }
            set
            {
                mParameter = value;
                NotifyPropertyChanged("Parameter");
            }
        }
        public string Value
        {
            get { return mValue; }
            set
            {
                mValue = value;

                // A literal value is copied into the test value, while a GUID leaves the old test
                // value in place. Example: setting Value to "abc" sets TestValue to "abc"; setting
                // Value to a GUID afterwards keeps TestValue "abc".
                if (!IsGuid(value))
                {
                    mValueTest = value;
                }
                NotifyPropertyChanged("Value");
                NotifyPropertyChanged("TestValue");
            }
        }
        public string TestValue
        {
            get { return mValueTest; }
            set
            {
                mValueTest = value;
                // The reverse link: a literal Value follows TestValue, while a GUID reference is
                // kept.
                if (!IsGuid(mValue))
                {
                    mValue = value;
               }
                NotifyPropertyChanged("TestValue");
                NotifyPropertyChanged("Value");
            }
        }

        public string LogValue(IMediaRecord mediaRecord)
        {
            if (mediaRecord != null)
            {
                // With a media record, a GUID gives the variable's masked data, or empty text if
                // the record has no such variable; a literal gives Value, or "NULL" when it is
                // null.
                return IsGuid(mValue) ? ((mediaRecord.GetVariable(new Guid(mValue), false)) == null ? string.Empty : mediaRecord.GetVariable(new Guid(mValue), false).MaskedData) : ((mValue != null) ? mValue : "NULL");
            }

            // Without a record, a GUID applies the configured call variable's mask to TestValue,
            // and a literal gives TestValue or "NULL".
            return IsGuid(mValue) ? (LookUpManager.CallVariableAll[new Guid(mValue)] == null ? string.Empty : LookUpManager.CallVariableAll[new Guid(mValue)].ApplyMask(mValueTest)) : ((mValueTest != null) ? mValueTest : "NULL");
        }

        public ExecutionInputParameter()
        {
            mParameter = string.Empty;
            mValue = string.Empty;
            mValueTest = string.Empty;
        }
        public ExecutionInputParameter(string param)
        {
            mParameter = param;
            mValue = string.Empty;
            mValueTest = string.Empty;
        }
        /// <summary>
        /// Fields are set directly rather than through the setters, so TestValue stays empty even
        /// for a literal value.
        /// </summary>
        public ExecutionInputParameter(string param, string value)
        {
            mParameter = param;
            mValue = value;
            mValueTest = string.Empty;
        }
        public ExecutionInputParameter(string param, string value, string testvalue)
        {
            mParameter = param;
            mValue = value;
            mValueTest = testvalue;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region IExecutionParameter Members

        /// <summary>
        /// True when Value refers to a call variable by GUID.
        /// </summary>
        public bool IsLookup()
        {
            return IsGuid(Value);
        }

        /// <summary>
        /// Literal values come back unchanged. A GUID value needs a non-null mediaRecord and is
        /// replaced by that call variable's data; when the data is itself a GUID, it is an entity
        /// ID resolved according to the variable type.
        /// </summary>
        public string GetRunTimeValue(IMediaRecord mediaRecord, Token token)
        {
            if (IsGuid(mValue))
            {
                Guid varId = Guid.Parse(mValue);
                LittleCallVariable variable = mediaRecord.GetVariable(varId, false);

                if (variable != null && variable.Data != null)
                {
                    //The actual value will be the Object ID
                    Guid objId;
                    if (Guid.TryParse(variable.Data.ToString(), out objId))
                    {
                        IObservableEntityCache cache = mediaRecord.GetEntityCache();
                        IEntity device = null;
                        string retValue = string.Empty;
                        switch (variable.VariableType)
                        {
                            // Devices are looked up in the record's entity cache, while prompts
                            // come from Prompt.GetByID; an entity that is not found gives empty
                            // text.
                            case VariableType.DN:
                                device = cache.GetDevice<Extension>(objId);
                                if (device != null)
                                {
                                    retValue = (device as Extension).Reporting;
                                }
                                break;
                            case VariableType.HuntGroup:
                                device = cache.GetDevice<HuntGroup>(objId);
                                if (device != null)
                                {
                                    retValue = (device as HuntGroup).Reporting;
                                }
                                break;
                            case VariableType.PromptEntity:
                                device = Prompt.GetByID(objId);
                                if (device != null)
                                {
                                    retValue = (device as Prompt).Name;
                                }
                                break;
                            case VariableType.Queue:
                                device = cache.GetDevice<QueueBase>(objId);
                                if (device != null)
                                {
                                    retValue = (device as QueueBase).Dialable;
                                }
                                break;
                            case VariableType.Subroutine:
                                device = cache.GetDevice<Subroutine>(objId);
                                if (device != null)
                                {
                                    retValue = device.Name;
                                }
                                break;
                            case VariableType.String:
                                retValue = variable.Data.ToString();
                                break;
                            // Time, TimeZone and any type not listed give empty text when the data
                            // is a GUID.
                            case VariableType.Time:
                                break;
                            case VariableType.TimeZone:
                                break;
                        }
                        return retValue;
                    }
                    // Data that is not a GUID is returned as text.
                    return variable.Data.ToString();
                }
                else
                {
                    if (token != null)
                        Logger.Log(Level.Warning, token, "ExecutionInputParameter-GetRunTimeValue Could not find variable or variable {0} was NULL", varId);
                    else
                        Logger.Log(Level.Warning, "ExecutionInputParameter-GetRunTimeValue Could not find variable or variable {0} was NULL", varId);
                    // A missing variable returns the GUID string itself, while a variable with
                    // null data returns empty text.
                    return variable != null ? string.Empty : mValue;
                }
            }
            return mValue;
        }

        #endregion

        public object Clone()
        {
            // Copies the three fields without raising events, and the copy starts with no
            // subscribers.
            return new ExecutionInputParameter(mParameter, mValue, mValueTest);
        }

        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Null or non-GUID text gives false.
        /// </summary>
        private static bool IsGuid(string value)
        {
            Guid uuid;
            return Guid.TryParse(value, out uuid);
        }
    }

    /// <summary>
    /// An output from an execution process
    /// </summary>
    [Serializable]
    public class ExecutionOutputMapping : INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// ID of an ExecutionOutput, e.g. "ExitCode" or a "type|name" ID built by a process.
        /// </summary>
        private string mOutputId;
        /// <summary>
        /// String form of the target call variable's GUID.
        /// </summary>
        private string mMapping;

        public virtual string Output
        {
            get { return mOutputId; }
            set
            {
                mOutputId = value;
                NotifyPropertyChanged("Output");
            }
        }

        public virtual string Mapping
        {
            get { return mMapping; }
            set
            {
                mMapping = value;
                NotifyPropertyChanged("Mapping");
            }
        }

        public ExecutionOutputMapping(string output, string mapping)
        {
            mOutputId = output;
            mMapping = mapping;
        }
        public ExecutionOutputMapping(string output)
            : this(output, string.Empty)
        {
        }
        /// <summary>
        /// Leaves both fields null.
        /// </summary>
        public ExecutionOutputMapping()
        {
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Returns null when Mapping is not a GUID or no configured call variable has that ID;
        /// otherwise it converts the first match to a LittleCallVariable.
        /// </summary>
        public virtual LittleCallVariable GetMappedCallVariable()
        {
            Guid lookupID;
            LittleCallVariable variable = null;

            if (Guid.TryParse(mMapping, out lookupID))
            {
                CallVariableCollection cvc = LookUpManager.CallVariableAll;
                if (cvc.Any<CallVariable>(cv => cv.ID.Equals(lookupID)))
                {
                    CallVariable cv = cvc.First<CallVariable>(a => a.ID.Equals(lookupID));
                    
                    if (cv != null)
                    {
                        variable = CallVariableExtensions.ToLittleCallVariable(cv);
                    }
                }
                else
                {
                    return null;
                }
            }

            return variable;
        }

        public object Clone()
        {
            return new ExecutionOutputMapping(mOutputId, mMapping);
        }


        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
