/*
 * Defines the animation steps a Marquee plays over its prebuilt content bitmap, where one content
 * pixel is one cell. Marquee calls InitializeEffect to reset an effect's counters, then calls
 * RenderEffect once per paint until it returns true. Each call advances a step counter and, for
 * Erode and Stack, a substep counter, then draws one frame into the Marquee's already scaled
 * Graphics. The step count comes from the content size, the row count or Duration, depending on
 * the effect type. Marquee then moves on to the next Effect in its collection.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using IXVIRA.Instruments.Common;
using System.Collections;
using IXVIRA.Instruments.Common;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
namespace IXVIRA.Instruments.Marquee
{
    public enum EffectType
	{
	    ScrollLeft = 0,
	    ScrollRight = 1,
	    ScrollUp = 2,
	    ScrollDown = 3,
	    Erode = 4,
	    Stack = 5,
	    Sparkle = 6,
	    Pause = 7,
	    FadeIn = 8,
	    FadeOut = 9,
	    Strobe = 10,
	}
	
}	
	
namespace IXVIRA.Instruments.Marquee
{
    public class Effect : BaseCollectionObject, IDisposable
    {
        /// <summary>
        /// Inner frame limit per step; only Erode and Stack set it above zero, so every other type
        /// advances one step per call.
        /// </summary>
        private int _substeps;
        private int _steps;
        /// <summary>
        /// Starts true so the first RenderEffect initializes the counters even if InitializeEffect
        /// was never called; InitializeEffect clears it.
        /// </summary>
        private bool _updated = true;
        private int _step = 0;
        private int _substep = 0;

        internal Effect(IBaseControl basecontrol,
                        EffectCollection collection) 
        {
            Initialize(basecontrol,collection);
        }

        void IDisposable.Dispose() 
        {
        }
        
        /// <summary>
        /// Each value is written with its default, so an untouched ScrollLeft effect of 50 frames
        /// round-trips through ReadXML unchanged.
        /// </summary>
        protected override void WriteXML(XMLPersist info)
		{
		    info.AddValue("EffectType",_effectType,EffectType.ScrollLeft);
		    info.AddValue("Duration",_duration,50);
		    base.WriteXML(info);
		}

		protected override void ReadXML(XMLPersist info)
		{
		    _effectType = (EffectType)info.GetValue("EffectType",_effectType,EffectType.ScrollLeft);
		    info.GetValue("Duration",ref _duration,50);
		    base.ReadXML(info);
		}

		private int _duration = 50;
		
        [Description("The type of visual effect to render.")]
		[DefaultValue(EffectType.ScrollLeft)]
		public EffectType EffectType 
		{
			get { return _effectType; }
			set {
				_effectType = value;
				// The display name always follows the type, and PutName ignores renames, so
				// changing the type is the only way to rename an effect.
				Name = _effectType.ToString();
				
				if (_treeNode != null)
				    _treeNode.Text = Name;
			}
		}
		
        [Description("The number of frames to apply this effect.")]
		[DefaultValue(50)]
		public int Duration 
		{
			get { return _duration; }
			set { _duration = value; }
		}
		
		private EffectType _effectType = EffectType.ScrollLeft;


        /// <summary>
        /// Must run before the first frame of each pass; Marquee calls it whenever it switches
        /// effects, because the scroll step counts read the current content size.
        /// </summary>
        internal void InitializeEffect(Marquee m)
        {
            _step = 0;
            _updated = false;
            _substep = 0;
            _substeps = 0;
            
            switch (_effectType)
            {
                case EffectType.ScrollLeft :
                case EffectType.ScrollRight :
                    // One step per content pixel, so a full scroll moves the whole content once;
                    // for example, 100 columns of content take 100 frames.
                    _steps = m._contentWidth;
                    break;
                
                case EffectType.ScrollUp :
                case EffectType.ScrollDown :
                    _steps = m._contentHeight;
                    break;
                
                case EffectType.Erode :
                case EffectType.Stack :
                    // The step and substep limits both equal the row count; the per-row frame
                    // counts are driven by the checks inside the Erode and Stack cases.
                    _steps = m.Rows;
                    _substeps = m.Rows;
                    break;
                
                case EffectType.Sparkle :
                case EffectType.Pause :
                case EffectType.FadeIn :
                case EffectType.FadeOut :
                case EffectType.Strobe :
                    // Duration sets the frame count directly; a Duration of zero or less finishes
                    // on the first call without drawing.
                    _steps = _duration;
                    break;
               
            }
            
        }

        /// <summary>
        /// Returns true when the effect has finished and draws nothing on that call; otherwise it
        /// advances the counters and then draws, so the first drawn frame already uses step 1 for
        /// the single-counter types.
        /// </summary>
        internal bool RenderEffect(Marquee m, Graphics g) 
        {
            if (_updated)
            {
                InitializeEffect(m);
            }

            if (_step >= _steps) return true;

            // When the substep limit is zero (all types but Erode and Stack), this branch runs on
            // every call and increments _step.
            if (_substep >= _substeps) 
            {
                _substep = 0;
                _step++;
            }
            else
            {
                _substep ++;
            }
            
            switch(_effectType) 
            {
                case EffectType.ScrollLeft:
                {
                    // Content slides left one cell per step; the second copy trails by one content
                    // width to fill the gap, so with width 100 and step 30 the copies sit at -30
                    // and 70.
                    g.DrawImageUnscaled(m._content, -_step, 0);
	                if (m._wrapAround)
                        g.DrawImageUnscaled(m._content, -_step + m._contentWidth, 0);
	                break;
	            }
	            
	            case EffectType.ScrollRight:
	            {
                    g.DrawImageUnscaled(m._content, _step, 0);
	                if (m._wrapAround)
                        g.DrawImageUnscaled(m._content, _step - m._contentWidth, 0);
	                break;
	            }
	            
	            case EffectType.ScrollUp :
	            {
                    g.DrawImageUnscaled(m._content, 0, -_step);
	                if (m._wrapAround)
                        g.DrawImageUnscaled(m._content, 0, -_step + m._contentHeight);
	                break;
	            }
	            
	            case EffectType.ScrollDown :
	            {
                    g.DrawImageUnscaled(m._content, 0, _step);
	                if (m._wrapAround)
                        g.DrawImageUnscaled(m._content, 0, _step - m._contentHeight);
	                break;
	            }
	            
	            case EffectType.Erode :
	            {
                    g.DrawImageUnscaled(m._content, 0, 0);
                    Brush b = new SolidBrush(m._cellColor);
                    // Blanks every row from (rows - step) down to the bottom with the off-cell
                    // colour, removing the rows already eroded plus the one now falling.
                    g.FillRectangle(b, 0,  m._rows - (_step) + 0.5f,m._columns, m._rows);
                    b.Dispose();
                    RectangleF rs = new RectangleF(0, m._rows - (_step) + _substep + 0.5f , m._columns, 1);
                    RectangleF rd = new RectangleF(0, m._rows - (_step) + 0.5f, m._columns, 1);
                    // The first rectangle is the destination, so source row (rows - step) is
                    // redrawn substep rows lower, making it slide down out of view.
                    g.DrawImage(m._content, rs, rd, GraphicsUnit.Pixel);
	                // Each row falls for step frames before the next row up starts; with 16 rows
	                // and step 3, row 13 is drawn at rows 14, 15 and then 16 (off the grid), after
	                // which step becomes 4.
	                if (_substep >= _step)
	                {
	                    _step++;
	                    _substep = 0;
	                }
                    break;
	            }
	            
	            case EffectType.Stack :
	            {
                    g.DrawImageUnscaled(m._content, 0, 0);
                    Brush b = new SolidBrush(m._cellColor);
                    // Blanks from row step to the bottom, keeping only the rows already stacked at
                    // the top.
                    g.FillRectangle(b, 0, _step + 0.5f, m._columns, m._rows);
                    b.Dispose();
                    RectangleF rs = new RectangleF(0, m._rows - _substep + 0.5f, m._columns, 1);
                    RectangleF rd = new RectangleF(0, _step + 0.5f , m._columns, 1);
                    // Source row step is drawn at (rows - substep), so it rises from the bottom
                    // edge until it reaches its own slot.
                    g.DrawImage(m._content, rs, rd, GraphicsUnit.Pixel);
	                // The row settles once substep reaches (rows - step); with 16 rows, row 0
	                // takes 16 frames, row 1 takes 15, and so on.
	                if (_substep >= (m._rows-_step))
	                {
	                    _step++;
	                    _substep = 0;
	                }
                    break;
	            }
	            
	            case EffectType.Sparkle :
	            {
                    g.DrawImageUnscaled(m._content, 0, 0);
	                // Hides about half the cells under the off-cell colour, for example 16 × 40 /
	                // 2 = 320 picks, which may repeat; seeding with _step keeps each frame's
	                // pattern deterministic.
	                int sparks = m._rows * m._columns / 2;
	                Random rand = new Random(_step);
                    Brush P = new SolidBrush(m._cellColor);
	                for (int x = 0; x < sparks ; x++) 
	                {
	                    g.FillRectangle(P,0.5f + rand.Next(m._columns), 0.5f + rand.Next(m._rows), 1, 1);
	                }
                    P.Dispose();
					break;
	            }
	            
	            case EffectType.Pause :
	            {
                    g.DrawImageUnscaled(m._content, 0, 0);
					break;
	            }
	            
	            case EffectType.FadeOut :
	            {
	                // The off-cell overlay grows more opaque; with 50 steps, step 25 gives 127,
	                // and the last drawn frame (step equals steps) is fully opaque at 255.
	                int opacity = (255 * _step) / _steps;
	                Color c = Color.FromArgb(opacity, m._cellColor);
	                Brush b = new SolidBrush(c);
                    g.DrawImageUnscaled(m._content, 0, 0);
                    g.FillRectangle(b, 0, 0, m._columns, m._rows);
                    b.Dispose();
					break;
	            }
	            
	            case EffectType.FadeIn :
	            {
	                // The reverse of FadeOut: with 50 steps, step 1 gives 250 and the final frame
	                // gives 0, fully revealing the content.
	                int opacity = 255 - ((255 * _step) / _steps);
	                Color c = Color.FromArgb(opacity, m._cellColor);
	                Brush b = new SolidBrush(c);
                    g.DrawImageUnscaled(m._content, 0, 0);
                    g.FillRectangle(b, 0, 0, m._columns, m._rows);
                    b.Dispose();
					break;
	            }
	            
	            case EffectType.Strobe :
	            {
					// Content is drawn only on odd steps; even steps leave the off-cell fill
					// Marquee painted, so the text flashes on and off.
					if (_step % 2 != 0)
					{
                        g.DrawImageUnscaled(m._content, 0, 0);
	                }
					break;
	            }
            }
            return false;

        }
        
        protected override string GetName() 
        {
            _name = _effectType.ToString();
            return _name;
        }
        
        /// <summary>
        /// Left empty on purpose, since GetName rebuilds the name from the effect type every time.
        /// </summary>
        protected override void PutName(string newName) 
        {
           // not required as we rename it via the _effecttype changes
        }
        
    }
}
