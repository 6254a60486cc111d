/*
 * Provides the resizable white card surface on which card fields are laid out. Mouse-down on one
 * of eight edge handles starts a resize, mouse-move resizes the card symmetrically about its
 * centre, and mouse-up ends it; the Cursor getter tests the same handle rectangles to pick a
 * resize cursor. Selection of the card and of its child CardFieldControl items is kept mutually
 * exclusive and reported to the CardDesigner. As ICustomTypeDescriptor, outside design mode it
 * exposes every property wrapped in BrowsableProperty with only Width and Height browsable and
 * hides all events, and OnlyBrowsableTypesConverter then filters the list down to those two.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;

namespace jaltaRen.WinForms.CustomControls
{
	/// <summary>
	/// Property grids ask this converter for properties, and it keeps only descriptors whose
	/// IsBrowsable is true.
	/// </summary>
	[TypeConverter(typeof(OnlyBrowsableTypesConverter))]
	public class MainCard : UserControl, ICustomTypeDescriptor
	{
		#region Members

		/// <summary>
		/// Set only when a mouse press lands in a resize handle, and cleared on mouse up;
		/// OnMouseMove resizes only while it is true.
		/// </summary>
		private bool											m_mouseDown;
		/// <summary>
		/// The handle hit by the last press, which decides which edges a drag moves.
		/// </summary>
		private EHitPoint									m_hitPoint;
		private bool                        m_isSelected;
		private ResourceManager             m_rm;
		/// <summary>
		/// Must be non-null before SelectField is called; the IsSelected setter checks for null but
		/// SelectField does not.
		/// </summary>
		private CardDesigner                m_cardDesigner;
		/// <summary>
		/// Names of the only properties shown as browsable at runtime; each also selects a
		/// display-name resource key.
		/// </summary>
		private string[]                    PROPERTIES = { "Width", "Height" };

		/// <summary>
		/// A required designer variable
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Accessors

		public CardDesigner CardDesigner
		{
			set { m_cardDesigner = value; }
			get { return m_cardDesigner; }
		}

		public bool IsSelected
		{
			// Every assignment, true or false, reports this card to the designer and repaints; a
			// true value also clears selection on every child field.
			set
			{
				m_isSelected = value;

				if (m_cardDesigner != null)
				{
					m_cardDesigner.SelectControl(this);
				}

				if (m_isSelected)
				{
					foreach (Control c in Controls)
					{
						CardFieldControl		cc = c as CardFieldControl;

						cc.IsSelected = false;
					}
				}

				Invalidate();
			}
			get { return m_isSelected; }
		}
		#endregion

		#region Constructors

		public MainCard()
		{
			InitializeComponent();

			m_rm = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.CustomControls.Xceed.Strings", GetType().Assembly);

			// Lets the card take focus.
			SetStyle(ControlStyles.Selectable, true);
		}
		#endregion

		#region Public Members
		#region Events
		public event FieldChangeHandler		FieldDeleted;

		#endregion
		#endregion

		#region overrides

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainCard));
			this.SuspendLayout();
			// 
			// MainCard
			// 
			this.BackColor = System.Drawing.Color.White;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Name = "MainCard";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Selects the card on any press, then tests the cursor in screen coordinates against the
		/// handles to decide whether a resize starts.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);

			if (!IsSelected)
			{
				IsSelected = true;
			}

			Point			cp = Cursor.Position;
			Point			pos = Parent.PointToScreen(Location);

			// Each corner handle is a 10x10 square centred on a corner; bars run between corners,
			// inset by 5 pixels, so bars and corners do not overlap.
			Rectangle		upperLeft = new Rectangle(pos.X - 5, pos.Y - 5, 10, 10);
			Rectangle		upperRight = new Rectangle(pos.X + Width - 5, pos.Y - 5, 10, 10);
			Rectangle		lowerLeft = new Rectangle(pos.X - 5, pos.Y + Height - 5, 10, 10);
			Rectangle		lowerRight = new Rectangle(pos.X + Width - 5, pos.Y + Height - 5, 10, 10);
			Rectangle		upperBar = new Rectangle(pos.X + 5, pos.Y - 5, Width - 10, 10);
			Rectangle		lowerBar = new Rectangle(pos.X + 5, pos.Y + Height - 5, Width - 10, 10);
			Rectangle		leftBar = new Rectangle(pos.X - 5, pos.Y + 5, 10, Height - 10);
			Rectangle		rightBar = new Rectangle(pos.X + Width - 5, pos.Y + 5, 10, Height - 10);

			// A press outside every handle leaves m_mouseDown false, so it only selects the card.
			if (upperLeft.Contains(cp))
			{
				m_hitPoint = EHitPoint.eUpperLeftCorner;
				m_mouseDown = true;
			}
			else if (upperRight.Contains(cp))
			{
				m_hitPoint = EHitPoint.eUpperRightCorner;
				m_mouseDown = true;
			}
			else if (lowerLeft.Contains(cp))
			{
				m_hitPoint = EHitPoint.eLowerLeftCorner;
				m_mouseDown = true;
			}
			else if (lowerRight.Contains(cp))
			{
				m_hitPoint = EHitPoint.eLowerRightCorner;
				m_mouseDown = true;
			}
			else if (upperBar.Contains(cp))
			{
				m_hitPoint = EHitPoint.eUpperBar;
				m_mouseDown = true;
			}
			else if (lowerBar.Contains(cp))
			{
				m_hitPoint = EHitPoint.eLowerBar;
				m_mouseDown = true;
			}
			else if (leftBar.Contains(cp))
			{
				m_hitPoint = EHitPoint.eLeftBar;
				m_mouseDown = true;
			}
			else if (rightBar.Contains(cp))
			{
				m_hitPoint = EHitPoint.eRightBar;
				m_mouseDown = true;
			}
		}

		/// <summary>
		/// Resizes about the centre: the drag distance past an edge is doubled, because the
		/// opposite edge moves out by the same amount. Example, upper-left handle, Width 100, left
		/// edge at screen x 200, cursor at 190: width = 100 + (200 - 190) * 2 = 120.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);

			if (m_mouseDown)
			{
				Point			cp = Cursor.Position;
				Point			mp = Parent.PointToScreen(Location);
				int				width = 0;
				int				height = 0;

				if (m_hitPoint == EHitPoint.eUpperLeftCorner)
				{
					width = Width + (mp.X - cp.X)*2;
					height = Height + (mp.Y - cp.Y)*2;
				}
				else if (m_hitPoint == EHitPoint.eUpperRightCorner)
				{
					width = Width + (cp.X - (mp.X+Width))*2;
					height = Height + (mp.Y - cp.Y)*2;
				}
				else if (m_hitPoint == EHitPoint.eLowerLeftCorner)
				{
					width = Width + (mp.X - cp.X)*2;
					height = Height + (cp.Y - (mp.Y+Height))*2;
				}
				else if (m_hitPoint == EHitPoint.eLowerRightCorner)
				{
					width = Width + (cp.X - (mp.X+Width))*2;
					height = Height + (cp.Y - (mp.Y+Height))*2;
				}
				else if (m_hitPoint == EHitPoint.eUpperBar)
				{
					width = Width;
					height = Height + (mp.Y - cp.Y)*2;
				}
				else if (m_hitPoint == EHitPoint.eLowerBar)
				{
					width = Width;
					height = Height + (cp.Y - (mp.Y+Height))*2;
				}
				else if (m_hitPoint == EHitPoint.eLeftBar)
				{
					width = Width + (mp.X - cp.X)*2;
					height = Height;
				}
				else if (m_hitPoint == EHitPoint.eRightBar)
				{
					width = Width + (cp.X - (mp.X+Width))*2;
					height = Height;
				}

				// Clamps both sides to at least 10 pixels, so a drag past the opposite edge cannot
				// give a zero or negative size.
				if (width < 10)
				{
					width = 10;
				}

				if (height < 10)
				{
					height = 10;
				}

				// Shifts the location by half the size change to keep the centre fixed; in the
				// example, Location.X moves 10 pixels left.
				Location = new Point(Location.X - (width - Width)/2, Location.Y - (height - Height)/2);
				Size = new Size(width, height);
			}
		}


		/// <summary>
		/// Ends any resize, whether or not one was in progress.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);

			m_mouseDown = false;
		}
		/// <summary>
		/// The getter replaces the cursor with a resize cursor while the pointer is over a handle
		/// of a selected card.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			set { base.Cursor = value; }
			get
			{
				Cursor		cur = base.Cursor;

				// A wait cursor is never replaced, and an unselected card keeps its base cursor.
				if (cur != Cursors.WaitCursor)
				{
					if (m_isSelected)
					{
						Point			cp = Cursor.Position;
						Point			pos = Parent.PointToScreen(Location);

						Rectangle		upperLeft = new Rectangle(pos.X - 5, pos.Y - 5, 10, 10);
						Rectangle		upperRight = new Rectangle(pos.X + Width - 5, pos.Y - 5, 10, 10);
						Rectangle		lowerLeft = new Rectangle(pos.X - 5, pos.Y + Height - 5, 10, 10);
						Rectangle		lowerRight = new Rectangle(pos.X + Width - 5, pos.Y + Height - 5, 10, 10);
						Rectangle		upperBar = new Rectangle(pos.X + 5, pos.Y - 5, Width - 10, 10);
						Rectangle		lowerBar = new Rectangle(pos.X + 5, pos.Y + Height - 5, Width - 10, 10);
						Rectangle		leftBar = new Rectangle(pos.X - 5, pos.Y + 5, 10, Height - 10);
						Rectangle		rightBar = new Rectangle(pos.X + Width - 5, pos.Y + 5, 10, Height - 10);

						// Diagonally opposite corners share a cursor because they resize along the
						// same diagonal.
						if (upperLeft.Contains(cp) || lowerRight.Contains(cp))
						{
							cur = Cursors.SizeNWSE;
						}
						else if (upperRight.Contains(cp) || lowerLeft.Contains(cp))
						{
							cur = Cursors.SizeNESW;
						}
						else if (upperBar.Contains(cp) || lowerBar.Contains(cp))
						{
							cur = Cursors.SizeNS;

						}
						else if (leftBar.Contains(cp) || rightBar.Contains(cp))
						{
							cur = Cursors.SizeWE;
						}
						else
						{
							cur = Cursors.Default;
						}
					}
				}

				return cur;
			}
		}

		/// <summary>
		/// BringToFront puts the newest field above any existing fields it overlaps.
		/// </summary>
		public void AddField(CardFieldControl field)
		{
			Controls.Add(field);

			field.BringToFront();
		}

		/// <summary>
		/// Copies the children into a CardFieldControl array, so every child control is expected to
		/// be a CardFieldControl.
		/// </summary>
		public CardFieldControl[] GetFields()
		{
			CardFieldControl[]		fcs = new CardFieldControl[Controls.Count];

			Controls.CopyTo(fcs, 0);

			return fcs;
		}

		/// <summary>
		/// Searches the children one by one using Equals.
		/// </summary>
		public bool ContainsField(CardFieldControl field)
		{
			bool		retVal = false;

			foreach (Control c in Controls)
			{
				CardFieldControl		fc = c as CardFieldControl;

				if (fc.Equals(field))
				{
					retVal = true;
					break;
				}
			}

			return retVal;
		}
		public void ClearFields()
		{
			Controls.Clear();
		}

		/// <summary>
		/// Clearing the card's own selection first reports the card to the designer; the following
		/// call then reports the field instead. All other fields are deselected, and the chosen
		/// field's own flag is left unchanged.
		/// </summary>
		public void SelectField(CardFieldControl field)
		{
			IsSelected = false;

			m_cardDesigner.SelectControl(field);

			foreach(Control c in Controls)
			{
				CardFieldControl		fc = c as CardFieldControl;

				if (!fc.Equals(field))
				{
					fc.IsSelected = false;
				}
			}
		}

		/// <summary>
		/// Acts only on a child of this card, and only after the user confirms in a Yes/No box
		/// whose texts come from the resource strings.
		/// </summary>
		public void DeleteField(CardFieldControl field)
		{
			if (Controls.Contains(field))
			{
				if (DialogResult.Yes == MessageBox.Show(m_rm.GetString("ConfirmDeleteField"), m_rm.GetString("CardDesignerTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					// FieldDeleted is raised before removal, so handlers still find the field
					// among the card's controls.
					if (FieldDeleted != null)
					{
						FieldDeleted(field);
					}

					Controls.Remove(field);

					// The removed field is disposed and must not be reused.
					field.Dispose();
				}
			}
		}

		/// <summary>
		/// Every descriptor reads and writes this card itself.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		/// <summary>
		/// Outside design mode the attribute filter is ignored and the runtime wrapped set is
		/// returned.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection		propCol;

			if (!DesignMode)
			{
				propCol = GetAllProperties();
			}
			else
			{
				propCol = TypeDescriptor.GetProperties(typeof (MainCard), attributes);
			}

			return propCol;
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			PropertyDescriptorCollection		propCol;

			if (!DesignMode)
			{
				propCol = GetAllProperties();
			}
			else
			{
				propCol = TypeDescriptor.GetProperties(typeof(MainCard));
			}

			return propCol;
		}


		/// <summary>
		/// Takes the first descriptor of the runtime set whatever its browsability, or null when
		/// the set is empty.
		/// </summary>
		public PropertyDescriptor GetDefaultProperty()
		{
			PropertyDescriptor			propDesc = null;
			PropertyDescriptorCollection		propCol = GetAllProperties();

			if (propCol.Count > 0)
			{
				propDesc = propCol[0];
			}

			return propDesc;
		}

		/// <summary>
		/// Wraps every property of the card, one BrowsableProperty per descriptor, marking only
		/// names in PROPERTIES as browsable. The true argument makes TypeDescriptor skip this
		/// class's own ICustomTypeDescriptor methods, so it cannot call back into GetProperties.
		/// </summary>
		private PropertyDescriptorCollection GetAllProperties()
		{
			ArrayList		listOfProperties = new ArrayList(PROPERTIES);
			PropertyDescriptorCollection		propCol = TypeDescriptor.GetProperties(this, true);
			PropertyDescriptor[]					descriptors = new PropertyDescriptor[propCol.Count];

			for (int i = 0; i < propCol.Count; i++)
			{
				bool		isBrowsable = listOfProperties.Contains(propCol[i].Name);
				string		displayName = string.Empty;

				if (isBrowsable)
				{
					// For Width, the key looked up is "WidthProperty.DisplayName"; non-browsable
					// properties get an empty display name.
					displayName = m_rm.GetString(string.Format("{0}Property.DisplayName", propCol[i].Name));
				}

				descriptors[i] = new BrowsableProperty(propCol[i].Name, displayName, propCol[i].PropertyType, isBrowsable, m_rm);
			}

			return new PropertyDescriptorCollection(descriptors);
		}

		/// <summary>
		/// Outside design mode an empty collection is returned, so no events are listed.
		/// </summary>
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			EventDescriptorCollection			evtCol;

			if (!DesignMode)
			{
				evtCol = new EventDescriptorCollection(new EventDescriptor[0]);
			}
			else
			{
				evtCol = TypeDescriptor.GetEvents(typeof(MainCard), attributes);
			}

			return evtCol;
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			EventDescriptorCollection			evtCol;

			if (!DesignMode)
			{
				evtCol = new EventDescriptorCollection(new EventDescriptor[0]);
			}
			else
			{
				evtCol = TypeDescriptor.GetEvents(typeof(MainCard));
			}

			return evtCol;
		}

		/// <summary>
		/// These pass-throughs use the noCustomTypeDesc flag for the same reason as
		/// GetAllProperties.
		/// </summary>
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		/// <summary>
		/// A selected card paints a gray dotted-diamond hatch over the invalidated area.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			if (m_isSelected)
			{
				using (System.Drawing.Drawing2D.HatchBrush		hb = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DottedDiamond, Color.Gray, Color.Transparent))
				{
					e.Graphics.FillRectangle(hb, e.ClipRectangle);
				}
			}
		}
		#endregion

		#region Private Members
		#endregion

		/// <summary>
		/// The eight resize handles: four corners and four edge bars.
		/// </summary>
		private enum EHitPoint
		{
			eUpperLeftCorner,
			eUpperRightCorner,
			eLowerLeftCorner,
			eLowerRightCorner,
			eUpperBar,
			eLowerBar,
			eLeftBar,
			eRightBar
		}

		#region BrowsableProperty

		/// <summary>
		/// Describes one MainCard property by name and reads or writes it through reflection on the
		/// card's runtime type.
		/// </summary>
		public class BrowsableProperty : PropertyDescriptor
		{
			private string			m_propertyName;
			private string			m_displayName;
			private Type			m_dataType;
			private bool			m_browsable;
			private	ResourceManager	m_rm;

			public BrowsableProperty(string propertyName, string displayName, Type dataType, bool browsable, ResourceManager resManager) :
				base(propertyName, new Attribute[] {})
			{
				m_propertyName = propertyName;
				m_displayName = displayName;
				m_dataType = dataType;
				m_browsable = browsable;
				m_rm = resManager;
			}

			public override bool IsBrowsable
			{
				get { return m_browsable; }
			}

			/// <summary>
			/// Null is returned here rather than a component type.
			/// </summary>
			public override Type ComponentType
			{
				get { return null; }
			}

			public override string Category
			{
				get { return m_rm.GetString("Properties"); }
			}

			/// <summary>
			/// An empty display name falls back to the base name, which is the property name.
			/// </summary>
			public override string DisplayName
			{
				get
				{
					if (m_displayName.Length > 0)
					{
						return m_displayName;
					}

					return base.DisplayName;
				}
			}

			public override bool IsReadOnly
			{
				get { return false; }
			}

			public override Type PropertyType
			{
				get	{ return m_dataType; }
			}

			/// <summary>
			/// True for reference types and Nullable types, the only types that can hold the null
			/// that ResetValue writes.
			/// </summary>
			public override bool CanResetValue(object component)
			{
				return !m_dataType.IsValueType || Nullable.GetUnderlyingType(m_dataType) != null;
			}

			/// <summary>
			/// Returns null when the card has no public property of that name; a component that is
			/// not a MainCard throws.
			/// </summary>
			public override object GetValue(object component)
			{
				object			retVal;
				MainCard	dataRow = component as MainCard;

				if (dataRow != null)
				{
					PropertyInfo		pi = dataRow.GetType().GetProperty(m_propertyName);

					if (pi != null)
					{
						retVal = pi.GetValue(dataRow, null);
					}
					else
					{
						retVal = null;
					}
				}
				else
				{
					throw new ArgumentException("Component is not a DynamicDataRow");
				}

				return retVal;
			}

			/// <summary>
			/// A missing property makes the set a silent no-op.
			/// </summary>
			public override void SetValue(object component, object value)
			{
				MainCard	dataRow = component as MainCard;

				if (dataRow != null)
				{
					PropertyInfo		pi = dataRow.GetType().GetProperty(m_propertyName);

					if (pi != null)
					{
						pi.SetValue(dataRow, value, null);
					}
				}
				else
				{
					throw new ArgumentException("Component is not a DynamicDataRow");
				}
			}

			public override void ResetValue(object component)
			{
				MainCard	dataRow = component as MainCard;

				if (dataRow != null)
				{
					PropertyInfo		pi = dataRow.GetType().GetProperty(m_propertyName);

					if (pi != null)
					{
						// Resetting writes null, so CanResetValue offers it only for properties
						// that can hold null, not for Width and Height.
						pi.SetValue(dataRow, null, null);
					}
				}
				else
				{
					throw new ArgumentException("Component is not a DynamicDataRow");
				}
			}

			/// <summary>
			/// Properties are never reported as needing serialization.
			/// </summary>
			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}

			/// <summary>
			/// The property name doubles as the description.
			/// </summary>
			public override string Description
			{
				get { return m_propertyName; }
			}
		}
		#endregion

	}
}
