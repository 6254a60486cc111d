/*
 * Provides a currency up/down grid cell and a style extension. The model formats values as
 * current-culture currency with four decimals and creates the renderer. The renderer steps the
 * editor text by 0.01 through its buttons or the Up/Down keys. It clamps the result between bounds
 * that OnInitialize resets each time a cell is set up, and ValidateString checks text against the
 * same bounds. FloatNumericUpDownStyleProperties stores a FloatNumericUpDownProperties value on a
 * GridStyleInfo through a style property it registers once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.CustomControls.CellModel;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
    public class CustomCurrencyUpDownCellModel : GridNumericUpDownCellModel
    {
        private int m_decimalPlaces = 2;
        public int DecimalPlaces
        {
            get { return m_decimalPlaces; }
            set { m_decimalPlaces = value; }
        }
        
        public CustomCurrencyUpDownCellModel(GridModel grid)
            : base(grid)
        {
            this.AcceptAlphaKeys = false;
        }

        public override string GetFormattedText(GridStyleInfo style, object value, int textInfo)
        {
            // Example: 12.5 under an en-US culture gives "$12.5000". A value held as a string is
            // printed as is, since the C4 format applies only to numeric types.
            style.CultureInfo = System.Globalization.CultureInfo.CurrentCulture;
            return String.Format("{0:C4}", value);
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new CustomCurrencyUpDownCellRenderer(control, this);
        }

        
    }

    public class CustomCurrencyUpDownCellRenderer : GridNumericUpDownCellRenderer
    {
        private EnhancedUpDownButton leftArrowButton;
        private EnhancedUpDownButton rightArrowButton;

        /// <summary>
        /// The bounds are kept as text and parsed again with decimal.Parse each time they are
        /// compared.
        /// </summary>
        private Object minimum;
        private Object maximum;
        private Object initialValue;
        private decimal step;
        private int _rowIndex;
        private int _colIndex;

        public CustomCurrencyUpDownCellRenderer(GridControlBase grid, GridCellModelBase cellModel)
            : base(grid, cellModel)
        {
            // A decimal with value 1 and scale 2 is 0.01, the amount each button click or arrow
            // key adds or removes.
            step = new decimal(1, 0, 0, false, 2);

            // Create the two enhanced arrows.
            AddButton(leftArrowButton = new EnhancedUpDownButton(this, ScrollButton.Left));
            AddButton(rightArrowButton = new EnhancedUpDownButton(this, ScrollButton.Right));
        }

        protected override void OnInitialize(int rowIndex, int colIndex)
        {
            base.OnInitialize(rowIndex, colIndex);
            this._rowIndex = rowIndex;
            this._colIndex = colIndex;
            // These values are set again on every OnInitialize, so any change to the bounds or the
            // step lasts only until the next cell is set up.
            initialValue = "0.00";
            minimum = "0";
            // All 96 bits set with scale 0 is decimal.MaxValue, so in practice there is no upper
            // limit.
            maximum = new decimal(-1, -1, -1, false, 0).ToString();
            step = new decimal(1, 0, 0, false, 2);
        }

        protected override void OnButtonClicked(int rowIndex, int colIndex, int button)
        {
            CurrentCell.BeginEdit();
            string str = this.TextBoxText;
            if (!this.IsReadOnly())
            {
                decimal num = 0;
                try
                {
                    // Thousands separators and surrounding spaces are not allowed, so text like
                    // "1,000.00" throws and leaves num at 0, and the editor is reset to 0.
                    num = decimal.Parse(str,
                                        System.Globalization.NumberStyles.AllowDecimalPoint
                                        | System.Globalization.NumberStyles.AllowLeadingSign
                                        | System.Globalization.NumberStyles.AllowParentheses
                                        | System.Globalization.NumberStyles.AllowCurrencySymbol);

                    // Buttons 0 and 3 step up and every other index steps down; "1.25" becomes
                    // 1.26 on a step up.
                    if ((button == 0) || (button == 3))
                    {
                        num += step;
                    }
                    else
                    {
                        num -= step;
                    }
                }
                catch
                {
                }
                if (num > decimal.Parse(maximum.ToString()))
                {
                    num = decimal.Parse(maximum.ToString());
                }
                // Example: "0.00" stepped down gives -0.01, which is raised back to the minimum of
                // 0.
                if (num < decimal.Parse(minimum.ToString()))
                {
                    num = decimal.Parse(minimum.ToString());
                }
                // The new text is plain current-culture decimal text, such as "1.26", not
                // currency-formatted; GetFormattedText applies the currency format for display.
                OnSetControlText(num.ToString());
            }
        }

        protected override System.Drawing.Rectangle OnLayout(int rowIndex, int colIndex, GridStyleInfo style, System.Drawing.Rectangle innerBounds, System.Drawing.Rectangle[] buttonsBounds)
        {
            // Lays out the buttons the same way as ContinousTimeCellRenderer.OnLayout: two buttons
            // stacked, each half the inner height less one pixel at the top and bottom.
            if (OnQueryShowButtons(rowIndex, colIndex, style))
            {
                int x = this.Model.ButtonBarSize.Width;
                Rectangle rectangle;
                if ((style.TextAlign == GridTextAlign.Right) != Grid.IsRightToLeft())
                {
                    rectangle = new Rectangle(innerBounds.Left, innerBounds.Top, x, innerBounds.Height);
                    rectangle.Inflate(0, -1);
                    rectangle.Height = rectangle.Height / 2;
                    buttonsBounds[0] = rectangle;
                    rectangle.Offset(0, rectangle.Height);
                    buttonsBounds[1] = rectangle;
                    GridUtil.OffsetLeft(ref innerBounds, x);
                }
                else
                {
                    // On the right the button column is 20 pixels wider than ButtonBarSize, and
                    // that width is taken off the text area.
                    x = this.Model.ButtonBarSize.Width + 20;
                    rectangle = new Rectangle(innerBounds.Right - x, innerBounds.Top, x, innerBounds.Height);
                    rectangle.Inflate(0, -1);
                    rectangle.Height = rectangle.Height / 2;
                    buttonsBounds[0] = rectangle;
                    rectangle.Offset(0, rectangle.Height);
                    buttonsBounds[1] = rectangle;

                    innerBounds.Width -= x;
                }
            }
            return innerBounds;
        }


        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Up maps to button 0 (step up) and Down to button 1 (step down); setting Handled
            // stops the key there.
            if (e.KeyCode == Keys.Up)
            {
                OnButtonClicked(_rowIndex, _colIndex, 0);
                e.Handled = true;
            }
            else
            {
                if (e.KeyCode == Keys.Down)
                {
                    OnButtonClicked(_rowIndex, _colIndex, 1);
                    e.Handled = true;
                }
            }
        }

        public override bool ValidateString(string text)
        {
            decimal val;
            // With a null provider the current culture is used. A leading sign is not allowed, so
            // "-1" fails to parse.
            decimal.TryParse(text,
                                  (System.Globalization.NumberStyles.AllowDecimalPoint
                                   | System.Globalization.NumberStyles.AllowCurrencySymbol),
                                  null, out val);
            // Text that failed to parse leaves val at 0, which is inside 0..MaxValue and so passes
            // this check.
            if ((val > decimal.Parse(maximum.ToString())) || (val < decimal.Parse(minimum.ToString())))
            {
                return false;
            }
            return true;
        }
    }

    public class FloatNumericUpDownStyleProperties : GridStyleInfoCustomProperties
    {
        private static readonly Type t;
        private static readonly Syncfusion.Styles.StyleInfoProperty NumericUpDownInfoProperty;
        private static FloatNumericUpDownStyleProperties defaultObject;

        /// <summary>
        /// Registers the property under "FloatNumericUpDownProperties" once for the type, then
        /// builds the Default object on GridStyleInfo.Default, holding
        /// FloatNumericUpDownProperties.Default.
        /// </summary>
        static FloatNumericUpDownStyleProperties()
        {
            t = typeof (FloatNumericUpDownStyleProperties);
            NumericUpDownInfoProperty = CreateStyleInfoProperty(t, "FloatNumericUpDownProperties");
            defaultObject = new FloatNumericUpDownStyleProperties(GridStyleInfo.Default);
            defaultObject.FloatNumericUpDownProperties = jaltaRen.CustomControls.CellModel.FloatNumericUpDownProperties.Default;
        }

        public new static FloatNumericUpDownStyleProperties Default
        {
            get { return defaultObject; }
        }

        /// <summary>
        /// The body is empty, but calling any static member runs the static constructor first, so
        /// calling this makes sure the property is registered.
        /// </summary>
        public static new void Initialize()
        {
        }

        /// <summary>
        /// Each cast wraps the style in a new instance; reads and writes go straight to that style,
        /// so separate wrappers of one style see the same value.
        /// </summary>
        public static explicit operator FloatNumericUpDownStyleProperties(GridStyleInfo style)
        {
            return new FloatNumericUpDownStyleProperties(style);
        }

        public FloatNumericUpDownStyleProperties(GridStyleInfo style) : base(style)
        {
        }

        public FloatNumericUpDownStyleProperties()
        {
        }

        [System.ComponentModel.Description("Numeric Up Down properties")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Custom")]
        public FloatNumericUpDownProperties FloatNumericUpDownProperties
        {
            // Returns whatever value was stored on the wrapped style under the registered
            // property, cast back to FloatNumericUpDownProperties.
            get { return (FloatNumericUpDownProperties)this.style.GetValue(NumericUpDownInfoProperty); }
            set { this.style.SetValue(NumericUpDownInfoProperty, value); }
        }
    }
}
