/*
 * Represents one marquee segment, either text or an image, and renders it into a cached bitmap
 * sized to its content. Property setters store the value, set a rebuild flag and call
 * StaticUpdate. Build then measures the text or image, redraws the bitmap and clears the flag, and
 * GetBitmap, GetWidth and GetHeight hand back the results. A segment must pass through Initialize,
 * from the constructor or from SegmentCollection.Add, before use, since that creates its image
 * wrapper and default font. IconDropDownSegment is the designer drop-down that picks ImageIndex
 * from the owning control's images.
 */
using System;
using System.Timers;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using IXVIRA.Instruments.Common;
using System.Windows.Forms.Design;

namespace IXVIRA.Instruments.Marquee
{
    public class Segment : BaseCollectionObject, IDisposable
    {
        /// <summary>
        /// Wraps the segment's image from the owning control; its Updated event marks the segment
        /// for a rebuild.
        /// </summary>
        internal ImageWrapper _picture;
        private bool _connected = false;
        /// <summary>
        /// Starts true so the first Build draws; set by each visual setter, by ReadXML and by image
        /// changes, and cleared at the end of Build.
        /// </summary>
        private bool _buildFlag = true;
        /// <summary>
        /// Pixel size of the last built bitmap; a zero width forces Build to redraw.
        /// </summary>
        private int _width = 0;
        private int _height = 0;
        private int _offsetY = 0;
        private int _offsetX = 0;
        /// <summary>
        /// Clone of Font taken at build time; the segment owns and disposes it, unlike _font.
        /// </summary>
        private System.Drawing.Font _fontSave = null;
        private System.Drawing.Font _font = null;
        private System.Drawing.Bitmap _bm = null;
        private System.Drawing.SolidBrush _brush = null;
        private System.Drawing.Color _color = System.Drawing.Color.Black;

        private string _text="";
        /// <summary>
        /// Index given to the ImageIndex setter, kept so SetImageIndex can apply it once the
        /// control is no longer initializing.
        /// </summary>
        internal string _imageIndex = "";

        /// <summary>
        /// Leaves the segment without control, picture or font; SegmentCollection.Add calls
        /// Initialize on such an instance before storing it.
        /// </summary>
        internal Segment()
            : base()
        {

        }

        internal Segment(IBaseControl basecontrol, SegmentCollection collection)
            : base()
        {
            Initialize(basecontrol, collection);
        }

        /// <summary>
        /// Attaches the segment to its control and collection and resets text, color and font to
        /// "Hello", black and 8-point generic sans serif, replacing any earlier values. It also
        /// creates a new image wrapper and subscribes to its Updated event.
        /// </summary>
        internal void Initialize(IBaseControl basecontrol, SegmentCollection collection)
        {
            base.Initialize(basecontrol, collection);
            _text = "Hello";
            _picture = new ImageWrapper(_control);
            _picture.Updated += new EventHandler(this.OnImageChanged);
            _connected = true;

            Marquee m = (Marquee)_control;

            _color = Color.Black;
            _font = new Font(FontFamily.GenericSansSerif, 8);
        }

        /// <summary>
        /// Unsubscribes before disposing the picture so the wrapper keeps no handler pointing back
        /// here. Only the picture, bitmap, font clone and brush are released; _font is not
        /// disposed.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (_picture != null)
            {
                _picture.Updated -= new EventHandler(this.OnImageChanged);
                _picture.Dispose();
                _picture = null;
            }
            if (_bm != null)
            {
                _bm.Dispose();
                _bm = null;
            }
            if (_fontSave != null)
            {
                _fontSave.Dispose();
                _fontSave = null;
            }
            if (_brush != null)
            {
                _brush.Dispose();
                _brush = null;
            }
            _connected = false;
        }

