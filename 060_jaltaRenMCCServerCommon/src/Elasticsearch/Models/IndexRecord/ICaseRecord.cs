/*
 * Describes the read-only shape of a case record in the index. On top of the common record fields
 * it adds the case state, the last queue, agent and media details, notification and warning
 * fields, and lists of nested notes, queues, agents, contacts and directory entries.
 */
using Newtonsoft.Json;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
   public interface ICaseRecord
      : IIndexRecord
   {
      /// <summary>
      /// Every scalar member here is a nullable type, so an unset field can read as null rather
      /// than as a default value.
      /// </summary>
      DateTime? DateClosed { get; }

      DateTime? DateStateModified { get; }

      string State { get; }

      bool? WasReopened { get; }

      string Subject { get; }

      string LastMediaType { get; }

      string LastQueueName { get; }

      Guid? LastQueueId { get; }

      string LastQueueReporting { get; }

      string LastAgentName { get; }

      Guid? LastAgentId { get; }

      string LastAgentReporting { get; }

      Guid? AgentIdToNotify { get; }

      DateTime? NotificationDateTime { get; }

      int? Likes { get; }

      int? Reuses { get; }

      bool? Suggestable { get; }

      string LastWarningReason { get; }

      DateTime? DateLastWarned { get; }

      string LastWarnedBy { get; }

      string GlobalReplyTemplateId { get; }

      List<NestedNoteRecord> Notes { get; }

      List<NestedUserNoteRecord> UserNotes { get; }

      List<NestedMediaTypeRecord> MediaTypes { get; }

      List<NestedQueueRecord> Queues { get; }

      List<NestedAgentRecord> Agents { get; }

      List<NestedContactRecord> Contacts { get; }

      List<NestedDirectoryRecord> Directory { get; }
   }
}
