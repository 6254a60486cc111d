/*
 * Wraps the SSPI calls a TLS connection needs: building a context as client or server from
 * handshake tokens, encrypting and decrypting records in place, sending control and alert tokens,
 * and querying stream sizes, connection details and the peer certificate. Each method pins managed
 * arrays or ref structs with fixed, points SecBuffer entries into them, wraps those entries in a
 * SecBufferDesc and passes raw pointers to the native call, so those pointers are valid only while
 * the fixed block runs. The context handle produced by one handshake call is passed into the next.
 * CopyBufferBytes and FreeBuffer work on output tokens, and CopyExtraData works on leftover input.
 */
using System;
namespace SchannelInterop {
    internal sealed partial class SchannelHelper {
        /// <summary>
        /// Applies a single-buffer control token holding the 4-byte value 1 to the context and
        /// returns the native status unchanged. The caller's SecBuffer is overwritten and serves as
        /// the pinned slot the descriptor points at.
        /// </summary>
        internal static int ApplyControlTokenBuffer(ref nsoftware.Sys.Internal.Public.SecBuffer buffer, ref nsoftware.Sys.Internal.Public.SecHandle contextHandle) {
            nsoftware.Sys.Internal.Public.SecBufferDesc bufferDesc = new nsoftware.Sys.Internal.Public.SecBufferDesc();

            // Kept in a local so its address can go into pvBuffer; the cbBuffer of 4 below matches
            // the size of this uint.
            uint shutdownToken = 1;

            unsafe {
            fixed (nsoftware.Sys.Internal.Public.SecBuffer* pBuffers = &buffer) {
                buffer.pvBuffer = (byte*)&shutdownToken;
                buffer.BufferType = 0x2u;
                buffer.cbBuffer = 4;
                bufferDesc.cBuffers = 0x1u;
                bufferDesc.pBuffers = pBuffers;
                bufferDesc.ulVersion = 0x0u;

                // A negative return is a failure status; this method does not throw, so checking
                // it is left to the caller.
                var ret = nsoftware.Sys.Internal.Public.WinSSL.ApplyControlToken(contextHandle, ref bufferDesc);

                return ret;
            }

            }

        }

        /// <summary>
        /// Sends an alert in two steps. First the alert is registered on the context with
        /// ApplyControlToken. Then one more Accept or Initialize call with no input lets the
        /// package produce output into the same buffer descriptor. A negative status from the first
        /// step is returned at once and the second call is skipped.
        /// </summary>
        internal static int SendAlertToken(ref nsoftware.Sys.Internal.Public.SecBuffer buffer, nsoftware.Sys.Internal.Public.SecHandle credentialHandle, nsoftware.Sys.Internal.Public.SecHandle contextHandle, uint contextRequirements, bool isServer, bool isFatal, uint alertNumber) {
            nsoftware.Sys.Internal.Public.SecBufferDesc bufferDesc = new nsoftware.Sys.Internal.Public.SecBufferDesc();


            unsafe {
            fixed (nsoftware.Sys.Internal.Public.SecBuffer* pBuffers = &buffer) {
                nsoftware.Sys.Internal.Public.SCHANNEL_ALERT_TOKEN alertToken = new nsoftware.Sys.Internal.Public.SCHANNEL_ALERT_TOKEN();

                alertToken.dwTokenType = 0x2u;
                // The alert type is 2 for a fatal alert and 1 otherwise; alertNumber is passed
                // through untouched.
                alertToken.dwAlertType = isFatal ? (uint)0x2 : (uint)0x1;
                alertToken.dwAlertNumber = alertNumber;
                buffer.pvBuffer = (byte*)(&alertToken);
                buffer.BufferType = 0x2u;
                // The token lives on this method's stack, so the descriptor stays usable only
                // until the method returns, which is after both native calls.
                buffer.cbBuffer = sizeof(nsoftware.Sys.Internal.Public.SCHANNEL_ALERT_TOKEN);
                bufferDesc.cBuffers = 0x1u;
                bufferDesc.pBuffers = pBuffers;
                bufferDesc.ulVersion = 0x0u;

                int ret = nsoftware.Sys.Internal.Public.WinSSL.ApplyControlToken(contextHandle, ref bufferDesc);
                if (ret < 0)
                    return ret;

                uint attr = 0;
                ulong time = 0;
                // isServer picks the side: AcceptSecurityContext drives a server context and
                // InitializeSecurityContext drives a client one. Both get a null input descriptor
                // and reuse bufferDesc as output.
                if (isServer)
                    ret = nsoftware.Sys.Internal.Public.SecurityBase.AcceptSecurityContext(credentialHandle, contextHandle, null, contextRequirements, 0x10u, null, &bufferDesc, ref attr, ref time);
                else
                    ret = nsoftware.Sys.Internal.Public.SecurityBase.InitializeSecurityContext(credentialHandle, contextHandle, null, contextRequirements, 0x0u, 0x10u, null, 0x0u, null, &bufferDesc, ref attr, ref time);

                // pBuffers points at the caller's ref buffer, so whatever the call writes into
                // that entry is visible to the caller after return.
                return ret;
            }

            }

        }

