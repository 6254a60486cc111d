/*
 * Defines what Alarm calls on an action: perform and reverse, with or without a target, setup from
 * a table, plus two flags.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
	public interface IAction : ISerializable, ICloneable
	{
		void Perform();
		void Perform( object actionTarget );
		void Unperform();
		void Unperform( object actionTarget );
		bool AlwaysUnperform { get; set; }
		void Initialize(Hashtable actionTargets);
		bool Disabled { get; set; }
	}
}
