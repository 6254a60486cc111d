using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;

namespace IXVIRA.Instruments.Common
{
	/// <summary>
	/// Essentially everything inherits from this object
	/// The object needs to be disposable as the names will be allocated with different names 
	/// The way the the objects are allocated and drawn effectively is through refernces
	/// It also allocates names using the site objects
	/// </summary>
	[ToolboxItem(false)]
	public abstract class BaseObject : IBaseObject, IDisposable
	{
		#region Variable Decalartions
		private ISite _site = null;  					// Holds a reference to a site in the GUI designer
		protected string _name;				   // holder for the name of the object
		protected IBaseControl _control;  			// the base control for the objects  
		protected UIConfigDialog _dialog; 			// configuration dialog (only applies to main objects not objects in the object list
		protected TreeNode _treeNode;               // reference to the tree node 
		/// <summary>
		///  An event that clients can use to be notified when
		///  the object is disposed.
		/// </summary>
		public event EventHandler Disposed;
		#endregion		


		#region Constructors
		/// <summary>
		/// construtor  
		/// </summary>
		internal BaseObject()
		{
			_control = null;
			_treeNode = null;
			_name = "";
		}


		/// <summary>
		/// construtor  
		/// </summary>
		/// <param name="basecontrol"></param>
		internal BaseObject(IBaseControl basecontrol)
		{
			_control = basecontrol;
			_treeNode = null;
			_name = "";
		}
		#endregion


		#region Disposeable framework
		/// <summary>
		/// Raises the Disposed event
		/// </summary>
		public virtual void Dispose()
		{
			// Handlers are raised with this object as sender; nothing is released here, so
			// subclasses that own resources must override and still call the base.
			if(Disposed!=null)
				Disposed(this,EventArgs.Empty);
		}

