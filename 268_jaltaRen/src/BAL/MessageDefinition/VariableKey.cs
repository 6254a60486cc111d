/*
 * Serializable key pairing a variable name with the device it belongs to.
 */
using System;
using System.Security.Cryptography;

namespace jaltaRen.BAL.MessageDefinition
{
	[Serializable]
	public struct VariableKey
	{
		public eVARIABLE_NAME varName;
		public Guid	deviceID;
	}
}
