/*
 * Bindable data point for a WPF chart. Each property raises PropertyChanged only when its value
 * actually changes. The Color brush is derived from YValue through the parallel threshold lists
 * ConditionFrom and AlarmColor. Disconnected overrides that colour with gray until cleared, and
 * then updateColorAlarms works it out again. ChartStatisticCollection wraps these points in an
 * ObservableCollection so a bound chart sees additions and removals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace jaltaRen.WinForms.Monitors.Charts
{
    public class ChartStatisticCollection : ObservableCollection<ChartStatistic> { }
    public class ChartStatistic : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private double _yValue;
        public double YValue
        {
            get { return _yValue; }
            set
            {
                // Exact double comparison: assigning the current value does nothing, including not
                // recomputing the colour after the threshold lists changed, which needs
                // updateColorAlarms.
                if (_yValue != value)
                {
                    _yValue = value;
                    if (!Disconnected)
                    {
                        Color = null;
                        // Keeps the colour of the last threshold whose ConditionFrom is at or
                        // below the value and stops at the first higher one, so ascending
                        // ConditionFrom is assumed. Example: From [10, 50] with colours [yellow,
                        // red] gives yellow for Y=30, red for Y=60 and null for Y=5. ConditionFrom
                        // needs at least AlarmColor.Count entries or the index throws.
                        for (int i = 0; i < AlarmColor.Count; i++)
                        {
                            if (ConditionFrom[i] > _yValue)
                                break;

                            Color = AlarmColor[i];
                        }
                    }

                    // Raised after any Color change, so a listener reacting to YValue already sees
                    // the new brush.
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("YValue"));
                }
            }
        }

        private DateTime _xValue;
        public DateTime XValue
        {
            get { return _xValue; }
            set
            {
                if (_xValue != value)
                {
                    _xValue = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("XValue"));
                }
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Name"));
                }
            }
        }

        private string _axisXLabel;
        public string AxisXLabel
        {
            get { return _axisXLabel; }
            set
            {
                if (_axisXLabel != value)
                {
                    _axisXLabel = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("AxisXLabel"));
                }
            }
        }

        private bool _disconnected;
        public bool Disconnected
        {
            get { return _disconnected; }
            set
            {
                if (_disconnected != value)
                {
                    _disconnected = value;
                    if (_disconnected)
                    {
                        // A new gray brush replaces the threshold colour, which is not kept;
                        // clearing Disconnected works it out again from YValue.
                        Color = new SolidColorBrush(Colors.Gray);
                    }
                    else
                    {
                        Color = null;
                        updateColorAlarms();
                    }

                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Disconnected"));
                }
            }
        }

        private SolidColorBrush _color;
        public SolidColorBrush Color
        {
            get
            {
                return _color;
            }

            set
            {
                // SolidColorBrush is compared by reference here, so a different brush of the same
                // colour still counts as a change.
                if (_color != value)
                {
                    _color = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Color"));
                }
            }
        }

        private List<double> _conditionTo = new List<double>();
        public List<double> ConditionTo
        {
            get
            {
                return _conditionTo;
            }

            set
            {
                // List properties compare by reference, so editing a list's contents raises no
                // event and does not recolour the point. The colour selection reads only
                // ConditionFrom and AlarmColor.
                if (_conditionTo != value)
                {
                    _conditionTo = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("ConditionTo"));
                }
            }
        }

        private List<double> _conditionFrom = new List<double>();
        public List<double> ConditionFrom
        {
            get
            {
                return _conditionFrom;
            }

            set
            {
                if (_conditionFrom != value)
                {
                    _conditionFrom = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("ConditionFrom"));
                }
            }
        }

        private List<SolidColorBrush> _alarmColor = new List<SolidColorBrush>();
        public List<SolidColorBrush> AlarmColor
        {
            get
            {
                return _alarmColor;
            }

            set
            {
                if (_alarmColor != value)
                {
                    _alarmColor = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("AlarmColor"));
                }
            }
        }

        private string _key;
        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                if (_key != value)
                {
                    _key = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Key"));
                }
            }
        }

        /// <summary>
        /// Same selection as in the YValue setter, for use after the threshold lists change; while
        /// disconnected it does nothing, so the gray brush stays.
        /// </summary>
        public void updateColorAlarms()
        {
            if (!Disconnected)
            {
                this.Color = null;
                for (int i = 0; i < AlarmColor.Count; i++)
                {
                    if (ConditionFrom[i] > YValue)
                        break;
                    this.Color = AlarmColor[i];
                }
            }
        }
    }
}
