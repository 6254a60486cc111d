using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Web;
using Microsoft.AspNet.Identity;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using Csla;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using jaltaRen.Configuration.BusinessObjects;
using Lang = jaltaRen.Lookup.Languages;
using Csla.Validation;
using jaltaRen.Lookup;
using WorkflowType = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType;

namespace Elderix.DralelioConfig.Models
{
    // Members of another version, kept apart from ModelExtensions.cs: the workflow types CallProgressChat, OpenMediaChat,
    // OpenMediaEmail, SMSOOH, DID, CTI, CallAssured, Ani, HoldingQueue ... (added to this tree's WorkflowType, which had none that means the same).
    public static partial class ModelExtensions
    {
        #region WorkFlow

        /// <summary>
        /// Only Id, Name and Type are copied. MediaType is worked out from Type below.
        /// </summary>
        public static WorkflowModel ToModel(this IWorkflowEntity item)
        {
            var model = new WorkflowModel
            {
                Id = item.ID,
                Name = item.Name,
                Type = item.Type
            };

            // Every case falls to a media type, so MediaType is always set. Types not listed,
            // including any added to WorkflowType later, end up as Voice through the default
            // branch.
            switch (item.Type)
            {
                case WorkflowType.ChatInbound:
                case WorkflowType.CallProgressChat:
                case WorkflowType.ValidationChat:
                case WorkflowType.OutofHoursChat:
                case WorkflowType.OpenMediaChat:
                    model.MediaType = MediaType.Chat;
                    break;

                case WorkflowType.EmailInbound:
                case WorkflowType.CallProgressEmail:
                case WorkflowType.OutOfHoursEmail:
                case WorkflowType.ValidationEmail:
                case WorkflowType.OpenMediaEmail:
                    model.MediaType = MediaType.Email;
                    break;

                case WorkflowType.OpenMediaAllScenario:
                case WorkflowType.OpenMediaBusinessHoursScenario:
                case WorkflowType.OpenMediaClassificationScenario:
                case WorkflowType.OpenMediaPriorityScenario:
                    model.MediaType = MediaType.OpenMedia;
                    break;

                case WorkflowType.SMSInbound:
                case WorkflowType.OpenMediaSmsScenario:
                case WorkflowType.CallValidationSms:
                case WorkflowType.SMSOOH:
                    model.MediaType = MediaType.Sms;
                    break;

                case WorkflowType.DID:
                case WorkflowType.CTI:
                case WorkflowType.CallAssured:
                case WorkflowType.Ani:
                case WorkflowType.CallValidation:
                case WorkflowType.HoldingQueue:
                case WorkflowType.HoldingQueueSystem:
                case WorkflowType.HoldingQueueLevel2:
                case WorkflowType.ValidationSystem:
                case WorkflowType.ShortCallClassification:
                case WorkflowType.Out:
                case WorkflowType.OutBusinessHours:
                    model.MediaType = MediaType.Voice;
                    break;
                default:
                    // Types with no media type of their own are shown as Voice.
                    model.MediaType = MediaType.Voice; // temporary for CCC don't have media type
                    break;
            }

            return model;
        }

        #endregion
    }
}