        /// <summary>
        /// Encrypts one record in place inside message, laid out as the header, then dataSize bytes
        /// of plaintext, then the trailer, and returns the total record length. message must hold
        /// at least headerSize + dataSize + trailerSize bytes. For headerSize 5, dataSize 100 and
        /// trailerSize 36, the three regions start at offsets 0, 5 and 105.
        /// </summary>
        internal static int EncryptMessageBuffers(byte[] message, int headerSize, int trailerSize, int dataSize, nsoftware.Sys.Internal.Public.SecHandle contextHandle) {
            nsoftware.Sys.Internal.Public.SecBufferDesc bufferDesc = new nsoftware.Sys.Internal.Public.SecBufferDesc();

            nsoftware.Sys.Internal.Public.SecBuffer[] buffers = new nsoftware.Sys.Internal.Public.SecBuffer[4];
            unsafe {
            fixed (byte* pbMessage = message) {
                buffers[0].pvBuffer = pbMessage;
                buffers[0].cbBuffer = headerSize;
                buffers[0].BufferType = 0x7u;

                buffers[1].pvBuffer = pbMessage + headerSize;
                buffers[1].cbBuffer = dataSize;
                buffers[1].BufferType = 0x1u;

                buffers[2].pvBuffer = pbMessage + headerSize + dataSize;
                buffers[2].cbBuffer = trailerSize;
                buffers[2].BufferType = 0x6u;

                // A fourth, empty entry is passed along with the three real regions.
                buffers[3].pvBuffer = null;
                buffers[3].cbBuffer = 0;
                buffers[3].BufferType = 0x0u;

                bufferDesc.ulVersion = 0x0u;
                bufferDesc.cBuffers = 0x4u;

                fixed (nsoftware.Sys.Internal.Public.SecBuffer* pBuffers = buffers) {
                    bufferDesc.pBuffers = pBuffers;

                    // Unlike the other wrappers here, this one turns a negative status into an
                    // NSSystemException whose text comes from ErrorCodeFormatter.W.
                    var ret = nsoftware.Sys.Internal.Public.WinSSL.EncryptMessage(contextHandle, 0x0u, &bufferDesc, 0x0u);
                    if (ret < 0) {
                        var errMsg = "Error encrypting data: " + ErrorCodeFormatter.W(ret);
                        throw new nsoftware.Sys.Internal.Public.NSSystemException(errMsg);
                    }
                }

                // The sizes are read back after the call, so any length the package wrote into the
                // entries is what gets summed. With the sizes above left unchanged, the result is
                // 5 + 100 + 36 = 141.
                return buffers[0].cbBuffer + buffers[1].cbBuffer + buffers[2].cbBuffer;
            }

            }
        }

