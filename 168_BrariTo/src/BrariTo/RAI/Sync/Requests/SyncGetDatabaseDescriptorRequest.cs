/*
 * Sends a database descriptor query for one chosen database over an RAI connection, with a
 * timeout, and routes the connection's descriptor responses into the inherited multi-response
 * handler.
 */
namespace BrariTo.RAI.Sync.Requests
{
    using System;

    using BrariTo.RAI.Sync.Requests.Handlers;

    internal sealed class SyncGetDatabaseDescriptorRequest
        : SyncRequestMultiResponseHandler<
            RaiGetDatabaseDescriptorResponseArgs,
            RaiDatabaseDescriptorField>
    {
        private readonly RaiDatabaseToSearch databaseToSearch;

        public SyncGetDatabaseDescriptorRequest(
            IRaiConnection raiConnection,
            TimeSpan requestTimeout,
            RaiDatabaseToSearch databaseToSearch)
            : base(raiConnection, requestTimeout)
        {
            this.databaseToSearch = databaseToSearch;
        }

        protected override void Setup(IRaiConnection conn)
        {
            // Responses reach HandleResponse only while this subscription exists; TearDown removes
            // the same delegate so the connection stops calling into this request.
            conn.GetDatabaseDescriptorResponse += this.HandleResponse;
        }

        protected override void TearDown(IRaiConnection conn)
        {
            conn.GetDatabaseDescriptorResponse -= this.HandleResponse;
        }

        protected override void DoRequest(IRaiConnection conn)
        {
            conn.GetDatabaseDescriptor(this.databaseToSearch);
        }
    }
}
