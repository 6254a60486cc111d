/*
 * Declares the callback that condition items use to read a named property from an object.
 */
namespace jaltaRen.Alarms.Common
{
	public delegate object GetPropertyValueDelegate( object dataObject, string propertyName );
}
