/*
 * Writes a response in one step. WriteResponse copies the bytes of response.Payload to the
 * context's output stream and flushes, and WriteErrorResponse writes "ERROR:" followed by the
 * error message instead. WriteResponseItem and CloseResponse do nothing, so per-item writes
 * produce no bytes.
 */
using SqlFunctions;

namespace SqlFunctions
{
    internal sealed class ResponseWriter : ResponseWriterBase, IFeedWriter
    {
        public void WriteResponseItem(RequestContext context, DataItem item)
        {
        }

        public void WriteResponse(RequestContext context)
        {
            // Nothing is written when the stream or the payload is null. An IOException from
            // writing or flushing is rethrown as a ScriptException, the same way
            // WriteErrorResponse reports it.
            byte[] payload = context.response.Payload;
            try
            {
                if (context.outputStream != null && payload != null)
                {
                    context.outputStream.Write(payload);
                    context.outputStream.Flush();
                }
            }
            catch (System.IO.IOException ex)
            {
                throw new ScriptException("rsb:write_response", "The MelmeTro Engine failed to write to the response because of the following error. " + CodedException.MessageOf(ex));
            }
        }

        public void WriteErrorResponse(RequestContext context, ScriptException error)
        {
            try
            {
                if (context.outputStream != null && null != error)
                {
                    context.outputStream.Write(ConversionHelper.EncodeDefault("ERROR:" + CodedException.MessageOf(error)));
                    context.outputStream.Flush();
                }
            }
            catch (System.IO.IOException ex)
            {
                throw new ScriptException("rsb:write_response", "The MelmeTro Engine failed to write to the response because of the following error. " + CodedException.MessageOf(ex));
            }
        }

        public void CloseResponse(RequestContext context)
        {
        }
    }
}
