/*
 * Holds the ring sectors of one scale and feeds them to the base collection's load and paste paths
 * through CreateObject and Add(object). Add first initializes each region against the control and
 * this collection, which gives the region its scale and point buffer. It then applies the
 * collection's default radii, appends the region, registers it with the control's container if
 * there is one, and requests a static redraw while marking the control dirty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common
{	
	public class AnnularCollection: BaseCollection
	{
		internal IScale _scale;
		private float	_defaultInnerRadius;
		private float	_defaultOuterRadius;

		public AnnularCollection(object basecontrol, IScale ParentScale) : base ((IBaseControl)basecontrol, ParentScale)
		{
			_scale = ParentScale;
			_name = "Annulars";
			_rootChildName = "Annular";

			// These defaults reach each region through SetRadiusDefaults, which also makes them
			// the defaults for writing and reading its radii.
			_defaultInnerRadius = 0.5f;
			_defaultOuterRadius = 0.6f;
		}

		public AnnularCollection(object basecontrol, IScale ParentScale, float innerradius, float outerradius) : base ((IBaseControl)basecontrol, ParentScale)
		{
			_scale = ParentScale;
			_name = "Annulars";
			_rootChildName = "Annular";

			_defaultInnerRadius = innerradius;
			_defaultOuterRadius = outerradius;
		}

		[DescriptionAttribute("Creates a new Annular instance and adds it to the AnnularCollection.")]
		public Annular Create()
		{
			Annular annular = new Annular();
			Add(annular);
			return annular;
		}
  
		[DescriptionAttribute("Gets an existing Annular object in the AnnularCollection.")]
		public Annular this[object Index]
		{
			get {
					return (Annular)base.Find(Index);
				}
		}

		[DescriptionAttribute("Adds and existing Annular object to the collection.")]
		public int Add(Annular annular)
		{
			((IBaseCollectionObject)annular).Initialize(_control, this);
			annular.SetRadiusDefaults(_defaultInnerRadius, _defaultOuterRadius);
			int i = base._list.Add(annular);

			if (_control != null)
			{
				if(((Control)_control).Container != null)
					((Control)_control).Container.Add(annular);

				// Region changes use StaticUpdate, whereas tick additions call DynamicUpdate.
				_control.StaticUpdate();
				_control.SetDirty(true);
			}
			
			return i;
		}

		protected override void OnPaint(Graphics g)
		{
			foreach (IBaseObject o in _list)
			{
				o.OnPaint(g);
			}
		}

		protected override IBaseObject CreateObject()
		{	
			return Create();		
		}

		protected override int Add(object o)
		{
			return Add((Annular)o);
		}

		protected override bool CanPaste(object pasteobject)
		{
			// Only Annular objects may be pasted into this collection.
			if(pasteobject is Annular)
				return true;

			return false;
		}
	}
}
