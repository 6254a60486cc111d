/*
 * Builds a readable text report of an entity change notification and writes it to the logger at
 * Info level. Nothing is built unless Info logging is enabled. The report is framed by separator
 * lines and opens with a header giving when the changes happened and who made them. Then comes one
 * line per changed entity with its change type, device type, ID, name, computer name, process and
 * the names of its changed properties.
 */
using System.Text;
using Newtonsoft.Json;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.Configuration
{
    class DeviceChangeLogger
    {
        #region Log Change List

        public static void LogChangeList(EntityDataChangedEventArgs args)
        {
            // Checking the level first means that when Info is off, the cost of walking the change
            // list and formatting strings is never paid.
            if (Logger.ShouldLog (Level.Info))
            {
                var changeReport = new StringBuilder ();
                changeReport.AppendLine().AppendLine ("====================================================================================");
                // The header names the time and the author once, because the event arguments carry
                // them for the whole batch and not for each change.
                changeReport.AppendFormat ("{0} changes were triggered by {1}", args.LastModified, args.LastModifiedBy).AppendLine();
                foreach (var c in args.ChangeList)
                {
                    // Argument 0 is the " | " separator, reused between every labelled field, so
                    // one change becomes a single line. Arguments 1 to 7 fill the labels in order,
                    // and "Changed Properties: " is left open for the loop below.
                    changeReport.AppendFormat ("Change type: {1}{0}Device type: {2}{0}Entity ID: {3}{0}Entity name: {4}{0}ComputerName: {5}{0}Process ID: {6}{0}Process Name: {7}{0}Changed Properties: ", 
                                                                                " | ", 
                                                                                c.ChangeType, 
                                                                                c.DeviceType, 
                                                                                c.ID, 
                                                                                c.Name,
                                                                                c.ComputerName,
                                                                                c.ProcessID,
                                                                                c.ProcessName);
                    // Each property name is followed by ", ", so a change to A and B prints "A, B,
                    // ". An empty ChangedProperties list leaves nothing after the label.
                    c.ChangedProperties.ForEach (propertyName =>
                    {
                        changeReport.AppendFormat ("{0}, ", propertyName);
                    });
                    // Ends the line for this entity, so the next change starts on its own line.
                    changeReport.AppendLine ();
                }
                changeReport.AppendLine().AppendLine ("====================================================================================");

                // A Token built from this class's type marks the source of the entry. The whole
                // report goes out as one Info message.
                Logger.Log (Level.Info, new Token (typeof (DeviceChangeLogger)), changeReport.ToString());
            }
        }
        #endregion
    }
}
