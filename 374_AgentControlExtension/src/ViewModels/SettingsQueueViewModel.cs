/*
 * Wraps a single queue for a settings view. It exposes the queue's name, ID and reporting value
 * and tracks checked, visible and enabled state for binding. The constructor stores the queue,
 * sets the flags and picks a glyph from the queue's media server type. Only when a queue was given
 * does it subscribe to the queue's PropertyChanged event. Name and Reporting changes are raised
 * again as QueueName and QueueReporting, and RemoveEventHandlers undoes the subscription.
 * SettingsQueueGroupViewModel creates these as its member children and may pass a null queue.
 */
using Csla.Core;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;

namespace AgentControlExtension.ViewModels
{
    class SettingsQueueViewModel : ViewModelBase
    {
        /// <summary>
        /// A fallback path parsed once for the whole type and shared by every instance. SetGlyph
        /// hands out a copy, not this object.
        /// </summary>
        private static readonly Geometry mGeometry = Geometry.Parse("M18.660349,20.393C14.879011,20.393 11.806,23.468643 11.806,27.249899 11.806,31.026154 14.879011,34.103001 18.660349,34.103001 22.444386,34.103001 25.519998,31.026154 25.519998,27.249899 25.519998,23.468643 22.444386,20.393 18.660349,20.393z M50.07317,8.7561953C49.408178,8.7706149 48.735172,8.9156297 48.090648,9.2053407 45.51765,10.359123 44.36155,13.394207 45.51765,15.96858 46.671449,18.541552 49.709146,19.691384 52.283444,18.540251 54.856342,17.378819 56.012442,14.352736 54.856342,11.771862 53.990993,9.8450501 52.068145,8.7129386 50.07317,8.7561953z M15.597473,8.6000007L21.868224,8.6000007 22.20032,14.327933 22.20032,14.531032C23.236712,14.816134,24.218506,15.221134,25.133898,15.736836L25.253695,15.615635 29.675461,11.900828 34.111725,16.338337 30.296556,20.624846 30.165057,20.758946C30.683352,21.674349,31.08955,22.659951,31.378649,23.696451L31.544045,23.696451 37.293999,24.196451 37.293999,30.468565 31.566147,30.803267 31.378649,30.803267C31.08955,31.836972,30.683352,32.821373,30.165057,33.736874L30.280955,33.853974 33.993225,38.274582 29.558261,42.709496 25.271895,38.896988 25.133898,38.758988C24.218506,39.274586,23.236712,39.678185,22.20032,39.963387L22.20032,40.146988 21.868224,45.897 15.597473,45.897 15.093578,40.166485 15.093578,39.959488C14.064985,39.671688,13.084595,39.265385,12.174301,38.749787L12.040102,38.881485 7.7381763,42.709496 3.3033104,38.274582 6.9999428,33.869675 7.1522102,33.721176C6.6379356,32.807072,6.2343292,31.83057,5.9464817,30.803267L5.7499523,30.803267 0,30.468565 0,24.196451 5.7278118,23.696451 5.9464817,23.696451C6.2343292,22.665051,6.6379356,21.687248,7.1522102,20.775946L7.0128822,20.640444 3.1874237,16.338337 7.6209869,11.900828 12.027203,15.600036 12.174301,15.744536C13.084595,15.231535,14.064985,14.825334,15.093578,14.537533L15.093578,14.350033z M52.888157,0L57.259197,1.6601361 56.091211,5.7941664 56.035212,5.937414C56.665401,6.3971274,57.240894,6.9413698,57.753986,7.5533617L57.878984,7.4947021 61.949226,6.0845716 63.865797,10.35405 60.071657,12.331821 59.933659,12.393021C60.053354,13.18731,60.075457,13.977598,60.003952,14.758987L60.12245,14.803286 63.999998,16.682059 62.337223,21.053194 58.253977,19.771912 58.12108,19.721113C57.656389,20.352705,57.112095,20.928097,56.496105,21.441189L56.549604,21.556988 57.962284,25.627228 53.691446,27.541302 51.712375,23.744456 51.653774,23.615557C50.862186,23.736756,50.066597,23.760056,49.285309,23.687157L49.241009,23.800455 47.366036,27.678 42.991099,26.017823 44.277584,21.928082 44.325682,21.799183C43.696789,21.334391,43.121297,20.784899,42.607106,20.171606L42.487208,20.225006 38.469066,21.753483 36.553693,17.486847 40.297138,15.390477 40.441637,15.327978C40.321941,14.53499,40.299839,13.744601,40.372736,12.963413L40.24384,12.915114 36.321998,11.158738 37.984774,6.7851217 42.113513,7.9530752 42.263212,8.009104C42.728206,7.3840535,43.269797,6.8124616,43.879186,6.3033789L43.82189,6.1652506 42.29051,2.1496897 46.562749,0.22918414 48.656518,3.977782 48.722916,4.1289099C49.511906,4.0091622,50.299695,3.9843827,51.075585,4.0534113L51.127785,3.9218233z");

