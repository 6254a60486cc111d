/*
 * Keeps a named list of ImageObject entries for a configuration tree, with unique naming, lookup
 * and XML persistence. ImageCollection owns the ArrayList _list. The nested ImageCX exposes the
 * same list as an IList, and CollectionEnumerator walks it through Find. Each ImageObject holds a
 * back-reference to its collection: renames go through the collection's GetUniqueName, and moving
 * an item swaps it with a neighbour in the shared list and then rebuilds the collection's tree
 * nodes. Changes are reported to listeners through the Dirty event, which is raised by SetDirty,
 * StaticUpdate and DynamicUpdate.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace IXVIRA.Instruments.Common
{
	/// <summary>
	/// Summary description for ImageCollection.
	/// </summary>
	[ToolboxItem(false)]
	[Serializable]
	public class ImageCollection : Component, IBaseControl, IBaseObject, IEnumerable, IBaseCollection
	{
		#region Variables
		/// <summary>
		/// Returned by IBaseObject.GetName; the constructor sets it to "Images".
		/// </summary>
		internal string _name;
		/// <summary>
		/// Stored by ConfigureTree; TreeInsertNew uses it to add nodes.
		/// </summary>
		protected UIConfigDialog _dialog;
		protected TreeNode _treeNode;
		/// <summary>
		/// Raised by SetDirty with a null EventArgs, whatever flag is passed.
		/// </summary>
		private event EventHandler Dirty;
		#endregion Variables

		private ImageCX _images = null;

		/// <summary>
		/// Backing store shared with ImageCX, the enumerator and ImageObject's reorder code.
		/// </summary>
		internal ArrayList _list = new ArrayList();
		/// <summary>
		/// Prefix of the per-item XML keys, giving "Images1", "Images2" and so on.
		/// </summary>
		internal string _rootChildName = "";

		public ImageCollection()
		{
			_name = "Images";
			_rootChildName = "Images";

			// ImageCX keeps a reference to _list, which the field initializer has already created.
			_images = new ImageCX(this);
		}

		void IBaseObject.OnPaint(Graphics g)
		{
		}

		/// <summary>
		/// Names the new entry after the file name, extension included, made unique. Loading
		/// happens in the Bitmap constructor.
		/// </summary>
		public ImageObject AddImage(string filename)
		{
			Bitmap newimage = new Bitmap(filename);
			FileInfo fileinfo = new FileInfo(filename);

			if(newimage != null)
			{
				ImageObject obj = new ImageObject(this);

				obj.Image = newimage;

				// The Name setter passes this through RenameImage again. The item is not yet in
				// the list, so the already unique name stays.
				obj.Name = GetUniqueName(fileinfo.Name);
			
				// Added only after naming, so its own name cannot collide during the uniqueness
				// check.
				_list.Add(obj);

				return obj;
			}

			return null;
		}

		internal ImageObject AddImage()
		{
			ImageObject obj = new ImageObject(this);

			obj.Image = null;

			// Starts from the default "Image" and makes it unique.
			obj.Name = GetUniqueName(obj.Name);
			
			_list.Add(obj);

			return obj;
		}

		/// <summary>
		/// Linear search with an ordinal string comparison.
		/// </summary>
		private bool NameFound(string name)
		{
			bool found = false;

			foreach(ImageObject o in _list)
			{
				if(o.Name == name)
				{
					found = true;
					break;
				}
			}

			return found;
		}

		/// <summary>
		/// A free name is returned unchanged. Otherwise trailing digits are stripped and a counter
		/// from 1 is appended. Example: with "Image" and "Image1" taken, requesting "Image1" strips
		/// to "Image", finds "Image1" taken and returns "Image2". Only trailing digits are
		/// stripped, so a taken "pic3.png" becomes "pic3.png1".
		/// </summary>
		internal string GetUniqueName(string requestedName)
		{
			if(NameFound(requestedName) == false)
			{
				return requestedName;
			}

			string numbers = "0123456789";

			string basename = requestedName;

			// strip off the numbers from the end
			basename = basename.TrimEnd(numbers.ToCharArray());

			string newname;

			int i = 1;

			do
			{
				newname = basename + i;
				++i;

			}while(NameFound(newname));

			return newname;
		}

		/// <summary>
		/// img itself is in the list, so renaming it to its current name gives a suffixed name; for
		/// example, "Image" becomes "Image1".
		/// </summary>
		internal void RenameImage(ImageObject img, string newname)
		{
			img._name = GetUniqueName(newname);
		}

		#region IBaseCollection Members

		/// <summary>
		/// Create opens a file dialog and returns null if the user cancels.
		/// </summary>
		IBaseObject IBaseCollection.CreateObject()
		{
			return Create();
		}

		/// <summary>
		/// Accepts a name, a zero-based index or an object reference. Each path either returns an
		/// item from the list or throws ArgumentException, so callers never get null.
		/// </summary>
		IBaseObject IBaseCollection.Find(object Index)
		{
			if(Index is string)
			{
				string name = (string)Index;

				foreach(IBaseObject o in _list)
				{
					if(o.GetName() == name)
					{
						return o;
					}
				}

				throw new ArgumentException("This is not a valid Name!");

			}
			else if(Index is int)
			{
				int i = (int)Index;

				if( i >= 0 && i < _list.Count)
				{
					return (IBaseObject)_list[i];
				}

				throw new ArgumentException("This Index value is out of range!");

			}
			else if(Index is IBaseObject)
			{
				foreach(IBaseObject o in _list)
				{
					// Reference comparison, not name comparison.
					if(o == Index)
					{
						return o;
					}
				}

				throw new ArgumentException("This object is not contained in collection!");
			}

			throw new ArgumentException("Invalid argument type (try using int)");
		}

		#endregion

		#region IBaseCX

		bool IBaseControl.IsInitializing()
		{
			return false;
		}

		void IBaseControl.AddDirtyHandler(EventHandler handler)
		{
			Dirty += handler;
		}

		void IBaseControl.RemoveDirtyHandler(EventHandler handler)
		{
			Dirty -= handler;
		}

		/// <summary>
		/// The flag is ignored.
		/// </summary>
		void IBaseControl.SetDirty(bool flag)
		{
			if(Dirty != null)
			{
				Dirty(this, null);
			}
		}

		void IBaseControl.DynamicUpdate()
		{
			((IBaseControl)this).SetDirty(true);
		}

		void IBaseControl.StaticUpdate()
		{
			((IBaseControl)this).SetDirty(true);
		}

		///<summary>
		/// Returns a background if the IBaseControl object has one, otherwise it returns null.
		///</summary>
		Background IBaseControl.GetBackground()
		{
			return null;
		}

		void IBaseControl.ConfigureDialog(UIConfigDialog dlg)
		{
		}

		#endregion

		#region IBaseObject Interface

		void IBaseObject.SetControl(IBaseControl control)
		{
		}

		IBaseControl IBaseObject.GetBaseControl()
		{
			return this;
		}

		TreeNode IBaseObject.GetTreeNode()
		{
			return _treeNode;
		}

		string IBaseObject.GetName()
		{
			return _name;
		}

		void IBaseObject.PutName(string newName)
		{
			_name = newName;
		}

		bool IBaseObject.CanCopy()
		{
			return false;
		}

		bool IBaseObject.CanDelete()
		{
			return false;
		}

		bool IBaseObject.TreeRemove()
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

		bool IBaseObject.CanPaste(object pasteobject)
		{
			if(pasteobject is Image)
				return true;

			return false;
		}

		bool IBaseObject.TreePaste(object pasteobject)
		{
			return true;
		}

		bool IBaseObject.UsesInsert()
		{
			return true;
		}

		/// <summary>
		/// Adds a tree node only if the dialog is known and a file was picked; the dirty
		/// notification is raised either way.
		/// </summary>
		void IBaseObject.TreeInsertNew()
		{
			IBaseObject o = ((IBaseCollection)this).CreateObject();

			if(_dialog != null && o != null)
				_dialog.AddObject(o,_treeNode);

			((IBaseControl)this).StaticUpdate();
		}

		bool IBaseObject.HasChildren()
		{
			return false;
		}

		/// <summary>
		/// Adds one child node per image in list order. ImageObject's reorder methods clear the
		/// nodes and call this again to rebuild them.
		/// </summary>
		void IBaseObject.ConfigureTree(UIConfigDialog dlg, TreeNode treenode)
		{
			_dialog = dlg;
			_treeNode = treenode;

			long i = 1;

			foreach(ImageObject o in _list)
			{
				_dialog.AddObject(o,treenode);
				i++;
			}
		}

		void IBaseObject.TreeGetFocus()
		{
		}

		void IBaseObject.TreeLostFocus()
		{
		}

		void IBaseObject.WriteXML(XMLPersist xml)
		{
		}

		void IBaseObject.ReadXML(XMLPersist info)
		{
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new CollectionEnumerator(this);
		}
		#endregion
		#region Image Collection Class
		///<summary>
		/// Collection of Images That the Plot is using
		/// Added here so it would appear in the Outline
		///</summary>
		public class ImageCX : IList
		{
			/// <summary>
			/// The same ArrayList as the owner's _list, so edits through either are seen by both.
			/// </summary>
			IList _list;
			ImageCollection _cx;

			public ImageCX(ImageCollection cx)
			{
				_cx = cx;
				_list = cx._list;
			}

			#region ICollection Interface

			public int Count
			{
				get
				{
					return _list.Count;
				}
			}

			public bool IsSynchronized
			{
				get
				{
					return _list.IsSynchronized;
				}
			}

			public object SyncRoot
			{
				get
				{
					return _list.SyncRoot;
				}
			}

			public void CopyTo(Array array, int arrayIndex)
			{
				_list.CopyTo(array,arrayIndex);
			}

			public IEnumerator GetEnumerator()
			{
				return _list.GetEnumerator();
			}

			#endregion

			#region IList Interface

			public bool IsFixedSize
			{
				get
				{
					return _list.IsFixedSize;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			object IList.this[int index]
			{
				get
				{
					return this[index];
				}
				set
				{
					this[index] = (ImageObject)value;
				}

			}

			/// <summary>
			/// A bad index yields null on get, and a failed set is silently ignored. The setter
			/// does not bind the item to the collection.
			/// </summary>
			public ImageObject this[int index]
			{
				get
				{
					try
					{
						return (ImageObject)_list[index];
					}
					catch(Exception)
					{
						return null;
					}
				}
				set
				{
					try
					{
						_list[index] = value;
					}
					catch(Exception)
					{
					}
				}
			}

			int IList.Add(object o)
			{
				return Add((ImageObject)o);
			}

			void IList.Clear()
			{
				_list.Clear();
			}

			public bool Contains(object o)
			{
				return _list.Contains(o);
			}

			public int IndexOf(object o)
			{
				return _list.IndexOf(o);
			}

			void IList.Insert(int index, object o)
			{
				Insert(index,(ImageObject)o);
			}

			void IList.Remove(object o)
			{
				Remove((ImageObject)o);
			}

			void IList.RemoveAt(int index)
			{
				RemoveAt(index);
			}

			/// <summary>
			/// Binds the item to this collection, makes its name unique and appends it. The return
			/// value is the index it gets; with 3 items that is 3.
			/// </summary>
			public int Add(ImageObject ob)
			{
				ob.Initialize(_cx);

				ob.Name = _cx.GetUniqueName(ob.Name);

				int retval = _list.Count;

				Insert(_list.Count,ob);
				return retval;
			}

			public void Remove(ImageObject ob)
			{
				RemoveAt(IndexOf(ob));
			}

			public void RemoveAt(int index)
			{
				_list.RemoveAt(index);
			}

			/// <summary>
			/// Binds the item but does not check its name.
			/// </summary>
			public void Insert(int index, ImageObject ob)
			{
				ob.Initialize(_cx);
				_list.Insert(index,ob);
			}

			public void Clear()
			{
				_list.Clear();
			}


			#endregion
		}
		#endregion ImagesCX
		#region CollectionEnumerator
		private class CollectionEnumerator : IEnumerator
		{
			private ImageCollection baseclass;
			private int position = -1;

			public CollectionEnumerator(ImageCollection _baseclass)
			{
				baseclass = _baseclass;
			}

			/// <summary>
			/// Reads the live count on every call. Starting at -1 with 2 items, it moves to 0, then
			/// 1, then returns false.
			/// </summary>
			public bool MoveNext()
			{
				if (position < baseclass._list.Count - 1)
				{
					position += 1;
					return true;
				}
				return false;
			}

			public void Reset()
			{
				position = -1;
			}

			public object Current
			{
				get
				{
					// Fetches through Find with an int index; before MoveNext, position is -1 and
					// Find throws.
					return ((IBaseCollection)baseclass).Find(position);
				}
			}
		}
		#endregion CollectionEnumerator
		#region Properties

		///<summary>
		///The number of objects currently in the collection.
		///</summary>
		[Description("The number of objects currently in the collection.")]
		public int Count
		{
			get
			{
				return _list.Count;
			}
		}

		///<summary>
		///Gets an existing ImageObject object in the CaptionCollection.
		///</summary>
		[Description("Gets an existing ImageObject object in the CaptionCollection.")]
		public ImageObject this[object Index]
		{
			get
			{
				return (ImageObject)((IBaseCollection)this).Find(Index);
			}
		}

		///<summary>
		/// Defines the Internal Data for the Image Object In the XMLDataRepresentation
		///</summary>
		[BrowsableAttribute(false),LocalizableAttribute(true)]
		[TypeConverter(typeof(XMLDataConverter))]
		public XMLDataType DataStream
		{
			get
			{
				// Serializes the collection to a string through IBaseControl.WriteXML.
				XMLPersist xml = new XMLPersist(XMLMode.StringWrite,"");
				((IBaseControl)this).WriteXML(xml);
				xml.Close();

				XMLDataType repType = new XMLDataType(xml.DataString);

				return repType;
			}
			set
			{
				// ReadXML first clears the list, so the assigned data replaces every current item.
				XMLPersist xml = new XMLPersist(XMLMode.StringRead,(value as XMLDataType).XMLData);

				((IBaseControl)this).ReadXML(xml);
			}
		}

		///<summary>
		///Gets the Collection of image objects.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Collections")]
		[Description("Gets the Collection of image objects.")]
		public ImageCX Images
		{
			get
			{
				return _images;
			}
		}

		#endregion

		#region Methods

		///<summary>
		/// Creates a ImageObject object in the CaptionCollection
		///</summary>
		public ImageObject Create()
		{
			// Disposes the dialog on both paths; on OK the chosen file goes to AddImage.
			OpenFileDialog fd = new OpenFileDialog();

			fd.CheckFileExists = true;
			fd.Multiselect = false;
			fd.InitialDirectory = "c:\\" ;
			fd.Filter = "All files (*.*)|*.*"  ;
			fd.FilterIndex = 1;
			fd.RestoreDirectory = true;
			
			if(fd.ShowDialog() == DialogResult.OK)
			{
				string filename = fd.FileName;
				fd.Dispose();
				return AddImage(filename);
			}

			fd.Dispose();
			return null;
		}

		///<summary>
		/// Removes all objects from the CaptionCollection
		///</summary>
		public void RemoveAll()
		{
			_list.Clear();
		}

		///<summary>
		/// Removes a object that matches index from the CaptionCollection
		///</summary>
		///<param name="Index">Can be a type integer (makes you reference it by order/index)
		/// Type String (uses name) or IBaseCollection(references the object directly</param>
		public void Remove(object Index)
		{
			// Names and indices are resolved through Find, which throws if nothing matches. Other
			// objects are removed by reference, and a missing one is ignored by ArrayList.Remove.
			if(Index is int || Index is string)
				Index = ((IBaseCollection)this).Find(Index);
			_list.Remove(Index);
		}

		void IBaseCollection.RemoveObject(IBaseObject Object)
		{
			_list.Remove(Object);
		}

		#endregion

		#region Serialization

		void IBaseControl.WriteXML(XMLPersist xml)
		{
			// The count comes first, then each item under a 1-based key matching the keys ReadXML
			// expects.
			xml.AddValue("Count",Count);

			long i = 1;

			foreach (object o in _list)
			{
				string rootName2 = _rootChildName + i;
				++i;

				xml.AddValue(rootName2,o);
			}
		}

		void IBaseControl.ReadXML(XMLPersist info)
		{
			short NumberOfImages = 0;
			long i = 1;
			
			RemoveAll();

			// Get the number of images
			info.GetValue("Count",ref NumberOfImages,(short)0);

			// Read in each one
			for (i = 1; i <= NumberOfImages; i++)
			{
				string rootName2 = _rootChildName + i;

				// Each item is created bound to this collection and passed to info.GetValue under
				// its key. It is added without a uniqueness check.
				IBaseObject impObject = new ImageObject(this);
				info.GetValue(rootName2,impObject);

				_list.Add(impObject);
			}
		}

		#endregion
	}

	#region ImageObject

	public class ImageObject : IBaseObject
	{
		private ImageCollection _collection;
		private IBaseControl _control;
		private UIConfigDialog _dialog;
		private TreeNode _treeNode;
		/// <summary>
		/// Default name, made unique when the item is added through the collection.
		/// </summary>
		internal string _name = "Image";

		private System.Drawing.Image _image = null;

		public event System.EventHandler Updated = null;

		///<summary>
		///</summary>
		public ImageObject()
		{		
		}

		public ImageObject(ImageCollection collection)
		{		
			Initialize(collection);
		}

		/// <summary>
		/// Ties the control to the collection and clears the tree node; ConfigureTree assigns a new
		/// node later.
		/// </summary>
		internal void Initialize(ImageCollection collection)
		{
			_collection = collection;
			_control = collection as IBaseControl;
			_treeNode = null;
		}


		/// <summary>
		/// Converting a null ImageObject throws NullReferenceException, since io is dereferenced.
		/// </summary>
		public static implicit operator Image(ImageObject io)
		{
			return io.Image;
		}

		private void FireUpdated()
		{
			if(Updated != null)
				Updated(this,new System.EventArgs());
		}

		public Image Image
		{
			get
			{
				return _image;
			}
			set
			{
				_image = value;
				FireUpdated();
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}

			// Inside a collection the name is made unique first. The tree node text and Updated
			// listeners then see the final name.
			set
			{
				if(_collection != null)
				{
					_collection.RenameImage(this,value);
				}
				else
				{
					_name = value;
				}

				if(_treeNode != null)
				{
					_treeNode.Text = _name;
				}

				FireUpdated();
			}
		}
		
		protected virtual string GetName()
		{
			return _name;
		}

		protected virtual void PutName(string newName)
		{
			Name = newName;
		}

		#region IBaseObject Interface

		TreeNode IBaseObject.GetTreeNode()
		{
			return _treeNode;
		}

		void IBaseObject.SetControl(IBaseControl control)
		{
			_control = control;
		}

		IBaseControl IBaseObject.GetBaseControl()
		{
			return _control;
		}

		void IBaseObject.OnPaint(Graphics g)
		{
		}

		void IBaseObject.WriteXML(XMLPersist info)
		{
			info.AddValue("Name",_name);
			info.AddValue("Image",_image,null);
		}

		/// <summary>
		/// Sets _name directly, bypassing uniqueness and the Updated event.
		/// </summary>
		void IBaseObject.ReadXML(XMLPersist info)
		{
			string n = "";
			info.GetValue("Name",ref n,"");
			_name = n;
			info.GetValue("Image", ref _image, (System.Drawing.Image)null);
		}

		string IBaseObject.GetName()
		{
			return GetName();
		}

		void IBaseObject.PutName(string cname)
		{
			PutName(cname);
		}

		bool IBaseObject.CanCopy()
		{
			return false;
		}

		bool IBaseObject.CanDelete()
		{
			return true;
		}

		/// <summary>
		/// Removes this item from the collection's list and marks the control dirty; _control comes
		/// from Initialize or SetControl.
		/// </summary>
		bool IBaseObject.TreeRemove()
		{
			((IBaseCollection)_collection).RemoveObject(this);
			_control.StaticUpdate();
			return true;
		}

		bool IBaseObject.CanReorder()
		{
			return true;
		}

		bool IBaseObject.CanReorderUp()
		{
			// Checks whether this item is first, so TreeReorderUp never swaps at index 0.
			if(this == _collection._list[0])
			{
				return false;
			}
			return true;
		}

		bool IBaseObject.CanReorderDown()
		{
			if(this == _collection._list[_collection._list.Count-1])
			{
				return false;
			}
			return true;
		}

		bool IBaseObject.TreeReorderUp()
		{
			for(int i = 0; i < _collection._list.Count; ++i)
			{
				if(_collection._list[i] == this)
				{
					// Swaps this item with its predecessor. For example, [A,B,C] with B at 1
					// becomes [B,A,C] after Reverse(0,2).
					_collection._list.Reverse(i-1,2);

					// This is Horrible, Should only be telling it to reorder local stuff.
					
					((IBaseObject)_collection).GetTreeNode().Nodes.Clear();
					((IBaseObject)_collection).ConfigureTree(_dialog,((IBaseObject)_collection).GetTreeNode());

					// Selects this item's stored node in the rebuilt tree.
					this._treeNode.TreeView.SelectedNode = _treeNode;

					_control.StaticUpdate();
					return true;
				}
			}

			return true;
		}

		bool IBaseObject.TreeReorderDown()
		{
			for(int i = 0; i < _collection._list.Count; ++i)
			{
				if(_collection._list[i] == this)
				{
					// Swaps this item with its successor; [A,B,C] with B at 1 becomes [A,C,B].
					_collection._list.Reverse(i,2);

					// This is Horrible, Should only be telling it to reorder local stuff.
					
					((IBaseObject)_collection).GetTreeNode().Nodes.Clear();
					((IBaseObject)_collection).ConfigureTree(_dialog,((IBaseObject)_collection).GetTreeNode());

					this._treeNode.TreeView.SelectedNode = _treeNode;
					
					_control.StaticUpdate();
					return true;
				}
			}

			return true;
		}

		bool IBaseObject.CanPaste(object pasteobject)
		{
			return false;
		}

		bool IBaseObject.TreePaste(object pasteobject)
		{
			return false;
		}

		bool IBaseObject.UsesInsert()
		{
			return false;
		}

		void IBaseObject.TreeInsertNew()
		{
		}

		bool IBaseObject.HasChildren()
		{
			return false;
		}
		
		/// <summary>
		/// Stores the dialog and node; the Name setter updates this node's text, and the reorder
		/// methods use both.
		/// </summary>
		void IBaseObject.ConfigureTree(UIConfigDialog dlg, TreeNode treenode)
		{
			_dialog = dlg;
			_treeNode = treenode;
		}

		void IBaseObject.TreeGetFocus()
		{
		}

		void IBaseObject.TreeLostFocus()
		{
		}
		#endregion
	}
	#endregion
}
