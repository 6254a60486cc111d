/*
 * Holds either a local Image or the name of an entry in the owning control's image collection;
 * GetImage prefers the local image. Setting Index moves an Updated subscription from the old
 * ImageObject to the new one. Edits to the referenced image then refresh the control and re-raise
 * this wrapper's Updated. Setting either property raises Updated and calls the control's
 * StaticUpdate. Most IBaseObject members return fixed answers that keep the wrapper out of tree
 * reordering, insertion and copy/paste.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using System.ComponentModel;


using Microsoft.Win32;



namespace IXVIRA.Instruments.Common
{
	[ToolboxItem(false)]
	public class ImageWrapper : System.ComponentModel.Component, IBaseObject, IDisposable
	{
		/// <summary>
		/// GetImage and the Index setter cast this to IUsesImages without a null check. It must
		/// therefore be such a control before a name is set or resolved.
		/// </summary>
		internal IBaseControl		_control=null;
		/// <summary>
		/// "[none]" is the sentinel meaning that no collection entry is referenced.
		/// </summary>
		string						_index="[none]";
		System.Drawing.Image		_image=null;

		public ImageWrapper(IBaseControl control)
		{
			_control=control;
		}

		public void SetControl(IBaseControl control)
		{
			_control=control;
		}

		#region Events

		EventHandler	_updated=null;

		[Category("Action"),
		Description("Occurs every time the control's value changes.")]
		public event System.EventHandler Updated 
		{
			add 
			{
				_updated+=value;
			}
			remove 
			{
				_updated-=value;
			}
		}

		private void FireUpdate(System.EventArgs e)
		{
			if (_updated!=null)
				_updated(this, e);
		}
		#endregion

		/// <summary>
		/// Attached to the referenced ImageObject's Updated. It refreshes the control and forwards
		/// the notification with this wrapper as sender.
		/// </summary>
		private void OnUpdated(Object sender, System.EventArgs e)
		{
			if (_control!=null)
				_control.StaticUpdate();

			if (_updated!=null)
				_updated(this, e);
		}

		/// <summary>
		/// Returns true for a set name without checking that the name still resolves.
		/// </summary>
		internal bool HasImage()
		{
			if (_image!=null)
				return true;
			else if (_index=="[none]")
				return false;
			return true;
		}
		public System.Drawing.Image GetImage()
		{
			if (_image!=null)
			{
				return _image;
			}
			else if (_index=="[none]")
			{
				return null;
			}

			// Look in image list for index
			ImageCollection images=((IUsesImages)_control).Images;
			if (images!=null)
			{
				try
				{
					// Any exception from the indexer, such as for an unknown name, is treated as
					// not found.
					return (System.Drawing.Image)images[_index];
				}
				catch
				{
					// Not found, clear invalid index
					_index="[none]";
					return null;            
				}
			}
			return null;
		}

		#region Properties
			[NotifyParentProperty(true),
			DefaultValue(null),
			Description("A local image instead of referencing an image within an image list.")]
			public System.Drawing.Image Image
			{
				get
				{
					return _image;
				}
				set
				{
					if (_image!=value)
					{
						_image=value;
						FireUpdate(new System.EventArgs());
						if (_control!=null)
							_control.StaticUpdate();
					}
				}
			}
			/// <summary>
			/// The designer writes Image only when a local image exists and no name is chosen, so a
			/// wrapper with both set persists only Index.
			/// </summary>
			bool ShouldSerializeImage()
			{
				if (_image!=null && _index=="[none]")
					return true;
				return false;
			}

			[NotifyParentProperty(true),
			DescriptionAttribute("The index in the associated ImageList."),
			DefaultValue("[none]"),
			Editor(typeof(IconDropDown), typeof(System.Drawing.Design.UITypeEditor)),
			TypeConverter(typeof(IconDropDownConverter))]
			public string Index
			{
				get
				{
					return _index;
				}
				set
				{
					if (_index!=value)
					{
						// The order is detach, assign, attach. Switching from "a" to "b" removes
						// OnUpdated from image "a" and adds it to "b". A name that fails to
						// resolve resets to "[none]", and with no collection the name is stored
						// unchecked.
						ImageCollection images=((IUsesImages)_control).Images;
						if (images!=null)
						{
							try
							{
								if (_index!="[none]")
								{
									ImageObject io=(ImageObject)images[_index];
									// Removing a newly created delegate works because delegate
									// equality compares target and method.
									io.Updated-=new EventHandler(OnUpdated);
								}
							}
							catch {};
							_index=value;
							try
							{
								if (_index!="[none]")
								{
									ImageObject io=(ImageObject)images[_index];
									io.Updated+=new EventHandler(OnUpdated);
								}
							}
							catch
							{
								_index="[none]";
							}
						}
						else
						{
							_index=value;
						}

						FireUpdate(new System.EventArgs());
						if (_control!=null)
							_control.StaticUpdate();
					}
				}
			}

		#endregion

		#region IBaseObject
		void IBaseObject.SetControl(IBaseControl control)
		{
			_control=control;
		}


		IBaseControl IBaseObject.GetBaseControl()
		{
			return _control;
		}
		
		TreeNode  IBaseObject.GetTreeNode()
		{
			return null;
		}

		void IBaseObject.OnPaint(System.Drawing.Graphics g)
		{
		}
		
		void IBaseObject.WriteXML(XMLPersist info)
		{
			info.AddValue("Index", _index, "[none]");
			info.AddValue("Image", _image, null);
		}
		void IBaseObject.ReadXML(XMLPersist info)
		{
			// Restores both fields directly, without subscribing to the named ImageObject or
			// raising Updated.
			string	ind="[none]";
			info.GetValue("Index", ref ind, "[none]");
			_index=ind;

			System.Drawing.Image img=_image;
			info.GetValue("Image", ref img, null);
			_image=img;
		}
		// General Info
		string		IBaseObject.GetName()
		{
			return "ImageWrapper";
		}
		void		IBaseObject.PutName(string newName)
		{
		}
		// Copy/Paste
		bool		IBaseObject.CanCopy()
		{
			return false;
		}
		bool		IBaseObject.CanDelete()
		{
			return true;
		}
		bool		IBaseObject.TreeRemove()
		{
			return true;
		}
		bool IBaseObject.CanReorder()
		{
			return false;
		}
		bool IBaseObject.CanReorderUp()
		{
			return false;
		}
		bool IBaseObject.CanReorderDown()
		{
			return false;
		}
		bool IBaseObject.TreeReorderUp()
		{
			return true;
		}
		bool IBaseObject.TreeReorderDown()
		{
			return true;
		}
		bool		IBaseObject.CanPaste(object pasteobject)
		{
			return false;
		}
		bool		IBaseObject.TreePaste(object pasteobject)
		{
			return false;
		}
		// TreeEditor
		bool		IBaseObject.UsesInsert()
		{
			return false;
		}
		void		IBaseObject.TreeInsertNew()
		{
		}

		bool		IBaseObject.HasChildren()
		{
			return false;
		}

		void		IBaseObject.ConfigureTree(UIConfigDialog dlg, TreeNode treenode)
		{
		}
		void		IBaseObject.TreeGetFocus()
		{
		}
		void		IBaseObject.TreeLostFocus()
		{
		}
		#endregion

		#region IDisposable
		public void Dispose()
		{
			// Only the local image is disposed; a referenced collection entry is left untouched.
			if (_image!=null)
			{
				_image.Dispose();
				_image=null;
			}
		}
		#endregion
	}
}
