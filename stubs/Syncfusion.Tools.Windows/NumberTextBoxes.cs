// Stand-in for Syncfusion.Tools.Windows: the number text boxes. Each keeps its value, shows it in
// its format (currency, integer, double, percent) and raises its value-changed event when the
// value or the typed text changes.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class TextBoxExt : TextBox
    {
        public enum theme { Default, Office2016Colorful, Office2016White, Office2016Black, Office2016DarkGray, Metro }
        public theme Style { get; set; }
    }

    /// <summary>A text box that holds a number and shows it formatted.</summary>
    public abstract partial class NumberTextBoxBase : TextBoxExt, ISupportInitialize
    {
        bool updating;

        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public bool AllowNull { get; set; }
        public string NullString { get; set; } = "";
        public bool IsNull => AllowNull && (Text == NullString || string.IsNullOrEmpty(Text));
        public bool NegativeInputPendingOnSelectAll { get; set; }
        public string OverflowIndicatorToolTipText { get; set; }

        protected abstract decimal Number { get; set; }
        protected abstract string Show(decimal value);
        protected abstract void RaiseChanged();

        protected void SetNumber(decimal value, bool showText)
        {
            Number = value;
            if (showText && !updating)
            {
                updating = true;
                try { Text = Show(value); } finally { updating = false; }
            }
            RaiseChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (updating) return;
            var t = (Text ?? "").Replace(Culture.NumberFormat.CurrencySymbol, "").Replace(Culture.NumberFormat.PercentSymbol, "").Trim();
            decimal v;
            if (decimal.TryParse(t, NumberStyles.Any, Culture, out v) && v != Number)
            {
                updating = true;
                try { SetNumber(Parsed(v), false); } finally { updating = false; }
            }
        }

        protected virtual decimal Parsed(decimal typed) => typed;

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (!IsNull) { updating = true; try { Text = Show(Number); } finally { updating = false; } }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class CurrencyTextBox : NumberTextBoxBase
    {
        decimal value;
        public CurrencyTextBox() { Text = Show(0m); }
        public decimal DecimalValue { get { return value; } set { SetNumber(value, true); } }
        public decimal MinValue { get; set; } = decimal.MinValue;
        public decimal MaxValue { get; set; } = decimal.MaxValue;
        public int CurrencyDecimalDigits { get; set; } = 2;
        public event EventHandler DecimalValueChanged;
        protected override decimal Number { get { return value; } set { this.value = value; } }
        /// <summary>The symbol shown (the culture's when not set).</summary>
        public string CurrencySymbol { get; set; }
        /// <summary>Trailing zero decimals are not shown.</summary>
        public bool RemoveDecimalZeros { get; set; }
        protected override string Show(decimal v)
        {
            var format = (NumberFormatInfo)Culture.NumberFormat.Clone();
            if (CurrencySymbol != null) format.CurrencySymbol = CurrencySymbol;
            int digits = CurrencyDecimalDigits;
            while (RemoveDecimalZeros && digits > 0 && decimal.Round(v, digits - 1) == v) digits--;
            return v.ToString("C" + digits, format);
        }
        protected override void RaiseChanged() { DecimalValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    public partial class IntegerTextBox : NumberTextBoxBase
    {
        long value;
        public IntegerTextBox() { Text = "0"; }
        public long IntegerValue { get { return value; } set { SetNumber(value, true); } }
        public long MinValue { get; set; } = long.MinValue;
        public long MaxValue { get; set; } = long.MaxValue;
        public event EventHandler IntegerValueChanged;
        protected override decimal Number { get { return value; } set { this.value = (long)value; } }
        protected override string Show(decimal v) => ((long)v).ToString(Culture);
        protected override void RaiseChanged() { IntegerValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    public partial class DoubleTextBox : NumberTextBoxBase
    {
        double value;
        public DoubleTextBox() { Text = Show(0m); }
        public double DoubleValue { get { return value; } set { SetNumber((decimal)value, true); } }
        public double MinValue { get; set; } = double.MinValue;
        public double MaxValue { get; set; } = double.MaxValue;
        public int NumberDecimalDigits { get; set; } = 2;
        public event EventHandler DoubleValueChanged;
        protected override decimal Number { get { return (decimal)value; } set { this.value = (double)value; } }
        protected override string Show(decimal v) => v.ToString("N" + NumberDecimalDigits, Culture);
        protected override void RaiseChanged() { DoubleValueChanged?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Holds a fraction shown as a percentage: 0.25 shows as 25 %.</summary>
    public partial class PercentTextBox : NumberTextBoxBase
    {
        double value;
        public PercentTextBox() { Text = Show(0m); }
        public double DoubleValue { get { return value; } set { SetNumber((decimal)value, true); } }
        public double PercentValue { get { return value * 100; } set { DoubleValue = value / 100; } }
        public double MinValue { get; set; } = double.MinValue;
        public double MaxValue { get; set; } = double.MaxValue;
        public int PercentDecimalDigits { get; set; } = 2;
        public event EventHandler DoubleValueChanged;
        public event EventHandler PercentValueChanged;
        protected override decimal Number { get { return (decimal)value; } set { this.value = (double)value; } }
        protected override decimal Parsed(decimal typed) => typed / 100;
        protected override string Show(decimal v) => ApplyFormatting(v.ToString(CultureInfo.InvariantCulture));
        /// <summary>The text shown for a value (written invariantly): the percentage in Culture's format.</summary>
        protected virtual string ApplyFormatting(string rawValue) => decimal.Parse(rawValue, CultureInfo.InvariantCulture).ToString("P" + PercentDecimalDigits, Culture);
        protected override void RaiseChanged() { DoubleValueChanged?.Invoke(this, EventArgs.Empty); PercentValueChanged?.Invoke(this, EventArgs.Empty); }
    }
}
