/*
 * Hosts docked child forms grouped by task ID and restores each form's saved docking layout.
 * AddDockedChildForm creates a borderless form that is not top-level, records it in a per-task
 * list and against its DockingState, docks it, then replays any Base64-encoded saved state through
 * the docking manager. GetFormsForTask and GetStateForForm read those two maps back, which the
 * constructor creates before any form can be added.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using Syncfusion.Runtime.Serialization;
using System.IO;
using Syncfusion.Windows.Forms.Tools;

namespace CCCProfileUpgradeTool
{
    public partial class UpgradeForm : Form
    {
        public UpgradeForm()
        {
            InitializeComponent();

            m_childFormsForTask = new Dictionary<Guid, List<Form>>();
            m_dockingStateForForm = new Dictionary<Form, DockingState>();

        }
        #region Properties

        public DockingManager DockingManager
        {
            get { return mainFormDockingManager; }
        }

        #endregion

        #region Public Methods

        public void AddDockedChildForm(DockingState dockingState,
            string childFormName, Guid taskID)
        {
            Form childForm = new Form();
            childForm.TopLevel = false;
            childForm.BackColor = Color.Blue;
            childForm.FormBorderStyle = FormBorderStyle.None;
            childForm.Name = childFormName;
            childForm.Tag = taskID;

            // The first form added for a task creates that task's list, and later calls with the
            // same ID append to it.
            if (!m_childFormsForTask.ContainsKey(taskID))
            {
                m_childFormsForTask[taskID] = new List<Form>();
            }

            m_childFormsForTask[taskID].Add(childForm);

            this.m_dockingStateForForm.Add(childForm, dockingState);

            // Every form is first docked at the top with size 200, and a form without saved state
            // keeps this layout.
            this.mainFormDockingManager.DockControl(childForm, this,
                DockingStyle.Top, 200);

            this.mainFormDockingManager.SetDockLabel(childForm, childForm.Name);

            // A null or empty string skips restoration entirely.
            if (dockingState.SerializedDockingState != null && dockingState.SerializedDockingState.Length > 0)
            {
                MemoryStream serializedState =
                    new MemoryStream(Convert.FromBase64String(dockingState.SerializedDockingState));

                AppStateSerializer state = new AppStateSerializer(SerializeMode.BinaryFmtStream,
                    serializedState);

                this.mainFormDockingManager.LoadDockState(state, childForm);

                // If loading leaves the form inside a wrapper form and the state is marked MDI,
                // the saved location, size and window state are applied to the wrapper.
                if (childForm.Parent is DockingWrapperForm && dockingState.IsMDI)
                {
                    Form wrapperForm = (Form)(childForm.Parent as DockingWrapperForm);

                    wrapperForm.Location = dockingState.MDILocation;
                    wrapperForm.Size = dockingState.MDISize;
                    wrapperForm.WindowState = dockingState.MDIState;
                }
                else
                {
                    // Size.Empty means no dock size was remembered, so the size left after loading
                    // stays.
                    if (dockingState.OldDockSize != Size.Empty)
                    {
                        this.mainFormDockingManager.SetControlSize(childForm, dockingState.OldDockSize);
                    }

                }
            }

        }

        public List<Form> GetFormsForTask(Guid taskID)
        {
            // Throws KeyNotFoundException for a task ID that no form was added under.
            return m_childFormsForTask[taskID];
        }

        public DockingState GetStateForForm(Form form)
        {
            return this.m_dockingStateForForm[form];
        }

        #endregion

        #region Private

        private Dictionary<Guid, List<Form>> m_childFormsForTask;

        private Dictionary<Form, DockingState> m_dockingStateForForm;

        #endregion
    }
}
