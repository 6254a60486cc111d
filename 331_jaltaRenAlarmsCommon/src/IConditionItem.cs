/*
 * Defines a serializable, cloneable test that reads one named property through a delegate and
 * reports whether it passes.
 */
using System;
using System.Runtime.Serialization;

namespace jaltaRen.Alarms.Common
{
	public interface IConditionItem : ISerializable, ICloneable
	{
		 string PropertyToEvaluate { get; set; }
		 GetPropertyValueDelegate GetPropertyValueDelegate { get; set; }

		 void Initialize( GetPropertyValueDelegate getPropertyValueDelegate );
		 bool Evaluate( object objectToEvaluate );
	}
}
