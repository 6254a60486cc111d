/*
 * Creates a run of numbered configuration records, one for each number from ActiveFrom to ActiveTo
 * inclusive, by handing generated names and reporting codes to data-layer objects built from the
 * stored connection string. Each setup method first rejects an inverted range with error code 4.
 * It then walks the range using the shared _ActiveFrom field itself as its cursor, so a call
 * leaves ActiveFrom one past ActiveTo, and the caller must set ActiveFrom again before the next
 * call. A name is either prefix + number + postfix or DefaultName + number, and a reporting code
 * is either prefix + number + postfix or the bare number. A PFDataException on one number turns
 * the result false and the run moves on to the next number; other exceptions end the run. Some
 * setups also read licence figures or caller-supplied quota counts and can refuse the whole range
 * before creating anything.
 */
#pragma warning disable 0162
#pragma warning disable 1634, 1691
namespace jaltaRen.Configuration.Business
{

	using System;
	using System.Collections;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	using jaltaRen.Configuration.EnterpriseServices.Client;
	using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
	using jaltaRen.Configuration.EnterpriseServices.Types;
	using jaltaRen.Lookup;




	/// <summary>
	/// Handles large scale creation of entity objects.
	/// </summary>
	public class QuickSetup
	{

		#region Declarations

		/// <summary>
		/// Error code for executing quick setup for invalid ranges.
		/// </summary>
		private const int PFERROR_INVALID_RANGE_FOR_QUICK_SETUP = 4;


		/// <summary>
		/// Range start and loop cursor at once: every setup method increments this field in place.
		/// After a completed run it holds ActiveTo + 1, so a second call made without resetting
		/// ActiveFrom throws error code 4.
		/// </summary>
		private long _ActiveFrom;
		/// <summary>
		/// Inclusive upper end of the range. The setup methods only read it.
		/// </summary>
		private long _ActiveTo;
		/// <summary>
		/// Holds the value given to DefaultName plus one trailing space, and is used as the name
		/// stem when no custom name is requested. If the property is never set this stays null, and
		/// the concatenation then yields just the number, e.g. "5".
		/// </summary>
		private string _DefaultName;
		/// <summary>
		/// Passed to the constructor of every data-layer object that the setup methods create.
		/// </summary>
		private string _ConnectionString;
		/// <summary>
		/// Passed only to the Agent, AgentGroup, Trunk, Queue, Extension and VoiceMailExtension
		/// data objects; the other data objects take the connection string alone.
		/// </summary>
		private Guid _iSecurityRole;


		#endregion

		#region Constructor and Destructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="vConnectionString">The database connection string to use.</param>
		public QuickSetup(string vConnectionString, Guid iSecurityRoleID)
		{
			// Range and default name are not set here. If ActiveFrom and ActiveTo are never
			// assigned, both are 0, and a setup call creates one record numbered 0.
			_ConnectionString = vConnectionString;
			_iSecurityRole = iSecurityRoleID;

		}

		#endregion

		#region Public Properties

		///<summary>
		///	Default Name property.
		///</summary>
		public string DefaultName
		{
			get
			{
				return _DefaultName;
			}
			set
			{
				// Appends a space so the number reads as a separate word: setting "Agent" stores
				// "Agent ", and number 12 then yields "Agent 12". The getter returns the stored
				// value with that space.
				_DefaultName = value + " ";
			}
		}

		///<summary>
		///	Quick Setup Count To property.
		///</summary>
		public long ActiveTo
		{
			get
			{
				return _ActiveTo;
			}
			set
			{
				_ActiveTo = value;
			}
		}


		///<summary>
		///	Quick Setup Count From property.
		///</summary>
		public long ActiveFrom
		{
			get
			{
				return _ActiveFrom;
			}
			set
			{
				// Setting this is the only way to restart a range, because each setup call
				// advances the stored value while it runs.
				_ActiveFrom = value;
			}
		}

		#endregion

		#region Business Factory Methods

