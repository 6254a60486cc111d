/*
 * Sends SMTP mail with an alias sender and checks alias addresses and template directory access,
 * each returning ResultInfo.
 */
using Ccmwa.Common;
using Ccmwa.Models;
using jaltaRen.Configuration.BusinessObjects;

namespace Ccmwa.Services
{
    public interface IEmailService
    {
        ResultInfo SendSMTPMessage(EmailMessage Message, EmailSMTPServer SMTPServer, string aliasSenderAddress);
        ResultInfo IsAliasEmailAddressValid(string emailAddress, IDeviceConfiguration config);
        ResultInfo CanReadTemplateDirectory(string fileDirectory);
    }
}
