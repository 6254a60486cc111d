using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Data;
using System.Collections.Generic;
using System.ComponentModel;

using Ignite.Extensibility;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Utilities;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Enterprise;

using RealtimeExtension.Controllers;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;

namespace RealtimeExtension.ViewModels
{
    /// <summary>
    /// One statistic shown on a card: a label, an optional glyph, and a one-way binding from a
    /// property on a source object to a TextBlock.
    /// </summary>
    public class CardStatViewModel : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// The Object to solicit the Observing Property Name value from.
        /// </summary>
        public object PropertySource { get; private set; }

        /// <summary>
        /// The property name to wire up to the PropertySource data for a value.
        /// </summary>
        public string ObservingPropertyName { get; private set; }

        /// <summary>
        /// Whether or not the Observing Property Name details auto-update upon references being made through the Source Data Provider.
        /// </summary>
        public bool SupportAutoUpdate { get; private set; }

        private string _Label;
        public string Label
        {
            get { return _Label; }
            set { SetPropertyValue(value, ref _Label, propertyNames: "Label"); }
        }

        private Geometry _Glyph;
        public Geometry Glyph
        {
            get { return _Glyph; }
            set { SetPropertyValue(value, ref _Glyph, propertyNames: "Glyph"); }
        }
        #endregion

        #region Constructors
        public CardStatViewModel(object sourceData, string propertyName, string label, bool supportsAutoUpdate = false)
            : base(true)
        {
            this.PropertySource = sourceData;
            this.ObservingPropertyName = propertyName;
            this.SupportAutoUpdate = supportsAutoUpdate;
            this.Label = label;
            this.Glyph = null;
        }
        #endregion

        #region ViewModelBase Implementation
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns without change when the element is null or not a TextBlock, or when no property
        /// name is set, so callers may pass any element.
        /// </summary>
        public void UpdateStatBinding(object element)
        {
            if (element == null)
                return;

            if (!(element is TextBlock))
                return;

            if (String.IsNullOrEmpty(this.ObservingPropertyName))
                return;

            TextBlock textBlock = element as TextBlock;

            // If PropertySource does not implement INotifyPropertyChanged, the binding still reads
            // the value but does not receive change notifications.
            var binding = new Binding(this.ObservingPropertyName)
            {
                Source = this.PropertySource,
                Mode = BindingMode.OneWay,
                Converter = CardStatConverterFactory.GetConverterForPropertyType((dynamic)this.PropertySource, this.ObservingPropertyName)
            };

            textBlock.SetBinding(TextBlock.TextProperty, binding);

            // Auto-update is registered only after the binding exists, so the refresh targets a
            // bound property.
            if (this.SupportAutoUpdate)
            {
                this.ResetAutoUpdateProperties(this.ObservingPropertyName);
            }
        }
        #endregion
    }
}
