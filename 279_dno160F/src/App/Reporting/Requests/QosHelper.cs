/*
 * Wraps NSSystem socket QoS calls, skipping updates when traffic type and value are both zero and
 * zeroing handles after closing.
 */
using System;
using System.Net.Sockets;
using nsoftware.Sys.Internal.Public;

namespace App.Reporting.Requests{
internal sealed class QosHelper{

	 public static void UpdateSocketQos(Socket socket, Socket peerSocket, ref System.IntPtr qosHandle,short trafficType,ref int flowId,int qosValue)
	{
			// With both zero, qosHandle and flowId stay unchanged.
			bool skip=(trafficType==0&&qosValue==0);
			
			if(!skip){
				NSSystem.UpdateQOS(socket,peerSocket,null,ref qosHandle,trafficType,ref flowId,qosValue);
			}
	}

	 public static void CloseQosHandle(ref System.IntPtr qosHandle)
	{
			bool isEmpty=!(qosHandle!=System.IntPtr.Zero);
			if(!isEmpty){
				NSSystem.QOSCloseHandle(qosHandle);
				// A repeated close call then does nothing.
				qosHandle=System.IntPtr.Zero;
			}
	}
}
}
