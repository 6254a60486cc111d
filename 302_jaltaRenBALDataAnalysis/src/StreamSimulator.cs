/*
 * Wires the parsed records of every media stream to one OnRecordSimulated event and offers
 * record-type simulators for two SMDR formats. StreamSimulator builds an ObjectLinkerMgr in Init
 * and loads it with record analysis off. It then forwards each record parsed by a media's primary
 * or secondary stream, and with bStartPBX it also loads the SimMediaMgr singleton that injects
 * records into simulated streams. The constructor taking a dataset stores it as the global dataset
 * that SimMediaMgr reads. SX200RecordTypeSimulator and SX2KRecordTypeSimulator each build fixed
 * simulation streams whose parsers are constructed with the current year.
 */
using System;

using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.Simulation;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Stream;

namespace jaltaRen.BAL.DataAnalysis
{
	/// <summary>
	/// Summary description for StreamSimulator.
	/// </summary>
	public class StreamSimulator
	{
		protected ObjectLinkerMgr m_ObjectLinker;

		protected ACDEvents	m_ACD;
		protected SMDREvents m_SMDR;

		/// <summary>
		/// Raised, with this simulator as sender, for every record parsed by any media's primary or
		/// secondary stream.
		/// </summary>
		public event RecordReceived OnRecordSimulated;

		public ACDEvents ACD
		{
			get
			{
				return this.m_ACD;
			}
		}

		public SMDREvents SMDR
		{
			get
			{
				return this.m_SMDR;
			}
		}

		public bool UseCosting
		{
			get
			{
				return (this.m_ObjectLinker.UseCosting);
			}
			set
			{
				this.m_ObjectLinker.UseCosting = value;
			}
		}

		public StreamSimulator():
			base()
		{
			this.Init();
		}

		public StreamSimulator(DSYourSite m_YourSite)
		{
			// Stored before Init, because SimMediaMgr.Load and SimMedia configuration reads use
			// this global dataset.
			Devices.Global.YoursiteDS = m_YourSite;
			this.Init();
		}

		public ObjectLinkerMgr ObjLinkerMgr
		{
			get{return this.m_ObjectLinker;}	
		}

		public bool SetVoiceToMSMQ
		{
			get{return SimMediaMgr.GetIntance().OverrideVoiceStream;}
			set
			{
				SimMediaMgr.GetIntance().OverrideVoiceStream = value;
			}
		}
		#region Public Methodes

		public bool Load()
		{
			return Load(false);
		}

		public bool Load(bool bStartPBX)
		{
			// Records are parsed and forwarded but not analysed.
			m_ObjectLinker.AnalyseRecords = false;
			m_ObjectLinker.Load(null);

			foreach(IReplayMedia iMedia in m_ObjectLinker.Medias.Values)
			{
				MediaObjectLinker media = iMedia as MediaObjectLinker;
				// Removing the handlers before adding them keeps one subscription per stream when
				// Load or AddMediaServer runs again for the same media.
				media.PrimaryStream.OnRecordReceived -= this.PrimaryStream_OnRecordReceived;
				media.SecondaryStream.OnRecordReceived -= this.SecondaryStream_OnRecordReceived;

				media.PrimaryStream.OnRecordReceived += this.PrimaryStream_OnRecordReceived;
				media.SecondaryStream.OnRecordReceived += this.SecondaryStream_OnRecordReceived;
			}

			if(bStartPBX)
			{
				// Only with bStartPBX are simulated transports built. A false result from it is
				// ignored, and Load still returns true.
				SimMediaMgr.GetIntance().Load();
			}

			return true;
		}

		public void AddMediaServer(Guid pKey, int id,string name, NodeTypes nodeType)
		{
			this.m_ObjectLinker.AddMediaServer(pKey, id, name, nodeType);
			// The new media is looked up by key right after adding, so its streams are also wired
			// to OnRecordSimulated.
			MediaObjectLinker media = this.m_ObjectLinker.GetMediaByPkey(pKey);
			media.PrimaryStream.OnRecordReceived -= this.PrimaryStream_OnRecordReceived;
			media.SecondaryStream.OnRecordReceived -= this.SecondaryStream_OnRecordReceived;

			media.PrimaryStream.OnRecordReceived += this.PrimaryStream_OnRecordReceived;
			media.SecondaryStream.OnRecordReceived += this.SecondaryStream_OnRecordReceived;

		}
		#endregion

		#region Private Methodes

		private void Init()
		{
			this.m_ObjectLinker = new ObjectLinkerMgr(true, true);

			this.m_ACD = new ACDEvents(this);
			this.m_SMDR = new SMDREvents(this);
		}

		/// <summary>
		/// Both handlers pass the parser arguments on unchanged, with this simulator as sender.
		/// </summary>
		private void PrimaryStream_OnRecordReceived(object sender, jaltaRen.BAL.DataAnalysis.Stream.ParserEventArgs e)
		{
			if(null != this.OnRecordSimulated)
			{
				this.OnRecordSimulated(this, e);
			}
		}

		private void SecondaryStream_OnRecordReceived(object sender, jaltaRen.BAL.DataAnalysis.Stream.ParserEventArgs e)
		{
			if(null != this.OnRecordSimulated)
			{
				this.OnRecordSimulated(this, e);
			}
		}
		#endregion
	}

	public class SX200RecordTypeSimulator
	{
		private SX200SMDRSimulationStream_Regular m_Regular;

		private SX200SMDRSimulationStream_Ext m_Ext;

		public SX200RecordTypeSimulator()
		{
			// Each stream gets its own parser instance, constructed with the year at the time this
			// simulator is created.
			this.m_Regular = new SX200SMDRSimulationStream_Regular("1",
				new  jaltaRen.BAL.DataAnalysis.Engine.SX200SMDRParser(DateTime.Now.Year));
			this.m_Ext = new SX200SMDRSimulationStream_Ext("1",
				new jaltaRen.BAL.DataAnalysis.Engine.SX200SMDRParser(DateTime.Now.Year));
        }

		public SX200SMDRSimulationStream_Regular Regular
		{
			get{return m_Regular;}
		}

		public SX200SMDRSimulationStream_Ext Extended
		{
			get{return m_Ext;}
		}

	}

	/// <summary>
	/// Holds regular, extended and SuperExtnded SX2K simulation streams behind one interface, each
	/// with its own parser constructed with the current year.
	/// </summary>
	public class SX2KRecordTypeSimulator
	{
		private ISX2KSMDRSimulationStream m_Ext,
			m_Regular,
            m_SuperExt;
		/// <summary>
		/// Constructor
		/// </summary>
		public SX2KRecordTypeSimulator()
		{
			this.m_Regular = new SX2KSMDRSimulationStream_Regular("1",
				new  jaltaRen.BAL.DataAnalysis.Engine.SX2KSMDRParser(DateTime.Now.Year));
			this.m_Ext = new SX2KSMDRSimulationStream_Ext("1",
				new jaltaRen.BAL.DataAnalysis.Engine.SX2KSMDRParser(DateTime.Now.Year));
            this.m_SuperExt = new SX2KSMDRSimulationStream_SuperExt("1",
                new jaltaRen.BAL.DataAnalysis.Engine.SX2KSMDRParser(DateTime.Now.Year));
		}

		public ISX2KSMDRSimulationStream Extended
		{
			get{return m_Ext;}
		}

		public ISX2KSMDRSimulationStream Regular
		{
			get{return m_Regular;}
		}

        public ISX2KSMDRSimulationStream SuperExtnded
        {
            get { return m_SuperExt; }
        }
	}
}
