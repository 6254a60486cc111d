/*
 * Derives from TextReader without overriding anything, so every read uses the base TextReader
 * behaviour.
 */
using System.IO;

namespace jaltaRen.CallControl.Events.Formatters
{
	class MitaiPipeDelimitedReader:TextReader
	{

	}
}
