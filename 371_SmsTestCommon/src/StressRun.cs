/*
 * Base class for stress runs. It creates a MockStressRun folder next to the executing assembly and
 * gives subclasses a message index controller and a search proxy built on one Elasticsearch
 * client. The run-level members are virtual and throw NotImplementedException, so a subclass such
 * as SmsStressRun overrides them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using MCCCommom = jaltaRen.MCC.Server.Common;
using MccElasticsearch = jaltaRen.MCC.Server.Common.Elasticsearch;
using EventArgs = Sms.TestCommon.EventArgs;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;

namespace Sms.TestCommon
{
    public class StressRun
    {
        /// <summary>
        /// This static initialiser depends on AssemblyDirectory, so the path is fixed once per
        /// process.
        /// </summary>
        protected static readonly string mMockStoragePath = Path.Combine(AssemblyDirectory, "MockStressRun");
        protected readonly MessageIndexController mMessageIndexController;
        protected ISearch mSearch;
        public System.EventHandler<EventArgs.LoadingMessagesProgressEvent> LoadingMessagesProgressEventHandler;
        public System.EventHandler<EventArgs.ValidatingMessagesProgressEvent> ValidatingMessagesProgressEventHandler;

        public StressRun()
        {
            if (!Directory.Exists(mMockStoragePath))
            {
                Directory.CreateDirectory(mMockStoragePath);
            }

            var client = MCCCommom.Util.CreateElasticsearchClient();
            mMessageIndexController = new MccElasticsearch.Controllers.MessageIndexController(client);
            mSearch = new MccElasticsearch.Search.ElasticsearchProxy(client);
        }

        public TimeSpan StressRunLength { get; protected set; }

        /// <summary>
        /// SmsStressRun sets this in UTC when sending starts and uses it as the cutoff when
        /// searching for stored conversations.
        /// </summary>
        public DateTime StressRunStarted { get; set; }

        public string ResultString { get; protected set; }

        public virtual Task Validate()
        {
            throw new NotImplementedException();
        }

        public virtual Task ExecuteRun()
        {
            throw new NotImplementedException();
        }

        public virtual int NumberConversationsFailedValidation()
        {
            throw new NotImplementedException();
        }

        public virtual void SetupNewRun(List<string> destinationList, int numberOfConversations, int messagesPerConversation, TimeSpan runTime, bool includeEndSessionCommand)
        {
            throw new NotImplementedException();
        }
        public static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a file URI with a percent-escaped path, so the path is unescaped
                // before the directory is taken; for example, %20 comes back as a space.
                UriBuilder builder = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(builder.Path));
            }
        }
    }
}
