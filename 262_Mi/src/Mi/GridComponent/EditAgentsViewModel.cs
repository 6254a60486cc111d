using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using Nest;

namespace Mi.GridComponent
{
	/// <summary>
	/// Edits the agents of one indexed case. The view sets CaseId, DateCreated, ElasticClient and
	/// Controller before the commands are used.
	/// </summary>
	public class EditAgentsViewModel : ModelBase
	{
		public string CaseId { get; set; }
		public DateTime? DateCreated { get; set; }

		public IDralelioElasticClient ElasticClient { get; set; }
		public ICaseIndexController Controller { get; set; }

		private AgentModel mCurrentAgent;
		public AgentModel CurrentAgent
		{
			get
			{
				return mCurrentAgent;
			}

			set
			{
				mCurrentAgent = value;
				RaisePropertyChangedEvent("CurrentAgent");
			}
		}


		private ObservableCollection<AgentModel> mAgents
			= new ObservableCollection<AgentModel>();

		/// <summary>
		/// Holds agent Ids as strings, filled by AgentsPropertyChanged. Being a set, repeated edits
		/// of one agent leave one entry.
		/// </summary>
		private readonly HashSet<String> mModifiedAgents = new HashSet<String>();

		public ObservableCollection<AgentModel> Agents
		{
			get
			{
				return mAgents;
			}

			set
			{
				mAgents = value;
				RaisePropertyChangedEvent("Agents");
			}
		}

		private bool mLoadingAgents = false;

		public bool LoadingAgents
		{
			get
			{
				return mLoadingAgents;
			}

			set
			{
				mLoadingAgents = value;
				RaisePropertyChangedEvent("LoadingAgents");
			}
		}

		// this is here to please the selected item constraints in the view
		public ICommand SelectAgent
		{
			get
			{
				return new DelegateCommand(() =>
				{
					// nothing to do, the 'CurrentAgent' is bound to the view

				});
			}
		}

		private bool mSavePending = false;

		public bool SavePending
		{
			get
			{
				return mSavePending;
			}

			set
			{
				mSavePending = value;
				RaisePropertyChangedEvent("SavePending");
			}
		}

		public ICommand ReadAgentsCommand
		{
			get
			{
				return new DelegateCommand(this.ReadAgents);
			}
		}

		public ICommand SaveAgentsCommand
		{
			get
			{
				return new DelegateCommand(this.SaveAgents);
			}
		}

		public ICommand AgentChanged
		{
			get
			{
				return new DelegateCommand(() =>
				{
					// Sets the property, so a SavePending notification is raised. The closing
					// prompt reads the same flag.
					if (mSavePending == false)
						SavePending = true;

				});
			}
		}

		public EditAgentsViewModel()
		{
			// Only items arriving through an Add action get the change handler. Items are never
			// unhooked here.
			mAgents.CollectionChanged += (s, e) =>
			{
				if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
				{
					foreach (AgentModel am in e.NewItems)
					{
						am.PropertyChanged += this.AgentsPropertyChanged;
					}
				}
			};
		}


		private void ReadAgents()
		{
			// Agents load once. While the list holds any item, or a read still runs, a second
			// read does nothing.
			if (mAgents.Any() || LoadingAgents)
			{
				return;
			}

			LoadingAgents = true;

			Task.Run(() =>
			{
				// The month is not padded. A case created in March 2024 reads from
				// "elderix_case_2024_3". DateCreated must have a value, or Value throws inside the
				// task and the error dialog shows.
				string indexName
					= string.Format("elderix_case_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month);

				GetResponse<CaseRecord> caseResponse
					= ElasticClient.Get<CaseRecord>(CaseId, gd => gd.Index(indexName));

				if (caseResponse.Source != null)
				{
					if (caseResponse.Source.Agents != null)
					{
						return (from n in caseResponse.Source.Agents
							select n.ToAgentModel());
					}
				}

				// Null when the case is not found or has no agents, which leaves the list empty.
				return null;

			}).ContinueWith(task =>
			{
			  // Runs on the context captured when ReadAgents was called, so the call must come
			  // from the UI thread for the collection and dialogs.
			  LoadingAgents = false;

			  if ((task.IsFaulted) == true)
			  {
				  System.Windows.Forms.MessageBox.Show(
					  string.Format("Exception occured while reading Agents of indexed case '{0}': {1}",
						CaseId, task.Exception.InnerExceptions[0].Message),
					"View Agents", MessageBoxButtons.OK, MessageBoxIcon.Error);
			  }
			  else
			  {
					if (task.Result != null)
					{
						Agents.AddAll<AgentModel>(task.Result);
						CurrentAgent = Agents.FirstOrDefault(); // select first agent
					}
				}

			}, TaskScheduler.FromCurrentSynchronizationContext());
		}


		private void SaveAgents()
		{
			// Nothing is saved without a selected agent and a non-empty list.
			if (CurrentAgent == null || Agents.Any()== false)
			{
				return;
			}

			LoadingAgents = true;
			// The Id is captured now, so the same agent can be selected again after the list is
			// rebuilt with new instances.
			Guid agentId = CurrentAgent.Id;

			Task.Run(() =>
			{
				string indexName
					= string.Format("elderix_case_{0}_{1}", DateCreated.Value.Year, DateCreated.Value.Month);

				// The stored record is read again, so its other fields keep their indexed values;
				// only Agents is replaced.
				CaseRecord caseRecord
					= ElasticClient.Get<CaseRecord>(CaseId, gd => gd.Index(indexName)).Source;
				
				AgentModel[] agents = new AgentModel[Agents.Count]; // a mapping array which maintains the same ordering of the view input elements

				for (int i = 0; i < Agents.Count; i++)
				{
					// IndexOf matches through AgentModel.Equals, which compares Id only.
					agents[i] = (i == Agents.IndexOf(mCurrentAgent)) ? mCurrentAgent : Agents[i];
				}

				// The stored agent list is replaced as a whole, in view order.
				caseRecord.Agents.Clear();

				caseRecord.Agents.AddRange(from a in agents
					select
						new NestedAgentRecord(a.Id, a.Reporting, a.Name, a.LastAssignedToCaseOn));

				// To update the elastic record
				Controller.Update(caseRecord);

				// return the updated collection
				return from n in caseRecord.Agents
							 select n.ToAgentModel();

			}).ContinueWith(task =>
			{
				LoadingAgents = false;

				if ((task.IsFaulted) == true)
				{
					System.Windows.Forms.MessageBox.Show(
					  string.Format("Exception occured while updating Agents of case '{0}': {1}",
						CaseId, task.Exception.InnerExceptions[0].Message),
					"Update Case Agents", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// reset the collection, and lookup from there
					Agents.Clear();
					// The result is a lazy query over the record's agents. It is enumerated here
					// on the UI thread and yields new models, which get change handlers through
					// CollectionChanged.
					Agents.AddAll(task.Result);
					// Null if no agent has that Id. Throws if two agents share it.
					CurrentAgent = Agents.SingleOrDefault(n => n.Id == agentId); // select updated agent

					// The flag is cleared only on success, so a failed save still prompts on
					// close.
					SavePending = false;
					LoadingAgents = false;

					// Display the message box here
					System.Windows.Forms.MessageBox.Show(
					 string.Format("Agents of case '{0}' updated",
					 CaseId), "Update Agents", MessageBoxButtons.OK);
				}

			}, TaskScheduler.FromCurrentSynchronizationContext());
		}

		private void AgentsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Throws if the sender is not an AgentModel.
			mModifiedAgents.Add((sender as AgentModel).Id.ToString());
		}


	}
}
