/*
 * A control that shows a rectangle inside an X range and a Y range as an outline, and lets the
 * user draw a new one by dragging from one corner to the opposite corner. Mouse down sets the
 * start corner in _temp, and each move sets _temp's Width and Height as the offset to the pointer.
 * Mouse up makes negative sizes positive, copies _temp into the committed Value, and raises
 * ValueChanged through OnDropDownClose with a null sender. Unlike Track2DBar, the Y axis points
 * up, so YMin lies at the bottom edge in both SetDragValue and OnPaint. Painting shows _temp, so
 * the outline follows the drag before anything is committed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace IXVIRA.Instruments.Common
{
    [ToolboxItem(false)]
    [Serializable]
    public class TrackRectangleFF : Control
    {
        public TrackRectangleFF()
        {
            InitializeComponent();
            ResetProperties();
            // Opaque leaves all background painting to OnPaint, which fills the client area
            // itself; ResizeRedraw repaints after a size change.
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining| MethodImplOptions.NoOptimization)]
        private void InitializeComponent()
        {
            this.ForeColor = Color.White;
            this.BackColor = Color.Black;
            this.Size = new Size(100, 100);
            this.Text = "TrackRectangleFF";
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void ResetProperties()
        {
            _xMin = 0;
            _xMax = 10;
            _yMin = 0;
            _yMax = 10;
            _showPosition = false;
            _showValue = false;
            _allowUserEdit = true;
            _showGradient = true;
            _dragging = false;
        }

        /// <summary>
        /// The committed rectangle, changed only by the Value setter and at mouse up.
        /// </summary>
        private RectangleFF _value;
        /// <summary>
        /// The rectangle being edited and drawn. During a drag, X and Y hold the start corner, and
        /// Width and Height are negative when the pointer is left of or below that corner.
        /// </summary>
        private RectangleFF _temp = new RectangleFF();
        private double _xMin = 0;
        private double _xMax = 10;
        private double _yMin = 0;
        private double _yMax = 10;
        private bool _showPosition = false;
        private bool _showValue = false;
        private bool _allowUserEdit = true;
        private bool _showGradient = true;
        /// <summary>
        /// False at mouse down until SetDragValue has placed the start corner, then true for the
        /// rest of the drag.
        /// </summary>
        private bool _dragging = false;
        private Brush _baseBackground = null;
        /// <summary>
        /// Outline pen kept across paints.
        /// </summary>
        private Pen _boxObjectColor = null;

        private EventHandler onValueChanged;

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!_allowUserEdit)
                return;

            this.Capture = true;
            // Called before _dragging is set, so SetDragValue moves the start corner instead of
            // resizing. Width and Height keep their old values until the first move.
            SetDragValue(new Point(e.X, e.Y));
            _dragging = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_allowUserEdit || !_dragging)
                return;

            // With _dragging set, each move resizes the rectangle from the start corner.
            SetDragValue(new Point(e.X, e.Y));
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_allowUserEdit || !_dragging)
                return;

            this.Capture = false;
            _dragging = false;

            // Moves the corner so that the sizes are positive: an X of 6 with a Width of -4
            // becomes an X of 2 with a Width of 4.
            if (_temp.Width < 0)
            {
                _temp.X += _temp.Width;
                _temp.Width = -_temp.Width;
            }
            if (_temp.Height < 0)
            {
                _temp.Y += _temp.Height;
                _temp.Height = -_temp.Height;
            }

            // Copies the rectangle field by field into the committed value without going through
            // the Value setter, so _temp is not written again.
            _value.X = _temp.X;
            _value.Y = _temp.Y;
            _value.Width = _temp.Width;
            _value.Height = _temp.Height;

            OnValueChanged(EventArgs.Empty);
            // Raises ValueChanged with a null sender, which an editor reads as a finished drag.
            OnDropDownClose(EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (_baseBackground == null)
                _baseBackground = new SolidBrush(Color.Gray);

            Rectangle physicalRect = this.ClientRectangle;
            // Works on a copy with positive sizes, so a drag in any direction draws correctly
            // while _temp keeps its signed sizes.
            RectangleFF temp = new RectangleFF(_temp.X, _temp.Y, _temp.Width, _temp.Height);
            if (temp.Width < 0)
            {
                temp.X += temp.Width;
                temp.Width = -temp.Width;
            }
            if (temp.Height < 0)
            {
                temp.Y += temp.Height;
                temp.Height = -temp.Height;
            }
            // Sizes scale by client size over range: in a 100x100 client with both ranges 0..10, a
            // Width of 4 and a Height of 5 become 40 and 50 pixels.
            physicalRect.Width = (int)(((float)temp.Width / ((float)XMax - (float)XMin)) * (float)this.ClientRectangle.Width);
            physicalRect.Height = (int)(((float)temp.Height / ((float)YMax - (float)YMin)) * (float)this.ClientRectangle.Height);

            float xFactor = ((float)temp.X - (float)XMin) / ((float)XMax - (float)XMin);
            float yFactor = ((float)temp.Y - (float)YMin) / ((float)YMax - (float)YMin);
            int x = (int)(xFactor * this.ClientRectangle.Width);
            // Screen Y grows downward, so the top edge is the client height minus the scaled Y
            // minus the pixel height. For (2, 3, 4, 5) in that setup, y is 100 - 30 - 50 = 20 and
            // x is 20.
            int y = (int)(this.ClientRectangle.Height - (yFactor * this.ClientRectangle.Height)) - physicalRect.Height;

            // Only the upper edges are clamped, so a start at the right or bottom edge is pulled
            // back to two pixels inside.
            if (x > (this.ClientRectangle.Width - 2))
                x = this.ClientRectangle.Width - 2;
            if (y > (this.ClientRectangle.Height - 2))
                y = this.ClientRectangle.Height - 2;
            physicalRect.X = x;
            physicalRect.Y = y;

            // The pen is made on the first paint and reused.
            if (_boxObjectColor == null)
                _boxObjectColor = new Pen(Color.Black);

            string myText = this.Text;
            string distantText = null;
            RectangleF myStringRect = new RectangleF();
            if (_showPosition || _showValue || (myText.Length > 0))
            {
                // Both text modes show the edited rectangle rather than the committed Value, in G3
                // with the current culture. Otherwise Text is shown, and nothing is shown when
                // Text is empty.
                if (_showPosition || _showValue)
                {
                    distantText = "(" + temp.X.ToString("G3") +
                                  ", " + temp.Y.ToString("G3") +
                                  ", " + temp.Width.ToString("G3") +
                                  ", " + temp.Height.ToString("G3") + ")";
                }
                else
                {
                    distantText = myText;
                }

                SizeF size = e.Graphics.MeasureString(distantText, this.Font);
                myStringRect.Width = size.Width;
                myStringRect.Height = size.Height;
                // Centres the text; it is drawn after the outline, so it lies on top.
                myStringRect.X = ((float)this.ClientRectangle.Width - myStringRect.Width) / 2.0f;
                myStringRect.Y = ((float)this.ClientRectangle.Height - myStringRect.Height) / 2.0f;
            }

            e.Graphics.FillRectangle(_baseBackground, this.ClientRectangle);
            e.Graphics.DrawRectangle(_boxObjectColor, physicalRect);
            e.Graphics.Flush();

            if ((distantText != null) && (distantText.Length > 0))
                using (Brush textBrush = new SolidBrush(this.ForeColor))
                    e.Graphics.DrawString(distantText, Font, textBrush, myStringRect);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if ((_baseBackground != null) && !_showGradient)
            {
                _baseBackground.Dispose();
                _baseBackground = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            base.OnBackgroundImageChanged(e);
            if ((_baseBackground != null) && !_showGradient)
            {
                _baseBackground.Dispose();
                _baseBackground = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            // Disposes the cached brush so that the next paint builds a new one.
            if (_baseBackground != null)
            {
                _baseBackground.Dispose();
                _baseBackground = null;
            }
        }

        /// <summary>
        /// Empty hook for derived classes; it does not raise ValueChanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected virtual void OnValueChanged(EventArgs e) { }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected void OnDropDownClose(EventArgs e)
        {
            // Passes null as the sender rather than this control.
            if (onValueChanged != null)
                onValueChanged((object)null, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void SetDragValue(Point mouseLocation)
        {
            // Points outside the client area are ignored; with capture on, a drag past the edge
            // keeps the last inside position.
            if (this.ClientRectangle.Contains(mouseLocation))
            {
                float xFactor = (float)mouseLocation.X / (float)this.ClientRectangle.Width;
                // Y is measured from the bottom: in a 100x100 client with both ranges 0..10, a
                // pointer at (20, 70) gives (2, 3).
                float yFactor = ((float)this.ClientRectangle.Height - (float)mouseLocation.Y) / (float)this.ClientRectangle.Height;
                float tempX = (float)((float)xFactor * (float)(_xMax - _xMin)) + (float)_xMin;
                float tempY = (float)((float)yFactor * (float)(_yMax - _yMin)) + (float)_yMin;

                // While dragging, the pointer is compared with the far corner; otherwise it is
                // compared with the start corner. Either way, a repaint happens only on real
                // movement.
                if (_dragging ? ((tempX != _temp.X + _temp.Width) || (tempY != _temp.Y + _temp.Height))
                              : ((tempX != _temp.X) || (tempY != _temp.Y)))
                {
                    if (_dragging)
                    {
                        // Moving left or down from the start corner gives negative sizes, which
                        // mouse up and OnPaint turn positive.
                        _temp.Width = tempX - _temp.X;
                        _temp.Height = tempY - _temp.Y;
                    }
                    else
                    {
                        _temp.X = tempX;
                        _temp.Y = tempY;
                    }
                    Invalidate();
                }
            }
        }

        [DefaultValue(true)]
        public bool AllowUserEdit
        {
            get 
            {
                return _allowUserEdit;
            }
            set
            {
                if (value != _allowUserEdit)
                {
                    _allowUserEdit = value;
                    // Turning editing off ends a drag and releases capture; the pending mouse up
                    // then commits nothing.
                    if (!_allowUserEdit)
                    {
                        this.Capture = false;
                        _dragging = false;
                    }
                }
            }
        }

        [DefaultValue(10)]
        public double XMax
        {
            get
            {
                return _xMax;
            }
            set
            {
                // Range setters repaint only on a real change, and the outline is rescaled on the
                // next paint.
                if (_xMax != value)
                {
                    _xMax = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(0)]
        public double XMin
        {
            get
            {
                return _xMin;
            }
            set
            {
                if (_xMin != value)
                {
                    _xMin = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(10)]
        public double YMax
        {
            get
            {
                return _yMax;
            }
            set
            {
                if (_yMax != value)
                {
                    _yMax = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(0)]
        public double YMin
        {
            get
            {
                return _yMin;
            }
            set
            {
                if (_yMin != value)
                {
                    _yMin = value;
                    this.Invalidate();
                }
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(false)]
        public bool ShowPosition
        {
            get
            {
                return _showPosition;
            }
            set
            {
                if (value != _showPosition)
                {
                    _showPosition = value;
                    // ShowPosition and ShowValue exclude each other; RefreshProperties.Repaint
                    // makes a property grid show the other one's new state.
                    if (_showPosition)
                        _showValue = false;
                    this.Invalidate();
                }
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(false)]
        public bool ShowValue
        {
            get
            {
                return _showValue;
            }
            set
            {
                if (value != _showValue)
                {
                    _showValue = value;
                    if (_showValue)
                        _showPosition = false;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(0)]
        [Editor(typeof(TrackRectangleFFValueEditor), typeof(UITypeEditor))]
        public RectangleFF Value
        {
            get 
            {
                return _value;
            }
            set
            {
                // A new value is also copied into _temp so that the outline shows it. The empty
                // OnValueChanged hook is called, but the ValueChanged event is not raised.
                if (value != _value)
                {
                    _value = value;
                    _temp.X = _value.X;
                    _temp.Y = _value.Y;
                    _temp.Width = _value.Width;
                    _temp.Height = _value.Height;
                    OnValueChanged(EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Custom accessors keep handlers in onValueChanged, which only OnDropDownClose invokes
        /// within this class.
        /// </summary>
        [Description("Raised when the Value displayed changes")]
        public event EventHandler ValueChanged
        {
            add
            {
                this.onValueChanged += value;
            }
            remove
            {
                this.onValueChanged -= value;
            }
        }

    }
}
