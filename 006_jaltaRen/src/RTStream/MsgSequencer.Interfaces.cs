/*
 * Declares the sequence-number counters and the client handle that messages are sent through.
 * Sequence numbers are 16-bit shorts, so they range from -32768 to 32767.
 */
namespace jaltaRen.RTStream
{
    public interface IMsgSequencer
    {
        short GenerateNextOutgoingSeqNumber();
        void SetNextIncomingSeqNumber(short seqNumber);
        bool VerifyIncomingSequence(short seqNumber);
        void RollBackOutgoingSeqNumber();

        short CurrentIncoming { get; }
        short PreviousIncoming { get; }
        short CurrentOutgoing { get; }

        bool IsValidIncomingSequence { get; }
    }

    public interface IMitaiRTClient
    {
        string ConnectionDesc { get; }
        void SendMsg(SrvrMsg msg);
        long Handle { get; }
    }
}
