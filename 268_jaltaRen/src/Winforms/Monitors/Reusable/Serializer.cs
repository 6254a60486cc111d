namespace jaltaRen.WinForms.Monitors.Reusable
{
	using System;
	using System.IO;
	using System.Runtime.Serialization.Formatters.Binary;

	using jaltaRen.Framework.Common.Logging;

	/// <summary> Helper class used to serialize objects so they can be stored
	/// as binary data or Base64 strings. </summary>
	public static class Serializer
	{
		#region Members

		private static readonly BinaryFormatter mSerializer;

		#endregion

		#region Construction

		static Serializer()
		{
			mSerializer = new BinaryFormatter();
			// Every deserialization through this class resolves types via WinMonitorBinder.
			mSerializer.Binder = new WinMonitorBinder();
		}
		#endregion

		#region Methods

		/// <summary> Serializes the target object to a new memory stream </summary>
		/// <param name="aObject"> Object to be serialized </param>
		/// <typeparam name="T"> Generic type representing the type of the object </typeparam>
		/// <returns> The memory stream holding the serialized object </returns>
		public static MemoryStream Serialize<T>(T aObject)
		{
			// After Serialize the stream position is at the end, so callers that read it must
			// reset Position to 0 first.
			var stream = new MemoryStream();
			mSerializer.Serialize(stream, aObject);
			return stream;
		}

		/// <summary> Serializes the target object and encodes it within a Base64 String </summary>
		/// <param name="aObject"> Type representing the object to serialize </param>
		/// <typeparam name="T"> Generic type representing the type of the object passed in aObject </typeparam>
		/// <returns> String instance representing the encoded binary stream </returns>
		public static String ToBase64String<T>(T aObject)
		{
			return Convert.ToBase64String(Serialize(aObject).ToArray());
		}

		/// <summary> Helper function used to deserialize from a stream using the WinMonitorBinder </summary>
		/// <typeparam name="T"> Type of the object to de--serialize </typeparam>
		/// <param name="aStream"> Stream to read from </param>
		/// <returns> Re--Created instance or null if it is not of type T </returns>
		public static T Deserialize<T>(Stream aStream) where T : class
		{
			// A different type yields null, but stream or format errors propagate to the caller
			// here.
			return mSerializer.Deserialize(aStream) as T;
		}

		/// <summary> Helper function used to deserialize from a stream using the WinMonitorBinder after translating from
		/// Base64 string form </summary>
		/// <typeparam name="T"> Type of the object to de--serialize </typeparam>
		/// <param name="aSerializedBase64String"> Base64 encoded string which represents the serialized form of the object </param>
		/// <returns> Re--Created instance or null if an error occurs </returns>
		public static T Deserialize<T>(String aSerializedBase64String) where T : class
		{
			// A null or invalid Base64 string and any deserialization error are logged and turned
			// into null. A caller cannot tell a failure from a type mismatch.
			try
			{
				return Deserialize<T>(new MemoryStream(Convert.FromBase64String(aSerializedBase64String)));
			}
			catch(Exception ex)
			{
				Logger.Log(Level.Error, ex.ToString());
				return null;
			}
		}

		#endregion
	}
}
