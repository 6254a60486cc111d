/*
 * Populates DNIS entries for ranges bound as int or as long, with identical bodies in both
 * overloads, so either runtime type yields populated entities. Each entry takes its media server,
 * short abandon and service level settings from Info.
 */
namespace jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup
{
	using System;

	using jaltaRen.Configuration.BusinessObjects.MediaEntities;
	using jaltaRen.Configuration.BusinessObjects.Messages;
	using jaltaRen.Configuration.BusinessObjects.MediaSync;
	using jaltaRen.Configuration.BusinessObjects.QuickSetup;
	
	using jaltaRen.Framework.Common.Collections;


	[Serializable]
	class QuickSetupDnisCommand : QuickSetUpCommand<QuickSetupInfoDNIS, DNISCollection, DNIS>
	{
		internal QuickSetupDnisCommand(QuickSetupInfoDNIS info)
			:base (info)
		{
		}

		protected override void PopulateEntity(int aEntityNumber, DNIS aEntity)
		{
		    // The name uses the number unpadded, so number 42 gives prefix + "42" + postfix.
		    aEntity.Name = this.Info.PrefixName + aEntityNumber + this.Info.PostfixName;
		    aEntity.SetMediaServer(this.Info.MediaServer);
		    // The padding applies only to the number between the reporting prefix and postfix.
		    // With prefix "9", number 42, DigitLength 4 and an empty postfix, the result is
		    // "90042".
		    aEntity.Reporting = this.Info.ReportingPrefix
		                        + Convert.ToString(aEntityNumber).PadLeft(this.Info.DigitLength, '0')
		                        + this.Info.ReportingPostfix;
		    aEntity.ShortAbandon = this.Info.ShortAbandon;
		    aEntity.ServiceLevel = this.Info.ServiceLevel;

		}

		/// <summary>
		/// Same as the int overload; Run reaches this one when Info.Start is a long at runtime.
		/// </summary>
		protected override void PopulateEntity(long aEntityNumber, DNIS aEntity)
		{
			aEntity.Name = this.Info.PrefixName + aEntityNumber + this.Info.PostfixName;
			aEntity.SetMediaServer(this.Info.MediaServer);
			aEntity.Reporting = this.Info.ReportingPrefix
								+ Convert.ToString(aEntityNumber).PadLeft(this.Info.DigitLength, '0')
								+ this.Info.ReportingPostfix;
			aEntity.ShortAbandon = this.Info.ShortAbandon;
			aEntity.ServiceLevel = this.Info.ServiceLevel;

		}
	}
}
