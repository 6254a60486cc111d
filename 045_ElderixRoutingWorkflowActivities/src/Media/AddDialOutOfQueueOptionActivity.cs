/*
 * Keeps, per call, a table of dial-out-of-queue options in the media record's
 * "<<DialOutOfQueueOptions>>" runtime variable. Each entry maps a digit string to a pair of a
 * subroutine id and a hold-position flag. Execute merges this activity's digits into whatever
 * table earlier activities stored and writes it back. HandleDtmfActivity reads the same table when
 * the caller presses keys. CacheMetadata raises design-time errors when no digits or no subroutine
 * are configured.
 */
using Magnum.Extensions;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using System;
using System.Activities;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xaml;

namespace Elderix.Routing.Workflow.Activities.Media
{
	public class AddDialOutOfQueueOptionActivity : RoutingActivity
	{
		[Category("Options")]
		[GlobalizedProperty("Digits", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_Digits")]
		[DefaultValue(null)]
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string Digits { get; set; }

		[Browsable(true)]
		[Category("Properties")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[GlobalizedProperty("HoldPositionInQueue", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_HoldPositionInQueue")]
		public bool HoldPositionInQueue { get; set; }

		[Category("Options")]
		[GlobalizedProperty("Subroutine", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_Subroutine")]
		[DefaultValue(null)]
		[Browsable(true)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public Subroutine Subroutine { get; set; }

		/// <summary>
		/// The getter works the name out from SubroutineRefId on each read. It does not return the
		/// value passed to the setter.
		/// </summary>
		[GlobalizedProperty("SubroutineName", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_SubroutineName")]
		[Category("Options")]
		public string SubroutineName
		{
			get
			{
				return this.GetSubroutineName(this.SubroutineRefId);
			}
			set
			{
				base.Set<string>(ref this.mSubroutineName, value, "SubroutineName");
			}
		}

		[Browsable(false)]
		public Guid SubroutineRefId { get; set; }

		private Variable<IMediaRecord> MediaRecordVariable { get; set; }

		public AddDialOutOfQueueOptionActivity()
		{
			this.SubroutineRefId = Guid.Empty;
			this.MediaRecordVariable = new Variable<IMediaRecord>();
		}

		protected override void Execute(NativeActivityContext context)
		{
			base.Execute(context);
			IMediaRecord mediaRecord = MediaRecord.Get(context);
			// The table lives in a call variable rather than a field, so several option activities
			// on the same call add to one shared table.
			LittleCallVariable littleCallVariable = mediaRecord.CreateOrGetRuntimeVariable("<<DialOutOfQueueOptions>>");
			object data = littleCallVariable.Data;
			Dictionary<string, Tuple<Guid, bool>> optionsDictionary = new Dictionary<string, Tuple<Guid, bool>>();
			// Before any option is added the variable holds no data, so the code starts from an
			// empty table.
			if (data != null)
			{
				optionsDictionary = data.CastAs<Dictionary<string, Tuple<Guid, bool>>>();
			}
			// Each comma-separated piece becomes its own key, used exactly as it was split. "1,2"
			// gives keys "1" and "2", and "1, 2" gives "1" and " 2". All keys point to the same
			// subroutine and flag.
			Digits.Split(new char[]
			{
				','
			}).ForEach(delegate(string n)
			{
				// An existing key is overwritten, so the option added last for a digit wins.
				if (optionsDictionary.ContainsKey(n))
				{
					optionsDictionary[n] = Tuple.Create<Guid, bool>(SubroutineRefId, HoldPositionInQueue);
					return;
				}
				optionsDictionary.Add(n, Tuple.Create<Guid, bool>(SubroutineRefId, HoldPositionInQueue));
			});
			// Writing the table back makes the merged options visible to later activities in the
			// same call.
			mediaRecord.UpdateVariableData(littleCallVariable.ID, optionsDictionary, null, false);
		}

		protected override void CacheMetadata(NativeActivityMetadata metadata)
		{
			base.CacheMetadata(metadata);
			metadata.AddImplementationVariable(this.MediaRecordVariable);
			if (string.IsNullOrEmpty(this.Digits))
			{
				base.CacheError(metadata, base.GetType().GetProperty("Digits"), Resources.DigitsBlank);
			}
			// Guid.Empty is the "not assigned" value set in the constructor, so an option without
			// a chosen subroutine fails validation.
			if (this.SubroutineRefId == Guid.Empty)
			{
				base.CacheError(metadata, Resources.SubroutineNotAssigned);
			}
		}

		/// <summary>
		/// Returns an empty string for Guid.Empty or an unknown id. Otherwise it tries the
		/// subroutine list first and then the call-variable list under the same id.
		/// </summary>
		internal string GetSubroutineName(Guid workflowId)
		{
			string text = string.Empty;
			if (workflowId == Guid.Empty)
			{
				return text;
			}
			Subroutine subroutine = LookUpManager.SubroutineAll[workflowId];
			if (subroutine != null)
			{
				text = subroutine.Name;
			}
			if (text == string.Empty)
			{
				CallVariable callVariable = LookUpManager.CallVariableAll[workflowId];
				if (callVariable != null)
				{
					text = callVariable.Name;
				}
			}
			return text;
		}

		private string mSubroutineName = string.Empty;
	}
}