		/// <summary>
		/// A reference to the site of the object
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)]
		public virtual ISite Site
		{
			get {return (_site);}
			set {_site = value;}
		}
		#endregion


		#region Putting and Getting properties

		/// <summary>
		/// Remembers and stores the base control
		/// </summary>
		/// <param name="control">The base control attached to the object</param>
		protected virtual void SetControl(IBaseControl control)
		{
			_control = control;
		}

		/// <summary>
		/// The the tree node references (needed for the GUI front end to
		/// remember which node holds the class object).
		/// </summary>
		/// <returns></returns>
		TreeNode IBaseObject.GetTreeNode()
		{
			return _treeNode;
		}

		/// <summary>
		/// Gets the name of the control (if a site object available
		/// the information is always syncrhonized with the site object
		/// </summary>
		/// <returns></returns>
		protected virtual string GetName()
		{
			// When a site is attached, its name wins and overwrites the cached field, so a name
			// set while unsited is replaced once a site is assigned.
			if(_site!=null)
				_name = _site.Name;
			return  _name;
		}

		/// <summary>
		/// Puts the name in the object.
		///   Always save the name within the sites object
		///   Mark the control as dirty as the name has been changed
		/// </summary>
		/// <param name="newName">new Name of the object</param>
		protected virtual void PutName(string newName)
		{
			if(_site!=null)
			{
				_site.Name = newName;
				// The name is read back from the site rather than taken from newName, so whatever
				// the site ends up holding is what gets cached and shown.
				_name = _site.Name;
			}
			else
			{
				_name = newName;
			}
			// Renaming always marks the control dirty, even when the new name equals the old one.
			if(_control!=null)
				_control.SetDirty(true);
			// Keeps the tree label in step with the stored name; objects not yet configured into a
			// tree have no node and skip this.
			if(_treeNode!=null)
				_treeNode.Text = _name;   
		}

		#endregion

		#region Tree Actions

		///<summary>
		/// Can an object be copied (put in the can)
		///</summary>
		///<returns></returns>
		protected virtual bool CanCopy()       
		{
			// The tree actions below all default to refusing; collection members override them to
			// opt in.
			return false;
		}


		///<summary>
		/// Can an object be deleted ?
		///</summary>
		///<returns></returns>
		protected virtual bool CanDelete()        
		{
			return false;
		}

		///<summary>
		/// Remove the object from the tree, only applies if the object is in
		/// a collection 
		///</summary>
		///<returns></returns>
		protected virtual bool TreeRemove()        
		{
			// Returns false to report that nothing was removed, since a standalone object has no
			// collection to leave.
			return false;
		}

		/// <summary>
		/// Tells the system whether or not the control can be moved
		/// </summary>
		protected virtual bool CanReorder()
		{
			return false;
		}
		
		/// <summary>
		/// Can the control be moved up the list
		/// </summary>
		protected virtual bool CanReorderUp()
		{
			return false;
		}
		/// <summary>
		/// Can the control be moved down the list
		/// </summary>
		protected virtual bool CanReorderDown()
		{
			return false;
		}

		/// <summary>
		/// Used to move a control up the list
		/// </summary>
		protected virtual bool TreeReorderUp()
		{
			return false;
		}
		/// <summary>
		/// Used to move a control down the list
		/// </summary>
		protected virtual bool TreeReorderDown()
		{
			return false;
		}
		/// <summary>
		/// Can an object be pasted in the collection
		/// </summary>
		protected virtual bool CanPaste(object pasteobject)
		{
			return false;
		}

		/// <summary>
		/// Paste an object in the collection
		/// </summary>
		protected virtual bool TreePaste(object pasteobject)
		{
			return false;
		}
		
		/// <summary>
		/// Does the object support inserting new objects
		/// </summary>
		protected virtual bool UsesInsert()
		{
			return false;
		}

		/// <summary>
		/// Insert a new object in the collection
		/// </summary>
		protected virtual void TreeInsertNew()
		{
                         
		}

		/// <summary>
		/// Do the object have children in the GUI tree (so you know
		/// if you can expand them or not)
		/// </summary>
		/// <returns></returns>
		protected virtual bool HasChildren()
		{
			return false;
		}
		#endregion

		#region Configuration
		/// <summary>
		/// When you select the tab this function sets the configuration dialog and
		/// tree  element   objects
		/// </summary>
		/// <param name="dlg"></param>
		/// <param name="treenode"></param>
		protected virtual void ConfigureTree(UIConfigDialog dlg, TreeNode treenode)
		{
			// The dialog and node stored here are what later reorder and rename calls use to
			// refresh the tree, so this must run before those actions.
			_dialog = dlg;
			_treeNode = treenode;
		}

		/// <summary>
		/// When the tree get  focus (i.e. the tab is selected)
		/// </summary>
		protected virtual void TreeGetFocus()
		{
		}
		

		/// <summary>
		/// When the tree loses focus
		/// </summary>
		protected virtual void TreeLostFocus()
		{
		}
		

		#endregion

		#region Drawing functions

		/// <summary>
		/// All objects may need to have a drawing function implemented
		/// </summary>
		/// <param name="g"></param>
		protected virtual void OnPaint(Graphics g)
		{
		}
		
		#endregion
		
		#region Persistence Framework

		/// <summary>
		/// Read the object from an XML node
		/// </summary>
		/// <param name="xml"></param>
		protected virtual void ReadXML(XMLPersist xml)
		{
		}

		/// <summary>
		/// Write an object to an XML node
		/// </summary>
		/// <param name="xml"></param>
		protected virtual void WriteXML(XMLPersist xml)
		{
		}
		#endregion

		#region Support Functions
		/// <summary>
		/// Called when the parameters are changed dynamically
		/// </summary>
		protected virtual void DynamicUpdate()
		{
			// Updates are silently dropped when no control is attached, for example on an object
			// built with the parameterless constructor.
			if(_control!=null)
			{
				// The control is refreshed first and then flagged as changed, so a save prompt
				// follows any live edit.
				_control.DynamicUpdate();
				_control.SetDirty(true);
			}
		}
		
		/// <summary>
		/// Called when the parameters are changed statically
		/// </summary>
		protected virtual void StaticUpdate()
		{
			if(_control!=null)
			{
				_control.StaticUpdate();
				_control.SetDirty(true);
			}

		}

		///<summary>
		/// Gets the reference to the main class object 
		///</summary>
		///<returns></returns>
		protected IBaseControl GetBaseControl()
		{
			return _control;
		}
		#endregion	

		#region IBaseObject implementation
		/// <summary>
		/// The interface members are implemented explicitly and only forward to the protected
		/// virtuals, so callers go through IBaseObject while subclasses override the protected
		/// versions.
		/// </summary>
		void IBaseObject.SetControl(IBaseControl control)
		{
			SetControl(control);
		}

		string IBaseObject.GetName()
		{
			return GetName();
		}

		void IBaseObject.PutName(string newName)
		{
			PutName(newName);
		}

		bool IBaseObject.CanCopy()
		{
			return CanCopy();
		}

		bool IBaseObject.CanDelete()
		{
			return CanDelete();
		}

		bool IBaseObject.TreeRemove()
		{
			return TreeRemove();
		}

		bool IBaseObject.CanReorder()
		{
			return CanReorder();
		}

		bool IBaseObject.CanReorderUp()
		{
			return CanReorderUp();
		}

		bool IBaseObject.CanReorderDown()
		{
			return CanReorderDown();
		}

		bool IBaseObject.TreeReorderUp()
		{
			return TreeReorderUp();
		}

		bool IBaseObject.TreeReorderDown()
		{
			return TreeReorderDown();
		}

		bool IBaseObject.CanPaste(object pasteobject)
		{
			return CanPaste(pasteobject);
		}

		bool IBaseObject.TreePaste(object pasteobject)
		{
			return TreePaste(pasteobject);
		}

		bool IBaseObject.UsesInsert()
		{
			return UsesInsert();
		}

		void IBaseObject.TreeInsertNew()
		{
			TreeInsertNew();
		}

		bool IBaseObject.HasChildren()
		{
			return HasChildren();
		}

		void IBaseObject.ConfigureTree(UIConfigDialog dlg, TreeNode treenode)
		{
			ConfigureTree(dlg, treenode);
		}

		void IBaseObject.TreeGetFocus()
		{
			TreeGetFocus();
		}

		void IBaseObject.TreeLostFocus()
		{
			TreeLostFocus();
		}

		void IBaseObject.OnPaint(Graphics g)
		{
			OnPaint(g);
		}

		void IBaseObject.ReadXML(XMLPersist xml)
		{
			ReadXML(xml);
		}

		void IBaseObject.WriteXML(XMLPersist xml)
		{
			WriteXML(xml);
		}

		IBaseControl IBaseObject.GetBaseControl()
		{
			return GetBaseControl();
		}
		#endregion
	}
}
