/*
 * An Email activity that sets default names on construction and refers to a mail server by its id.
 */
namespace Elderix.DralelioConfig.Models.Activities
{
    using System;

    public class EmailModel : ActivityModel
    {
        public EmailModel()
        {
            Name = "Email";
            Type = "Email";
            SystemName = "Email" + Guid.NewGuid().ToString("N");
        }

        public Guid MailServerRefId { get; set; }
    }
}