		/// <summary>
		/// Creates multiple make busy reason codes.
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating make busy reason codes</returns>
		public bool MakeBusyReasonCodeQuickSetup(bool vCustomName, bool vCustomReporting, string vNamePrefix, string vNamePostfix, string vReportingPrefix, string vReportingPostfix)
		{
			bool lSuccessfulExecution = true;
			// Equal From and To values are allowed and create exactly one record. A From greater
			// than To throws error code 4 before any data object is built.
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			// One data object is reused for every number in the range.
			jaltaRen.Configuration.Data.MakeBusyReason lMakeBusyReasonData = new jaltaRen.Configuration.Data.MakeBusyReason(_ConnectionString);

			while (_ActiveFrom <= _ActiveTo)
			{

				try
				{
					// IIf is an ordinary function, so both branches are built on every pass before
					// one is chosen. With prefix "R", postfix "x" and number 7 the custom name is
					// "R7x"; otherwise a DefaultName of "Busy " gives "Busy 7".
					string name = Conversions.ToString(Interaction.IIf(vCustomName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));

					// Without custom reporting, IIf picks the boxed long itself, and ToString
					// turns 7 into "7", so the reporting code is the bare number.
					string Reporting = Conversions.ToString(Interaction.IIf((vCustomReporting), vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));

					lMakeBusyReasonData.AddNew(name, Reporting);

				}
				catch (PFDataException PFE)
				{
					// Records the exception in the Visual Basic Err object and clears it again, so
					// Err is empty once the catch block ends.
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					// A failed number only flips the overall result, and the loop goes on to
					// create every number it can. Exceptions of any other type are not caught
					// here; they leave _ActiveFrom at the number that failed.
					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				// Sits after the try/catch so that a failed number is still stepped past. The
				// checked block makes an increment beyond long.MaxValue throw OverflowException
				// instead of wrapping.
				checked { ++_ActiveFrom; }
			}

			// True only when no number in the range raised a PFDataException.
			return lSuccessfulExecution;

		}

		/// <summary>
		/// Creates multiple business account codes.
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating account codes</returns>
		public bool AccountCodeQuickSetup(bool vCustomName, bool vCustomReporting, string vNamePrefix, string vNamePostfix, string vReportingPrefix, string vReportingPostfix, bool createEmployee, long startEmployeeNumbersAt, int incrementEmployeeNumbersBy)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			jaltaRen.Configuration.Data.AccountCode lAccountCodeData = new jaltaRen.Configuration.Data.AccountCode(_ConnectionString);
			// The checked cast throws OverflowException before the loop starts if
			// startEmployeeNumbersAt does not fit in an int.
			int empNumber = checked((int)startEmployeeNumbersAt);
			jaltaRen.Configuration.Data.Employee objEmployee = new jaltaRen.Configuration.Data.Employee(_ConnectionString);

			while (_ActiveFrom <= _ActiveTo)
			{

				try
				{
					string name = Conversions.ToString(Interaction.IIf(vCustomName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));
					string Reporting = Conversions.ToString(Interaction.IIf((vCustomReporting), vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));

					// With createEmployee, an employee is added first, using the generated name as
					// both first and last name and the reporting code as its third argument. Its
					// returned ID is then stored on the account code. If the employee add throws
					// PFDataException, no account code is made for that number. Without
					// createEmployee, the account code gets Guid.Empty.
					if (createEmployee)
					{
						System.Guid lEmpID = objEmployee.AddNew(name, name, Reporting, DateTime.Now, true, string.Empty, string.Empty, string.Empty, Guid.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, string.Empty, string.Empty, string.Empty, false, false, DateTime.Now, DateTime.MinValue, string.Empty, false);
						lAccountCodeData.AddNew(name, Reporting, lEmpID);
					}
					else
					{
						lAccountCodeData.AddNew(name, Reporting, Guid.Empty);
					}

				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			return lSuccessfulExecution;

		}

		/// <summary>
		/// Creates multiple business agent groups.
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating agent groups</returns>
		public bool AgentGroupQuickSetup(bool vCustomName, bool vCustomReporting, bool vCustomDialable, string vDialablePrefix, string vDialablePostfix, string vNamePrefix, string vNamePostfix, string vReportingPreFix, string vReportingPostFix, System.Guid vNode, System.Guid vFailOver)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}
			// Built with the security role, unlike the data objects used for reason codes, account
			// codes and the plain group setups.
			jaltaRen.Configuration.Data.AgentGroup lAgentGroupData = new jaltaRen.Configuration.Data.AgentGroup(_ConnectionString, _iSecurityRole);

			while (_ActiveFrom <= _ActiveTo)
			{

				try
				{
					string name = Conversions.ToString(Interaction.IIf(vCustomName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));
					// The dialable number follows the same rule as the reporting code: prefix +
					// number + postfix, or the bare number, e.g. "8".
					string dialable = Conversions.ToString(Interaction.IIf(vCustomDialable, vDialablePrefix + Conversions.ToString(_ActiveFrom) + vDialablePostfix, _ActiveFrom));
					string Reporting = Conversions.ToString(Interaction.IIf((vCustomReporting), vReportingPreFix + Conversions.ToString(_ActiveFrom) + vReportingPostFix, _ActiveFrom));

					// Every group in the run gets the same node and fail-over IDs, with the
					// constant true as the last argument.
					lAgentGroupData.AddNew(name, Reporting, dialable, vNode, vFailOver, true);

				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			return lSuccessfulExecution;

		}

		/// <summary>
		/// Creates multiple business trunks.
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating business trunks</returns>
		public bool TrunkQuickSetup(bool vCustomName, bool vCustomReporting, string vNamePrefix, string vNamePostfix, string vReportingPreFix, string vReportingPostFix, System.Guid vNode)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			// Built with the security role; every trunk in the run gets the single node passed in.
			jaltaRen.Configuration.Data.Trunk lTrunkData = new jaltaRen.Configuration.Data.Trunk(_ConnectionString, _iSecurityRole);

			while (_ActiveFrom <= _ActiveTo)
			{

				try
				{
					string name = Conversions.ToString(Interaction.IIf(vCustomName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));
					string Reporting = Conversions.ToString(Interaction.IIf((vCustomReporting), vReportingPreFix + Conversions.ToString(_ActiveFrom) + vReportingPostFix, _ActiveFrom));

					lTrunkData.AddNew(name, Reporting, vNode, true);
				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			return lSuccessfulExecution;

		}

		/// <summary>
		/// Creates multiple business DNIS groups.
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating business DNIS groups</returns>
		public bool DNISGroupQuickSetup(string vCustomName, string vCustomReporting, string vNamePrefix, string vNamePostfix, string vReportingPrefix, string vReportingPostfix)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}
			jaltaRen.Configuration.Data.DNISGroup lDNISGroupData = new jaltaRen.Configuration.Data.DNISGroup(_ConnectionString);

			while (_ActiveFrom <= _ActiveTo)
			{

				try
				{
					// The custom flags arrive as strings and go through Conversions.ToBoolean on
					// every pass. "True" or "False" in any case is accepted, as is a number ("0"
					// is false, any other number true). Other text throws InvalidCastException,
					// which the PFDataException catch does not handle.
					string name = Conversions.ToString(Interaction.IIf(Conversions.ToBoolean(vCustomName), vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));

					string Reporting = Conversions.ToString(Interaction.IIf(Conversions.ToBoolean(vCustomReporting), vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));

					lDNISGroupData.AddNew(name, Reporting);

				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			return lSuccessfulExecution;


		}

		/// <summary>
		/// Creates multiple business employee groups.
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating employee groups</returns>
		public bool EmployeeGroupQuickSetup(string vCustomName, string vCustomReporting, string vNamePrefix, string vNamePostfix, string vReportingPrefix, string vReportingPostfix)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			jaltaRen.Configuration.Data.EmployeeGroup lEmployeeGroupData = new jaltaRen.Configuration.Data.EmployeeGroup(_ConnectionString);

			while (_ActiveFrom <= _ActiveTo)
			{

				try
				{
					// Uses the same string-flag conversion as the DNIS group setup, so the same
					// text rules and InvalidCastException case apply.
					string name = Conversions.ToString(Interaction.IIf(Conversions.ToBoolean(vCustomName), vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));
					string Reporting = Conversions.ToString(Interaction.IIf(Conversions.ToBoolean(vCustomReporting), vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));

					lEmployeeGroupData.AddNew(name, Reporting);

				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			return lSuccessfulExecution;
		}

		/// <summary>
		/// Creates multiple business DNISes.
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating DNISes</returns>
		public bool DNISQuickSetup(Guid vNodeID, bool vCustomName, bool vCustomReporting, string vNamePrefix, string vNamePostfix, string vReportingPrefix, string vReportingPostfix, string vShortAbd, string vServiceLevel)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			jaltaRen.Configuration.Data.DNIS lDNISData = new jaltaRen.Configuration.Data.DNIS(_ConnectionString);

			while (_ActiveFrom <= _ActiveTo)
			{

				try
				{
					string name = Conversions.ToString(Interaction.IIf(vCustomName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));

					string Reporting = Conversions.ToString(Interaction.IIf(vCustomReporting, vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));

					// Conversion.Val reads only leading numeric text, so an empty, zero or
					// non-numeric service level becomes 120, and a short-abandon value read the
					// same way becomes 6. Otherwise the string is passed to ToInteger, e.g. "30"
					// gives 30. A value such as "30s" has a non-zero Val but makes ToInteger throw
					// InvalidCastException, which is not caught here.
					lDNISData.AddNew(name, Reporting, Conversions.ToInteger(Interaction.IIf(Conversion.Val(vServiceLevel) == 0, 120, vServiceLevel)), Conversions.ToInteger(Interaction.IIf(Conversion.Val(vShortAbd) == 0, 6, vShortAbd)), vNodeID);

				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			return lSuccessfulExecution;
		}

		/// <summary>
		/// Creates multiple business queues.
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating queues</returns>
		public bool QueueQuickSetup(bool vCustomName, bool vCustomReporting, bool vCustomDialable, string vNamePrefix, string vNamePostfix, string vReportingPreFix, string vReportingPostFix, string vDialablePrefix, string vDialablePostfix, System.Guid vAgentGroupAnswerBy1, System.Guid vAgentGroupAnswerBy2, System.Guid vAgentGroupAnswerBy3, System.Guid vAgentGroupAnswerBy4, System.Guid vNode, int vServiceLevel, int vShortAbd, int vShortTalk, int iServiceLevelGoal, Guid ScheduleID, bool SetAvailOutsideHours = false, bool MiTAISync = false, string Reporting_P_Prefix = "")
		{

			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}


			// The queue and agent-group data objects both carry the security role and are disposed
			// after the loop.
			jaltaRen.Configuration.Data.Queue lQueueData = new jaltaRen.Configuration.Data.Queue(_ConnectionString, _iSecurityRole);
			jaltaRen.Configuration.Data.AgentGroup lAgentGroupData = new jaltaRen.Configuration.Data.AgentGroup(_ConnectionString, _iSecurityRole);

			string lName;
			string lReporting;
			string lDialable;
			System.Guid lResult;


			// The node type is read once, before the loop, from the FKNodeType column of the first
			// row returned for vNode. It decides the default spectrums and the MiTAI branch for
			// every queue in the run.
			NodeTypes lNodeType = (NodeTypes)Conversions.ToInteger(new jaltaRen.Enterprise.Data.Node(_ConnectionString).GetIndividual(vNode).Rows[0]["FKNodeType"]);

			while (_ActiveFrom <= _ActiveTo)
			{
				try
				{
					lDialable = Conversions.ToString(Interaction.IIf(vCustomDialable, vDialablePrefix + Conversions.ToString(_ActiveFrom) + vDialablePostfix, _ActiveFrom));
					lName = Conversions.ToString(Interaction.IIf(vCustomName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));
					lReporting = Conversions.ToString(Interaction.IIf((vCustomReporting), vReportingPreFix + Conversions.ToString(_ActiveFrom) + vReportingPostFix, _ActiveFrom));

					// Reporting_P_Prefix goes in front of whichever reporting code was chosen, so
					// "P" with number 7 gives "P7". AddNew returns the new queue ID, which is
					// tested against Guid.Empty below.
					lResult = lQueueData.AddNew(lName, Reporting_P_Prefix + lReporting, vShortAbd, vShortTalk, vServiceLevel, lDialable, iServiceLevelGoal, vNode, System.Guid.Empty, false, false, 1, false, true);
					new jaltaRen.Configuration.Data.Schedule(_ConnectionString).getAll();
					// Spectrums and agent-group links are added only when AddNew returned a
					// non-empty ID.
					if (!lResult.Equals(System.Guid.Empty))
					{
						QueueSpectrum objQS = new QueueSpectrum(_ConnectionString, System.Guid.Empty);
						objQS.QueueID = lResult;
						// One QueueSpectrum, with its QueueID set first, adds four default
						// spectrum sets for the node type: AHT, calls answered, calls offered and
						// service level.
						objQS.AddDefaultSpectrums(lNodeType, SpectrumTypes.AHT);
						objQS.AddDefaultSpectrums(lNodeType, SpectrumTypes.CallsAnswered);
						objQS.AddDefaultSpectrums(lNodeType, SpectrumTypes.CallsOffered);
						objQS.AddDefaultSpectrums(lNodeType, SpectrumTypes.ServiceLevel);

						// Each of the four answer-by groups is linked only if it is not
						// Guid.Empty, so callers pass Guid.Empty for unused slots.
						if (!vAgentGroupAnswerBy1.Equals(System.Guid.Empty))
						{
							lAgentGroupData.AddToQueue(vAgentGroupAnswerBy1, lResult);
						}

						if (!vAgentGroupAnswerBy2.Equals(System.Guid.Empty))
						{
							lAgentGroupData.AddToQueue(vAgentGroupAnswerBy2, lResult);
						}

						if (!vAgentGroupAnswerBy3.Equals(System.Guid.Empty))
						{
							lAgentGroupData.AddToQueue(vAgentGroupAnswerBy3, lResult);
						}

						if (!vAgentGroupAnswerBy4.Equals(System.Guid.Empty))
						{
							lAgentGroupData.AddToQueue(vAgentGroupAnswerBy4, lResult);
						}
					}

					// Because & binds tighter than |, this is true for every
					// ThreeThreeHundredICPWithMiTAI node, and for a VoiceSX2000MiTAI node only
					// when ScheduleID is not empty. Neither | nor & short-circuits on bools, so
					// all three parts are evaluated.
					if (lNodeType == NodeTypes.ThreeThreeHundredICPWithMiTAI | lNodeType == NodeTypes.VoiceSX2000MiTAI & !ScheduleID.Equals(Guid.Empty))
					{
						// create queue MITAI settings for queue, including default schedule
						RoleMitaiQueue objRoleMitaiQueue = new RoleMitaiQueue(_ConnectionString);
						// The role is tied to the new queue ID and carries the chosen schedule,
						// the outside-hours availability and the sync flag, then is saved by
						// AddRole.
						objRoleMitaiQueue.setQueueID = lResult;
						objRoleMitaiQueue.MitaiScheduleID = ScheduleID;
						objRoleMitaiQueue.AvailableOutsideSchedule = SetAvailOutsideHours;
						objRoleMitaiQueue.EnableQueueSyncronization = MiTAISync;
						objRoleMitaiQueue.AddRole();
					}

				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			// Disposal happens only after the loop ends normally.
			lAgentGroupData.Dispose();
			lAgentGroupData = null;


			lQueueData.Dispose();
			lQueueData = null;

			return lSuccessfulExecution;
		}

		/// <summary>
		/// Creates multiple business agents.
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating agents</returns>
		public bool AgentQuickSetup(bool vCustomName, bool vCustomReporting, bool vCreateEmployees, SortedList vNodes, Guid vSite, Guid vFKMasterNode, string vNamePrefix = "", string vNamePostfix = "", string vReportingPrefix = "", string vReportingPostfix = "", int vEmployeeReportingStart = 0, int vEmployeeReportingInterval = 0)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			// Licence figures, including allocation details, are fetched once before any agent is
			// created. An error response becomes an ESException and stops the run.
			var objLicensingClient = ServiceFactory.Management.CreateLicensingService();
			var objLicenseInfoRequest = new GetLicenseInformationRequest();
			objLicenseInfoRequest.IncludeAllocationInformation = true;
			var objLicenseInfoResponse = objLicensingClient.GetLicenseInformation(objLicenseInfoRequest);

			if (objLicenseInfoResponse.HasErrors)
				throw ESException.FromESException(objLicenseInfoResponse.Error);

			jaltaRen.Configuration.Data.Agent lAgentData = new jaltaRen.Configuration.Data.Agent(_ConnectionString, _iSecurityRole);
			jaltaRen.Configuration.Data.Employee lEmployeeData = new jaltaRen.Configuration.Data.Employee(_ConnectionString);

			string lName;
			string lReporting;
			// Employee reporting numbers form their own sequence starting at
			// vEmployeeReportingStart, separate from the range number.
			int employeeReporting = vEmployeeReportingStart;
			System.Guid employeeID;
			// Counts loop passes from 0 and is compared with the remaining voice-employee licences
			// each time an employee is created.
			var cntVoiceEmployees = default(int);
			while (_ActiveFrom <= _ActiveTo)
			{
				try
				{
					lName = Conversions.ToString(Interaction.IIf(vCustomName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));
					lReporting = Conversions.ToString(Interaction.IIf(vCustomReporting, vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));

					if (vCreateEmployees)
					{
						// The last argument marks the employee as real-time while the pass count
						// is not above the remaining licences. With 2 remaining, passes 0, 1 and 2
						// give true and pass 3 gives false.
						employeeID = lEmployeeData.AddNew(lName, lName, Conversions.ToString(employeeReporting), DateTime.Now, 
							hasRealTimeLicensesRemaining(objLicenseInfoResponse.License.GetAllocation().RemainingVoiceEmployeeLicenses, cntVoiceEmployees));
						// The agent is linked to the new employee ID and gets the nodes list, the
						// master node and the site.
						lAgentData.AddNew(lName, lName, lReporting, vNodes, vFKMasterNode, vSite, employeeID, true);
						// Advances only after both adds succeed, so a number that threw leaves the
						// same employee reporting value for the next pass. Start 1000 with
						// interval 10 gives 1000, 1010, 1020.
						employeeReporting = checked(employeeReporting + vEmployeeReportingInterval);;

					}
					else
					{
						// This overload takes the site before the master node and nodes list, the
						// reverse of the order used in the employee branch.
						lAgentData.AddNew(lName, lName, lReporting, vSite, vFKMasterNode, vNodes, true);
					}

				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
				// Incremented on every pass, including failed passes and passes that create no
				// employee.
				cntVoiceEmployees = checked(cntVoiceEmployees + 1);
			}

			lAgentData.Dispose();
			lAgentData = null;

			lEmployeeData.Dispose();
			lEmployeeData = null;

			return lSuccessfulExecution;


		}

		/// <summary>
		/// Returns true while remaining licences minus the count already used is zero or more: (5,
		/// 3) and (5, 5) give true, (5, 6) gives false. The checked subtraction throws
		/// OverflowException if the difference leaves the int range.
		/// </summary>
		public bool hasRealTimeLicensesRemaining(int remainingVoiceAgentLicenses, int voiceAgentLic)
		{
			bool lResult;

			if (checked(remainingVoiceAgentLicenses - voiceAgentLic) < 0)
			{
				lResult = false;
			}
			else
			{
				lResult = true;
			}
			return lResult;
		}
		/// <summary>
		/// Creates multiple business employees.
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating employees</returns>
		public bool EmployeeQuickSetup(bool vCustomName, bool vCustomReporting, bool vCreateAgents, SortedList vNodes, Guid vSite,
		bool isTrackedInRealTime, string vNamePrefix, string vNamePostFix, string vReportingPrefix, string vReportingPostfix,
		int vAgentReportingStart, int vAgentReportingInterval, bool isScheduled6120, bool createExtension, Guid extensionNode,
			int extensionStartAt, int extensionIncrmentBy, bool extensionIsCosted, bool createAccountCodes, int startAccountCodesAt,
			int incrementAccountCodesBy, int iAvailable6120EmployeesRemaining, int iRealTimeEmployeesRemaining, int iResiliantEmployeesRemaining,
			bool isEmpResiliant, bool isExtResiliant, Guid extensionFailOver, ExtensionTypes extensionType)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			
			if (isTrackedInRealTime)
			{
				// Each quota check compares the range size, To - From + 1, with a count supplied
				// by the caller and throws before anything is created. From 1 to 10 is 10
				// employees, so a real-time quota of 8 throws error 22.
				if (checked(_ActiveTo - _ActiveFrom + 1L) > iRealTimeEmployeesRemaining)
				{
					throw new PFDataException(22);
				}
			}

			if (isScheduled6120)
			{
				// The same range-size check for scheduled employees throws error 23.
				if (checked(_ActiveTo - _ActiveFrom + 1L) > iAvailable6120EmployeesRemaining)
				{
					throw new PFDataException(23);
				}
			}

			if (isEmpResiliant)
			{
				// The same check for resilient employees throws error 36.
				if (checked(_ActiveTo - _ActiveFrom + 1L) > iResiliantEmployeesRemaining)
				{
					throw new PFDataException(36);
				}
			}



			// The agent and extension data objects carry the security role; the account code and
			// employee ones take only the connection string.
			jaltaRen.Configuration.Data.Agent lAgentData = new jaltaRen.Configuration.Data.Agent(_ConnectionString, _iSecurityRole);
			jaltaRen.Configuration.Data.Extension lExtensionData = new jaltaRen.Configuration.Data.Extension(_ConnectionString, _iSecurityRole);
			jaltaRen.Configuration.Data.AccountCode lAccountCodeData = new jaltaRen.Configuration.Data.AccountCode(_ConnectionString);
			jaltaRen.Configuration.Data.Employee lEmployeeData = new jaltaRen.Configuration.Data.Employee(_ConnectionString);

			string lName;
			string lReporting;
			int employeeReporting = vAgentReportingStart;
			int extensionNumber = extensionStartAt;
			// Agent reporting, extension and account code numbers are three independent sequences,
			// each advancing only when its own add succeeds.
			int accountCodeNumber = startAccountCodesAt;

			while (_ActiveFrom <= _ActiveTo)
			{
				try
				{
					lName = Conversions.ToString(Interaction.IIf(vCustomName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostFix, _DefaultName + Conversions.ToString(_ActiveFrom)));
					lReporting = Conversions.ToString(Interaction.IIf(vCustomReporting, vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));

					// A business-layer Employee is filled in and saved. Its PKey is then used to
					// link the agent, extension and account code for this number.
					Employee employee = new Employee(_ConnectionString);
					employee.FirstName = lName;
					employee.LastName = lName;
					employee.Reporting = lReporting;
					employee.ActiveFrom = DateTime.Now;
					employee.IsRealTime = isTrackedInRealTime;
					employee.SupervisorID = System.Guid.Empty;
					employee.CountryID = 0;
					employee.IsSupervisor = false;
					employee.IsScheduled = isScheduled6120;
					employee.IsResiliant = isEmpResiliant;
					// The employee is saved before any linked record. If a later add throws
					// PFDataException, the employee stays, and the remaining linked records for
					// this number are skipped.
					employee.AddNew();

					if (vCreateAgents)
					{
						// The agent gets Guid.Empty as its master node and takes its reporting
						// value from the agent sequence, not from the employee's reporting code.
						lAgentData.AddNew(lName, lName, Conversions.ToString(employeeReporting), vNodes, Guid.Empty, vSite, employee.PKey, true);
						employeeReporting = checked(employeeReporting + vAgentReportingInterval);
					}

					if (createExtension)
					{
						// Extension numbers run from extensionStartAt in steps of
						// extensionIncrmentBy. Each new extension is attached to the employee
						// right after it is created.
						var extensionID = lExtensionData.AddNew(lName, Conversions.ToString(extensionNumber), extensionNode, extensionIsCosted, false, extensionFailOver, isExtResiliant, extensionType);
						lExtensionData.AddExtensionToEmployee(extensionID, employee.PKey);
						extensionNumber = checked(extensionNumber + extensionIncrmentBy);
					}

					if (createAccountCodes)
					{
						// Each account code uses the employee name and its own numbered sequence,
						// e.g. start 500 and step 1 give 500, 501, 502.
						lAccountCodeData.AddNew(lName, Conversions.ToString(accountCodeNumber), employee.PKey);
						accountCodeNumber = checked(accountCodeNumber + incrementAccountCodesBy);
					}



				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			lAgentData.Dispose();
			lAgentData = null;

			lEmployeeData.Dispose();
			lEmployeeData = null;

			return lSuccessfulExecution;
		}

		/// <summary>
		/// Creates multiple business extensions.
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating extensions</returns>
		public bool ExtensionQuickSetup(bool vCustomName, bool vCustomReporting, Guid vNode, string vNamePrefix, string vNamePostFix, string vReportingPrefix, string vReportingPostfix, jaltaRen.Lookup.ExtensionTypes vExtensionType, bool isCosted, bool createEmployee, int startEmployeeNumbersAt, int incrementEmployeeNumbersBy, bool isResiliant, System.Guid vFailover)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			var objLicensingClient = ServiceFactory.Management.CreateLicensingService();
			var objLicenseInfoRequest = new GetLicenseInformationRequest();
			objLicenseInfoRequest.IncludeAllocationInformation = true;
			var objLicenseInfoResponse = objLicensingClient.GetLicenseInformation(objLicenseInfoRequest);

			if (objLicenseInfoResponse.HasErrors)
				throw ESException.FromESException(objLicenseInfoResponse.Error);

			// For costed extensions, the whole range must fit in the remaining call-accounting
			// licences or error 24 is thrown before any extension is made. For example, 10 numbers
			// with 9 licences remaining throws.
			if (isCosted)
			{
				if (checked(_ActiveTo - _ActiveFrom + 1L) > objLicenseInfoResponse.License.GetAllocation().RemainingCallAccountingExtensionLicenses)
				{
					throw new PFDataException(24);
				}
			}

			
			jaltaRen.Configuration.Data.Extension lExtensionData;
			// Voice mail extensions use the VoiceMailExtension data class; every other type uses
			// Extension.
			switch (vExtensionType)
			{
				case ExtensionTypes.VoiceExtension:
					lExtensionData = new jaltaRen.Configuration.Data.Extension(_ConnectionString, _iSecurityRole);
					break;
				case ExtensionTypes.VoiceMailExtension:
					lExtensionData = new jaltaRen.Configuration.Data.VoiceMailExtension(_ConnectionString, _iSecurityRole);
					break;
				default:
					lExtensionData = new jaltaRen.Configuration.Data.Extension(_ConnectionString, _iSecurityRole);
					break;
			}

			jaltaRen.Configuration.Data.Employee lEmployeeData = new jaltaRen.Configuration.Data.Employee(_ConnectionString);
			System.Guid empID;
			int empNumber = startEmployeeNumbersAt;
			string lName;
			string lReporting;
			// Starts at 1 here, so with 2 remaining voice-employee licences the employees for
			// passes 1 and 2 are real-time and the one for pass 3 is not.
			var cntVoiceEmployees = 1;
			while (_ActiveFrom <= _ActiveTo)
			{
				try
				{
					lName = Conversions.ToString(Interaction.IIf(vCustomName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostFix, _DefaultName + Conversions.ToString(_ActiveFrom)));
					lReporting = Conversions.ToString(Interaction.IIf(vCustomReporting, vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));
					// The extension is created before the optional employee, with the reporting
					// code as its second argument and the chosen type as its last.
					var extensionID = lExtensionData.AddNew(lName, lReporting, vNode, isCosted, false, vFailover, isResiliant, vExtensionType);

					if (createEmployee)
					{
						empID = lEmployeeData.AddNew(lName, lName, Conversions.ToString(empNumber), DateTime.Now,
							hasRealTimeLicensesRemaining(objLicenseInfoResponse.License.GetAllocation().RemainingVoiceEmployeeLicenses, cntVoiceEmployees));
						// The employee number advances before the extension is attached, so a
						// failure while attaching still moves on to the next employee number.
						empNumber = checked(empNumber + incrementEmployeeNumbersBy);
						lExtensionData.AddExtensionToEmployee(extensionID, empID);
					}



				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
				// Incremented on every pass, whether or not an employee was created.
				cntVoiceEmployees = checked(cntVoiceEmployees + 1);
			}

			lExtensionData.Dispose();
			lExtensionData = null;

			return lSuccessfulExecution;
		}

		/// <summary>
		/// Creates multiple business extension groups (both switch and voice mail groups)
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating extension groups</returns>
		public bool ExtensionGroupQuickSetup(bool vCreateName, bool vCreateReporting, string vNamePrefix, string vNamePostfix, string vReportingPrefix, string vReportingPostfix, jaltaRen.Lookup.ExtensionTypes vExtensionType)
		{
			jaltaRen.Configuration.Data.ExtensionGroup lExtensionGroupData = null;
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			// Only VoiceExtension and VoiceMailExtension assign a data object, and any other type
			// leaves the variable null, so callers pass one of these two.
			switch (vExtensionType)
			{
				case ExtensionTypes.VoiceExtension:
					lExtensionGroupData = new jaltaRen.Configuration.Data.ExtensionGroup(_ConnectionString);
					break;
				case ExtensionTypes.VoiceMailExtension:
					lExtensionGroupData = new jaltaRen.Configuration.Data.VoiceMailExtensionGroup(_ConnectionString);
					break;
			}

			while (_ActiveFrom <= _ActiveTo)
			{
				try
				{
					// These flags are named Create rather than Custom but select prefix + number +
					// postfix in the same way.
					string lName = Conversions.ToString(Interaction.IIf(vCreateName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));

					string lReporting = Conversions.ToString(Interaction.IIf(vCreateReporting, vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));


					lExtensionGroupData.AddNew(lName, lReporting);

				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			lExtensionGroupData.Dispose();
			lExtensionGroupData = null;

			return lSuccessfulExecution;
		}

		/// <summary>
		/// Creates multiple business queue groups
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating queue groups</returns>
		public bool QueueGroupQuickSetup(bool vCreateName, bool vCreateReporting, string vNamePrefix, string vNamePostfix, string vReportingPrefix, string vReportingPostfix)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			// A single queue group data object serves the whole range and is disposed after the
			// loop.
			jaltaRen.Configuration.Data.QueueGroup lQueueGroupData = new jaltaRen.Configuration.Data.QueueGroup(_ConnectionString);

			while (_ActiveFrom <= _ActiveTo)
			{
				try
				{
					string name = Conversions.ToString(Interaction.IIf(vCreateName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));

					string reporting = Conversions.ToString(Interaction.IIf(vCreateReporting, vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));

					lQueueGroupData.AddNew(name, reporting);

				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			lQueueGroupData.Dispose();
			lQueueGroupData = null;

			return lSuccessfulExecution;
		}

		/// <summary>
		/// Creates multiple business teams
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating teams</returns>
		public bool TeamQuickSetup(bool vCreateName, bool vCreateReporting, string vNamePrefix, string vNamePostfix, string vReportingPrefix, string vReportingPostfix)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			// Teams are created through the AgentGroupTeam data class, one per number.
			jaltaRen.Configuration.Data.AgentGroupTeam lTeamData = new jaltaRen.Configuration.Data.AgentGroupTeam(_ConnectionString);

			while (_ActiveFrom <= _ActiveTo)
			{
				try
				{
					string name = Conversions.ToString(Interaction.IIf(vCreateName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));

					string reporting = Conversions.ToString(Interaction.IIf(vCreateReporting, vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));

					lTeamData.AddNew(name, reporting);
				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			lTeamData.Dispose();
			lTeamData = null;


			return lSuccessfulExecution;
		}
		
		/// <summary>
		/// Creates multiple business divisions
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating divisions</returns>
		public bool DivisionQuickSetup(bool vCreateName, bool vCreateReporting, string vNamePrefix, string vNamePostfix, string vReportingPrefix, string vReportingPostfix)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			// A single division data object serves the whole range and is disposed after the loop.
			jaltaRen.Configuration.Data.Division lDivisionData = new jaltaRen.Configuration.Data.Division(_ConnectionString);

			while (_ActiveFrom <= _ActiveTo)
			{
				try
				{
					string name = Conversions.ToString(Interaction.IIf(vCreateName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));

					string reporting = Conversions.ToString(Interaction.IIf(vCreateReporting, vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));

					lDivisionData.AddNew(name, reporting);
				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}

			lDivisionData.Dispose();
			lDivisionData = null;

			return lSuccessfulExecution;
		}


		/// <summary>
		/// Creates multiple trunk groups
		/// </summary>
		/// <returns>true if no duplicates/errors were encountered when creating trunk groups</returns>
		public bool TrunkGroupQuickSetup(bool vCreateName, bool vCreateReporting, string vNamePrefix, string vNamePostfix, string vReportingPrefix, string vReportingPostfix, Guid vnodeType)
		{
			bool lSuccessfulExecution = true;
			if (_ActiveFrom > _ActiveTo)
			{
				throw new PFDataException(PFERROR_INVALID_RANGE_FOR_QUICK_SETUP);
			}

			jaltaRen.Configuration.Data.TrunkGroup lTrunkGroupData = new jaltaRen.Configuration.Data.TrunkGroup(_ConnectionString);

			while (_ActiveFrom <= _ActiveTo)
			{
				try
				{
					string name = Conversions.ToString(Interaction.IIf(vCreateName, vNamePrefix + Conversions.ToString(_ActiveFrom) + vNamePostfix, _DefaultName + Conversions.ToString(_ActiveFrom)));

					string reporting = Conversions.ToString(Interaction.IIf(vCreateReporting, vReportingPrefix + Conversions.ToString(_ActiveFrom) + vReportingPostfix, _ActiveFrom));

					// Every trunk group gets false, false, two empty IDs and an empty string, with
					// vnodeType as the last argument.
					lTrunkGroupData.AddNew(name, reporting, false, false, Guid.Empty, Guid.Empty, string.Empty, vnodeType);
				}
				catch (PFDataException PFE)
				{
					ProjectData.SetProjectError(PFE);
					PFDataException lPFE = PFE;

					lSuccessfulExecution = false;
					ProjectData.ClearProjectError();
				}
				checked { ++_ActiveFrom; }
			}
			// Disposal happens only after the loop ends normally.
			lTrunkGroupData.Dispose();
			lTrunkGroupData = null;

			return lSuccessfulExecution;
		}
	}
	#endregion
}
