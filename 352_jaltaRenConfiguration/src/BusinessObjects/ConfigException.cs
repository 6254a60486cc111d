/*
 * Wraps configuration failures in an exception that carries the affected entity's name and id, an
 * optional user-facing message and the text of an inner exception. FromSqlException turns selected
 * SQL Server errors into subclasses whose friendly message is built from resource strings and from
 * entity names looked up by id. GetObjectData and the serialization constructor both use the four
 * descriptor keys, so the two must write and read the same names and types.
 * GetFriendlyErrorMessage falls back to Message whenever no friendly text has been set.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Configuration;
using System.Data.Common;
using jaltaRen.DataAccess;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    /// <summary>
    /// Works together with the protected serialization constructor and the GetObjectData override,
    /// so any new field round-trips only if both of them are extended.
    /// </summary>
    [Serializable]
    public class ConfigException : System.Exception
    {
        /// <summary>
        /// GetObjectData and the serialization constructor both use these keys, so renaming one on
        /// a single side breaks deserialization of instances that were already serialized.
        /// </summary>
        private const string mEntityNameDescriptor = "EntityName";
        private const string mEntityIdDescriptor = "EntityID";
        private const string mFriendlyMessageDescriptor = "FriendlyMessage";
        private const string mInnerExceptionDescriptor = "InnerExceptionStackTrace";
        /// <summary>
        /// The empty string marks the friendly message as unset, which GetFriendlyErrorMessage
        /// tests for.
        /// </summary>
        private string mFriendlyMesssage = String.Empty;
        /// <summary>
        /// Holds innerException.ToString() rather than the exception object, so the text survives
        /// serialization and ToString can append it.
        /// </summary>
        private string mInnerExceptionString = String.Empty;
        /// <summary>
        /// The name of the Entity connected to the initial exception (this value can only be set in the Constructors)
        /// </summary>
        public readonly string EntityName = String.Empty;
        /// <summary>
        /// The id of the Entity connected to the initial exceptions (this value can only be set in the Constructors)
        /// </summary>
        public readonly Guid EntityID = Guid.Empty;

        /// <summary>
        /// Only the three-argument constructor assigns this, so the other constructors leave it
        /// null even when they copy EntityID and EntityName.
        /// </summary>
        public IEntity Entity { private set; get; }
        
        public string InnerExceptionString
        {
            get
            {
                return mInnerExceptionString;
            }
            set
            {
                mInnerExceptionString = value;
            }
        }
        /// <summary>
        /// The constructors for the ConfigException Class
        /// </summary>
        public ConfigException()
        {

        }
        public ConfigException(string message) : base(message) 
        { 

        }
        /// <summary>
        /// Reads entity.ID and entity.Name directly, so entity must not be null here, unlike the
        /// three-argument constructor, which checks for null.
        /// </summary>
        public ConfigException(string message, IEntity entity) : base(message)
        {
            this.EntityID = entity.ID;
            this.EntityName = entity.Name;
        }
        public ConfigException(string message, System.Exception innerException) : this(message, innerException, null) 
        {

        }
        /// <summary>
        /// innerException must be non-null because its ToString is called. entity may be null, and
        /// then EntityID stays Guid.Empty and EntityName stays empty.
        /// </summary>
        public ConfigException(string message, System.Exception innerException, IEntity entity):base(message) 
        {
            mInnerExceptionString = innerException.ToString();
            if (entity != null)
            {
                this.EntityID = entity.ID;
                this.EntityName = entity.Name;
            }
            this.Entity = entity;
        }
        public ConfigException(IEntity entity) : this(String.Empty, entity)
        {

        }
        /// <summary>
        /// Reads back the values that GetObjectData wrote. The friendly message is restored through
        /// the virtual setter, so subclasses that override SetFriendlyErrorMessage see it.
        /// </summary>
        protected ConfigException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            EntityName = (string)info.GetValue(mEntityNameDescriptor, EntityName.GetType());
            EntityID = (Guid)info.GetValue(mEntityIdDescriptor, EntityID.GetType());
            SetFriendlyErrorMessage((string)info.GetValue(mFriendlyMessageDescriptor, typeof(string)));
            this.mInnerExceptionString = (string)info.GetValue(mInnerExceptionDescriptor, typeof(string));
        }


        /// <summary>
        /// With nothing set, this returns Message; after SetFriendlyErrorMessage("x"), it returns
        /// "x".
        /// </summary>
        public virtual string GetFriendlyErrorMessage()
        {
            if (mFriendlyMesssage != String.Empty)
            {
                return mFriendlyMesssage;
            }
            else
            {
                return Message;
            }
        }
        public virtual void SetFriendlyErrorMessage(string message)
        {
            mFriendlyMesssage = message;
        }

        /// <summary>
        /// To String method for the ConfigException Class
        /// </summary>
        public override string ToString()
        {
            // Appends the captured inner exception text straight after the base text, with no
            // separator.
            return base.ToString() + mInnerExceptionString;
        }
        /// <summary>
        /// Method to transition the SQL Exception to a user friendlier exception
        /// </summary>
        public static ConfigException FromSqlException(SqlException ex, IEntity entity)
        {
            // The result stays null for any error number not handled below, and for 50000 messages
            // whose leading number is neither 1 nor 2, so callers receive null in those cases.
            ConfigException cEx = null;
            switch (ex.Number)
            {
                // Both numbers produce a UniqueConstraintException whose constraint list and
                // override flag are copied from the entity's own GenerateUniquenessException.
                case 2627:
                case 2601:
                    UniqueConstraintException uniqueConstraintEx = new UniqueConstraintException(ex.Message, ex, entity);

                    // entity is dereferenced here, so it must be non-null for these error numbers.
                    UniqueConstraintException generatedEx = entity.GenerateUniquenessException();
                    uniqueConstraintEx.Constraints = generatedEx.Constraints;
                    uniqueConstraintEx.UseFriendlyErrorMessageOverride = generatedEx.UseFriendlyErrorMessageOverride;
                    if (uniqueConstraintEx.UseFriendlyErrorMessageOverride)
                    {
                        // Set entity error message regardless if SetFriendlyErrorMessageIfPossible was called or not in AddToCollection
                        // This is a special exception that is thrown only at the DB so it is always an exception to an add action, never update
                        uniqueConstraintEx.SetFriendlyErrorMessage(generatedEx.GetFriendlyErrorMessage());
                    }
                    cEx = uniqueConstraintEx;

                    break;

                case 50000:
                    {
                        // The pattern is unanchored, so it takes the first run of digits followed
                        // by a pipe: for "1|idA;idB", errorNumber is 1 and deviceIDs is "idA;idB".
                        Regex friendlyError = new Regex(@"(?<errorNumber>\d+)\|(?<deviceIDs>.*)");
                        var matches = friendlyError.Match(ex.Message);
                        String[] deviceList = null;
                        int errorNumber;
                        var deviceIDs = matches.Groups["deviceIDs"].Value;
                        // Without a pipe the match fails and both groups are empty, so deviceList
                        // stays null and errorNumber does not parse.
                        if (!String.IsNullOrEmpty(deviceIDs))
                        {
                            deviceList = deviceIDs.Split(';');
                        }
                        StringBuilder errorNameSb = new StringBuilder();
                        // An unparsable number becomes 0, which matches no case, so cEx stays
                        // null.
                        switch (int.TryParse(matches.Groups["errorNumber"].Value, out errorNumber) ? errorNumber : 0)
                        {
                            case 1:
                                cEx = new SubscriberUniqueAccountCodeAssignmentException(Resources.ErrorSubscriberUniqueAccountCodeAssignmentException, ex, entity);
                                if (deviceList != null)
                                {
                                    foreach (var deviceID in deviceList)
                                    {
                                        // Each id must be a valid Guid string, because Guid's
                                        // constructor throws FormatException otherwise.
                                        var guidID = new Guid(deviceID);
                                        // Names are gathered only for a Subscriber whose
                                        // AssignedAccountCodes is non-null; otherwise the list
                                        // stays empty and the message ends with no names.
                                        if (entity is Subscriber && (entity as Subscriber).AssignedAccountCodes != null)
                                        {
                                            var accountCode = Entity<AccountCode>.GetByID(guidID);

                                            if (accountCode != null)
                                            {
                                                // An empty builder marks the first name, so ids that
                                                // resolve to "A" and "B" give "A, B". Ids that are
                                                // not found are skipped.
                                                if (String.IsNullOrEmpty(errorNameSb.ToString()))
                                                    errorNameSb.Append(accountCode.Name);
                                                else
                                                    errorNameSb.Append(", " + accountCode.Name);
                                            }
                                        }
                                    }
                                }
                                // The message is laid out as the unable-to-save text with the
                                // entity name, a newline, then the exception text, two spaces, the
                                // friendly text, a space and the joined names.
                                cEx.SetFriendlyErrorMessage(string.Format("{0}{1}{2}", string.Format(Resources.ErrorSubscriberUnableToSave, entity.Name), Environment.NewLine, string.Format("{0}  {1} {2}", Resources.ErrorSubscriberUniqueAccountCodeAssignmentException, Resources.ErrorSubscriberUniqueAccountCodeAssignmentExceptionFriendlyMessage, errorNameSb.ToString())));
                                break;

                            case 2:
                                cEx = new SubscriberUniqueExtensionAssignmentException(Resources.ErrorSubscriberUniqueExtensionAssignmentException, ex, entity);
                                if (deviceList != null)
                                {
                                    foreach (var deviceID in deviceList)
                                    {
                                        var guidID = new Guid(deviceID);
                                        // Unlike case 1, only the Subscriber type is checked
                                        // before the extensions are looked up.
                                        if (entity is Subscriber)
                                        {
                                            var extension = Entity<Extension>.GetByID(guidID);

                                            if (extension != null)
                                            {
                                                if (String.IsNullOrEmpty(errorNameSb.ToString()))
                                                    errorNameSb.Append(extension.Name);
                                                else
                                                    errorNameSb.Append(", " + extension.Name);
                                            }
                                        }
                                    }
                                }
                                cEx.SetFriendlyErrorMessage(string.Format("{0}{1}{2}", string.Format(Resources.ErrorSubscriberUnableToSave, entity.Name), Environment.NewLine, string.Format("{0}  {1} {2}", Resources.ErrorSubscriberUniqueExtensionAssignmentException, Resources.ErrorSubscriberUniqueExtensionAssignmentExceptionFriendlyMessage, errorNameSb.ToString())));
                                break;
                        }
                    }

                    break;

                default:
                    break;
            }
            return cEx;
        }
        /// <summary>
        /// Writes the result of GetFriendlyErrorMessage, so an instance with no friendly text
        /// deserializes with Message as its friendly message. Entity itself is not written.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext aContext)
        {
            base.GetObjectData(info, aContext);
            info.AddValue(mEntityNameDescriptor, EntityName, typeof(string));
            info.AddValue(mEntityIdDescriptor, EntityID, EntityID.GetType());
            info.AddValue(mFriendlyMessageDescriptor, this.GetFriendlyErrorMessage(), typeof(string));
            info.AddValue(mInnerExceptionDescriptor, this.mInnerExceptionString, typeof(string));
        }
    }
}
