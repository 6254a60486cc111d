using System;
using System.Linq;

namespace jaltaRen.BAL.DataAnalysis.Sequencer
{
    /// <summary>
    /// This enum represents the type of behaviour the Reorder Buffer will perform when 
    /// it receives a SMDR Record. SMDR records can arrive in a non-sequential order and this 
    /// allows the developer to control how the records are stored and how they are reordered when
    /// retrieving them.
    /// </summary>
    public enum ReorderBufferMode
    {
       /// <summary>
       /// The backwards compatible implementation all properties of the SMDR record 
       /// are linked as soon as a record is processed.
       /// </summary>
       Prelink,
       /// <summary>
       /// All records are stored in the order they are acquired from the stream and pre-analysis is triggered
       /// when all records are received.
       /// </summary>
       Passthrough,
       /// <summary>
       /// An algorithm is used to specify what Reorder Buffer mode is most suitable for the call type. 
       /// </summary>
       UseMap,
       /// <summary>
       /// The developer needs to provide an implementation for the stream to provide processing services.
       /// </summary>
       Custom
    }
}
