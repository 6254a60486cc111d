/*
 * Holds the saved settings of a marquee monitor: message names and definitions, alarms, variable
 * definitions, display style, font, colours, cell geometry, effect duration and margins. Each
 * constructor sets up the alarm table and message definitions, taking them from saved data in the
 * deserialization case, then calls initialize. initialize gets application data from the client
 * configuration and creates the per-kind monitor lists. Setters mark the state dirty only when a
 * value changes. RemoveDevices and UpdateMarquee raise MARQUEE_INFO_CHANGED so listeners can
 * refresh. GetObjectData writes every key the serialization constructor reads back; that
 * constructor keeps defaults for several keys that may be missing.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.Configuration;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.WinForms.Controls.MessageConfiguration;

#endregion

#nullable disable

namespace jaltaRen.WinForms.Monitors.Marquee
{
    [Serializable]
    public class MarqueeState : DockingState
    {
        #region Member Variables

        /// <summary>
        /// These strings are the names inside the serialized data; GetObjectData writes under them
        /// and the serialization constructor reads under them, so changing one stops earlier saved
        /// values from being found.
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

        private Guid m_parentTaskID;
        /// <summary>
        /// Backs IsMatrixStyle and defaults to true for a new state.
        /// </summary>
        private bool m_bIsMarquee = true;
        private Color m_defaultFontColor = Color.Black;
        private Font m_defaultFont = new Font("Microsoft Sans Serif", 8.25F);
        private Color m_backgroundColor = SystemColors.Control;
        private Color m_cellColor = SystemColors.ControlDark;
        private int m_cellSize = 2;
        private int m_cellSpacing = 1;
        private int m_effectDuration = 100;
        /// <summary>
        /// -1 is the default for all four margins and is restored for all four whenever any margin
        /// key is missing from saved data.
        /// </summary>
        private int m_topMarqueeHeight = -1;
        private int m_bottomMarqueeHeight = -1;
        private int m_leftMarqueeWidth = -1;
        private int m_rightMarqueeWidth = -1;
        /// <summary>
        /// initialize treats a null value here as not yet initialized and sets it on its first run.
        /// </summary>
        private IConfigurationProvider m_configurationclient;
        /// <summary>
        /// Assigned in every constructor. RemoveDevices removes entries using the first Guid of
        /// each matching variable pair, so alarms are keyed by those Guids.
        /// </summary>
        private readonly Hashtable m_alarms;
        /// <summary>
        /// Can be null after deserialization; the VariableDefinitions getter replaces null with an
        /// empty collection.
        /// </summary>
        private VariableDefinitionCollection m_variableDefinitions;
        public const string MARQUEE_INFO_CHANGED = "MarqueeInfoChanged";
        /// <summary>
        /// None of these lists, nor the node device dictionary, is written by GetObjectData;
        /// initialize creates them empty, so a deserialized state starts without monitors.
        /// </summary>
        public ArrayList m_agtStateMonitors;
        public ArrayList m_agtShiftMonitors;
        public ArrayList m_employeeMonitors;
        public ArrayList m_extensionMonitors;
        public ArrayList m_queueStateMonitors;
        public ArrayList m_queuePeriodMonitors;
        public ArrayList m_queueGroupStateMonitors;
        public ArrayList m_queueGroupTotalMonitors;

        public Dictionary<short, List<QueueNowRow>> m_nodeDeviceList;

#endregion

#region Constructors & Destructor

/// <summary>
/// Sets up an empty state that the base class can persist through the given provider.
/// </summary>
public MarqueeState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider)
        {
            m_alarms = new Hashtable();
            MessageDefinitions = new Hashtable();
            initialize();
        }

        /// <summary>
        /// PARENT_TASK_ID, MSG_DEFINITIONS, MSG_NAMES and MARQUEE_STYLE_ISMATRIX are read without a
        /// fallback, so SerializationInfo throws if any is missing. The remaining groups are each
        /// guarded and fall back to defaults.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected MarqueeState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
            m_parentTaskID = (Guid)si.GetValue(PARENT_TASK_ID, typeof(Guid));
            // The as casts give null, rather than throwing, when a stored value is of another
            // type.
            MessageDefinitions = si.GetValue(MSG_DEFINITIONS, typeof(Hashtable)) as Hashtable;
            MessageNames = si.GetValue(MSG_NAMES, typeof (MarqueeMessages)) as MarqueeMessages;
            m_bIsMarquee = si.GetBoolean(MARQUEE_STYLE_ISMATRIX);

            try
            {
               // Saved data without alarms gets an empty table, so Alarms is never left
               // unassigned.
               m_alarms = si.GetValue(MONITOR_ALARMS, typeof(Hashtable)) as Hashtable;
            }
            catch (SerializationException)
            {
               m_alarms = new Hashtable();
            }
            try
            {
               m_variableDefinitions =
                  si.GetValue(VARIABLE_DEFINITIONS, typeof (VariableDefinitionCollection)) as
                  VariableDefinitionCollection;
            }
            catch (SerializationException)
            {
               // Without a saved collection the value comes from the base class shared property.
               // If that is also absent, the VariableDefinitions getter creates an empty
               // collection.
               m_variableDefinitions = GetSharedProperty(VARIABLE_DEFINITIONS) as
                     VariableDefinitionCollection;
            }

            // Font and Color
            try
            {
               m_defaultFontColor = (Color)si.GetValue(DEFAULT_FONT_COLOR, typeof(Color));
               m_defaultFont = si.GetValue(DEFAULT_FONT, typeof(Font)) as Font;
               m_backgroundColor = (Color)si.GetValue(BACKGROUND_COLOR, typeof(Color));
               m_cellColor = (Color) si.GetValue(CELL_COLOR, typeof (Color));
               m_cellSize = si.GetInt32(CELL_SIZE);
               m_cellSpacing = si.GetInt32(CELL_SPACING);
            }
            catch (SerializationException)
            {}

            // Effect duration
            try
            {
               m_effectDuration = si.GetInt32(EFFECT_DURATION);
            }
            catch (SerializationException)
            {}

            // Marquee margins
            try
            {
               m_topMarqueeHeight = si.GetInt32(TOP_MARQUEE_HEIGHT);
               m_bottomMarqueeHeight = si.GetInt32(BOTTOM_MARQUEE_HEIGHT);
               m_leftMarqueeWidth = si.GetInt32(LEFT_MARQUEE_WIDTH);
               m_rightMarqueeWidth = si.GetInt32(RIGHT_MARQUEE_WIDTH);
            }
            catch (SerializationException)
            {
               m_topMarqueeHeight = -1;
               m_bottomMarqueeHeight = -1;
               m_leftMarqueeWidth = -1;
               m_rightMarqueeWidth = -1;
            }

            // Runs after the fields are restored, so the application data and monitor lists are
            // built for the deserialized instance too.
            initialize();
        }

        /// <summary>
        /// Uses the base class parameterless constructor.
        /// </summary>
        public MarqueeState()
        {
            m_alarms = new Hashtable();
            MessageDefinitions = new Hashtable();
            initialize();
        }

        /// <summary>
        /// The remaining constructors pass task and navigation details to the base class and set up
        /// the same empty alarm and message tables.
        /// </summary>
        public MarqueeState(Guid taskId) : base(taskId)
        {
            m_alarms = new Hashtable();
            MessageDefinitions = new Hashtable();
            initialize();
        }

        public MarqueeState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {
            m_alarms = new Hashtable();
            MessageDefinitions = new Hashtable();
            initialize();
        }

        public MarqueeState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
            m_alarms = new Hashtable();
            MessageDefinitions = new Hashtable();
            initialize();
        }

        public MarqueeState(Guid taskId, string navigationGraph, string currentView, string navigateValue,
                            IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
            m_alarms = new Hashtable();
            MessageDefinitions = new Hashtable();
            initialize();
        }

        #endregion

        #region Properties

        public Guid ParentTaskID
        {
            get { return m_parentTaskID; }
            set { m_parentTaskID = value; }
        }

        /// <summary>
        /// The getter and setter use m_bIsMarquee, which is saved under MARQUEE_STYLE_ISMATRIX.
        /// </summary>
        public bool IsMatrixStyle
        {
            get { return m_bIsMarquee; }
            set
            {
                // Comparing first means that setting an unchanged value does not mark the state
                // dirty; every setter below follows the same pattern.
                if (m_bIsMarquee != value)
                {
                    m_bIsMarquee = value;
                    MakeStateDirty();
                }
            }
        }

        public Color DefaultTextColor
        {
            get { return m_defaultFontColor; }
            set
            {
                if (m_defaultFontColor != value)
                {
                    m_defaultFontColor = value;
                    MakeStateDirty();
                }
            }
        }

        public Font DefaultTextFont
        {
            get { return m_defaultFont; }
            set
            {
                // Fonts are compared by reference, so assigning a new Font equal to the current
                // one still marks the state dirty.
                if (!ReferenceEquals(m_defaultFont, value))
                {
                    m_defaultFont = value;
                    MakeStateDirty();
                }
            }
        }

        public Color BackgroundColor
        {
            get { return m_backgroundColor; }
            set
            {
                if (m_backgroundColor != value)
                {
                    m_backgroundColor = value;
                    MakeStateDirty();
                }
            }
        }

        public Color ForegroundColor
        {
            get { return m_cellColor; }
            set
            {
                if (m_cellColor != value)
                {
                    m_cellColor = value;
                    MakeStateDirty();
                }
            }
        }

        public int CellSize
        {
            get { return m_cellSize; }
            set
            {
                if (m_cellSize != value)
                {
                    m_cellSize = value;
                    MakeStateDirty();
                }
            }
        }

        public int CellSpacing
        {
            get { return m_cellSpacing; }
            set
            {
                if (m_cellSpacing != value)
                {
                    m_cellSpacing = value;
                    MakeStateDirty();
                }
            }
        }

        public int EffectDuration
        {
            get { return m_effectDuration; }
            set
            {
                if (m_effectDuration != value)
                {
                    m_effectDuration = value;
                    MakeStateDirty();
                }
            }
        }

        public int TopMarqueeHeight
        {
            get { return m_topMarqueeHeight; }
            set
            {
                if (m_topMarqueeHeight != value)
                {
                    m_topMarqueeHeight = value;
                    MakeStateDirty();
                }
            }
        }

        public int BottomMarqueeHeight
        {
            get { return m_bottomMarqueeHeight; }
            set
            {
                if (m_bottomMarqueeHeight != value)
                {
                    m_bottomMarqueeHeight = value;
                    MakeStateDirty();
                }
            }
        }

        public int LeftMarqueeWidth
        {
            get { return m_leftMarqueeWidth; }
            set
            {
                if (m_leftMarqueeWidth != value)
                {
                    m_leftMarqueeWidth = value;
                    MakeStateDirty();
                }
            }
        }

        public int RightMarqueeWidth
        {
            get { return m_rightMarqueeWidth; }
            set
            {
                if (m_rightMarqueeWidth != value)
                {
                    m_rightMarqueeWidth = value;
                    MakeStateDirty();
                }
            }
        }

        /// <summary>
        /// A state built without saved data has null here until UpdateMarquee assigns it.
        /// </summary>
        public MarqueeMessages MessageNames { get; private set; }

        /// <summary>
        /// UpdateMarquee replaces this reference with the caller's table. RemoveDevices changes the
        /// definitions in place.
        /// </summary>
        public Hashtable MessageDefinitions { get; private set; }

        public ApplicationData CccData { get; private set; }

        public VariableValueMappings VarMappings { get; private set; }

        public VariableDefinitionCollection VariableDefinitions
        {
            // Creating the collection on first access means callers and GetObjectData receive a
            // collection rather than null.
            get
            {
                if (m_variableDefinitions == null)
                {
                    m_variableDefinitions = new VariableDefinitionCollection();
                }
                return m_variableDefinitions;
            }
        }

        public Hashtable Alarms
        {
            get { return m_alarms; }
        }

        /// <summary>
        /// The task ID inherited from the base class serves as this state's identifier.
        /// </summary>
        public Guid Id
        {
            get { return base.TaskId; }
        }

        #endregion

        #region Public Methods

        public void RemoveDevices(IEnumerable<Guid> aDeviceIds)
        {
            // The affected variables are gathered once, before any definition is deleted. The same
            // list is then used to clear alarms, strip the variables from every message
            // definition, and finally delete the variable definitions.
            List<Pair<Guid, VariableKey>> lVariables = VariableDefinitions.FindVariablesUsing(aDeviceIds);
            lVariables.ForEach(lVariable => Alarms.Remove(lVariable.First));
            foreach (MessageDefinition lDefinition in MessageDefinitions.Values)
            {
                lDefinition.RemoveVariables(lVariables);
            }
            lVariables.ForEach(lVariable => VariableDefinitions.DeleteVariableDefinition(lVariable.First));
            // Listeners are told the marquee content changed after all three removals are done.
            FireStateChanged(MARQUEE_INFO_CHANGED);
        }

        /// <summary>
        /// The state keeps the caller's objects as they are, so later changes the caller makes to
        /// them also show up here.
        /// </summary>
        public void UpdateMarquee(MarqueeMessages messages, Hashtable messageDefinitions)
        {
            MessageNames = messages;
            MessageDefinitions = messageDefinitions;
            // The state is marked dirty before the event fires, so listeners reacting to it see an
            // already dirty state.
            MakeStateDirty();
            FireStateChanged(MARQUEE_INFO_CHANGED);
        }

        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class writes its own values first; the keys below are the ones the
            // serialization constructor reads back.
            base.GetObjectData(info, context);
            info.AddValue(PARENT_TASK_ID, m_parentTaskID);
            info.AddValue(MSG_DEFINITIONS, MessageDefinitions);
            info.AddValue(MSG_NAMES, MessageNames);
            info.AddValue(MARQUEE_STYLE_ISMATRIX, m_bIsMarquee);
            info.AddValue(MONITOR_ALARMS, m_alarms);
            // Going through the property means a null collection is saved as an empty one.
            info.AddValue(VARIABLE_DEFINITIONS, VariableDefinitions);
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

        #region Private Methods

        /// <summary>
        /// Runs once per instance because of the null check. It loads application data from the
        /// client shell configuration, builds the variable value mappings from it, and creates
        /// empty monitor lists and the node device dictionary.
        /// </summary>
        private void initialize()
        {
            if (m_configurationclient == null)
            {
                // This reads a static configuration object, so the client shell configuration has
                // to be set up before any MarqueeState is constructed.
                m_configurationclient = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration;
                CccData = m_configurationclient.GetApplicationData();
                VarMappings = new VariableValueMappings(CccData);
                m_agtStateMonitors = new ArrayList();
                m_agtShiftMonitors = new ArrayList();
                m_employeeMonitors = new ArrayList();
                m_extensionMonitors = new ArrayList();
                m_queueStateMonitors = new ArrayList();
                m_queuePeriodMonitors = new ArrayList();
                m_queueGroupStateMonitors = new ArrayList();
                m_queueGroupTotalMonitors = new ArrayList();
                m_nodeDeviceList = new Dictionary<short, List<QueueNowRow>>();
            }
        }

        #endregion
    } //end of class
} //end of file
