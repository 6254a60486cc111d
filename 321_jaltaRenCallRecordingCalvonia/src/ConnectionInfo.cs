/*
 * Holds validated connection settings taken from a key/value DataTable. A static template lists
 * each expected key with its default value. CreateFrom builds an instance in four steps: it first
 * upgrades older tables that lack the TracerWebServicesUrl row, then checks the table against the
 * template, then keeps a private copy, and finally parses the timeout and port so bad values fail
 * early. Typed properties read their values from the copy on every access.
 */
using System;
using System.Data;
using System.Linq;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.CallRecording.Calvonia
{
    internal class ConnectionInfo
    {
        private const string mRecorderServerKey = "RecorderServer";
        private const string mRecorderPortKey = "RecorderPort";
        private const string mUserNameKey = "UserName";
        private const string mPasswordKey = "Password";
        private const string mTransactionTimeoutKey = "TransactionTimeout";
        private const string mTracerWebServicesUrlKey = "TracerWebServicesUrl";

        /// <summary>
        /// Built once in the static constructor and never handed out directly. CreateTemplate
        /// returns copies, so callers cannot change the defaults.
        /// </summary>
        private static readonly DataTable mTemplateTable;
        private readonly DataTable mDataTable;

        static ConnectionInfo()
        {
            mTemplateTable = ConnectionUtil.CreateTemplate("Calvonia Connection Data");
            // Each row holds the localized display name, the lookup key and the default value, in
            // the column order set by ConnectionUtil.CreateTemplate.
            mTemplateTable.Rows.Add(new object[] { Properties.Resources.RecorderServer, mRecorderServerKey, "127.0.0.1" });
            mTemplateTable.Rows.Add(new object[] { Properties.Resources.RecorderPort, mRecorderPortKey, 1757 });
            mTemplateTable.Rows.Add(new object[] { Properties.Resources.UserName, mUserNameKey, "user" });
            mTemplateTable.Rows.Add(new object[] { Properties.Resources.Password, mPasswordKey, "password" });
            mTemplateTable.Rows.Add(new object[] { Properties.Resources.TransactionTimeout, mTransactionTimeoutKey, TimeSpan.FromSeconds(1) });
            mTemplateTable.Rows.Add(new object[] { Properties.Resources.TracerWebServicesUrl, mTracerWebServicesUrlKey, string.Empty });
        }

        public static ConnectionInfo CreateFrom(DataTable dataTable)
        {
            // The upgrade runs before the format check, so tables saved without the
            // TracerWebServicesUrl row still pass. The upgrade adds rows to the caller's table
            // itself, not to a copy.
            UpgradePriorVersionData(dataTable);

            ConnectionUtil.AssertCorrectFormat(dataTable, mTemplateTable);
            var connectionInfo = new ConnectionInfo(dataTable);

            connectionInfo.Verify();

            return connectionInfo;
        }

        public static DataTable CreateTemplate()
        {
            return mTemplateTable.Copy();
        }

        private ConnectionInfo(DataTable dataTable)
        {
            // Later edits to the caller's table do not affect this instance.
            mDataTable = dataTable.Copy();
        }

        public string RecorderServer
        {
            get { return GetKeyValue(mRecorderServerKey); }
        }

        public string UserName
        {
            get { return GetKeyValue(mUserNameKey); }
        }

        public string Password
        {
            get { return GetKeyValue(mPasswordKey); }
        }

        public TimeSpan TransactionTimeout
        {
            get { return TimeSpan.Parse(GetKeyValue(mTransactionTimeoutKey)); }
        }

        public int RecorderPort
        {
            // Parsing as ushort limits the value to 0–65535. For example, "70000" throws
            // OverflowException and "abc" throws FormatException. VerifyPort turns both into
            // BadConnectionDataException.
            get { return ushort.Parse(GetKeyValue(mRecorderPortKey)); }
        }

        public string TracerWebServicesUrl
        {
            get
            {
                // Any failure to read the key is swallowed and handled like an empty value.
                string tracerWebServicesUrl = null;
                try
                {
                    tracerWebServicesUrl = GetKeyValue(mTracerWebServicesUrlKey);
                }
                catch { }

                if (string.IsNullOrEmpty(tracerWebServicesUrl))
                {
                    tracerWebServicesUrl = $"http://{RecorderServer}/TracerWebServices2";
                }

                return tracerWebServicesUrl;
            }
        }

        private string GetKeyValue(string keyName)
        {
            return ConnectionUtil.GetValueFor(mDataTable, keyName);
        }

        private void Verify()
        {
            // The timeout is checked before the port, so a table with both values bad reports the
            // timeout error.
            VerifyTransactionTimeOut();
            VerifyPort();
        }

        private void VerifyPort()
        {
            try
            {
                // The property is read only so that its parse runs. The value itself is discarded.
                var port = RecorderPort;
            }
            catch (FormatException exception)
            {
                throw new BadConnectionDataException("RecorderPort must be an integer greater than 0 and less than 65535", exception, Properties.Resources.ErrorPortFormat);
            }
            catch (OverflowException exception)
            {
                throw new BadConnectionDataException("RecorderPort must be an integer greater than 0 and less than 65535", exception, Properties.Resources.ErrorPortFormat);
            }
        }

        private void VerifyTransactionTimeOut()
        {
            try
            {
                var timeout = TransactionTimeout;
                // A timeout that parses but is zero or negative, such as "00:00:00", is rejected
                // with the overflow message.
                if (timeout <= TimeSpan.Zero)
                {
                    throw new BadConnectionDataException("TransactionTimeout must be greater than 0 and less than 10675199 days", null, Properties.Resources.ErrorTransactionTimeoutOverflow);
                }
            }
            catch (FormatException exception)
            {
                throw new BadConnectionDataException("TransactionTimeout must be in the format of d.hh:mm:ss.fff", exception, Properties.Resources.ErrorTransactionTimeoutFormat);
            }
            catch (OverflowException exception)
            {
                throw new BadConnectionDataException("TransactionTimeout must be greater than 0 and less than 10675199 days", exception, Properties.Resources.ErrorTransactionTimeoutOverflow);
            }
        }

        /// <summary>
        /// Adds a TracerWebServicesUrl row with an empty value if the key is absent, and replaces a
        /// DBNull Value in that row with an empty string. Any error on the way is wrapped in
        /// BadConnectionDataException.
        /// </summary>
        private static void UpgradePriorVersionData(DataTable dataTable)
        {
            try
            {
                if (!ConnectionUtil.GetRowsForKeyFrom(dataTable, mTracerWebServicesUrlKey).Any())
                {
                    dataTable.Rows.Add(new object[] { Properties.Resources.TracerWebServicesUrl, mTracerWebServicesUrlKey, string.Empty });
                }

                ConnectionUtil.GetRowsForKeyFrom(dataTable, mTracerWebServicesUrlKey).Where(row => row.IsNull("Value")).ForEach(row => row["Value"] = string.Empty);
            }
            catch(Exception exception)
            {
                throw new BadConnectionDataException("Unable to upgrade given data table", exception);
            }
        }
    }
}
