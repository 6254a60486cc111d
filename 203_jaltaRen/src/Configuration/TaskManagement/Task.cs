/*
 * XML-serializable record of one configured task: its settings, run state and parameters travel as
 * XML elements, while the runnable object is built only when first needed. TaskObject resolves the
 * TaskType string with Type.GetType, creates the type with Activator.CreateInstance, hands it the
 * parameter list and caches it. Process stamps Started, runs that cached object, and stamps
 * Finished in a finally block, so a run that throws still gets a finish time.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace jaltaRen.Configuration.TaskManagement
{
	[XmlType("task")]
	public class Task
	{
		#region Fields (12) 

		private string m_name;
		private string m_description;
		private bool m_continueOnErrors;
		private bool m_isComplete;
		private bool m_hasErrors;
		private string m_errors;
		private string m_taskType;
		private string m_helpLink;
		private DateTime m_started;
		private DateTime m_finished;
		private ITask m_taskObject;
		private List<TaskParameter> m_parameters;//these values can be set when the task is selected from the options screen

		#endregion Fields 

		#region Properties (12) 

		//these values must be set before each execution of a configuration, since each machine could be different

		[XmlElement("name")]
		public virtual string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		[XmlElement("description")]
		public virtual string Description
		{
			get
			{
				return m_description;
			}
			set
			{
				m_description = value;
			}
		}

		[XmlElement("continueOnErrors")]
		public virtual bool ContinueOnErrors
		{
			get
			{
				return m_continueOnErrors;
			}
			set
			{
				m_continueOnErrors = value;
			}
		}

		// only used to save state of a configuration run
		[XmlElement("isComplete")]
        public virtual bool IsComplete
		{
			get
			{
				return m_isComplete;
			}
			set
			{
				m_isComplete = value;
			}
		}

		[XmlElement("hasErrors")]
        public virtual bool HasErrors
		{
			get
			{
				return m_hasErrors;
			}
			set
			{
				m_hasErrors = value;
			}
		}

		[XmlElement("errors")]
        public virtual string Errors
		{
			get
			{
				return m_errors;
			}
			set
			{
				m_errors = value;
			}
		}

		[XmlElement("taskType")]
        public virtual string TaskType
		{
			get
			{
				return m_taskType;
			}
			set
			{
				m_taskType = value;
			}
		}

		[XmlElement("started")]
        public virtual DateTime Started
		{
			get
			{
				return m_started;
			}
			set
			{
				m_started = value;
			}
		}

		[XmlElement("finished")]
        public virtual DateTime Finished
		{
			get
			{
				return m_finished;
			}
			set
			{
                m_finished = value;
			}
		}

		[XmlElement("helpLink")]
        public virtual string HelpLink
		{
			get
			{
				return m_helpLink;
			}
			set
			{
				m_helpLink = value;
			}
		}

        public List<TaskParameter> Parameters
		{
			get
			{
				return m_parameters;
			}
			set
			{
				m_parameters = value;
			}
		}

		/// <summary>
		/// Not serialized; after an XML round trip the instance is rebuilt from TaskType on first
		/// access.
		/// </summary>
		[XmlIgnore()]
		public ITask TaskObject
		{
			get
			{
				if (m_taskObject == null)
				{
					// With throwOnError false, a name that cannot be resolved yields null instead
					// of an exception; a name that is not assembly-qualified is only looked up in
					// the calling assembly and mscorlib.
					System.Type type = System.Type.GetType(m_taskType, false);
					if (type == null )
					{
						throw new ArgumentNullException("ConfigurationTask : " + m_name + " cannot run. Because it's type definition cannot be loaded : " + this.m_taskType);
					}
					m_taskObject = System.Activator.CreateInstance(type) as ITask;
					// Parameters are handed over only when the instance is first created, so
					// replacing the Parameters list afterwards does not reach the cached object.
					m_taskObject.Parameters = this.m_parameters;
				}
                
				return m_taskObject;
			}
		}

		#endregion Properties 

		#region Methods (1) 

		// Public Methods (1) 

		public virtual void Process()
		{

			// update the state of this task
			Started = System.DateTime.Now;
			// An exception from the task still reaches the caller; HasErrors and Errors are not
			// set here.
			try
			{
				TaskObject.Process();
			}
			finally
			{
				Finished = System.DateTime.Now;
			}
		}

		#endregion Methods 
	}
}
