/*
 * Wraps a reporting entity as a read-only sidebar popover item, exposing its ID, reporting code
 * and name, each falling back to an empty string when no entity is given. It can also carry a
 * nested list of sub-items. Items start visible and enabled. ApplyChange and Reset throw
 * NotSupportedException, so selections cannot be committed through this type. ToString returns
 * Name, so list controls show the entity name.
 */
using System;
using System.Collections.Generic;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using jaltaRen.Configuration.BusinessObjects;

namespace AgentControlExtension.Models
{
    public class AccountCodeDisplayItem : ImplNotifyPropertyChanged, ISidebarPopoverItem
    {
        public IReportingEntity Entity { get; private set; }

        public bool IsClassificationCode { get; private set; }

        public string Identifier
        {
            get { return Entity != null ? Entity.ID.ToString() : string.Empty; }
        }

        public string Reporting
        {
            get { return Entity != null ? Entity.Reporting : string.Empty; }
        }

        public string SelectionKey
        {
            // Items with the same reporting code share a selection key.
            get { return Reporting; }
        }

        public string Name
        {
            get { return Entity != null ? Entity.Name : string.Empty; }
        }

        public string GlyphData
        {
            get { return string.Empty; }
        }

        public bool IsCheckable
        {
            get { return false; }
        }


        public bool IsEnabled { get; set; }

        public bool IsVisible { get; set; }

        public bool UserSelected { get; set; }

        public bool IsChanged
        {
            get { return false; }
        }

        /// <summary>
        /// Null when the constructor argument is omitted, so consumers must check before
        /// enumerating.
        /// </summary>
        public IEnumerable<AccountCodeDisplayItem> SubAccountCodeDisplayItems { get; private set; }

        public AccountCodeDisplayItem(IReportingEntity code, bool isClassificationCode = false, IEnumerable<AccountCodeDisplayItem> subAccountCodeDisplayItems = null)
        {
            Entity = code;
            IsClassificationCode = isClassificationCode;
            IsVisible = true;
            IsEnabled = true;
            SubAccountCodeDisplayItems = subAccountCodeDisplayItems;
        }

        /// <summary>
        /// Throws, because these items are display-only.
        /// </summary>
        public void ApplyChange()
        {
            throw new NotSupportedException();
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }


        public override string ToString()
        {
            return Name;
        }
    }
}
