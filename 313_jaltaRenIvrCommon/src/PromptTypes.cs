/*
 * Lists prompt kinds, and each one carries a StringValue text equal to its member name. Unknown is
 * -1, so System is 0 and is what an unassigned field holds; IPromptMember.PromptType returns this
 * type.
 */
using jaltaRen.Framework.Common;
using System.Xml.Serialization;

namespace jaltaRen.Ivr.Common
{
	public enum PromptTypes
	{		
        [StringValue("Unknown")]      Unknown     = -1,
		[StringValue("System")]       System      = 0,
		[StringValue("Custom")]       Custom      = 1,
		[StringValue("QueueStat")]    QueueStat   = 2,
		[StringValue("Dynamic")]      Dynamic     = 3,
        [StringValue("Variable")]     Variable    = 4,
        [StringValue("Speech")]       Speech      = 5,
        [StringValue("Recording")]    Recording   = 6,
        [StringValue("None")]         None        = 7,
        [StringValue("Preset")]       Preset      = 8,
        [StringValue("General")]      General     = 9
	}                                             
}                                                 