        /// <summary>
        /// Returns the segment's pixel size and redraws its bitmap when needed. It returns early
        /// with the stored size only if a bitmap exists, no rebuild is flagged, a width is known
        /// and Font is the very object held in _fontSave. Otherwise it measures and draws again.
        /// </summary>
        internal Size Build(Graphics g, int ResWidth, int ResHeight, StackMode mode)
        {
            if (_bm == null || _buildFlag == true || _width == 0)
            {
                //Do nothing
            }
            else
            {
                if ((object)Font == _fontSave)
                {
                    return new Size(_width, _height);
                }
                else
                {
                    // Replaces the saved clone with one matching the font about to be drawn with.
                    if ((object)_fontSave != null)
                    {
                        _fontSave.Dispose();
                        _fontSave = null;
                    }
                    _fontSave = (Font)Font.Clone();
                }
            }

            if (_fontSave == null)//first build
            {
                _fontSave = (Font)Font.Clone();
            }


            // A fifth of the width of "8", truncated to whole pixels, is trimmed as side margin.
            // Example: a width of 12.4 gives adjust 2, so text measured 50.0 wide gets w = 46 and
            // is drawn at x = -2.
            SizeF span = g.MeasureString("8", Font);
            float adjust = (int)(span.Width / 5);

            Image im = _picture.GetImage();
            float w = 0;
            float h = 0;

            // Text is sized by measuring it; an image is used at its own pixel size.
            if (im == null)
            {
                SizeF z = g.MeasureString(Text, Font);
                w = z.Width - adjust * 2.0f;
                h = z.Height;
            }
            else
            {
                w = im.Width;
                h = im.Height;
            }

            // Rounds to nearest, adds two pixels of width and keeps both sizes at least 1.
            // Example: w = 46.0 gives (int)46.5 + 2 = 48.
            _width = Math.Max(1, (int)(w + 0.5f) + 2);
            _height = Math.Max(1, (int)(h + 0.5f));

            // The previous bitmap is disposed before the new one is made, so only one is held; the
            // new one takes its resolution from g.
            if (_bm != null)
            {
                _bm.Dispose();
                _bm = null;
            }
            _bm = new Bitmap(_width, _height, g);
            Graphics gr = Graphics.FromImage(_bm);
            // SourceCopy makes the transparent fill overwrite every pixel, which under SourceOver
            // would change nothing. Blending is restored before the content is drawn.
            gr.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
            gr.FillRectangle(Brushes.Transparent, 0, 0, _bm.Width, _bm.Height);
            gr.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            // Single-bit text and no smoothing keep edges hard, with no antialiased pixels.
            gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            if (im == null)
            {
                // Shifting left by adjust trims the left margin, matching the two margins taken
                // off the measured width.
                gr.DrawString(Text, Font, GetBrush(), -adjust, 0);
            }
            else
            {
                gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
                Rectangle rc = new Rectangle(0, 0, im.Width, im.Height);
                // The destination rectangle equals the source size, so the image is copied
                // unscaled into the top-left corner.
                gr.DrawImage(im, rc, 0, 0, im.Width, im.Height, GraphicsUnit.Pixel);
            }

            gr.Dispose();

            // Cleared only after a full redraw; later property or image changes set it again.
            _buildFlag = false;

            return new Size(_width, _height);
        }

        /// <summary>
        /// One brush is created lazily and reused; its color is reset from _color on every call, so
        /// a changed Color takes effect without a new brush.
        /// </summary>
        internal Brush GetBrush()
        {
            if (_brush == null)
            {
                _brush = new SolidBrush(_color);
            }

            _brush.Color = _color;

            return _brush;
        }

        /// <summary>
        /// Flags a rebuild and refreshes the tree node label, which switches between the text and
        /// "Image" as the picture changes.
        /// </summary>
        private void OnImageChanged(object sender, EventArgs e)
        {
            _buildFlag = true;

            if (_treeNode != null)
            {
                _treeNode.Text = GetName();
            }
        }

        /// <summary>
        /// The getter reads the wrapper's index, so while the control is initializing it still
        /// returns the old index until SetImageIndex applies the stored one.
        /// </summary>
        [DefaultValue("[none]"), Editor(typeof(IconDropDownSegment), typeof(System.Drawing.Design.UITypeEditor)), DescriptionAttribute("The index to the image used to be displayed.")]
        public string ImageIndex
        {
            get { return _picture.Index; }
            set
            {
                _imageIndex = value;
                if (!_control.IsInitializing())
                    _picture.Index = value;
            }
        }

