/*
 * Stores installation progress: the number of the last configuration step completed, and the date
 * that step finished. The step number is clamped so that negatives and int.MaxValue are saved as
 * 0.
 */
using System;

namespace jaltaRen.Server.Registry
{
	public class Installation : V46110ZENVAFENBase
	{
		protected const string S_INSTALLATION = "Installation";
		protected const string S_STEPCOMPLETED = "ConfigurationStepCompleted";
		protected const string D_LASTSTEPCOMPLETEDDATE = "LastConfigurationStepCompletedDate";

		public Installation () : base(S_INSTALLATION)
		{
		}

		public int ConfigurationStepCompleted
		{
			get
			{
				return Convert.ToInt32(GetValue(S_STEPCOMPLETED , 0));
			}
			set
			{
				if ((value < 0) | (value == int.MaxValue))
				{
					value = 0;
				}
				
				SetValue(S_STEPCOMPLETED , value);
			}
		}

		public DateTime LastConfigurationStepCompleteDate
		{
			get
			{
				// When GetValue hands back the null default, Convert.ToDateTime returns
				// DateTime.MinValue rather than throwing.
				return Convert.ToDateTime(GetValue(D_LASTSTEPCOMPLETEDDATE , null));
			}
			set
			{
				SetValue(D_LASTSTEPCOMPLETEDDATE , value);
			}
		}
	}
}
