/*
 * Pairs a key with a display name in two small read-only value types nested in the form. One type
 * is keyed by a Guid and the other by an InsertType value. Each overrides ToString to return only
 * the name, so code that shows an item through ToString, as Windows Forms list controls do by
 * default, shows the name while the key stays with the item.
 */
using System.Threading;
using System;
using System.Text;
using System.Windows.Forms;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Client.Properties;

using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Framework.Common.Logging;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace jaltaRen.CCS.Client
{
    public partial class CCSClientForm : RibbonForm
    {
        #region Classes

        /// <summary>
        /// Fields are set only by the constructor, so an item cannot change after it is created.
        /// </summary>
        private struct InsertListItem
        {
            private Guid m_id;
            private string m_name;

            public InsertListItem(Guid id, string name)
            {
                this.m_id = id;
                this.m_name = name;
            }

            public Guid ID
            {
                get { return m_id; }
            }

            public string Name
            {
                get { return m_name; }
            }

            /// <summary>
            /// Returns the name alone, without the ID; a null name gives null text.
            /// </summary>
            public override string ToString()
            {
                return m_name;
            }
        }

        /// <summary>
        /// Same shape and ToString rule as InsertListItem, keyed by an InsertType value instead of
        /// a Guid.
        /// </summary>
        private struct InsertTypeListItem
        {
            private InsertType m_insertType;
            private string m_name;

            public InsertTypeListItem(InsertType insertType, string name)
            {
                this.m_insertType = insertType;
                this.m_name = name;
            }

            public InsertType InsertType
            {
                get { return m_insertType; }
            }

            public string Name
            {
                get { return m_name; }
            }

            public override string ToString()
            {
                return m_name;
            }
        }

        #endregion
    }
}
