/*
 * Base for owner-drawn instrument controls that split painting into a cached static layer and a
 * per-frame dynamic layer. Property setters and input events call StaticUpdate or DynamicUpdate,
 * which set _needsUpdate and raise Dirty; the timer tick then invalidates, so repaints are limited
 * by RefreshRate. OnPaint rebuilds the static bitmap only when _redrawStaticBuffer is set, draws
 * it, reapplies the transform left by OnPaintStatic and then calls OnPaintDynamic. BaseDesigner
 * listens to Dirty to report changes to the designer and opens a dialog that subclasses fill
 * through ConfigureDialog.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace IXVIRA.Instruments.Common
{
	//Class to control all common behaviour for controls
	[Serializable()]
	public abstract class BaseControl: Control, IBaseControl
	{
		//external functions
		public abstract System.Type GetBaseControlType();

		#region EVENT_HANDLERS
		/// <summary>
		/// Raised by SetDirty when the control moves from clean to dirty; BaseDesigner turns it
		/// into a component-changed notification.
		/// </summary>
		internal event EventHandler Dirty;
		#endregion

		/// <summary>
		/// Drives throttled repainting; its interval is set from RefreshRate.
		/// </summary>
		internal System.Windows.Forms.Timer				_timer;

		#region MEMBER_VARIABLES
		protected Background						_background;
		protected CaptionCollection					_captions;
		internal Bitmap								_backBuffer;
		/// <summary>
		/// Transform that OnPaintStatic left on the buffer's Graphics, reapplied before dynamic
		/// painting so both layers share one coordinate system.
		/// </summary>
		internal System.Drawing.Drawing2D.Matrix	_staticTransform = null;
		internal bool								_initializing = false;
		internal int								_refreshInterval;
		/// <summary>
		/// When true, the next OnPaint rebuilds the cached bitmap; set at construction, by resize
		/// and by StaticUpdate.
		/// </summary>
		internal bool								_redrawStaticBuffer = true;
		/// <summary>
		/// Set by updates and cleared by the timer tick when it invalidates.
		/// </summary>
		protected bool								_needsUpdate;
		protected bool								_dirty = false;
		/// <summary>
		/// Frames per second; _refreshInterval holds the matching period in milliseconds.
		/// </summary>
		internal int								_refreshRate = 30;
		protected bool								_antiAlias = false;
		private System.Drawing.Drawing2D.SmoothingMode			_smoothingMode;
		#endregion

		#region CONSTRUCTORS
		protected BaseControl(BackgroundScale scaletype) : base()
		{
			// LicenseManager.Validate throws a LicenseException when no valid license is granted,
			// so construction fails in that case.
			BaseLicense license = (BaseLicense)LicenseManager.Validate(this.GetBaseControlType(), this);
			_background = new Background(this, scaletype);
			_captions = new CaptionCollection(this);

			this.ResizeRedraw = true;
			_redrawStaticBuffer = true;
			this.InitializeComponent();
			// UserPaint, AllPaintingInWmPaint and DoubleBuffer together send all drawing through
			// OnPaint into an off-screen surface.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.Opaque, false);

			// Created disabled; the RefreshRate setter is what enables it.
			_timer				= new Timer();
			_timer.Tick			+= new EventHandler(this.OnTimedEvent);
			_needsUpdate		= false;
			_refreshInterval	= 33;
		}
		#endregion

		#region METHODS
		protected virtual void BeginInit()
		{			
			_initializing = true;
		}
		protected virtual void EndInit()
		{
			_initializing = false;
		}

		bool IBaseControl.IsInitializing()
		{
			return _initializing;
		}

		void IBaseControl.AddDirtyHandler(System.EventHandler handler)
		{
			this.AddDirtyHandler(handler);
		}

		protected virtual void AddDirtyHandler(System.EventHandler handler)
		{
			Dirty += handler;
		}

		void IBaseControl.RemoveDirtyHandler(System.EventHandler handler)
		{
			this.RemoveDirtyHandler(handler);
		}

		protected virtual void RemoveDirtyHandler(System.EventHandler handler)
		{
			Dirty -= handler;
		}

		void IBaseControl.SetDirty(bool flag)
		{
			this.SetDirty(flag);
		}
		
		protected virtual void SetDirty(bool flag)
		{
			if(flag == false)
			{
				_dirty = false;
				return;
			}

			// Fires only on a clean-to-dirty change and only while a handler is attached; with no
			// handler _dirty stays false, so a handler added later still receives the next change.
			// SetDirty(false) rearms the event.
			if(Dirty != null && _dirty != true)
			{
				Dirty(this, null);
				_dirty = true;
			}
		}

		void IBaseControl.DynamicUpdate()
		{
			DynamicUpdate();
		}

		protected virtual void DynamicUpdate()
		{
			// Only marks the need; Invalidate waits for the next timer tick, so several updates
			// within one interval cause a single repaint.
			_needsUpdate = true;
			SetDirty(true);			
		}
		
		void IBaseControl.StaticUpdate()
		{
			StaticUpdate();
		}

		protected virtual void StaticUpdate()
		{
			_needsUpdate = true;
			// Also forces the cached static bitmap to be rebuilt on that repaint.
			_redrawStaticBuffer = true;
			SetDirty(true);
		}

		Background IBaseControl.GetBackground()
		{
			return GetBackground();
		}

		protected virtual Background GetBackground()
		{
			return _background;
		}

		void IBaseControl.WriteXML(XMLPersist info)
		{
			WriteXML(info);
		}
		
		protected virtual void WriteXML(XMLPersist info)
		{

		}

		void IBaseControl.ReadXML(XMLPersist info)
		{
			this.ReadXML(info);
		}

		protected virtual void ReadXML(XMLPersist info)
		{
		}										   

		protected virtual void OnTimedEvent(Object source, System.EventArgs e)
		{
			if(_needsUpdate)
			{
				_needsUpdate = false;
				// Invalidate schedules a paint through the message loop rather than painting
				// immediately.
				this.Invalidate();
			}
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing && _timer != null)
			{
				_timer.Stop();
				_timer.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnResize(System.EventArgs pe)
		{
			base.OnResize(pe);
			// The back buffer is sized to the old bounds, so it must be rebuilt at the new size.
			_redrawStaticBuffer = true;
			this.Invalidate();
		}

		/// <summary>
		/// Left empty so no default background erase runs; the full-size back buffer drawn in
		/// OnPaint covers the area, which avoids flicker.
		/// </summary>
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pe)
		{

		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			DynamicUpdate();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);
			DynamicUpdate();
		}		

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);
			DynamicUpdate();
		}

		protected override void OnPaint( System.Windows.Forms.PaintEventArgs pe )
		{
			Graphics     grfx;

			if( _redrawStaticBuffer == true ) 
			{
				_redrawStaticBuffer = false;

				// Create a buffer for the static underlay
				if(_backBuffer != null)
				{
					_backBuffer.Dispose();
				}
				// Created with the screen Graphics' resolution and the current bounds.
				_backBuffer = new Bitmap( Bounds.Width, Bounds.Height, pe.Graphics );
				grfx = Graphics.FromImage( _backBuffer );
				this.OnPaintStatic(grfx);
				
				if(_staticTransform != null)
				{
					_staticTransform.Dispose();
				}
				// Captured after OnPaintStatic so the scaling it set up can be reapplied to the
				// dynamic layer.
				_staticTransform = grfx.Transform;
				grfx.Dispose();
			}

			// Copy static underlay to newly created graphics
			grfx = pe.Graphics;
			if(_antiAlias)
			{
				grfx.SmoothingMode = SmoothingMode.AntiAlias;
			}
			else
			{
				grfx.SmoothingMode = SmoothingMode.Default;
			}
			
			// Drawn before the transform is applied, so the bitmap lands at pixel 0,0 unscaled.
			grfx.DrawImageUnscaled( _backBuffer, 0, 0 );
			
			if(_staticTransform != null)
			{
				grfx.Transform = _staticTransform;
			}

			OnPaintDynamic(grfx);
		}

		protected virtual void OnPaintStatic(Graphics g)
		{			
		}

		protected virtual void OnPaintDynamic(Graphics g)
		{			
		}
		#endregion

		#region COMPONENT_DESIGNER_GENERATED_CODE
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		protected virtual void InitializeComponent()
		{
			this.Size = new System.Drawing.Size(250, 250);
		}
		#endregion
		#region PUBLIC_PROPERTIES
		[Category("Behavior")]
		[Description("The maximum update rate that this control will be redrawn."),
		DefaultValue(30)]
		public int RefreshRate
		{
			get { return _refreshRate;}
			set
			{
				// Values outside 1..60 are ignored. Example: 30 gives 1000/30 = 33 ms; 60 gives 16
				// ms; 7 gives 142 ms.
				if(value > 0 && value <= 60)
				{
					_refreshRate      = value;
					_refreshInterval  = 1000 / _refreshRate;
					// Disabling and re-enabling restarts the countdown with the new interval.
					_timer.Enabled    = false;
					_timer.Interval   = _refreshInterval;
					_timer.Enabled    = true;
				}
			}
		}

		[Category("Appearance")]
		[Description("The value indicating whether antialiasing will be applied to the lines and curves of the control.")]
		public bool AntiAlias
		{
			get 
			{ 
				return _antiAlias;
			}
			set
			{
				_antiAlias = value;
				// Forces a full repaint, including a rebuild of the static layer.
				this.StaticUpdate();
			}
		}
		#endregion

		#region SAVE IMAGE
		public void SaveImage(string name, ImageFormat format, int width, int height)
		{

			int _width		= this.Width; 
			int _height		= this.Height; 

			Bitmap imBitmap = new Bitmap(width, height);
			// Resizing runs OnResize, which flags the static buffer for a rebuild at the export
			// size; restoring the size later flags it again.
			this.Width		= width;
			this.Height		= height;

			PaintEventArgs e = new PaintEventArgs(Graphics.FromImage(imBitmap), 
				new Rectangle(0, 0, width,height));
			// InvokePaint runs OnPaint against the bitmap's Graphics instead of the screen.
			this.InvokePaint(this, e);
			e.Graphics.Dispose();

			this.Width		= _width; 
			this.Height		= _height;   

			// File name is name plus the lower-case format name, e.g. "dial" with ImageFormat.Png
			// gives "dial.png".
			imBitmap.Save(name + "." + format.ToString().ToLower(), format);
			imBitmap.Dispose();
		}

		public void SaveImage(string name, ImageFormat format)
		{
			Bitmap imBitmap = new Bitmap(this.Width, this.Height);

			PaintEventArgs e = new PaintEventArgs(Graphics.FromImage(imBitmap), 
				new Rectangle(0, 0, this.Width, this.Height));
			this.InvokePaint(this, e);
			e.Graphics.Dispose();

			imBitmap.Save(name + "." + format.ToString().ToLower(), format);
			imBitmap.Dispose();
		}
		#endregion

		// This gets called from the designer
		internal void ShowUIConfig()
		{
			// The dialog, not this method, applies edits; ConfigureDialog lets the subclass add
			// its own settings first.
			UIConfigDialog dlg = new UIConfigDialog(this);
			IBaseControl basecontrol = this;
			dlg.Control = basecontrol;
			basecontrol.ConfigureDialog(dlg);
			dlg.ShowDialog();
		}

		void IBaseControl.ConfigureDialog(UIConfigDialog dlg)
		{
			this.ConfigureDialog(dlg);
		}

		protected virtual void ConfigureDialog(UIConfigDialog dlg)
		{

		}
	}

	public class ElipseConfigEditor : System.Drawing.Design.UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if(context != null && context.Instance != null && provider != null)
			{
				// The dialog edits the control directly, so the property value is returned
				// unchanged.
				BaseControl control = (BaseControl)context.Instance;
					control.ShowUIConfig();
			}
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	public class BaseDesigner: System.Windows.Forms.Design.ControlDesigner
	{
		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			get
			{
				System.ComponentModel.Design.DesignerVerbCollection verbs
					= new System.ComponentModel.Design.DesignerVerbCollection();
				// Adds the designer's context-menu entry that opens the same configuration dialog.
				verbs.Add(new System.ComponentModel.Design.DesignerVerb("Advanced Configuration", 
					new EventHandler(this.OnConfiguration)));
				return verbs;
			}
		}

		private void OnConfiguration(object Source, EventArgs e)
		{
			UIConfigDialog dlg		= new UIConfigDialog(this);
			IBaseControl basecontrol		= (IBaseControl)this.Control;
			dlg.Control				= basecontrol;
			basecontrol.ConfigureDialog(dlg);
			dlg.ShowDialog();
		}

		internal void OnDirty(object sender, EventArgs e)
		{
			// Tells the designer the component changed so the form is marked modified and
			// reserialized.
			this.RaiseComponentChanged(null, null, null);
		}

		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize (component);
			if(this.Control is IBaseControl)
			{
				((IBaseControl)this.Control).AddDirtyHandler(new EventHandler(this.OnDirty));
			}

			if(this.Control is IUsesImages)
			{	
				System.ComponentModel.Design.IDesignerHost host = 
					(System.ComponentModel.Design.IDesignerHost)this.GetService(typeof(System.ComponentModel.Design.IDesignerHost));

				// Skipped while the host is loading; reuses the first ImageCollection in the
				// container, otherwise creates one, hooks its Dirty event and registers it as
				// "ImageCollection1".
				if(host != null && ! host.Loading)
				{
					//try and find our "ImageCollection instance"
					ImageCollection ic = null;
					foreach(System.Object o in host.Container.Components)
					{
						if ( o is ImageCollection)
						{
							ic = (ImageCollection)o;
							break;
						}
					}

					//need to add the images

					if(ic == null)
					{
						ic = new ImageCollection();
						((IBaseControl)ic).AddDirtyHandler(new EventHandler(this.OnDirty));
						host.Container.Add(ic, "ImageCollection1");
					}

					((IUsesImages)this.Control).Images = ic;
				}
			}


		}

		protected override void Dispose(bool dispose)
		{
			if(this.Control is IBaseControl)
			{
				((IBaseControl)this.Control).RemoveDirtyHandler(new EventHandler(this.OnDirty));
			}
			base.Dispose (dispose);
		}

		protected override void PostFilterProperties(System.Collections.IDictionary Properties)
		{
			base.PostFilterProperties(Properties);

			// Hides these inherited properties from the property grid.
			string[] remove = new string[]{"Font", "ForeColor", "RightToLeft", "Text", "BackgroundImage"};
			foreach(string s in remove)
			{
				Properties.Remove(s);
			}
		}
	}
}
