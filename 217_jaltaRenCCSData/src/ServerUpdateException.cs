/*
 * Wraps message and stack-trace text into an inner exception under a fixed outer message.
 */
using System;


namespace jaltaRen.CCS.Data
{
	public class ServerUpdateException : Exception
	{
        public ServerUpdateException(string message, string stackTrace) : base("Server Update Exception", new Exception(message + Environment.NewLine + stackTrace)) {}
	}
}
