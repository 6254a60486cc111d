/*
 * Lets an application configuration section hold a task list by deserializing the section
 * element's inner XML as a TaskList, so the section must wrap a single taskList element; parse
 * errors propagate to the ConfigurationManager caller.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.TaskManagement
{
    public class TaskListSectionHandler : IConfigurationSectionHandler
    {
        #region IConfigurationSectionHandler Members

        public object Create(object parent, object configContext, XmlNode section)
        {
            TaskList ret = null;
            StringReader sr = null;
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(TaskList));
                // Only the children are parsed; attributes on the section element itself are
                // ignored.
                sr = new StringReader(section.InnerXml);
                ret = xs.Deserialize(sr) as TaskList;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                    sr = null;
                }
            }
            return ret;
        }

        #endregion
    }
}