        /// <summary>
        /// Text also refreshes the tree node label, because the label is the text whenever no image
        /// is set.
        /// </summary>
        [DescriptionAttribute("The text displayed by this segment.")]
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                _buildFlag = true;
                StaticUpdate();
                if (_treeNode != null)
                {
                    _treeNode.Text = GetName();
                }
            }
        }

        [DefaultValue(typeof(Color), "Black"), Description("The Color of the Text.")]
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                _buildFlag = true;
                this.StaticUpdate();
            }
        }

        [Description("The Font of the Text.")]
        public Font Font
        {
            get { return _font; }
            set
            {
                _font = value;
                _buildFlag = true;
                StaticUpdate();
            }
        }

        [DefaultValue(0), Description("The height offset of the Text/Image.")]
        public int OffsetY
        {
            get { return _offsetY; }
            set
            {
                _offsetY = value;
                _buildFlag = true;
                StaticUpdate();
            }
        }

        [DefaultValue(0), Description("The width offset of the Text/Image.")]
        public int OffsetX
        {
            get { return _offsetX; }
            set
            {
                _offsetX = value;
                _buildFlag = true;
                StaticUpdate();
            }
        }

        internal Bitmap GetBitmap()
        {
            return _bm;
        }

        internal int GetWidth()
        {
            return _width;
        }
        internal int GetHeight()
        {
            return _height;
        }

        /// <summary>
        /// Each value is written together with its default; the font default is a new 8-point
        /// generic sans serif, the same as in Initialize.
        /// </summary>
        protected override void WriteXML(XMLPersist info)
        {
            info.AddValue("Text", _text);
            info.AddValue("OffsetY", _offsetY, 0);
            info.AddValue("OffsetX", _offsetX, 0);
            info.AddValue("Color", _color, Color.Black);
            info.AddValue("Font", _font, new Font(FontFamily.GenericSansSerif, 8));
            info.AddValue("Picture", _picture, "");

            base.WriteXML(info);
        }

        /// <summary>
        /// Text and font are read through locals; the rebuild flag is set last, so the next Build
        /// redraws with the loaded values.
        /// </summary>
        protected override void ReadXML(XMLPersist info)
        {
            string t = "";
            info.GetValue("Text", ref t, "");
            _text = t;

            info.GetValue("OffsetY", ref _offsetY, 0);
            info.GetValue("OffsetX", ref _offsetX, 0);
            info.GetValue("Color", ref _color, Color.Black);
            Font fnt = new Font(FontFamily.GenericSansSerif, 8);
            info.GetValue("Font", ref fnt, new Font(FontFamily.GenericSansSerif, 8));
            _font = fnt;

            _picture = (ImageWrapper)info.GetValue("Picture", _picture);

            base.ReadXML(info);

            _buildFlag = true;
        }

        /// <summary>
        /// Passes the stored index back through the ImageIndex setter, which reaches the picture
        /// only when the control is not initializing.
        /// </summary>
        internal void SetImageIndex()
        {
            ImageIndex = _imageIndex;
        }

        /// <summary>
        /// The name is "Image" whenever the picture holds an image, otherwise the text; the result
        /// is also stored in _name.
        /// </summary>
        protected override string GetName()
        {
            Image im = _picture.Image;
            if (im == null)
            {
                _name = _text;
            }
            else
            {
                _name = "Image";
            }

            return _name;
        }
        /// <summary>
        /// Renaming changes Text only for a text segment; when an image is set, the new name is
        /// ignored.
        /// </summary>
        protected override void PutName(string newName)
        {
            Image im = _picture.Image;
            if (im == null)
            {
                Text = newName;
                return;
            }
        }

        /// <summary>
        /// Releases the bitmap and font clone, and drops the font and picture references without
        /// disposing them.
        /// </summary>
        private void Segment_Disposed(object sender, EventArgs e)
        {
            if (_bm != null)
            {
                _bm.Dispose();
                _bm = null;
            }

            _font = null;

            if (_fontSave != null)
            {
                _fontSave.Dispose();
            }
            _fontSave = null;

            _picture = null;
        }

    }

    /// <summary>
    /// Designer drop-down editor for Segment.ImageIndex, listing "[none]" followed by the owning
    /// control's image names.
    /// </summary>
    public class IconDropDownSegment : UITypeEditor
    {
        private IWindowsFormsEditorService edSvc = null;
        private ImageCollection ic = null;

        /// <summary>
        /// Returns value unchanged when the context, instance, provider or editor service is
        /// missing. Otherwise it lists the names, preselects the current one and waits for the
        /// drop-down to close. It returns "[none]" for item 0 or no selection, else the chosen
        /// name.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if ((context != null) && (context.Instance != null) && (provider != null))
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    ListBoxEditorCtrl iconListBox = new ListBoxEditorCtrl();
                    iconListBox.edSvc = edSvc;
                    iconListBox.Items.Add("[none]");
                    ic = ((IUsesImages)(((IBaseObject)context.Instance).GetBaseControl())).Images;

                    foreach (IBaseObject o in ic)
                    {
                        iconListBox.Items.Add(((ImageObject)o).Name);
                    }

                    if (((Segment)context.Instance)._picture.Index == "[none]")
                    {
                        iconListBox.SelectedIndex = 0;
                    }
                    else
                    {
                        string scan = ((Segment)context.Instance)._picture.Index;
                        // Starts past "[none]" and counts forward until the matching name; a name
                        // not found selects "[none]".
                        int sel = 1;
                        // Example: with images A, B and C and current index B, sel is incremented
                        // once before the match, so item 2 (B) is selected.
                        foreach (ImageObject im in ic)
                        {
                            if (im.Name == scan)
                            {
                                break;
                            }
                            sel++;
                        }
                        iconListBox.SelectedIndex = sel < iconListBox.Items.Count ? sel : 0;
                    }

                    edSvc.DropDownControl(iconListBox);

                    if (iconListBox.SelectedIndex <= 0)
                    {
                        value = "[none]";
                    }
                    else
                    {
                        value = iconListBox.Items[iconListBox.SelectedIndex];
                    }
                    iconListBox.Dispose();
                }
            }
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Nothing is painted for a null instance or "[none]". Otherwise it draws a frame inset by
        /// one pixel and stretches the image looked up by name over the full bounds.
        /// </summary>
        public override void PaintValue(PaintValueEventArgs e)
        {
            if (e.Context.Instance == null)
                return;

            if ((string)e.Value == "[none]")
                return;


            ic = ((IUsesImages)(((IBaseObject)e.Context.Instance).GetBaseControl())).Images;

            Image im = (Image)ic[(string)e.Value];

            Rectangle r = e.Bounds;
            r.Inflate(-1, -1);

            Pen p = SystemPens.WindowFrame;
            e.Graphics.DrawRectangle(p, r);

            if (im != null)
            {
                e.Graphics.DrawImage(im, e.Bounds);
            }
        }
    }
}
