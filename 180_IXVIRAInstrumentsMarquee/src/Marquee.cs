/*
 * A Windows Forms control that shows text or image segments as a grid of coloured cells, animated
 * by a looping list of effects. Segments are rendered at one pixel per cell into a content bitmap;
 * OnPaint scales that bitmap up to cell size and draws a grid overlay on top to form the gaps
 * between cells. StaticUpdate recomputes the grid from the control size and CellMode, and sets
 * _DataUpdate so the next paint rebuilds the overlay, the segment bitmaps and the content image.
 * Timer ticks invalidate the control while an effect is current; each paint lets that Effect draw
 * one frame, and when it finishes, paint advances through the EffectCollection, raising
 * EffectsLoopComplete after the last effect and starting over at the first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using IXVIRA.Instruments.Common;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
namespace IXVIRA.Instruments.Marquee
{
    [DesignerSerializer(typeof(MarqueeSerializer),typeof(CodeDomSerializer)),
     Designer(typeof(MarqueeDesigner)),
     LicenseProvider(typeof(BaseLicenseProvider)),
     DefaultEvent("EffectsLoopComplete"),
     Description("Marquee Control"),
     ToolboxBitmap(typeof(Marquee))]
     #pragma warning disable 849
    public class Marquee : BaseControl, IUsesImages, ISupportInitialize
    {
        /// <summary>
        /// Holds every segment composed at one pixel per cell; the Effect classes read it directly
        /// and it is rebuilt in CreateObjects.
        /// </summary>
        internal Bitmap _content = null;
        internal Graphics _gContent = null;
        internal bool _wrapAround = true;
        /// <summary>
        /// Content size in cells, clamped to at least Columns × Rows; the scroll effects use these
        /// as their step counts and wrap distances.
        /// </summary>
        internal int _contentWidth = 0;
        internal int _contentHeight = 0;

        /// <summary>
        /// Gap in device pixels between cells; StaticUpdate clamps negatives to zero.
        /// </summary>
        internal int _cellSpacing = 1;
        internal int _cellWidth = 4;
        internal int _cellHeight = 4;
        /// <summary>
        /// Rows and columns are overwritten from the control size in FixedSize mode, and cell width
        /// and height are overwritten in FixedCount mode.
        /// </summary>
        internal int _rows = 16;
        internal int _columns = 40;
        internal Color _backColor = SystemColors.Control;
        internal Color _cellColor = SystemColors.ControlDark;
        
	    /// <summary>
	    /// Set by StaticUpdate and resizing; the next paint consumes it to rebuild the overlay,
	    /// segment bitmaps and content image.
	    /// </summary>
	    private bool _DataUpdate = true;
	    /// <summary>
	    /// Lets the first paint seed a default effect and segment in design mode, just once.
	    /// </summary>
	    private bool _firstPass = true;
	    private int CurrentPosition = 0;
	    private Size _sizeTotal;
	    private Size _sizeTotalReal;

        /// <summary>
        /// The effect playing now; while it is null, timer ticks stop invalidating the control.
        /// </summary>
        private Effect _currentEffect = null;
	    /// <summary>
	    /// A control-sized bitmap holding only the spacing lines in BackColor; it is drawn last,
	    /// unscaled, over the scaled content.
	    /// </summary>
	    private Bitmap _overlay = null;
        private EffectCollection _effects = null;
        private SegmentCollection _segments = null;
        private ImageCollection _Images = null;
        private StackMode _stackMode = StackMode.Horizontal;
        private CellMode _cellMode = CellMode.FixedSize;
        private SolidBrush _foreBrush;

        public event EventHandler EffectsLoopComplete ; 
        
        private void FireEffectsLoopComplete() 
        {
            if (EffectsLoopComplete != null) 
                EffectsLoopComplete(this, new EventArgs());
        }

        public Marquee() : base(BackgroundScale.None)
        {
            _segments = new SegmentCollection(this);
            _effects = new EffectCollection(this);
            RefreshRate = 30;
            this.Size = new Size(200,70);
        }

        /// <summary>
        /// Releases the GDI+ bitmaps, Graphics and brush this control created, and nulls them so a
        /// repeat call does nothing.
        /// </summary>
        protected override void Dispose( bool disposing)
        {
            if (disposing)
            {
                if (_gContent != null) {_gContent.Dispose(); _gContent = null;}
                if (_content != null) {_content.Dispose(); _content = null;}
                if (_overlay != null) {_overlay.Dispose(); _overlay = null;}
                if (_foreBrush != null) {_foreBrush.Dispose(); _foreBrush = null;}
            }
            base.Dispose(disposing);
        }

        public override Type GetBaseControlType()
        {
            return typeof(Marquee);
        }

        /// <summary>
        /// Only the segments are written; effects and appearance values are not stored here.
        /// </summary>
        protected override void WriteXML(XMLPersist info)
        {
		    info.AddValue("Segments",_segments);
        }

		/// <summary>
		/// The segment list is cleared before loading, so loaded segments replace the current ones
		/// instead of being appended.
		/// </summary>
		protected override void ReadXML(XMLPersist info)
		{
		    ((IList)_segments).Clear();
		    info.GetValue("Segments",_segments);
		}

   

    #region Public Properties

        /// <summary>
        /// The SegmentCollection that is associated with this control.
        /// </summary>
	    [Description("The collection of Effects used to display Segements in the Marquee."),
	     Category("Collections"), 
	     Editor(typeof(ElipseConfigEditor), typeof(UITypeEditor)),
	     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public EffectCollection Effects 
	    {
	        get {return _effects;}
	    }

        /// <summary>
        /// The SegmentCollection that is associated with this control.
        /// </summary>
	    [Description("The collection of Segments to be displayed in the Marquee."),
	     Category("Collections"), 
	     Editor(typeof(ElipseConfigEditor), typeof(UITypeEditor)),
	     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public SegmentCollection Segments 
	    {
	        get {return _segments;}
	    }

        /// <summary>
        /// The ImageCollection that is associated with this control.
        /// </summary>
	    [Description("The ImageCollection that is associated with this control."),
	     Category("Collections")]
	    public ImageCollection Images 
	    {
	        get {return _Images;}
	        set {
	            _Images = value;
	            Invalidate();
	        }
	    }

    	[Description("The color used to render the space between cells."),
         Category("Appearance"),
    	 DefaultValue(typeof(Color), "Control") ]
        public override Color BackColor
        {
            get { return _backColor; }
            set {
                _backColor = value;
                StaticUpdate();
                }
        }
        
        [Description("The color used to draw cells which are turned off."),
         DefaultValue(typeof(Color), "ControlDark"),
         Category("Appearance")]
	    public Color CellColor 
	    {
	        get {return _cellColor;}
	        set 
	        {
	            _cellColor = value;
	            StaticUpdate();
	        }
	    }

        /// <summary>
        /// Lazily creates one brush and refreshes its colour on every call, so CellColor changes
        /// apply without making a new brush each paint.
        /// </summary>
        private Brush GetForeBrush()
        {
            if (_foreBrush == null)
            {
                _foreBrush = new SolidBrush(_cellColor);
            }
            _foreBrush.Color = _cellColor;
            return _foreBrush;
        }

        [Description("The direction that segments are stacked when displayed in the Marquee."),
	     Category("Behavior"),
	     DefaultValue(StackMode.Horizontal)]
	    public StackMode StackMode 
	    {
	        get {return _stackMode;}
	        set 
	        {
	            _stackMode = value;
	            StaticUpdate();
	        }
	    }

    	[Description("The number of pixels between cells in the Marquee."),
         Category("Appearance"),
         DefaultValue(1)]
        public int CellSpacing
        {
            get { return _cellSpacing; }
            set {
                _cellSpacing = value;
                StaticUpdate();
            }
        }
        
        /// <summary>
        /// Only takes effect in FixedSize mode; in FixedCount mode StaticUpdate recomputes it from
        /// the size and the column count.
        /// </summary>
        [Description("The width of each cell in the Marquee."),
         DefaultValue(4),
         Category("Appearance")]
	    public int CellWidth 
	    {
	        get {return _cellWidth;}
	        set {
                _cellWidth = value;
                StaticUpdate();
	        }
	    }
	    
	    [Description("The height of each cell in the Marquee."),
         DefaultValue(4),
         Category("Appearance")]
	    public int CellHeight 
	    {
	        get {return _cellHeight;}
	        set 
	        {
	            _cellHeight = value;
	            StaticUpdate();
	        }
	    }

        /// <summary>
        /// Only takes effect in FixedCount mode; in FixedSize mode StaticUpdate replaces it, which
        /// is why 70 pixels at 4 + 1 per row gives the default of 14.
        /// </summary>
        [Category("Appearance"), DefaultValue(14), Description("The number of rows of cells displayed in the Marquee.")]
	    public int Rows
	    {
	        get { return _rows;}
	        set 
	        {
	            _rows = value;
	            StaticUpdate();
	        }
	    }
	    
        [Category("Appearance"), Description("The number of columns of cells displayed in the Marquee.")]
	    public int Columns 
	    {
	        get {return _columns;}
	        set {
	            _columns = value;
	            StaticUpdate();
	        }
	    }
	    
	    [Description("The method used to size cells in the Marquee."),
	     Category("Behavior"),
	     DefaultValue(CellMode.FixedSize)]
	    public CellMode CellMode 
	    {
	        get {return _cellMode;}
	        set 
	        {
	            _cellMode = value;
	            StaticUpdate();
	        }
	    }
        
        [Description("The value which indicates that segments will wrap around the marquee when scrolling."),
	     Category("Behavior"),
	     DefaultValue(true)]
        public bool WrapAround 
        {
            get {return _wrapAround;}
            set {_wrapAround = value;}
        }
    #endregion
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged (e);
            StaticUpdate();
            // Set again because StaticUpdate skips everything, including this flag, while the
            // control is initializing.
            _DataUpdate = true;
        }

        /// <summary>
        /// Does nothing during BeginInit/EndInit; EndInit calls it once afterwards, so layout is
        /// computed after all properties are set.
        /// </summary>
        protected override void StaticUpdate()
        {
            if (!((IBaseControl)this).IsInitializing())
            {
                _DataUpdate  = true;
                base.StaticUpdate();
                if (_cellSpacing < 0) _cellSpacing = 0;
                if (CellMode == CellMode.FixedSize)
                {
                    if (_cellWidth < 1) _cellWidth = 1;
                    if (_cellHeight < 1) _cellHeight = 1;
                
                    // Integer division drops the remainder; with width 200, cell 4 and spacing 1,
                    // this gives 40 columns, and the leftover pixels of a wider control become
                    // spacing in CreateOverlay.
                    _columns = (this.Width) / (_cellWidth + _cellSpacing);
	                _rows = (this.Height) / (_cellHeight + _cellSpacing);
                
                }
                else 
                {
                    if (_rows < 1) _rows = 1;
                    if (_columns < 1) _columns = 1;
                    
                    
                    // With width 200, 40 columns and spacing 1, each cell is 200 / 40 - 1 = 4
                    // pixels wide.
                    _cellWidth = (this.Width) / _columns - _cellSpacing;
	                _cellHeight = (this.Height) / _rows - _cellSpacing;
                }
            }
        }

        protected override void OnTimedEvent(object source,System.EventArgs e)
        {
            // Repaints only while an effect is current; with no effects, the control repaints only
            // on other invalidations.
            if (_currentEffect != null)
                Invalidate();
        }
        
        
        protected override void OnPaint(PaintEventArgs e)
        {
            // In design mode an empty control gets a ScrollLeft effect and a "Text" segment so it
            // shows something; the zero duration does not matter because scroll steps come from
            // the content width.
            if (_firstPass)
            {
                _firstPass = false;
                if (this.DesignMode)
                {
                    if (_effects.Count == 0)
                        _effects.Create(0, EffectType.ScrollLeft);
                        
                    if (_segments.Count == 0)
                    {
	                    Segment s = _segments.Create();
	                    s.Text = "Text";
                    }
                }
            }
            Graphics gBase = e.Graphics;
            
            // Fills the whole surface with the off-cell colour; any cell the content leaves
            // transparent shows this colour.
            gBase.FillRectangle(GetForeBrush(),0,0,Width,Height);
     
            // The overlay is built from the device Graphics before any transform is applied, so
            // its lines are in device pixels.
            if (_DataUpdate)
                CreateOverlay(gBase);
     
            gBase.InterpolationMode = InterpolationMode.NearestNeighbor;
            
            if (_DataUpdate)
            {
                _DataUpdate = false;
                // CreateObjects must run first: it sizes the content and creates _gContent, which
                // CreateContentImage draws into.
                CreateObjects(gBase);
                CreateContentImage(gBase);
            }
             
            gBase.CompositingMode = CompositingMode.SourceOver;
            
            // From here on, one unit is one cell plus its gap, so with cell 4 and spacing 1,
            // content pixel 3 maps to device x 15; nearest-neighbour sampling keeps each cell a
            // solid block.
            gBase.ScaleTransform(_cellWidth + _cellSpacing, _cellHeight + _cellSpacing);
            gBase.TranslateTransform(.5f , .5f);
            
            
            if (_currentEffect == null && _effects.Count > 0)
            {
                _currentEffect = _effects[0];
                _currentEffect.InitializeEffect(this);
            }
            
            // When an effect finishes, the next one, wrapping to the first after the event, is
            // initialized and drawn in the same paint, so no frame is left empty.
            if (_currentEffect != null)
            {
                bool done = _currentEffect.RenderEffect(this,gBase);
                if (done)
                {
                    int i = _effects.IndexOf(_currentEffect);
                    i ++;
                    if (i >= _effects.Count)
                    {
                        FireEffectsLoopComplete();
                        
                        i = 0;
                    }
                    _currentEffect  = _effects[i];
                    _currentEffect.InitializeEffect(this);
                    _currentEffect.RenderEffect(this,gBase);
                }
            }
            else DrawImage(gBase);
            
            // The transform is reset so the overlay is drawn pixel for pixel over the scaled
            // cells.
            gBase.ResetTransform();
            DrawOverlay(gBase);
            
        }

        /// <summary>
        /// SourceCopy makes segment pixels, including transparent ones, replace what is below
        /// instead of blending with it.
        /// </summary>
        void CreateContentImage(Graphics gBase)
        {
            _gContent.FillRectangle(Brushes.Transparent, 0, 0, Width, Height);
            _gContent.InterpolationMode = InterpolationMode.NearestNeighbor;
            _gContent.CompositingMode = CompositingMode.SourceCopy;
            if (_stackMode == StackMode.Horizontal)
            {
                Bitmap bm = null;
                int width = 0;

                int co = 0;

                foreach (Segment s in _segments)
                {
                    bm = s.GetBitmap();
                    // The running total adds only bitmap widths, so offsets shift a segment
                    // without moving later ones; widths 30 and 20 with a second OffsetX of 2 place
                    // them at 0 and 32.
                    co = width + s.OffsetX;
                    _gContent.DrawImageUnscaled(s.GetBitmap(),co, s.OffsetY, bm.Width, bm.Height);
                    width += bm.Width;
	            }
            }
            else if (_stackMode == StackMode.Vertical)
            {
                Bitmap bm = null;
                int height = 0 ;

                int rim = 0;

                foreach (Segment s in _segments)
                {
                    bm = s.GetBitmap();
                    rim = height + s.OffsetY;
                    _gContent.DrawImageUnscaled(s.GetBitmap(), s.OffsetX, rim, bm.Width, bm.Height);
                    height += bm.Height;
	            }
            }
        }
        
        void DrawOverlay(Graphics g)
        {
            g.CompositingMode = CompositingMode.SourceOver;

			g.DrawImageUnscaled(_overlay, 0, 0);
        }
        
        /// <summary>
        /// Builds the cell grid mask: for each column, CellSpacing vertical lines followed by a
        /// CellWidth gap, and the same for rows, all in BackColor on a transparent bitmap.
        /// </summary>
        void CreateOverlay(Graphics g)
        {
            if (_overlay != null) {_overlay.Dispose(); _overlay = null;}
            _overlay = new Bitmap(Width, Height, g);
            Graphics gx = Graphics.FromImage(_overlay);
            gx.FillRectangle(Brushes.Transparent, 0, 0, Width, Height);
            gx.InterpolationMode = InterpolationMode.NearestNeighbor;
            gx.CompositingMode = CompositingMode.SourceCopy;
            Pen p = new Pen(_backColor);
            int count = 0;
            // With cell 4 and spacing 1, the lines fall at x = 0, 5, 10 … 195.
            for (int i = 0; i < _columns; i++)
            {
                for (int j = 0; j < _cellSpacing; j ++)
                {
	                gx.DrawLine(p, count, 0, count, Height);
	                count++;
	            }
                count += _cellWidth;
            }
            // Paints every pixel past the last full column as spacing; with width 203 and 40
            // columns, x = 200, 201 and 202 are filled.
            for ( ; count<Width; count ++)
            {
                gx.DrawLine(p, count, 0, count, Height);
	        }

            count = 0;
            for (int i = 0; i < _rows; i++)
            {
                for (int j = 0; j < _cellSpacing; j ++)
                {
	                gx.DrawLine(p, 0, count, Width, count);
	                count++;
	            }
                count += _cellHeight;
            }
            for ( ; count<Height; count ++)
            {
                gx.DrawLine(p, 0, count, Width, count);
	        }
	        gx.Dispose();
	        gx = null;
	        p.Dispose();
	        p = null;
        }
        
        /// <summary>
        /// Draws the segments directly at CurrentPosition when no effect exists, then draws a
        /// second copy starting at the content length so a repeat follows the first run.
        /// </summary>
        void DrawImage(Graphics g)
        {
            if (_sizeTotal.Width <= 0 || _segments.Count == 0) return;
            
            Bitmap bm = null;
            if (_stackMode == StackMode.Horizontal)
            {
                int width = 0;
                int c = 0;

                foreach (Segment s in _segments)
                {
                    bm = s.GetBitmap();
        	        c = width - CurrentPosition + s.OffsetX;
                    g.DrawImageUnscaled(s.GetBitmap(),c, s.OffsetY, bm.Width, bm.Height);
                    width += bm.Width;
	            }

            	// The second copy starts no earlier than the grid width; segments totalling 30
            	// pixels on a 40-column grid repeat at 40, not 30.
            	if (width < _sizeTotal.Width)
                    width = _sizeTotal.Width;

                foreach (Segment s in _segments)
                {
                    bm = s.GetBitmap();
        	        c = width - CurrentPosition + s.OffsetX;
                    g.DrawImageUnscaled(s.GetBitmap(),c, s.OffsetY, bm.Width, bm.Height);
                    width += bm.Width;
	            }
            }
            else if (_stackMode == StackMode.Vertical)
            {
                int height = 0 ;
                int rim = 0;

                foreach (Segment s in _segments)
                {
                    bm = s.GetBitmap();
        	        rim = height - CurrentPosition + s.OffsetY;
                    g.DrawImageUnscaled(s.GetBitmap(), s.OffsetX, rim, bm.Width, bm.Height);
                    height += bm.Height;
	            }

            	if (height < _sizeTotal.Height)
                    height = _sizeTotal.Height;

                foreach (Segment s in _segments)
                {
                    bm = s.GetBitmap();
        	        rim = height - CurrentPosition + s.OffsetY;
                    g.DrawImageUnscaled(s.GetBitmap(), s.OffsetX, rim, bm.Width, bm.Height);
                    height += bm.Height;
	            }
            }
        }
        
        /// <summary>
        /// Builds every segment for the current grid and stack mode, then sizes the content bitmap
        /// to hold them.
        /// </summary>
        void CreateObjects(Graphics g)
        {
            _sizeTotal = new Size(0,0);
            
            foreach (Segment s in _segments)
                _sizeTotal += s.Build(g, _columns, _rows, _stackMode);
            _sizeTotalReal = _sizeTotal;

            // The content is never smaller than the grid, so the scroll effects always cover every
            // cell.
            if (_sizeTotal.Width < _columns) _sizeTotal.Width = _columns;
            if (_sizeTotal.Height < _rows) _sizeTotal.Height = _rows;

            _contentWidth = _sizeTotal.Width;
            _contentHeight = _sizeTotal.Height;

            // The previous bitmap and its Graphics are disposed before being replaced; both are
            // recreated on every data update.
            if (_content != null) {_content.Dispose(); _content = null;}
            _content = new Bitmap(_sizeTotal.Width,_sizeTotal.Height, g);

            if (_gContent != null) {_gContent.Dispose(); _gContent = null;}
            _gContent = Graphics.FromImage(_content);
        }
        # region ISupportInitialize members
		void ISupportInitialize.BeginInit() {BeginInit();}
		/// <summary>
		/// After the base EndInit, each segment refreshes its image index, and then the layout
		/// deferred during initialization is computed once.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			EndInit();
			foreach (Segment s in _segments) s.SetImageIndex();
			StaticUpdate();
			_dirty = false;
		}
		# endregion

        /// <summary>
        /// Adds the control, its segments, its effects and, if set, its image collection to the
        /// configuration dialog, with nothing selected at first.
        /// </summary>
        protected override void ConfigureDialog (UIConfigDialog dlg)
        {
            dlg.AddObject(this, "Control");
            dlg.AddObject(_segments, "Segments");
            dlg.AddObject(_effects, "Effects");
            if (_Images != null) 
                dlg.AddObject(_Images);

            dlg.SetSelectedObject ( null );
        }
    }
}
