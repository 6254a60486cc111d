/*
 * Turns an agent state into display text taken from the project's resource strings, with one entry
 * for each listed state. A value that is not a SystemAgentState is cast from -1 and then goes
 * through the switch like any other number. A state with no case keeps the preset Unknown text.
 * ConvertBack throws, so a binding that writes values back to the source would fail.
 */
using System.Globalization;
using System.Windows.Data;
using static Ignite.Extensibility.UI.UniversalResources;

namespace Ignite.Extensibility.Converters
{
    using Ignite.Extensibility.Properties;
    public class SystemAgentStateToTextConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Guarding the cast means a null or mistyped value does not throw; it becomes -1
            // instead.
            var state = (SystemAgentState)((value is SystemAgentState) ? (int)(SystemAgentState)value : -1);

            // Unknown is preset so that any state the switch does not list still returns the
            // Unknown text.
            var stateText = Resources.Unknown;

            switch ( state )
            {
                case SystemAgentState.Acd:
                    stateText = Resources.ACD;
                    break;
                case SystemAgentState.AcdHold:
                    stateText = Resources.ACDHold;
                    break;
                case SystemAgentState.DoNotDisturb:
                    stateText = Resources.DoNotDisturb;
                    break;
                case SystemAgentState.Idle:
                    stateText = Resources.Idle;
                    break;
                case SystemAgentState.LoggedOff:
                    stateText = Resources.LoggedOff;
                    break;
                case SystemAgentState.MakeBusy:
                    stateText = Resources.MakeBusy;
                    break;
                case SystemAgentState.NonAcd:
                    stateText = Resources.NonACD;
                    break;
                case SystemAgentState.NonAcdHold:
                    stateText = Resources.NonACDHold;
                    break;
                case SystemAgentState.NotPresent:
                    stateText = Resources.NotPresent;
                    break;
                case SystemAgentState.OffHook:
                    stateText = Resources.OffHook;
                    break;
                case SystemAgentState.Outbound:
                    stateText = Resources.Outbound;
                    break;
                case SystemAgentState.OutboundHold:
                    stateText = Resources.OutboundHold;
                    break;
                case SystemAgentState.Ringing:
                    stateText = Resources.Ringing;
                    break;
                case SystemAgentState.RingingNonAcd:
                    stateText = Resources.RingingNonAcd;
                    break;
                case SystemAgentState.Unknown:
                    stateText = Resources.Unknown;
                    break;
                case SystemAgentState.WorkTimer:
                    stateText = Resources.WorkTimer;
                    break;
            }

            return stateText;
        }

        /// <summary>
        /// Throws NotImplementedException, so this converter only suits bindings that never push a
        /// value back to the source.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }
}
