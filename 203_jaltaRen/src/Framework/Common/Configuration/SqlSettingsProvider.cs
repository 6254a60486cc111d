/*
 * Settings provider that reads values as the local-file provider does and then overlays rows held
 * by the SQL settings watcher. GetPropertyValues keeps rows whose SectionGroup equals the
 * context's GroupName and writes each into the property of the same name, converting the text with
 * the property type's converter. Initialize starts the watcher if needed and forwards its
 * SettingsChanged event with this provider as sender. Saving, reset, upgrade and previous-version
 * lookups go to the base class.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using System.Security.Permissions;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Configuration
{
    public class SqlSettingsProvider : LocalFileSettingsProvider, IApplicationSettingsProvider
    {

        public event EventHandler<EventArgs> SettingsChanged;

        /// <summary>
        /// The application name always comes from the watcher; assignments are discarded.
        /// </summary>
        public override string ApplicationName { get { return SqlApplicationSettingsWatcher.Instance.ApplicationName; }  set { } }
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext aContext, SettingsPropertyCollection aCollection)
        {
            


            var settings = SqlApplicationSettingsWatcher.Instance.ApplicationSettings;


            var propCollection = base.GetPropertyValues(aContext, aCollection);
            string groupName =  aContext["GroupName"].ToString();
            var sql = settings.Where(s => s.SectionGroup == groupName);
            if (sql != null)
            {
                foreach (var item in sql)
                {
                    SettingsPropertyValue value =
                        propCollection.OfType<SettingsPropertyValue>().Where(p => p.Name == item.Name).FirstOrDefault();
                    if (value != null)
                    {
                        var converter = System.ComponentModel.TypeDescriptor.GetConverter(value.Property.PropertyType);
                        // Example: the text 30 for an int property becomes 30; text the converter
                        // cannot parse throws out of this method.
                        value.PropertyValue = converter.ConvertFromString(item.Value.ToString());
                    }
                }
            }


            Logger.Log(Level.Verbose, "The following options are configured in this applications configuration file for section: {0}", new[] { groupName });
            // Logs every value after the overlay, so SQL values appear here.
            foreach (SettingsPropertyValue spv in propCollection)
            {
                Logger.Log(Level.Verbose, "Name: {0} Value: {1}", spv.Name,spv.PropertyValue);
            }

            return propCollection;



 
        }

        /// <summary>
        /// SQL values are not written back; saving goes only to the base provider.
        /// </summary>
        public override void SetPropertyValues(SettingsContext aContext, SettingsPropertyValueCollection aCollection)
        {


            base.SetPropertyValues(aContext, aCollection);
        }

        public override void Initialize(string aName, NameValueCollection aConfig)
        {
            // An empty name falls back to the full type name.
            if (string.IsNullOrEmpty(aName))
            {
                aName = GetType().ToString();
            }

             base.Initialize(aName, aConfig);
            if (!SqlApplicationSettingsWatcher.Instance.IsMonitoring)
            {


                SqlApplicationSettingsWatcher.Instance.StartMonitoring();
            }

            // The handler is added on every Initialize call.
            SqlApplicationSettingsWatcher.Instance.SettingsChanged += OnSqlSettingsManagerSettingsChanged;
        }

        private bool CanRequestNotifications()
        {
            try
            {
                // Any exception from the demand, not only a security one, yields false.
                SqlClientPermission permission =
                    new SqlClientPermission(PermissionState.Unrestricted);
                permission.Demand();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void OnSqlSettingsManagerSettingsChanged(
          object aSender, EventArgs aArgs)
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler<EventArgs> handler = SettingsChanged;
            if (handler != null)
                handler(this, aArgs);
        }

        #region IApplicationSettingsProvider Members

        public SettingsPropertyValue GetPreviousVersion(SettingsContext aContext, SettingsProperty aProperty)
        {
            return base.GetPreviousVersion(aContext, aProperty);
        }

        public void Reset(SettingsContext aContext)
        {
            base.Reset(aContext);
        }

        public void Upgrade(SettingsContext aContext,
            SettingsPropertyCollection aProperties)
        {
            base.Upgrade(aContext, aProperties);
        }
        #endregion
    }
}