        /// <summary>
        /// May be null. The constructor, SetGlyph and RemoveEventHandlers each check it before use.
        /// </summary>
        private QueueBase mQueue;
        private bool mIsChecked;
        private bool mIsVisible;
        private bool mIsEnabled;

        public string QueueName
        {
            get { return mQueue.Name; }
        }

        public Guid QueueId
        {
            get { return mQueue.ID; }
        }
        public string QueueIdString
        {
            get { return mQueue.ID.ToString(); }
        }
        public string QueueReporting
        {
            get { return mQueue.Reporting; }
        }

        /// <summary>
        /// The setters pass the property's name to the base class's SetPropertyValue. The
        /// constructor writes the backing fields directly and skips that call.
        /// </summary>
        public bool IsChecked
        {
            get { return mIsChecked; }
            set { SetPropertyValue(value, ref mIsChecked, "IsChecked"); }
        }
        public bool IsVisible
        {
            get { return mIsVisible; }
            set { SetPropertyValue(value, ref mIsVisible, "IsVisible"); }
        }
        public bool IsEnabled
        {
            get { return mIsEnabled; }
            set { SetPropertyValue(value, ref mIsEnabled, "IsEnabled"); }
        }
        /// <summary>
        /// Assigned only by SetGlyph during construction, with no change notification.
        /// </summary>
        public Geometry Glyph { get; set; }

        /// <summary>
        /// isEnabled defaults to true, while the group view model passes false for its children.
        /// mQueue is assigned before SetGlyph because SetGlyph reads it.
        /// </summary>
        public SettingsQueueViewModel(QueueBase queue, bool isChecked = false, bool isEnabled = true) : base(false)
        {
            mQueue = queue;
            mIsChecked = isChecked;
            mIsEnabled = isEnabled; 
            mIsVisible = false;
            SetGlyph();
            // Skipped for a null queue so that construction does not dereference it.
            // RemoveEventHandlers makes the same check, so the two stay paired.
            if (mQueue != null)
                ((BindableBase)mQueue).PropertyChanged += mQueue_PropertyChanged;
        }

        /// <summary>
        /// Removes the constructor's handler. While it stays attached, the queue's event keeps this
        /// view model reachable.
        /// </summary>
        public void RemoveEventHandlers()
        {
            if (mQueue != null)
                ((BindableBase)mQueue).PropertyChanged -= mQueue_PropertyChanged;
        }

        /// <summary>
        /// Passes on only Name and Reporting, under this class's property names QueueName and
        /// QueueReporting. Every other property name is ignored.
        /// </summary>
        void mQueue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name")
            {
                OnPropertyChanged("QueueName");
                return;
            }
            if (e.PropertyName == "Reporting")
            {
                OnPropertyChanged("QueueReporting");
                return;
            }
        }

        private void SetGlyph()
        {
            if (mQueue == null)
            {
                // CloneCurrentValue gives this instance its own Geometry, so changing one view
                // model's Glyph cannot alter the static geometry shared by all instances.
                Glyph = mGeometry.CloneCurrentValue();
            }
            else
            {
                try
                {
                    // Converts the queue's MediaServerType to a SystemMediaType and then asks
                    // UniversalResources for that type's glyph. Unlike the group, each queue's
                    // glyph follows its own type.
                    Glyph = UniversalResources.MediaGlyph(Extensions.ToSystemMediaType(mQueue.MediaServerType));
                }
                catch (Exception ex)
                {
                    // Any exception from the conversion or the lookup is logged, and the Unknown
                    // media glyph is used instead.
                    Logger.Log(this, Level.Error, "Error setting GlyphData: {0}", ex);
                    Glyph = UniversalResources.MediaGlyph(UniversalResources.SystemMediaType.Unknown);
                }
            }
        }

        /// <summary>
        /// Returns null in place of a list of property names.
        /// </summary>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }
    }
}
