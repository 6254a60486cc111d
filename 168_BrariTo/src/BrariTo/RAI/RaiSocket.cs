/*
 * Wraps one TCP connection to a recorder on port 1401 and moves SID_MESSAGE frames over it: a
 * 32-bit message ID, a 16-bit payload length, then that many payload bytes. Callers construct it
 * with an IP address, call Open, and then exchange frames with WriteMessage and ReadMessage.
 * Socket and IO failures during a read or write are logged and clear Connected rather than
 * propagating, so callers poll the bool results and Connected. A closed TcpClient cannot connect
 * again, so Reset must replace the client before Open is retried; every public method except
 * Dispose throws ObjectDisposedException once disposed.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using log4net;
using BrariTo.Interop;
using static BrariTo.RAI.RBSI;

namespace BrariTo.RAI
{
    internal sealed class RaiSocket : IDisposable
    {
        private static ILog logger = LogManager.GetLogger("BrariTo.RAI");

        /// <summary>
        /// Replaced by Reset; Close and Dispose close it but keep the same instance.
        /// </summary>
        private TcpClient socket;
        /// <summary>
        /// Null until Open succeeds and again after Reset; writer and reader wrap the same network
        /// stream.
        /// </summary>
        private BinaryWriter writer;
        private BinaryReader reader;
        private IPAddress recorderIPAddress;
        /// <summary>
        /// Makes Dispose idempotent and makes the other public methods refuse to run after
        /// disposal.
        /// </summary>
        private bool disposed;
       
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="recorderIPAddress"></param>
        public RaiSocket(string recorderIPAddress)
        {
            // Null and empty are rejected separately from unparsable text so the exception message
            // says which check failed.
            if (string.IsNullOrEmpty(recorderIPAddress))
            {
                throw new ArgumentException("Parameter is null or empty", "recorderIPAddress");
            }

            // TryParse writes straight into the field, so a successful parse needs no further
            // assignment.
            if (!IPAddress.TryParse(recorderIPAddress, out this.recorderIPAddress))
            {
                throw new ArgumentException("Parameter is not a valid IP Address", "recorderIPAddress");
            }

            this.socket = new TcpClient();

            this.disposed = false;

            this.Connected = false;
        }

        /// <summary>
        /// Whether the socket is connected to a Recorder
        /// </summary>
        public bool Connected { get; private set; }

        public IPAddress RecorderIPAddress
        {
            get
            {
                return recorderIPAddress;
            }
        }

        /// <summary>
        /// Close any open connection and prepare a new socket for connecting
        /// </summary>
        public void Reset()
        {
            // Reset closes the old client even when Connected is false, for example after a failed
            // read cleared the flag but left the socket open.
            if (this.disposed == true)
            {
                throw new ObjectDisposedException("RaiSocket");
            }

            if (this.Connected)
            {
                this.Close();
            }

            this.socket.Close();
            this.socket = new TcpClient();

            this.writer = null;
            this.reader = null;            
        }

        /// <summary>
        /// Open the TCP connection
        /// </summary>
        public bool Open()
        {
            if (this.disposed == true)
            {
                throw new ObjectDisposedException("RaiSocket");
            }

            if (this.Connected)
            {
                throw new InvalidOperationException("Can not connect when already connected");
            }

            try
            {
                // Any connect failure, including one from a client already closed, lands in the
                // catch below and makes Open return false rather than throw.
                this.socket.Connect(this.recorderIPAddress, 1401);
                
                // Setup reader/writer used for reading & writing to socket.
                this.writer = new BinaryWriter(this.socket.GetStream()); 
                this.reader = new BinaryReader(this.socket.GetStream());
                
                // Set only after both streams exist, so Connected true guarantees writer and
                // reader are non-null.
                this.Connected = true;
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("Unable to connect to Recorder, IP Address: {0}, Error: {1}", this.RecorderIPAddress, ex.Message);
            }
            
            return this.Connected;
        }

        /// <summary>
        /// Write a message to the C/S layer
        /// </summary>
        /// <param name="message">message to write</param>
        /// <returns></returns>
        public bool WriteMessage(SID_MESSAGE message)
        {
            // Stays false when not connected, so a write to a closed socket returns false without
            // logging anything.
            bool bHasData = false;

            // Raise an exception if we are disposed
            if (this.disposed == true)
            {
                throw new ObjectDisposedException("RaiSocket");
            }

            try
            {
                if (this.Connected == true)
                {
                    // Write the data
                    byte[] packet = RecorderInteropHelper.StructToByteArray<SID_MESSAGE>(message);                                        
                    // Sends only the header plus the used part of the payload rather than the
                    // whole marshalled struct; if the two SizeOf calls give 4 and 2 (ReadMessage
                    // reads a UInt32 and a UInt16), a Length of 10 writes 16 bytes.
                    int packetSize = message.Length + RecorderInteropHelper.SizeOf(message.MessageID) + RecorderInteropHelper.SizeOf(message.Length);
                    writer.Write(packet, 0, packetSize);
                    writer.Flush();

                    bHasData = true ;
                } 
            }
            catch (SocketException se)
            {                                
                logger.ErrorFormat("WriteMessage - Recorder: {0} SocketException: {1}", this.recorderIPAddress, se.Message);
                // Only SocketException and IOException are caught here; any other exception from
                // marshalling or writing reaches the caller.
                this.Connected = false;
            }
            catch (IOException ie)
            {                
                logger.ErrorFormat("WriteMessage - Recorder: {0} IOException: {1}", this.recorderIPAddress, ie.Message);
                this.Connected = false;
            }

            return bHasData;
        }

        /// <summary>
        /// Read a message from the C/S layer.
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool ReadMessage(out SID_MESSAGE message)
        {
            message = RaiHelper.CreateMessage();
            bool received = false;

            // Raise an exception if we are disposed
            if (this.disposed == true)
            {
                throw new ObjectDisposedException("RaiSocket");
            }

            try
            {
                // The Available check keeps the call from blocking when nothing has arrived, but
                // once a header is present the reads below block until the whole frame arrives.
                if (this.Connected == true && this.socket.Available > 0)
                {
                    // Read the message                                                    
                    message.MessageID = reader.ReadUInt32();                    
                    message.Length = reader.ReadUInt16();                    
                    // Guards the copy into the fixed Data buffer; if the header says 300 and Data
                    // holds 256, the IOException is caught below and the connection is marked
                    // down.
                    if (message.Length > message.Data.Length)
                    {
                        throw new IOException(string.Format("Message length {0} exceeds buffer size {1}", message.Length, message.Data.Length));
                    }
                    // A zero-length frame is still a valid message: received becomes true with
                    // only the ID and length set.
                    if (message.Length > 0)
                    {                                                
                        byte[] data = reader.ReadBytes(message.Length);
                        data.CopyTo(message.Data, 0);
                    }                    
                   
                    received = true ;
                }
            }
            catch (SocketException se)
            {                
                logger.ErrorFormat("ReadMessage - Recorder: {0} SocketException: {1}", this.recorderIPAddress, se.Message);
                this.Connected = false;
            }
            catch (IOException ie)
            {                
                logger.ErrorFormat("ReadMessage - Recorder: {0} IOException: {1}", this.recorderIPAddress, ie.Message);
                this.Connected = false;
            }

            return received;
        }

        /// <summary>
        /// Close the connection to the Recorder socket
        /// </summary>
        public void Close()
        {
            if (this.disposed == true)
            {
                throw new ObjectDisposedException("RaiSocket");
            }

            // Only a connected socket is closed here; writer and reader are left as they are until
            // Reset.
            if (this.Connected)
            {
                this.Connected = false;
                this.socket.Close();
            }
        }

        /// <summary>
        /// Close the socket
        /// </summary>
        public void Dispose()
        {
            if (this.disposed == true)
            {
                return;
            }

            this.Close();
            // Covers the case where Connected was already false, so the client is closed whichever
            // state it was in.
            this.socket.Close();
            this.disposed = true;
        }
    }
}
