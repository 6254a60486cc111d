using System.Collections;
using System.ComponentModel.Design;

namespace IXVIRA.Instruments.Common
{
	/// <summary>
	/// This is the base collection element which really handles everything
	/// The collection class is really just a collection class with a touch of
	/// extra functionality
	/// </summary>
	public abstract class BaseCollectionObject : BaseComponent, IBaseCollectionObject
	{
		#region Variable Decalartions
		// this is the reference to the base collection object
		// the base collection is prerequssite to handling objects within
		// the GUI tree
		protected BaseCollection _collection;
		
		#endregion

		/// <summary>
		/// This is the intialisations for the collection itself
		/// It is different from the constructor, this is because
		/// This is the interactive intialisation which is at the bottom of the object hierarchy
		/// </summary>
		/// <param name="basecontrol"></param>
		/// <param name="collection"></param>
		protected virtual void Initialize(IBaseControl basecontrol ,BaseCollection collection)
		{
			// Called after construction to wire the object into its owner; until then _collection
			// is null and every reorder check reports false.
			_control = basecontrol;
			_collection = collection;
		}

		void IBaseCollectionObject.Initialize(IBaseControl basecontrol, BaseCollection collection)
		{
			Initialize(basecontrol, collection);
		}


		#region Tree Actions
		/// <summary>
		/// Delete the object from the collection and the GUI tree	
		/// </summary>
		protected override bool TreeRemove()
		{
			// Returns true even when there is no collection, so the tree treats the object as
			// removed whether or not a collection held it.
			if(_collection !=null)		// only works if named in a collection
				_collection.RemoveObject(this);
			return true;
		}	


		#endregion
		#region Functions that can be overwritten
		/// <summary>
		/// Gets and puts the name in the collection
		/// Each object has a unique name	
		/// </summary>
		protected string Name
		{
			get 
			{
				return _name;
			}
			set 
			{
				// Unlike PutName, this setter bypasses the site, so a sited object can hold a
				// different name from its site until GetName resyncs it.
				_name = value;
				if(_control!=null)
					_control.SetDirty(true);
				if(_treeNode!=null)
					_treeNode.Text = _name;   
			}
		}

		///<summary>
		/// Can an object be copied (put in the can)
		///</summary>
		///<returns></returns>
		protected override bool CanCopy()        
		{
			return true;
		}

		/// <summary>
		/// Tells the system whether or not the control can be moved
		/// </summary>
		protected override bool CanReorder()
		{
			return true;
		}

		///<summary>
		/// Can an object be deleted ?
		///</summary>
		///<returns></returns>
		protected override bool CanDelete()        
		{
			return true;
		}
		

		/// <summary>
		/// Can the control be moved up the list
		/// </summary>
		protected override bool CanReorderUp()
		{
		    // Compared by reference to the first element. An empty collection would make the index
		    // lookup fail, so this relies on the object being in its own collection.
		    if(_collection==null || this == ((IList)_collection)[0])	// if its the first move in the list then you cant move it up
				return false;									// else you can	
			return true;
		}
		/// <summary>
		/// Can the control be moved down the list
		/// </summary>
		protected override bool CanReorderDown()
		{
			
			// Uses Count-1 as the last index; with Count 3 the object at index 2 cannot move down.
			if(_collection==null || this == ((IList)_collection)[_collection.Count-1])	// if its the last move in the list then you cant move it down
				return false;
			return true;
		}
		/// <summary>
		/// Actually move the item up one place in the list	
		/// </summary>
		/// <returns></returns>
		protected override bool TreeReorderUp()
		{
			if(_collection==null)	 
				return false;
			// Locates this object by reference; the swap that follows assumes CanReorderUp was
			// checked first, because index 0 would read position -1.
			for(int i=0;i<_collection.Count;i++)
			{
				if(((IList)_collection)[i]==this)
				{
					object tmp = ((IList)_collection)[i-1];
					((IList)_collection)[i-1]=((IList)_collection)[i];
					((IList)_collection)[i]=tmp;
					((IBaseObject)_collection).GetTreeNode().Nodes.Clear();
					((IBaseObject)_collection).ConfigureTree(this._dialog,((IBaseObject)_collection).GetTreeNode());
					// _treeNode is reassigned by the rebuild, so this selects the new node for
					// this object and keeps the selection on the moved item.
					_treeNode.TreeView.SelectedNode = _treeNode;
					StaticUpdate();
					return true;
				}
			}
			// Reports success even when this object is not found in the collection.
			return true;
		}

		/// <summary>
		/// Actually move the item down one place in the list	
		/// </summary>
		/// <returns></returns>
		protected override bool TreeReorderDown()
		{
			if(_collection==null)	 
				return false;
			for(int i=0;i<_collection.Count;i++)
			{
				if(((IList)_collection)[i]==this)
				{
					// Assumes CanReorderDown was checked first; on the last item, i+1 would be
					// past the end of the list.
					object tmp = ((IList)_collection)[i+1];
					((IList)_collection)[i+1]=((IList)_collection)[i];
					((IList)_collection)[i]=tmp;
					((IBaseObject)_collection).GetTreeNode().Nodes.Clear();
					((IBaseObject)_collection).ConfigureTree(this._dialog,((IBaseObject)_collection).GetTreeNode());
					_treeNode.TreeView.SelectedNode = _treeNode;
					StaticUpdate();
					return true;
				}
			}
			return true;
		}
		#endregion
		
		#region Constructors
		/// <summary>
		/// construtor  
		/// </summary>
		protected BaseCollectionObject()
		{
		}
		#endregion
	}
}
