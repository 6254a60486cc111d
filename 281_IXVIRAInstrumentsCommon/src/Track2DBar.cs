/*
 * A square control that shows a point inside an X range and a Y range as a small filled box, which
 * the user can drag with the mouse. Mouse down captures the pointer and starts a drag. Each move
 * maps the pointer into the ranges through SetDragValue and repaints. Mouse up ends the drag and
 * raises ValueChanged through OnDropDownClose with a null sender. OnPaint maps the point back to
 * pixels on the same axes, with Y growing downward so that YMin lies at the top edge.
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
    public class Track2DBar : Control
    {
        public Track2DBar()
        {
            InitializeComponent();
            ResetProperties();
            // Opaque stops the base from painting a background, because OnPaint fills the whole
            // client area itself. ResizeRedraw repaints the box at its new pixel position after a
            // resize.
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void InitializeComponent()
        {
            this.ForeColor = Color.White;
            this.BackColor = Color.Black;
            this.Size = new Size(100, 100);
            this.Text = "Track2DBar";
        }

        /// <summary>
        /// Sets both ranges to 0..10, turns both text modes off and allows editing; these match the
        /// field initializers.
        /// </summary>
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
        /// The point being shown, in data units rather than pixels; it is set through Value or by
        /// dragging.
        /// </summary>
        private PointFF _value;
        private double _xMin = 0;
        private double _xMax = 10;
        private double _yMin = 0;
        private double _yMax = 10;
        private bool _showPosition = false;
        private bool _showValue = false;
        private bool _allowUserEdit = true;
        private bool _showGradient = true;
        /// <summary>
        /// True from a mouse down until the matching mouse up while editing is allowed; mouse moves
        /// are ignored while it is false.
        /// </summary>
        private bool _dragging = false;
        /// <summary>
        /// Gray brush built on the first paint and kept until a resize disposes it.
        /// </summary>
        private Brush _baseBackground = null;
        private Brush _boxObjectColor = null;

        /// <summary>
        /// Backing delegate for the ValueChanged event; within this class only OnDropDownClose
        /// invokes it.
        /// </summary>
        private EventHandler onValueChanged;

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!_allowUserEdit)
                return;

            // Capture keeps moves and the mouse up coming to this control after the pointer leaves
            // it. SetDragValue ignores points outside, so the value stays at the last inside
            // position.
            this.Capture = true;
            _dragging = true;
            SetDragValue(new Point(e.X, e.Y));
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_allowUserEdit || !_dragging)
                return;

            // OnValueChanged is the empty virtual hook, so ValueChanged subscribers hear nothing
            // during a drag until mouse up.
            SetDragValue(new Point(e.X, e.Y));
            OnValueChanged(EventArgs.Empty);
            // Handles pending window messages, including the paint queued by Invalidate in
            // SetDragValue, so the box follows the pointer during the drag.
            Application.DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_allowUserEdit || !_dragging)
                return;

            this.Capture = false;
            _dragging = false;
            OnValueChanged(EventArgs.Empty);
            // Raises ValueChanged with a null sender; an editor can recognise a finished drag by
            // that null.
            OnDropDownClose(EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (_baseBackground == null)
                _baseBackground = new SolidBrush(Color.Gray);

            Rectangle rect = this.ClientRectangle;
            rect.Width = 5;
            rect.Height = 5;

            // Maps data to pixels. With a range of 0..10 and a 100-pixel client, a Value.X of 2.5
            // gives an xFactor of 0.25 and an x of 25.
            float xFactor = ((float)Value.X - (float)XMin) / ((float)XMax - (float)XMin);
            float yFactor = ((float)Value.Y - (float)YMin) / ((float)YMax - (float)YMin);
            int x = (int)(xFactor * this.ClientRectangle.Width);
            int y = (int)(yFactor * this.ClientRectangle.Height);

            // Only the upper edges are clamped. With a width of 100, a value at XMax gives x =
            // 100, which becomes 98, so part of the box stays visible.
            if (x > (this.ClientRectangle.Width - 2))
                x = this.ClientRectangle.Width - 2;
            if (y > (this.ClientRectangle.Height - 2))
                y = this.ClientRectangle.Height - 2;
            rect.X = x;
            rect.Y = y;

            if (_boxObjectColor == null)
                _boxObjectColor = new SolidBrush(Color.Black);

            string myText = this.Text;
            string distantText = null;
            RectangleF myStringRect = new RectangleF();
            if (_showPosition || _showValue || (myText.Length > 0))
            {
                // Position mode and value mode show the same text: the point in G3 with the
                // current culture. Otherwise the control's Text is shown, and nothing is shown
                // when Text is empty.
                if (_showPosition || _showValue)
                {
                    distantText = "(" + _value.X.ToString("G3") + ", " + _value.Y.ToString("G3") + ")";
                }
                else
                {
                    distantText = myText;
                }

                SizeF size = e.Graphics.MeasureString(distantText, this.Font);
                myStringRect.Width = size.Width;
                myStringRect.Height = size.Height;
                // Centres the text in the client area; it is drawn after the box, so it lies on
                // top.
                myStringRect.X = ((float)this.ClientRectangle.Width - myStringRect.Width) / 2.0f;
                myStringRect.Y = ((float)this.ClientRectangle.Height - myStringRect.Height) / 2.0f;
            }

            e.Graphics.FillRectangle(_baseBackground, this.ClientRectangle);
            e.Graphics.FillRectangle(_boxObjectColor, rect);
            e.Graphics.Flush();

            if ((distantText != null) && (distantText.Length > 0))
                using (Brush textBrush = new SolidBrush(this.ForeColor))
                    e.Graphics.DrawString(distantText, Font, textBrush, myStringRect);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Text can be the shown label, so a change repaints.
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
            // Disposes the cached brush; OnPaint creates a new one on the next paint.
            if (_baseBackground != null)
            {
                _baseBackground.Dispose();
                _baseBackground = null;
            }
        }

        /// <summary>
        /// Empty hook for derived classes; it does not raise the ValueChanged event.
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
            // Points outside the client area leave the value unchanged.
            if (this.ClientRectangle.Contains(mouseLocation))
            {
                // The inverse of the mapping in OnPaint: in a 100x100 client with both ranges
                // 0..10, a pointer at (50, 20) gives (5, 2).
                float xFactor = (float)mouseLocation.X / (float)this.ClientRectangle.Width;
                float yFactor = (float)mouseLocation.Y / (float)this.ClientRectangle.Height;
                float tempX = (float)((float)xFactor * (float)(_xMax - _xMin)) + (float)_xMin;
                float tempY = (float)((float)yFactor * (float)(_yMax - _yMin)) + (float)_yMin;

                // Repaints only when the point actually moved. It does not call OnValueChanged;
                // OnMouseMove and OnMouseUp do that.
                if ((tempX != _value.X) || (tempY != _value.Y))
                {
                    _value.X = tempX;
                    _value.Y = tempY;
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
                    // Turning editing off ends any drag in progress and releases capture. The
                    // pending mouse up then returns early and raises no event.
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
                // Each range setter repaints only on a real change; the box is placed again on the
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
                    // ShowPosition and ShowValue exclude each other: turning one on turns the
                    // other off, and RefreshProperties.Repaint makes a property grid show the
                    // other one's new state.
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
        [Editor(typeof(Track2DBarValueEditor), typeof(UITypeEditor))]
        public PointFF Value
        {
            get 
            {
                return _value;
            }
            set
            {
                // Setting Value repaints and calls the empty OnValueChanged hook but does not
                // raise ValueChanged, so code that sets it directly gets no event.
                if (value != _value)
                {
                    _value = value;
                    OnValueChanged(EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Custom accessors store handlers in onValueChanged, which OnDropDownClose invokes.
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
