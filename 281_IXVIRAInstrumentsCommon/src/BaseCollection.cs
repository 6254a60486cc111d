/*
 * Serves as the base for the object collections. It keeps the children in an ArrayList and exposes
 * them through IList, an enumerator, and lookup by name, index or reference. Subclasses supply
 * CreateObject, which the base uses to rebuild children when reading XML, pasting, or inserting
 * from the tree dialog. Children are saved as a Count followed by entries named from
 * _rootChildName and a 1-based index, and they are read back in the same order. Removing a child
 * detaches it from the control's container and the tree, disposes it, and asks for a static
 * redraw.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common
{
	public abstract class BaseCollection : BaseObject, IBaseCollection, IList, ICollection, IEnumerable
	{
		protected string _rootChildName;
		internal BaseCollection _collection = null;
		protected ArrayList _list = new ArrayList();
		internal object _parent = null;

		protected abstract IBaseObject CreateObject();

		#region Construction/Initialization

		protected BaseCollection(IBaseControl basecontrol, object parent)
		{
			// When the parent is itself a collection, it is also kept as _collection.
			if (parent is BaseCollection)
				_collection = (BaseCollection)parent;

			_parent = parent;
			_rootChildName = "Child";
			SetControl(basecontrol);
		}

		/// <summary>
		/// This constructor leaves _parent and _collection null.
		/// </summary>
		protected BaseCollection(IBaseControl basecontrol)
		{
			_rootChildName = "Child";
			SetControl(basecontrol);
		}

		public override void Dispose()
		{
			// Disposing the collection removes and disposes every child.
			RemoveAll();
		}

		protected override void SetControl(IBaseControl control)
		{
			_control = control;
			// Children that are already listed are rebound to the new control.
			foreach (IBaseObject o in _list)
			{
				o.SetControl(control);
			}
		}

		#endregion

		#region Serialization

		protected override void WriteXML(XMLPersist xml)
		{
			short count = (short)_list.Count;
			long index = 1;
			xml.AddValue("Count", (object)count);

			foreach (object o in _list)
			{
				// Example: with _rootChildName "Tick" and three children, the entries are Tick1,
				// Tick2 and Tick3 after a Count of 3 stored as a short.
				string name = string.Concat(_rootChildName, index);
				index++;
				xml.AddValue(name, o);
			}
		}

		protected override void ReadXML(XMLPersist info)
		{
			short count = 0;
			// Existing children are cleared first, so loading replaces the list rather than
			// appending to it.
			RemoveAll();
			info.GetValue("Count", ref count, (short)0);

			for (long index = 1; index <= count; index++)
			{
				string name = string.Concat(_rootChildName, index);
				// In the shown subclasses CreateObject calls Create, which already initializes and
				// lists the child, so GetValue only has to fill in its properties.
				IBaseObject o = CreateObject();
				info.GetValue(name, (object)o);
			}
		}

		#endregion

		#region Collection Methods

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new CollectionEnumerator(this);
		}

		public void RemoveAll()
		{
			// The loop always takes element 0, so it ends only if TreeRemove or Dispose takes that
			// child out of _list.
			while (_list.Count > 0)
			{
				IComponent component = (IComponent)_list[0];
				try
				{
					// Container errors are reported in a message box, and the child is still
					// removed from the tree and disposed.
					if (_control != null && ((Control)_control).Container != null)
						((Control)_control).Container.Remove(component);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.ToString());
				}

				((IBaseObject)_list[0]).TreeRemove();
				((IDisposable)component).Dispose();
			}
			StaticUpdate();
		}

		internal IBaseObject Find(object Index)
		{
			if (Index is string)
			{
				foreach (IBaseObject o in _list)
				{
					// Names are compared exactly; the first match wins, and if nothing matches an
					// ArgumentException is thrown.
					if (o.GetName() == (string)Index)
						return o;
				}
				throw new ArgumentException("This is not a valid Name!");
			}

			if (Index is int)
			{
				int i = (int)Index;
				// Indexes are zero-based; for example, with Count 3 only 0 to 2 are accepted.
				if (i >= 0 && i < _list.Count)
					return (BaseCollectionObject)_list[i];

				throw new ArgumentException("This Index value is out of range!");
			}

			if (Index is IBaseObject)
			{
				foreach (BaseCollectionObject o in _list)
				{
					// Children are matched by reference identity, not by Equals.
					if ((object)o == Index)
						return o;
				}
				throw new ArgumentException("This object is not contained in collection!");
			}

			// Null, long and any other type land here.
			throw new ArgumentException("Invalid argument type (try using int)");
		}

		public void Remove(object Index)
		{
			IBaseObject o = Find(Index);
			o.TreeRemove();
			RemoveObject(o);
		}

		internal void RemoveObject(IBaseObject baseobject)
		{
			// A missing control or container throws, and the exception is ignored, so disposal and
			// removal from the list still happen.
			try
			{
				((Control)_control).Container.Remove((IComponent)baseobject);
			}
			catch
			{
			}

			((BaseObject)baseobject).Dispose();
			_list.Remove(baseobject);
			StaticUpdate();
		}

		[Browsable(false)]
		public int Count
		{
			get {return _list.Count;}
		}

		[Browsable(false)]
		public bool IsSynchronized
		{
			get {return _list.IsSynchronized;}
		}

		[Browsable(false)]
		public object SyncRoot
		{
			get {return _list.SyncRoot;}
		}

		public void CopyTo(Array array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}

		[Browsable(false)]
		public bool IsFixedSize
		{
			get {return false;}
		}

		[Browsable(false)]
		public bool IsReadOnly
		{
			get {return false;}
		}

		public bool Contains(object o)
		{
			return _list.Contains(o);
		}

		public int IndexOf(object o)
		{
			return _list.IndexOf(o);
		}

		protected virtual int Add(object o)
		{
			return _list.Add(o);
		}

		#endregion

		#region Tree Support

		protected override bool UsesInsert()
		{
			return true;
		}

		protected override bool TreePaste(object pasteobject)
		{
			// The object is written to an XML string and read back into a new child from
			// CreateObject, so the paste adds a copy and never the same instance.
			XMLPersist xml = new XMLPersist(XMLMode.StringWrite, "");
			xml.AddValue("Object", pasteobject);
			xml.Close();

			string data = xml.DataString;
			xml = new XMLPersist(XMLMode.StringRead, data);

			IBaseObject o = CreateObject();
			xml.GetValue("Object", (object)o);

			// The new child appears in the tree only when a dialog is attached.
			if (_dialog != null)
				_dialog.AddObject(o, _treeNode);

			return true;
		}

		protected override void TreeInsertNew()
		{
			IBaseObject o = CreateObject();
			if (_dialog != null)
				_dialog.AddObject(o, _treeNode);
		}

		protected override void ConfigureTree(UIConfigDialog dlg, TreeNode treenode)
		{
			base.ConfigureTree(dlg, treenode);
			foreach (IBaseObject o in _list)
			{
				_dialog.AddObject(o, treenode);
			}
		}

		/// <summary>
		/// The collection node itself can be neither deleted nor reordered in the tree.
		/// </summary>
		protected override bool CanDelete()
		{
			return false;
		}

		protected override bool CanReorder()
		{
			return false;
		}

		#endregion

		#region IBaseCollection Members

		IBaseObject IBaseCollection.CreateObject()
		{
			return CreateObject();
		}

		void IBaseCollection.RemoveAll()
		{
			RemoveAll();
		}

		IBaseObject IBaseCollection.Find(object Index)
		{
			return Find(Index);
		}

		void IBaseCollection.Remove(object Index)
		{
			Remove(Index);
		}

		void IBaseCollection.RemoveObject(IBaseObject Object)
		{
			RemoveObject(Object);
		}

		#endregion

		#region IList Members

		object IList.this[int index]
		{
			// The indexer reads and writes _list directly, with no initialization or redraw.
			get {return _list[index];}
			set {_list[index] = value;}
		}

		int IList.Add(object o)
		{
			return Add(o);
		}

		void IList.Clear()
		{
			RemoveAll();
		}

		/// <summary>
		/// Insert and RemoveAt change _list only; unlike Add and Remove, they do no initialization,
		/// disposal or container work.
		/// </summary>
		void IList.Insert(int index, object o)
		{
			_list.Insert(index, o);
		}

		void IList.Remove(object o)
		{
			Remove(o);
		}

		void IList.RemoveAt(int index)
		{
			_list.RemoveAt(index);
		}

		#endregion

		private class CollectionEnumerator : IEnumerator
		{
			private BaseCollection baseclass;
			private int position = -1;

			public CollectionEnumerator(BaseCollection _baseclass)
			{
				baseclass = _baseclass;
			}

			public bool MoveNext()
			{
				// The bound is re-read on every call, so the enumerator follows the current Count
				// and does not detect other changes to the list.
				if (position < baseclass._list.Count - 1)
				{
					position++;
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
				// Position is boxed as an int into Find's index branch; reading Current before the
				// first MoveNext (position -1) throws ArgumentException.
				get {return baseclass.Find(position);}
			}
		}
	}
}
