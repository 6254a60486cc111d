/*
 * Holds the settings of a marquee monitor on top of DockingState and saves and restores them
 * through ISerializable under fixed string keys. GetObjectData writes every key, and the protected
 * constructor reads them back. Parent task id, message definitions, message names and the marquee
 * flag are required on read. Alarms, appearance, effect duration and edge sizes fall back to
 * defaults when their keys are missing. Every public constructor starts with an empty alarms
 * table.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForms.Controls.MessageConfiguration;

namespace jaltaRen.WinForms.Monitors.Marquee
{
	[Serializable]
	public class MarqueeState : DockingState
	{
		
		public const String MARQUEE_INFO_CHANGED = "MarqueeInfoChanged";
		
		#region constants
		
		/// <summary>
		/// Key strings for SerializationInfo. The stored text, not the constant name, must match
		/// between GetObjectData and the deserialization constructor, so changing a value stops
		/// existing streams from loading that field.
		/// </summary>
		private const string PARENT_TASK_ID = "ParentTaskID";
		private const string MSG_DEFINITIONS = "m_hMessageDefinitions";
		private const string MSG_NAMES = "m_messageNames";
		private const string MARQUEE_STYLE_ISMATRIX = "m_bIsMarquee";
		private const string VARIABLE_DEFINITIONS = "VariableDefinitions";
		private const string DEFAULT_FONT_COLOR = "m_defaultFontColor";
		private const string DEFAULT_FONT = "m_defaultFont";
		private const string BACKGROUND_COLOR = "m_backgroundColor";
		private const string CELL_COLOR = "m_cellColor";
		private const string CELL_SIZE = "m_cellSize";
		private const string CELL_SPACING = "m_cellSpacing";
		private const string EFFECT_DURATION = "m_effectDuration";
		private const string MONITOR_ALARMS = "MonitorAlarms";
		private const string TOP_MARQUEE_HEIGHT = "m_topMarqueeHeight";
		private const string BOTTOM_MARQUEE_HEIGHT = "m_bottomMarqueeHeight";
		private const string LEFT_MARQUEE_WIDTH = "m_leftMarqueeWidth";
		private const string RIGHT_MARQUEE_WIDTH = "m_rightMarqueeWidth";
		#endregion
		
		#region implements ISerializable
		/// <summary>
		/// Deserialization constructor. Field initializers have already run, so any value not read
		/// below keeps its declared default.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected MarqueeState(SerializationInfo si, StreamingContext context) : base(si,context)
		{
			// These four reads have no try, so a missing key throws SerializationException and the
			// whole deserialization fails.
			m_parentTaskID = (Guid)si.GetValue(PARENT_TASK_ID,typeof(Guid));
			// With `as`, a stored value of another type becomes null instead of throwing.
			m_hMessageDefinitions = si.GetValue(MSG_DEFINITIONS,typeof(Hashtable)) as Hashtable;
			m_messageNames = si.GetValue(MSG_NAMES,typeof(MarqueeMessages)) as MarqueeMessages;
			m_bIsMarquee = si.GetBoolean(MARQUEE_STYLE_ISMATRIX);
			
			// A stream without alarms gets an empty table, the same start the public constructors
			// give.
			try 
			{
				m_alarms = si.GetValue(MONITOR_ALARMS,typeof(Hashtable)) as Hashtable;
			}
			catch (SerializationException )
			{
				m_alarms = new Hashtable();
			}



			// One try covers six reads, so a missing key keeps the values read before it. Example:
			// if CELL_SIZE is absent, font and colors are restored, m_cellSize stays 2 and
			// m_cellSpacing stays 1.
			try {
				
				m_defaultFontColor = (Color)si.GetValue(DEFAULT_FONT_COLOR, typeof(Color));
				m_defaultFont = si.GetValue(DEFAULT_FONT, typeof(Font)) as Font;
				m_backgroundColor = (Color)si.GetValue(BACKGROUND_COLOR, typeof(Color));
				m_cellColor = (Color)si.GetValue(CELL_COLOR, typeof(Color));
				m_cellSize = si.GetInt32(CELL_SIZE);
				m_cellSpacing = si.GetInt32(CELL_SPACING);
			}
			catch (SerializationException ) {
			
			}
			// Read on its own so a missing duration leaves the default 100 without touching the
			// appearance values.
			try {
				
				m_effectDuration = si.GetInt32(EFFECT_DURATION);
			}
			catch (SerializationException ) {
				
			}
			// All four sides succeed or fail together. If any key is missing, all four are reset
			// to -1, including sides already read.
			try {
				m_topMarqueeHeight = si.GetInt32(TOP_MARQUEE_HEIGHT);
				m_bottomMarqueeHeight = si.GetInt32(BOTTOM_MARQUEE_HEIGHT);
				m_leftMarqueeWidth = si.GetInt32(LEFT_MARQUEE_WIDTH);
				m_rightMarqueeWidth = si.GetInt32(RIGHT_MARQUEE_WIDTH);
			}
			catch (SerializationException ) {
				m_topMarqueeHeight = -1;
				m_bottomMarqueeHeight = -1;
				m_leftMarqueeWidth = -1;
				m_rightMarqueeWidth = -1;
			}
		}
		
		/// <summary>
		/// Base data is written first, then every key the constructor reads, so a round trip
		/// restores all fields.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			
			info.AddValue(PARENT_TASK_ID, m_parentTaskID);
			info.AddValue(MSG_DEFINITIONS, m_hMessageDefinitions);
			info.AddValue(MSG_NAMES, m_messageNames);
			info.AddValue(MARQUEE_STYLE_ISMATRIX, m_bIsMarquee);
			info.AddValue(MONITOR_ALARMS, m_alarms);
			info.AddValue(DEFAULT_FONT_COLOR, m_defaultFontColor);
			info.AddValue(DEFAULT_FONT, m_defaultFont);
			info.AddValue(BACKGROUND_COLOR, m_backgroundColor);
			info.AddValue(CELL_COLOR, m_cellColor);
			info.AddValue(CELL_SIZE, m_cellSize);
			info.AddValue(CELL_SPACING, m_cellSpacing);
			info.AddValue(EFFECT_DURATION, m_effectDuration);
			info.AddValue(TOP_MARQUEE_HEIGHT, m_topMarqueeHeight);
			info.AddValue(BOTTOM_MARQUEE_HEIGHT, m_bottomMarqueeHeight);
			info.AddValue(LEFT_MARQUEE_WIDTH, m_leftMarqueeWidth);
			info.AddValue(RIGHT_MARQUEE_WIDTH, m_rightMarqueeWidth);
		}
		#endregion
		
		/// <summary>
		/// Exposes the base TaskId under another name. It does not return m_parentTaskID.
		/// </summary>
		public Guid Id
		{
			get {return TaskId;}
		}
		#region members
		private Guid m_parentTaskID;
		private Hashtable m_hMessageDefinitions;
		private MarqueeMessages m_messageNames;
		/// <summary>
		/// Defaults below apply to new instances and to values a stream lacks.
		/// </summary>
		private bool m_bIsMarquee = true;
		private Hashtable m_alarms; 

		private Color m_defaultFontColor = Color.Black;
		private Font m_defaultFont = new Font("Microsoft Sans Serif", 8.25F);
		private Color m_backgroundColor = SystemColors.Control;
		private Color m_cellColor = SystemColors.ControlDark;
		private int m_cellSize = 2;
		private int m_cellSpacing = 1;
		private int m_effectDuration = 100;
		/// <summary>
		/// -1 is both the initial value and the deserialization fallback for each edge size.
		/// </summary>
		private int m_topMarqueeHeight = -1;
		private int m_bottomMarqueeHeight = -1;
		private int m_leftMarqueeWidth = -1;
		private int m_rightMarqueeWidth = -1;
		#endregion
		
		#region ctor
		/// <summary>
		/// Each public constructor only adds an empty alarms table to what its base constructor
		/// sets up.
		/// </summary>
		public MarqueeState(IStatePersistence statePersistenceProvider) :base(statePersistenceProvider)
		{

			m_alarms = new Hashtable();
		}
		public MarqueeState()
		{

			m_alarms = new Hashtable();
		}

		public MarqueeState(System.Guid taskId) : base (taskId)
		{

			m_alarms = new Hashtable();
		}
		public MarqueeState(System.Guid taskId, String navGraph) : base(taskId, navGraph)
		{

			m_alarms = new Hashtable();
		}

		public MarqueeState(System.Guid taskId, String navGraph, String currentView) : base (taskId, navGraph, currentView)
		{

			m_alarms = new Hashtable();
		}
		public MarqueeState(System.Guid taskId, String navigationGraph, String currentView, String navigateValue, IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{

			m_alarms = new Hashtable();
		}
		
		#endregion
	}

}
