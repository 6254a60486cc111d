/*
 * A drop-down property editor that edits a numeric property with a FlashTrackBar. EditValue asks
 * the edited instance, which must implement IFlashTrackInfo, to configure a new bar for the
 * property, seeds the bar with the current value, shows it through the Windows Forms editor
 * service and casts the result back to the value's original type. While the drop-down is open,
 * ValueChanged writes each change straight onto the instance's property through reflection, so the
 * object updates live. The fields cont, trackBar and edSvc carry this shared state from EditValue
 * into ValueChanged.
 */
using System.ComponentModel;
using System.Drawing.Design;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System;
using System.Reflection;

namespace IXVIRA.Instruments.Common
{
	public class FlashTrackBarValueEditor : UITypeEditor
	{
		/// <summary>
		/// Context of the edit in progress; ValueChanged reads the instance and property name from
		/// it.
		/// </summary>
		protected ITypeDescriptorContext cont;
		private FlashTrackBar trackBar;

		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			// Without an IFlashTrackInfo instance or a provider, nothing is shown and the incoming
			// value is returned unchanged.
			if(context != null && context.Instance is IFlashTrackInfo && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if(edSvc != null)
				{
					trackBar = new FlashTrackBar();

					trackBar.objValue = value;
					// Set before the handler is attached, because ValueChanged dereferences cont.
					cont = context;
					((IFlashTrackInfo)context.Instance).Configure(context.PropertyDescriptor.Name, trackBar);

					trackBar.ValueChanged +=new EventHandler(this.ValueChanged);

					// Records the boxed type of value so the bar's result can be cast back to it.
					// For example, an int 5 sets flag 1, and after the drop-down closes the bar's
					// value is returned as an int. Types not listed leave flag 0, and value is
					// returned as it came in.
					int convFlag = 0;

					if(value is int)
					{
						trackBar.Value = (int)value;
						convFlag = 1;
					}
					else if(value is float)
					{
						trackBar.Value = (float)value;
						convFlag = 2;
					}
					else if(value is double)
					{
						trackBar.Value = (double)value;
						convFlag =3;
					}
					else if(value is byte)
					{
						trackBar.Value  = (byte)value;
						convFlag = 4;
					}
					else if(value is short)
					{
						trackBar.Value  = (short)value;
						convFlag = 5;
					}
					else if(value is long)
					{
						trackBar.Value = (long)value;
						convFlag = 6;
					}

					// Blocks until the drop-down closes; ValueChanged may run many times
					// meanwhile.
					edSvc.DropDownControl(trackBar);

					switch(convFlag)
					{
						case 1:
							value = (int)trackBar.Value;
							break;
						case 2:
							value = (float)trackBar.Value;
							break;
						case 3:
							value = (double)trackBar.Value;
							break;
						case 4:
							value = (byte)trackBar.Value;
							break;
						case 5:
							value = (short)trackBar.Value;
							break;
						case 6:
							value = (long)trackBar.Value;
							break;
						default:
							break;
					}
					// Detached before disposal so the disposed bar no longer calls back into this
					// editor.
					trackBar.ValueChanged -= new EventHandler(this.ValueChanged);
					trackBar.Dispose();
				}
			}

			return value;
		} // EditValue

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Any non-null instance gets the drop-down style; otherwise the base decides.
			if(context != null && context.Instance != null)
				return UITypeEditorEditStyle.DropDown;

			return base.GetEditStyle(context);
		}

		private void ValueChanged(object sender, EventArgs e)
			
		{
			
			// Looks the property up by name on the instance's runtime type, so it must be a public
			// instance property.
			PropertyInfo info = cont.Instance.GetType().GetProperty(cont.PropertyDescriptor.Name);

			// The property's current boxed type picks the cast, so the stored value keeps its
			// type.
			if(info.GetValue(cont.Instance,null) is int)
				info.SetValue(cont.Instance,(int)trackBar.Value,null);
			else if(info.GetValue(cont.Instance,null) is float)
				info.SetValue(cont.Instance,(float)trackBar.Value,null);
			else if(info.GetValue(cont.Instance,null) is double)
				info.SetValue(cont.Instance,(double)trackBar.Value,null);
			else if(info.GetValue(cont.Instance,null) is byte)
				info.SetValue(cont.Instance,(byte)trackBar.Value,null);

			// A null sender closes the drop-down.
			if(edSvc != null && sender == null)
			{
				edSvc.CloseDropDown();
			}
		}

		/// <summary>
		/// Editor service taken from the provider in EditValue; ValueChanged uses it to close the
		/// drop-down.
		/// </summary>
		private IWindowsFormsEditorService edSvc = null;
	} // FlashTrackBarValueEditor


} // IXVIRA.Instruments.Common