        /// <summary>
        /// Starts a client handshake with no input token, passing the target name to the package.
        /// The first token to send comes back in outputBuffer, which starts empty so the package
        /// fills in both pointer and length.
        /// </summary>
        internal unsafe static int InitializeClientContext(nsoftware.Sys.Internal.Public.SecHandle credentialHandle, string targetName, uint contextRequirements, ref uint contextAttributes, ref ulong expiry, ref nsoftware.Sys.Internal.Public.SecHandle contextHandle, ref nsoftware.Sys.Internal.Public.SecBuffer outputBuffer) {
            nsoftware.Sys.Internal.Public.SecBufferDesc bufferDesc = new nsoftware.Sys.Internal.Public.SecBufferDesc();


            outputBuffer.pvBuffer = null;
            outputBuffer.BufferType = 0x2u;
            outputBuffer.cbBuffer = 0;

            unsafe {
            fixed (nsoftware.Sys.Internal.Public.SecBuffer* pBuffers = &outputBuffer) {
                bufferDesc.cBuffers = 0x1u;
                bufferDesc.pBuffers = pBuffers;
                bufferDesc.ulVersion = 0x0u;

                // A null contextHandle means no context exists yet, so the null goes in as the
                // existing handle and a fresh handle object goes in as the output handle.
                // Otherwise the same handle object is used for both.
                nsoftware.Sys.Internal.Public.SecHandle NewContextHandle = contextHandle == null ? new nsoftware.Sys.Internal.Public.SecHandle() : contextHandle;

                var ret = nsoftware.Sys.Internal.Public.SecurityBase.InitializeSecurityContext(credentialHandle, contextHandle, targetName, contextRequirements, 0x0u, 0x10u, null, 0x0u, NewContextHandle, &bufferDesc, ref contextAttributes, ref expiry);

                // The ref parameter is updated even when the call fails, so the caller holds the
                // object the native call was given.
                contextHandle = NewContextHandle;

                return ret;
            }

            }
        }

        /// <summary>
        /// Exposes a token buffer's raw pointer as an IntPtr so code without unsafe blocks can test
        /// or pass it; a null pvBuffer gives IntPtr.Zero.
        /// </summary>
        internal static IntPtr GetBufferPointer(nsoftware.Sys.Internal.Public.SecBuffer buffer) {
            IntPtr ptr;
            unsafe {
                ptr = (IntPtr)buffer.pvBuffer;
            }
            return ptr;
        }

        /// <summary>
        /// Releases pvBuffer through FreeContextBuffer, so it suits memory the security package
        /// allocated, such as tokens returned by the handshake calls. The SecBuffer is passed by
        /// value and the caller's copy is not cleared.
        /// </summary>
        internal static void FreeBuffer(nsoftware.Sys.Internal.Public.SecBuffer buffer) {
            unsafe {
                nsoftware.Sys.Internal.Public.SecurityBase.FreeContextBuffer((void*)buffer.pvBuffer);            
            }
        }

        internal static byte[] CopyBufferBytes(nsoftware.Sys.Internal.Public.SecBuffer buffer) {
            // The array is sized from cbBuffer, so a zero-length buffer yields an empty array. The
            // bytes are copied out, so the result stays valid after FreeBuffer.
            var bytes = new byte[buffer.cbBuffer];

            unsafe {
                fixed (byte* pBytes = bytes) {
                    WinNative.CopyMemory(pBytes, buffer.pvBuffer, buffer.cbBuffer);
            	}          
            }
            return bytes;
        }

