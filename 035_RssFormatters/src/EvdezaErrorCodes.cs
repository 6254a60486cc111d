/*
 * Code/message pairs: element 0 is the code passed as an RSBException's first argument, and
 * element 1 is a default text. The callers shown supply their own messages.
 */
using MelmeTro;
	
	namespace RssFormatters {
		/************************************************************************
		*	Evdeza error codes
		*
		*************************************************************************/
		internal class EvdezaErrorCodes	{
			public static string[] TestResponse={"100", "testValue"};
			 
			public static string[] InvalidResponseError={"200", "Invalid response from Evdeza."};			 

			public static string[] InvalidInputError={"300", "Invalid input detected."};
			 
			public static string[] InvalidConnectionError={"400", "Invalid connection properties."};
		}
	}
