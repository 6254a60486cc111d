/*
 * Passes QoS requests for a socket to NSSystem when any are set, and closes a QoS handle once,
 * resetting it afterward.
 */
namespace QosSupport
{
    using System;
    using System.Net.Sockets;
    using nsoftware.Sys.Internal.Public;

 

    #pragma warning disable 1591

    internal sealed class QosHelper {
 public static void UpdateQos(Socket socket, Socket connectedSocket,
ref IntPtr qosHandle, short trafficType, ref int flowId, int flags) {
// With zero traffic type and zero flags, qosHandle and flowId are left untouched.
bool nothingToSet = trafficType == 0 && flags == 0;
if (nothingToSet) return;

	nsoftware.Sys.Internal.Public.NSSystem.UpdateQOS(socket, connectedSocket,
	null, ref qosHandle, trafficType, ref flowId, flags);
	}

 public static void CloseQosHandle(ref IntPtr qosHandle)
	{
	bool isClosed = qosHandle == IntPtr.Zero;
if (isClosed)	return;

	nsoftware.Sys.Internal.Public.NSSystem.QOSCloseHandle(qosHandle);
	    // Zeroing makes a second call return early.
	    qosHandle = IntPtr.Zero;
	    }
}
}