        /// <summary>
        /// Feeds one received handshake token to the package and collects the reply. The input
        /// covers data from offset up to dataLength, which is an end index and not a count: offset
        /// 10 and dataLength 527 give a 517-byte token. inputBuffers needs at least two entries;
        /// the second is left empty for the package to fill, and CopyExtraData inspects it
        /// afterwards.
        /// </summary>
        internal static int ProcessHandshakeToken(byte[] data, nsoftware.Sys.Internal.Public.SecBuffer[] inputBuffers, uint contextRequirements, nsoftware.Sys.Internal.Public.SecHandle credentialHandle, bool isServer, int dataLength, int offset, ref nsoftware.Sys.Internal.Public.SecBuffer outputBuffer, ref nsoftware.Sys.Internal.Public.SecHandle contextHandle, ref uint contextAttributes, ref ulong expiry) {
            nsoftware.Sys.Internal.Public.SecBufferDesc inputDesc = new nsoftware.Sys.Internal.Public.SecBufferDesc();

            nsoftware.Sys.Internal.Public.SecBufferDesc outputDesc = new nsoftware.Sys.Internal.Public.SecBufferDesc();

            int result;

            unsafe {
            fixed (byte* pbMessage = data) {
                inputBuffers[0].pvBuffer = pbMessage + offset;
                inputBuffers[0].cbBuffer = dataLength - offset;
                inputBuffers[0].BufferType = 0x2u;

                inputBuffers[1].pvBuffer = null;
                inputBuffers[1].cbBuffer = 0;
                inputBuffers[1].BufferType = 0x0u;

                fixed (nsoftware.Sys.Internal.Public.SecBuffer* pBuffers = inputBuffers) {
                    inputDesc.cBuffers = 0x2u;
                    inputDesc.pBuffers = pBuffers;
                    inputDesc.ulVersion = 0x0u;

                    // The output entry is reset before each call so no pointer from an earlier
                    // token carries over; the reply, if any, is then read from outputBuffer by the
                    // caller.
                    outputBuffer.pvBuffer = null;
                    outputBuffer.BufferType = 0x2u;
                    outputBuffer.cbBuffer = 0;

                    fixed (nsoftware.Sys.Internal.Public.SecBuffer* pBuffers1 = &outputBuffer) {
                        outputDesc.cBuffers = 0x1u;
                        outputDesc.pBuffers = pBuffers1;
                        outputDesc.ulVersion = 0x0u;

                        // Same rule as in InitializeClientContext: a null handle means no context
                        // exists yet and a fresh object receives the new one.
                        nsoftware.Sys.Internal.Public.SecHandle NewContextHandle = contextHandle == null ? new nsoftware.Sys.Internal.Public.SecHandle() : contextHandle;

                        // Servers pass the input descriptor to AcceptSecurityContext; clients pass
                        // it to InitializeSecurityContext with a null target name.
                        if (isServer)
                            result = nsoftware.Sys.Internal.Public.SecurityBase.AcceptSecurityContext(credentialHandle, contextHandle, &inputDesc, contextRequirements, 0x10u, NewContextHandle, &outputDesc, ref contextAttributes, ref expiry);
                        else
                            result = nsoftware.Sys.Internal.Public.SecurityBase.InitializeSecurityContext(credentialHandle, contextHandle, null, contextRequirements, 0x0u, 0x10u, &inputDesc, 0x0u, NewContextHandle, &outputDesc, ref contextAttributes, ref expiry);

                        contextHandle = NewContextHandle;
                    }
                }
            }

            // The status is returned raw, so the caller must tell continuation, completion and
            // errors apart.
            return result;

            }
        }

        /// <summary>
        /// Appends leftover input to data when the second buffer has type 0x5 and a nonzero length;
        /// otherwise nothing changes. The last cbBuffer bytes of the region the first buffer
        /// describes are copied to data starting at index length, and length grows by that count.
        /// With a 600-byte first buffer and 83 in the second, copying starts 517 bytes into that
        /// region. data must have room for length plus those bytes.
        /// </summary>
        internal static void CopyExtraData(byte[] data, nsoftware.Sys.Internal.Public.SecBuffer[] buffers, ref int length) {

            unsafe {
            fixed (byte* pBytes = data) {
                if (buffers[1].BufferType == 0x5u && buffers[1].cbBuffer > 0) {
                    byte* pTemp = pBytes + length;
                    byte* pInputBuffer = buffers[0].pvBuffer + buffers[0].cbBuffer - buffers[1].cbBuffer;

                    WinNative.CopyMemory(pTemp, pInputBuffer, buffers[1].cbBuffer);

                    length = length + buffers[1].cbBuffer;
                }
            }

            }

        }

        /// <summary>
        /// Fills info with the context's connection details via QueryContextAttributes and returns
        /// its status; info is pinned so the package writes straight into the caller's struct.
        /// </summary>
        internal static int QueryConnectionInfo(nsoftware.Sys.Internal.Public.SecHandle contextHandle, ref nsoftware.Sys.Internal.Public.SecPkgContext_ConnectionInfo info) {
            unsafe {
            fixed (nsoftware.Sys.Internal.Public.SecPkgContext_ConnectionInfo* pInfo = &info) {
                return nsoftware.Sys.Internal.Public.SecurityBase.QueryContextAttributes(contextHandle, 0x5au, pInfo); 
            }

            }

        }

        /// <summary>
        /// Same pattern for the stream sizes, which a caller can use for headerSize and trailerSize
        /// in EncryptMessageBuffers.
        /// </summary>
        internal static int QueryStreamSizes(nsoftware.Sys.Internal.Public.SecHandle contextHandle, ref nsoftware.Sys.Internal.Public.SecPkgContext_StreamSizes sizes) {
            unsafe {
            fixed (nsoftware.Sys.Internal.Public.SecPkgContext_StreamSizes* pInfo = &sizes) {
                return nsoftware.Sys.Internal.Public.SecurityBase.QueryContextAttributes(contextHandle, 0x4u, pInfo); 
            }

            }

        }

