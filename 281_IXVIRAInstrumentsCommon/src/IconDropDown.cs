/*
 * Supports picking and previewing images by name from a control's image collection in the property
 * grid. IconDropDown is the editor for ImageWrapper.Index. It fills a ListBoxEditorCtrl with
 * "[none]" followed by each ImageObject name from the owning control's Images, shows the list as a
 * drop-down, and returns the chosen name. Both UITypeEditors draw a framed thumbnail beside the
 * value: IconDropDownParent from an ImageWrapper, and IconDropDown by looking the name up in the
 * collection. The two converters only shape the displayed text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace IXVIRA.Instruments.Common
{
	public class ListBoxEditorCtrl:ListBox
	{
		/// <summary>
		/// Must be set before the list gets a left mouse release, because OnMouseUp calls
		/// CloseDropDown on it.
		/// </summary>
		public IWindowsFormsEditorService edSvc=null;

		public ListBoxEditorCtrl()
		{
			BorderStyle=System.Windows.Forms.BorderStyle.None;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			System.Windows.Forms.MouseButtons b=e.Button;
			switch(b)
			{
				case System.Windows.Forms.MouseButtons.Left : 
					// Closing on left release ends DropDownControl in EditValue, which then reads
					// SelectedIndex. Releases of other buttons leave the list open.
					edSvc.CloseDropDown();
					break;

				case System.Windows.Forms.MouseButtons.Right : 
					break;

				case System.Windows.Forms.MouseButtons.Middle : 
					break;

				case System.Windows.Forms.MouseButtons.None : 
					break;
			}
			base.OnMouseUp(e);
		}
	}

	public class IconDropDownConverter : TypeConverter 
	{

		public override object ConvertTo (ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value, Type destinationType) 
		{
			if (destinationType == typeof(string)) 
			{
				// For Index the value is already the name string, so it is shown unchanged.
				return value;
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

	public class ImageWrapperConvertor : ExpandableObjectConverter 
	{
		public override object ConvertTo (ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value, Type destinationType) 
		{
			if (destinationType == typeof(string)) 
			{
				return "(Image)";
			}
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}

	public class IconDropDownParent: UITypeEditor
	{
		private ImageCollection ic=null;

		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(PaintValueEventArgs e)
		{
			if (e.Context.Instance==null)
				return;
			
			// Casts the value to ImageWrapper; GetImage returns its local image or the named
			// collection entry.
			if (((ImageWrapper)e.Value).GetImage()!=null)
			{
			

				// The collection comes from the instance itself when it is an IBaseControl, and
				// otherwise from the control that owns the IBaseObject.
				if (e.Context.Instance is IBaseControl)
					ic=((IUsesImages)e.Context.Instance).Images;
				else
					ic=((IUsesImages)((IBaseObject)e.Context.Instance).GetBaseControl()).Images;
				
				ImageWrapper	iw=(ImageWrapper)e.Value;
				System.Drawing.Image	img=iw.GetImage();
				System.Drawing.Rectangle rect=e.Bounds;
				// The frame is drawn one pixel inside the bounds, and the image is then stretched
				// over the full bounds.
				rect.Inflate (-1, -1);
				Pen pen=System.Drawing.SystemPens.WindowFrame;
				e.Graphics.DrawRectangle(pen, rect);

				if (img!=null)
				{
					e.Graphics.DrawImage(img, e.Bounds);
				}
			}
		}
	}

	public class IconDropDown: UITypeEditor
	{
		private IWindowsFormsEditorService	edSvc=null; 
		private ImageCollection ic=null;

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if ((context!=null) && (context.Instance!=null) && provider!=null) 
			{
				edSvc=(IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc!=null) 
				{
					ListBoxEditorCtrl	lbx=new ListBoxEditorCtrl();

					lbx.edSvc=edSvc;
					// Item 0 is always "[none]", so image names start at index 1.
					lbx.Items.Add("[none]");
					ic=((IUsesImages)((IBaseObject)context.Instance).GetBaseControl()).Images;
					foreach(IBaseObject b in ic)
					{
						lbx.Items.Add(((ImageObject)b).Name);
					}
					edSvc.DropDownControl(lbx);

					// Index 0 ("[none]") and -1 (nothing selected, e.g. the drop-down was
					// dismissed) both yield "[none]". Choosing item 2 returns the second image's
					// name.
					if (lbx.SelectedIndex<=0)
						value="[none]";
					else
						value=lbx.Items[lbx.SelectedIndex];
					lbx.Dispose();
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

		public override void PaintValue(PaintValueEventArgs e)
		{
			if (e.Context.Instance==null)
				return;
			
			if ((string)e.Value!="[none]")
			{
			

				ic=((IUsesImages)((IBaseObject)e.Context.Instance).GetBaseControl()).Images;
				
				// Looks the name up with the collection's string indexer.
				System.Drawing.Image img=(System.Drawing.Image)ic[(string)e.Value];
				System.Drawing.Rectangle rect=e.Bounds;
				rect.Inflate (-1, -1);
				Pen pen=System.Drawing.SystemPens.WindowFrame;
				e.Graphics.DrawRectangle(pen, rect);
				if (img!=null)
				{
					e.Graphics.DrawImage(img, e.Bounds);
				}
			}
		}
	}
}
