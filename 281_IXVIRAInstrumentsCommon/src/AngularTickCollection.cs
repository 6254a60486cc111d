/*
 * Holds the tick marks of one scale. Each tick, whether made by Create or handed to Add, is bound
 * to the owning control and this collection, given the collection's default width and radii,
 * appended to the list, and then announced to the control for redraw. Painting walks the list in
 * insertion order. The base collection reaches Create and Add through CreateObject and Add(object)
 * when it loads saved data or pastes a copied tick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common
{
	public class AngularTickCollection: BaseCollection
	{
		internal IScale _scale;

		float _defaultWidth;
		float _defaultInnerRadius;
		float _defaultOuterRadius;
		float _defaultLabelRadius;

		public AngularTickCollection(object basecontrol, IScale ParentScale) : base ((IBaseControl)basecontrol, ParentScale)
		{
			_name = "Ticks";
			_scale = ParentScale;
			_rootChildName = "Tick";

			// Built-in defaults for ticks added through this collection, used when the shorter
			// constructor runs; the longer one takes all four from the caller.
			_defaultWidth = 0.1f;
			_defaultInnerRadius = 0.65f;
			_defaultOuterRadius = 0.85f;
			_defaultLabelRadius = 1.0f;
		}

		public AngularTickCollection(	object basecontrol, IScale ParentScale,
										float width,
										float innerradius,
										float outerradius,
										float labelradius
									) : base ((IBaseControl)basecontrol, ParentScale)
		{
			_name = "Ticks";
			_scale = ParentScale;

			_rootChildName = "Tick";

			_defaultWidth = width;
			_defaultInnerRadius = innerradius;
			_defaultOuterRadius = outerradius;
			_defaultLabelRadius = labelradius;

		}

		[DescriptionAttribute("Creates a new AngularTick instance and adds it to the AngularTickCollection.")]
		public AngularTick Create()
		{
			AngularTick tick = new AngularTick();
			Add(tick);
			return tick;
		}
  
		[DescriptionAttribute("Gets an existing AngularTick object in the collection.")]
		public AngularTick this[object Index]
		{
			get {
					return (AngularTick)base.Find(Index);
				}
		}

		[DescriptionAttribute("Adds an existing AngularTick object to the collection.")]
		public int Add(AngularTick tick)
		{
			((IBaseCollectionObject)tick).Initialize(_control, this);
			// The tick is initialized against the control and this collection first, and only then
			// receives this collection's default width and radii.
			tick.SetDefaults(_defaultWidth, _defaultInnerRadius, _defaultOuterRadius, _defaultLabelRadius);
			int i = base._list.Add(tick);

			// With no control attached, the tick is still listed but nothing is registered or
			// redrawn.
			if (_control != null)
			{
				// Registration with the control's container is skipped when the control has no
				// container.
				if (((Control)_control).Container != null)
					((Control)_control).Container.Add(tick);
				
				// Ticks trigger DynamicUpdate here, whereas AnnularCollection.Add calls
				// StaticUpdate.
				_control.DynamicUpdate();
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
			return Add((AngularTick)o);
		}

		/// <summary>
		/// Only AngularTick objects may be pasted into this collection.
		/// </summary>
		protected override bool CanPaste(object pasteobject)
		{
			if(pasteobject is AngularTick)
				return true;

			return false;
		}
	}		
}