        /// <summary>
        /// Asks the context for the peer certificate. The address of a local pointer is passed, the
        /// package stores a certificate context pointer there, and that pointer is handed back
        /// through certContext. The incoming value of certContext only seeds the local.
        /// </summary>
        internal static int QueryRemoteCertificate(nsoftware.Sys.Internal.Public.SecHandle contextHandle, ref IntPtr certContext) {
            unsafe {
            nsoftware.Sys.Internal.Public.CERT_CONTEXT* pBuffer = (nsoftware.Sys.Internal.Public.CERT_CONTEXT*)(void*)certContext;
            var ret = nsoftware.Sys.Internal.Public.SecurityBase.QueryContextAttributes(contextHandle, 0x53u, &pBuffer);
            certContext = (IntPtr)pBuffer;
            return ret;
            }
        }

        /// <summary>
        /// Runs a chain policy check on chainContext and returns the native call's result, while
        /// the detailed outcome lands in status. status is reset first so nothing from an earlier
        /// check remains. When bit 0x80000000 of flags is set, ev is left null instead of pointing
        /// at serverName.
        /// </summary>
        internal static bool VerifyCertificatePolicy(string serverName, IntPtr chainContext, uint authType, int flags, ref nsoftware.Sys.Internal.Public.CERT_CHAIN_POLICY_STATUS status) {
            ChainPolicyParameters extraParams = new ChainPolicyParameters();
            SslPolicyParameters policyParams = new SslPolicyParameters();
            unsafe {
                // Pinning keeps the server name's characters in place while their address sits in
                // extraParams; a null serverName gives a null pointer here.
                fixed (char* servername = serverName) {
                    extraParams.c = sizeof(ChainPolicyParameters);
                    extraParams.eu = authType;
                    extraParams.g = 0x0u;
                    extraParams.ev = (flags & 0x80000000L) != 0 ? null : servername;
                    policyParams.c = sizeof(SslPolicyParameters);
                    policyParams.g = flags;
                    // policyParams points at extraParams, and both are stack locals, so they must
                    // stay in this frame until V returns.
                    policyParams.eq = &extraParams;
                    status.cbSize = sizeof(nsoftware.Sys.Internal.Public.CERT_CHAIN_POLICY_STATUS);
                    status.dwError = 0x0u;
                    status.lChainIndex = 0x0u;
                    status.lElementIndex = 0x0u;
                    status.pvExtraPolicyStatus = null;
                    fixed (nsoftware.Sys.Internal.Public.CERT_CHAIN_POLICY_STATUS* pStatus = &status) {
                        return CertChainPolicyApi.V((void*)0x4, (void*)chainContext, &policyParams, pStatus); 
                    }
                }
            }
        }

        /// <summary>
        /// Decrypts one record in place. The first entry covers data from offset up to length,
        /// again an end index: offset 0 and length 1029 pass 1029 bytes. The other three entries
        /// start empty for the package to fill, so buffers needs four entries, and the caller reads
        /// them after the call. The raw status is returned, with no exception on failure.
        /// </summary>
        internal static int DecryptBuffers(nsoftware.Sys.Internal.Public.SecBuffer[] buffers, nsoftware.Sys.Internal.Public.SecHandle contextHandle, byte[] data, int offset, int length) {
            nsoftware.Sys.Internal.Public.SecBufferDesc bufferDesc = new nsoftware.Sys.Internal.Public.SecBufferDesc();

            unsafe {
            fixed (byte* pbMessage = data) {
                buffers[0].pvBuffer = pbMessage + offset;
                buffers[0].cbBuffer = length - offset;
                buffers[0].BufferType = 0x1u;

                buffers[1].pvBuffer = null;
                buffers[1].cbBuffer = 0;
                buffers[1].BufferType = 0x0u;

                buffers[2].pvBuffer = null;
                buffers[2].cbBuffer = 0;
                buffers[2].BufferType = 0x0u;

                buffers[3].pvBuffer = null;
                buffers[3].cbBuffer = 0;
                buffers[3].BufferType = 0x0u;

                bufferDesc.ulVersion = 0x0u;
                bufferDesc.cBuffers = 0x4u;

                fixed (nsoftware.Sys.Internal.Public.SecBuffer* pBuffers = buffers) {
                    bufferDesc.pBuffers = pBuffers;

                    int ret = nsoftware.Sys.Internal.Public.WinSSL.DecryptMessage(contextHandle, &bufferDesc, 0x0u , null);
                    return ret;
                }
            }

            }
        }
    }
}
