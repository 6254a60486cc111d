/*
 * Reads, peeks, partially clears, updates and deletes reply template records in an Elasticsearch
 * index, building on IndexControllerBase and an IReplyTemplateIndexClient. Each per-record
 * operation obtains an Index from GetIndex, built from the record ID and this instance's
 * IndexPrefix. It then runs a client call through that index with ExecuteRead, Execute or
 * ExecuteRecordExists, which supply the index name to the lambda. Property and queue removals are
 * read-modify-write: the whole record is read, altered, stamped with a UTC modification time and
 * inserted again. A verified Update calls Update(record), then waits a fixed time and retries a
 * bounded number of times until one property is confirmed committed.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.Index;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;

#endregion

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers
{
	#region ReplyTemplateIndexController

	/// <summary>
	/// The prefix set in the private constructor is the only index naming input used by GetIndex
	/// and DeleteRecords, so a mock controller and a real one never address the same index names.
	/// </summary>
	public class ReplyTemplateIndexController : IndexControllerBase<IReplyTemplateIndexClient, ReplyTemplateRecord, ReplyTemplatePropertyName>, IReplyTemplateIndexController
	{
		#region Private Fields

		private const string DefaultReplyTemplateIndexPrefix = "elderix_reply_template";
		internal const string DefaultMockReplyTemplateIndexPrefix = "mock_reply_template";

		#endregion

		#region Constructors

		public ReplyTemplateIndexController(ILazyElasticClient lazyClient)
			: this(new ReplyTemplateIndexClient(lazyClient), false)
		{
		}

		public ReplyTemplateIndexController(IDralelioElasticClient client)
			: this(new ReplyTemplateIndexClient(client), false)
		{
		}

		/// <summary>
		/// Builds its client without an Elasticsearch connection and switches to the mock prefix.
		/// </summary>
		internal ReplyTemplateIndexController()
			: this(new ReplyTemplateIndexClient(), true)
		{
		}

		private ReplyTemplateIndexController(IReplyTemplateIndexClient client, bool isMock)
			: base(client)
		{
			IndexPrefix = isMock ? DefaultMockReplyTemplateIndexPrefix : DefaultReplyTemplateIndexPrefix;
		}

		#endregion

		#region Public Methods

		public string Read(string recordId, ReplyTemplatePropertyName propertyName)
		{
			if (string.IsNullOrWhiteSpace(recordId))
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Cannot read record (missing ID)");
				throw new Exception("ReplyTemplateIndexController: Cannot read record (missing ID)");
			}
			try
			{
				// Delegates to the dictionary overload; that overload never sees an empty ID here,
				// because the check above throws first.
				var dict = Read(recordId, new[] { propertyName });
				// A property that the client did not return yields null rather than an exception.
				return (dict.ContainsKey(propertyName)) ? dict[propertyName] : null;
			}
			catch (Exception exception)
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Error reading property {0} of record '{1}'. Exception: {2}", propertyName, recordId, exception.Message);
				throw;
			}
		}

		public Dictionary<ReplyTemplatePropertyName, string> Read(string recordId, IEnumerable<ReplyTemplatePropertyName> propertyNames)
		{
			if (string.IsNullOrWhiteSpace(recordId))
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Cannot read record properties (missing ID)");
				// This is one static dictionary shared by all calls and instances, so callers must
				// not add entries to the returned value.
				return mEmptyPropertyValuePairs;
			}
			if (propertyNames == null)
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Cannot read properties of record '{0}' (list of properties to read not provided)", recordId);
				return mEmptyPropertyValuePairs;
			}
			// Materialises the sequence once so that the emptiness check and the client call do
			// not enumerate a lazy sequence twice.
			IList<ReplyTemplatePropertyName> names = (propertyNames as IList<ReplyTemplatePropertyName> ?? propertyNames.ToList());
			if (!names.Any())
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Cannot read properties of record '{0}' (list of properties to read is empty)", recordId);
				return mEmptyPropertyValuePairs;
			}
			try
			{
				return GetIndex(recordId)
					.ExecuteRead(i => Client.ReadRecord(recordId, i, names));
			}
			catch (Exception exception)
			{
				Logger.Log(this, Level.Exception, "Exception occured while reading properties: '{0}'", exception.Message);
				throw;
			}
		}

		public ReplyTemplateRecord Read(string recordId, DateTime? dateCreated = null)
		{
			if (string.IsNullOrWhiteSpace(recordId))
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Cannot read record (missing ID)");
				throw new Exception("ReplyTemplateIndexController: Cannot read record (missing ID)");
			}
			try
			{
				return GetIndex(recordId)
					.ExecuteRead(indexName => Client.ReadRecord(recordId, indexName));
			}
			catch (Exception exception)
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Error reading record with ID {0}. Exception: {1}", recordId, exception.Message);
				throw;
			}
		}

		/// <summary>
		/// Unlike the other Read overloads, this one does not check the record ID. The dateCreated
		/// argument is not used, because GetIndex ignores it.
		/// </summary>
		public Dictionary<NestedQueuePropertyName, IEnumerable<string>> Read(string recordId, IEnumerable<NestedQueuePropertyName> propertyNames, DateTime? dateCreated = null)
		{
			if (propertyNames == null)
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Cannot read queues properties for record ID {0} (list of queue properties to read not provided)", recordId);
				return new Dictionary<NestedQueuePropertyName, IEnumerable<string>>();
			}
			IList<NestedQueuePropertyName> queueFieldsToRead = (propertyNames as IList<NestedQueuePropertyName> ?? propertyNames.ToList());
			if (!queueFieldsToRead.Any())
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Cannot read queues properties for record ID {0} (list of queue properties to read is empty)", recordId);
				return new Dictionary<NestedQueuePropertyName, IEnumerable<string>>();
			}
			// A null result from the client becomes an empty dictionary, so callers always receive
			// a non-null map.
			return GetIndex(recordId)
				.ExecuteRead(indexName => Client.GetQueueFields(recordId, queueFieldsToRead, indexName)) ??
				new Dictionary<NestedQueuePropertyName, IEnumerable<string>>();
		}

		public void Remove(string recordId, ReplyTemplatePropertyName propertyName)
		{
			// Wraps the single name in an array so that it goes through the same validation and
			// read-modify-write path as a list.
			Remove(recordId, new[] { propertyName });
		}

		public void Remove(string recordId, IEnumerable<ReplyTemplatePropertyName> propertyNames)
		{
			if (string.IsNullOrWhiteSpace(recordId))
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Cannot remove record properties (missing ID)");
				return;
			}
			if (propertyNames == null)
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Cannot remove properties of record '{0}' (list of properties to remove not provided)", recordId);
				return;
			}
			IList<ReplyTemplatePropertyName> names = (propertyNames as IList<ReplyTemplatePropertyName> ?? propertyNames.ToList());
			if (!names.Any())
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Cannot remove properties of record '{0}' (list of properties to remove empty)", recordId);
				return;
			}
			try
			{
				// Execute hands the index name to the private Remove, which performs the read,
				// clear and insert for that index.
				GetIndex(recordId).Execute(i => Remove(recordId, names, i));
			}
			catch (Exception)
			{
				Logger.Log(this, Level.Exception, "Exception occured while removing properties of record '{0}'", recordId);
				throw;
			}
		}

		public void RemoveQueues(string recordId)
		{
			if (string.IsNullOrWhiteSpace(recordId))
			{
				Logger.Log(this, Level.Exception, "ReplyTemplateIndexController: Cannot remove record queues (missing ID)");
				return;
			}
			try
			{
				GetIndex(recordId).Execute(indexName =>
				{
					// The full record is read and written back, so changes made elsewhere between
					// this read and the insert can be overwritten.
					var record = Client.ReadRecord(recordId, indexName);
					// Setting Queues to null clears all queue data in the reinserted record.
					// DateModified is set to the current UTC time.
					record.Queues = null;
					record.DateModified = DateTime.UtcNow;
					Client.InsertRecord(record, indexName);
				});
			}
			catch (Exception)
			{
				Logger.Log(this, Level.Exception, "Exception occured while removing queues of record '{0}'", recordId);
				throw;
			}
		}

		public void Update(ReplyTemplateRecord record, ReplyTemplatePropertyName propertyNameToVerify)
		{
			Update(record);
			// The index is resolved after the write, but GetIndex depends only on the ID and
			// prefix, so it names the same index that was written.
			IIndex index = GetIndex(record.Id, record.DateCreated);
			// The wait is twice WriteFailureDelay before the first confirmation attempt. For
			// example, a 500 ms delay gives a 1000 ms pause.
			Thread.Sleep(Settings.Default.WriteFailureDelay + Settings.Default.WriteFailureDelay);
			ConfirmUpdateCommitted(record.Id, index.Name, record, propertyNameToVerify);
		}

		public void DeleteRecords(IEnumerable<string> recordIds, out List<string> failedRecordIds)
		{
			// Every ID is mapped to the bare prefix, not to a per-record index name. Duplicate IDs
			// make ToDictionary throw, and a null sequence throws before the client is called.
			Client.DeleteRecords(recordIds.ToDictionary(id => id, id => IndexPrefix), out failedRecordIds);
		}

		public bool Peek(string recordId)
		{
			if (string.IsNullOrWhiteSpace(recordId))
			{
				Logger.Log(this, Level.Exception, "Cannot peek record (missing ID)");
				return false;
			}
			try
			{
				// Existence is checked through ExecuteRecordExists and no record content is read.
				return GetIndex(recordId)
					.ExecuteRecordExists(i => Client.RecordExists(recordId, i));
			}
			catch (Exception exception)
			{
				Logger.Log(this, Level.Exception, "Failed to peek record '{0}'. Exception: {1}", recordId, exception.Message);
				throw;
			}
		}

		public bool Peek(string recordId, ReplyTemplatePropertyName propertyName, out string propertyValue)
		{
			// The out value is cleared first, so every false return and every exception leaves it
			// null.
			propertyValue = null;

			if (string.IsNullOrWhiteSpace(recordId))
			{
				Logger.Log(this, Level.Exception, "Cannot peek record (missing ID)");
				return false;
			}
			try
			{
				Dictionary<ReplyTemplatePropertyName, string> propertyValues;
				// A false result means either that the ID is blank or that the record does not
				// exist; neither case throws.
				if (!Peek(recordId, new[] { propertyName }, out propertyValues))
				{
					return false;
				}
				// A true result with a null value means that the record exists but did not return
				// this property.
				propertyValue = (propertyValues.ContainsKey(propertyName)) ? propertyValues[propertyName] : null;
				return true;
			}
			catch (Exception exception)
			{
				Logger.Log(this, Level.Exception, "Failed to peek record '{0}'. Exception: {1}", recordId, exception.Message);
				throw;
			}
		}

		public bool Peek(string recordId, IEnumerable<ReplyTemplatePropertyName> propertyNames, out Dictionary<ReplyTemplatePropertyName, string> propertyValues)
		{
			propertyValues = null;
			if (string.IsNullOrWhiteSpace(recordId))
			{
				Logger.Log(this, Level.Exception, "Cannot peek record (missing ID)");
				return false;
			}
			var index = GetIndex(recordId);
			try
			{
				// Only the existence check runs through the index wrapper. The following read
				// calls the client directly with index.Name.
				if (!index.ExecuteRecordExists(i => Client.RecordExists(recordId, i)))
				{
					return false;
				}
				// The property names are passed to the client unchecked, so a null or empty list
				// is not rejected here.
				propertyValues = Client.ReadRecord(recordId, index.Name, propertyNames);
				return true;
			}
			catch (Exception exception)
			{
				Logger.Log(this, Level.Exception, "Failed to peek record '{0}'. Exception: {1}", recordId, exception.Message);
				throw;
			}
		}

		#endregion

		#region Protected Methods

		protected override IIndex GetIndex(string recordId, DateTime? dateCreated = null)
		{
			// The dateCreated argument is ignored. Each call creates a new Index from the client,
			// the record ID and the current prefix.
			return new Index.Index(Client, recordId, IndexPrefix);
		}
		#endregion

		#region Private Methods

		private void Remove(string recordId, IEnumerable<ReplyTemplatePropertyName> propertyNames, string indexName)
		{
			try
			{
				var replyTemplate = Client.ReadRecord(recordId, indexName);
				// ClearProperties runs on the loaded record, and the whole record is then inserted
				// again with a fresh UTC DateModified.
				replyTemplate.ClearProperties(propertyNames);
				replyTemplate.DateModified = DateTime.UtcNow;
				Client.InsertRecord(replyTemplate, indexName);
			}
			catch (Exception exception)
			{
				Logger.Log(this, Level.Exception, "Exception occured {0} while removing properties of record '{1}' in index '{2}'", exception.Message, recordId, indexName);
				throw;
			}
		}

		private void ConfirmUpdateCommitted(string recordId, string indexName, ReplyTemplateRecord record, ReplyTemplatePropertyName propertyNameToVerify)
		{
			// A failed attempt is followed by WriteFailureDelay before the next try. With 3
			// retries and a 500 ms delay, the worst case is 1000 ms before the loop plus 1500 ms
			// inside it before the throw. If MaxCommitRetries is zero or less, the method throws
			// at once.
			for (int i = 0; i < Settings.Default.MaxCommitRetries; ++i)
			{
				try
				{
					Client.CommitUpdate(recordId, indexName, record, propertyNameToVerify);
					// The first call to CommitUpdate that does not throw counts as confirmation
					// and ends the loop.
					return;
				}
				catch (Exception)
				{
					Thread.Sleep(Settings.Default.WriteFailureDelay);
				}
			}
			string message = string.Format("Failed to commit update of record '{0}' in index '{1}'", recordId, indexName);
			Logger.Log(this, Level.Exception, message);
			// The exceptions from individual attempts are discarded, so only this message reaches
			// the caller.
			throw new Exception(message);
		}

		#endregion

		#region Private Fields

		private static readonly Dictionary<ReplyTemplatePropertyName, string> mEmptyPropertyValuePairs = new Dictionary<ReplyTemplatePropertyName, string>();

		#endregion
	}

	#endregion
}
