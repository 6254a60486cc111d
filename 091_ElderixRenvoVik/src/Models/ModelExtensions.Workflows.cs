using DirectoryEntryType = Elderix.DralelioConfig.Models.DirectoryEntryType;
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using Elderix.RenvoVik.Infrastructure;
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Models;
using MediaType = Elderix.DralelioConfig.Models.MediaType;

namespace Elderix.RenvoVik.Models
{
    // Another version's piece of ModelExtensions.QueuesSchedulesAndCases.cs: the workflow list's media families. Its WorkflowType names point at this
    // tree's members of the same meaning (FacebookMessengerChat, EmailInbound, EmailOutbound, SMSInbound); the others were added.
    public static partial class ModelExtensions
    {
        /// <summary>
        /// Maps a workflow to a model and derives its MediaType from the workflow type.
        /// </summary>
        public static WorkflowModel ToModel(this IWorkflowEntity item)
        {
            var model = new WorkflowModel
            {
                Id = item.ID,
                Name = item.Name,
                Type = item.Type,
            };

            // Several workflow types are grouped under a different media family than their names
            // suggest, for example WhatsAppPersonal and Youtube count as Sms while
            // WhatsAppBusiness counts as Chat; changing a group changes how clients classify those
            // workflows.
            switch (item.Type)
            {
                case WorkflowType.FacebookMessengerChat:
                case WorkflowType.StandardChat:
                case WorkflowType.UserDefinedChat:
                case WorkflowType.WhatsAppBusiness:
                case WorkflowType.SecureMessageInbound:
                    model.MediaType = MediaType.Chat;
                    break;
                case WorkflowType.EmailInbound:
                case WorkflowType.EmailOutbound:
                case WorkflowType.ReplyInbound:
                case WorkflowType.ReplyComposed:
                case WorkflowType.SecureMessaging:
                    model.MediaType = MediaType.Email;
                    break;
                case WorkflowType.Gmail:
                case WorkflowType.LINE:
                case WorkflowType.OpenMedia:
                case WorkflowType.Slack:
                    model.MediaType = MediaType.OpenMedia;
                    break;
                case WorkflowType.SMSInbound:
                case WorkflowType.WhatsAppPersonal:
                case WorkflowType.WeChat:
                case WorkflowType.Youtube:
                    model.MediaType = MediaType.Sms;
                    break;
                case WorkflowType.Voice:
                case WorkflowType.VoiceBargeIn:
                case WorkflowType.PreRoute:
                case WorkflowType.SecureVoice:
                case WorkflowType.OutboundCampaign:
                case WorkflowType.DemoVoicePreRoute:
                case WorkflowType.DemoVoiceThreeStepIvr:
                    model.MediaType = MediaType.Voice;
                    break;
                // Any type not listed, including new workflow types, is reported as Voice, so
                // adding a type without placing it here silently makes it Voice.
                default:
                    model.MediaType = MediaType.Voice;
                    break;
            }
            return model;
        }
    }
}
