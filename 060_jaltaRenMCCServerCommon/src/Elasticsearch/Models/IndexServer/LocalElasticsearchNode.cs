/*
 * Runs a local Elasticsearch node by launching bin\elasticsearch.bat under a given home directory.
 * Start and Stop block the calling thread for fixed waits of 30 and 3 seconds. Restart creates a
 * fresh process wrapper between Stop and Start.
 */
using System;
using System.Threading;
using System.IO;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexServer
{
    internal sealed class LocalElasticsearchNode : IElasticsearchNode
    {
        private ElasticsearchProcess mProcess;
        private readonly string mElasticsearchHomeDirectoryPath;
        private const string elasticSearchBatchFileSubPath = @"bin\elasticsearch.bat";

        public LocalElasticsearchNode(string dirPath) : this(dirPath, ElasticsearchSettings.ElasticsearchLocalEndpoint)
        {

        }

        public LocalElasticsearchNode(string dirPath, string elasticServerEndPoint)
        {
            mElasticsearchHomeDirectoryPath = dirPath;
            ElasticServerEndPoint = elasticServerEndPoint;

            InitProcess();
        }

        /// <summary>
        /// The endpoint is only stored here; it plays no part in launching the process.
        /// </summary>
        public string ElasticServerEndPoint { get; set; }

        private void InitProcess()
        {
            // A home directory of C:\es gives C:\es\bin\elasticsearch.bat.
            var elasticSearchAbspath = Path.Combine(mElasticsearchHomeDirectoryPath, elasticSearchBatchFileSubPath);
            mProcess = new ElasticsearchProcess(elasticSearchAbspath);
        }

        public void Start()
        {
            mProcess.Start();
            // A fixed 30-second pause gives the node time to come up; readiness is not checked.
            Thread.Sleep(TimeSpan.FromSeconds(30));
        }

        public void Stop()
        {
            mProcess.Stop();
            Thread.Sleep(TimeSpan.FromSeconds(3));
        }

        public void Restart()
        {
            Stop();
            // A new wrapper means the following Start builds a new Process instead of reusing the
            // disposed one.
            InitProcess();
            Start();
        }
    }
}
