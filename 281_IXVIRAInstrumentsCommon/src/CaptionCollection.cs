/*
 * Holds the captions of one control; Add initializes each caption with the owning control, lists
 * it, registers it in the designer container when there is one and requests a static repaint.
 * OnPaint draws the captions in list order and restores the Graphics transform after each one so
 * one caption's translate, scale and rotate never leak into the next.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace IXVIRA.Instruments.Common
{
	public class CaptionCollection : BaseCollection
	{	
		internal CaptionCollection(Object basecontrol):base((IBaseControl)basecontrol)
		{
			_name  = "Captions";
			_rootChildName = "Caption";
		}

		[DescriptionAttribute("Creates a new Caption instance and adds it to the CaptionCollection.")]
		public Caption Create()
		{
			Caption c = new Caption();
			this.Add(c);
			return c;
		}
		
		[DescriptionAttribute("Gets an existing Caption object in the CaptionCollection.")]
		public Caption this[Object Index]
		{
			get
			{
				return (Caption)((IBaseCollection)this).Find(Index);
			}
		}

		[DescriptionAttribute("Adds an existing Caption object to the collection.")]
		public int Add(Caption caption)
		{
			((IBaseCollectionObject)caption).Initialize(_control, this);
			int i = _list.Add(caption);
			if(_control != null)
			{
				if(((System.Windows.Forms.Control)_control).Container != null)
				{
					((System.Windows.Forms.Control)_control).Container.Add(caption);
				}
				StaticUpdate();
			}
			return i;
		}

		protected override void OnPaint(Graphics g)
		{
			// Transform at entry, restored after each caption paints.
			Matrix m = g.Transform;
			
		
			foreach(IBaseObject c in _list)
			{  
				c.OnPaint(g);	
				g.Transform = m;
			}       

		}

		protected override IBaseObject CreateObject()
		{
			IBaseObject o = this.Create();
			return o;
		}

		protected override int Add(Object o)
		{
			return this.Add((Caption)o);
		}

		protected override bool CanPaste(object pasteobject)
		{
			if(pasteobject is Caption)
			{
				return true;
			}
			else return false; 
		}
	}
}
