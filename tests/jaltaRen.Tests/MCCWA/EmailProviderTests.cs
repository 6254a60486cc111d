using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCCWA.Models;
using Xunit;

namespace jaltaRen.Tests.MCCWA
{
    /// <summary>
    /// The site's e-mail provider: the queue list of an employee's site's active mail servers, each with its
    /// sending address and its aliases.
    /// </summary>
    public class EmailProviderTests
    {
        /// <summary>Answers an interface's calls by name.</summary>
        private sealed class Fake<T> : RealProxy
        {
            private readonly Func<string, object[], object> mAnswer;
            public Fake(Func<string, object[], object> answer) : base(typeof(T)) { mAnswer = answer; }
            public T Object => (T)GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(mAnswer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
        }

        private static Fake<IObservableCollection<TItem>> Collection<TItem>(List<TItem> items) where TItem : System.ComponentModel.INotifyPropertyChanged =>
            new Fake<IObservableCollection<TItem>>((name, args) =>
                name == "ToSafeList" ? items : ((Delegate)args[0]).DynamicInvoke(items));

        [Fact]
        public void AnActiveMailServerWithNoAliasesIsListedWithItsOwnAddress()
        {
            var smtpServer = SMTPServer.EmptySMTPServer;
            smtpServer.FromEmailAddress = "support@example.com";
            smtpServer.EmailAliases = null;
            var mediaServer = EmailMediaServer.EmptyEmailMediaServer;
            mediaServer.ActiveMailServers = new List<string> { smtpServer.ID.ToString() };
            var employees = Collection(new List<Employee>());
            var noServers = Collection(new List<SMTPServer>());
            var smtpServers = Collection(new List<SMTPServer> { smtpServer });
            var config = new Fake<IConfigProvider>((name, args) =>
                name == "GetEmployees" ? employees.Object
                : name == "get_SmtpServers" ? noServers.Object
                : name == "get_EmailMediaServerSmtpServers" ? smtpServers.Object
                : name == "GetEmailMediaServer" ? (object)mediaServer : null);
            var mailMessage = Activator.CreateInstance(typeof(IEmail).GetProperty("MailMessage").PropertyType);
            var mail = new Fake<IEmail>((name, args) => name == "get_MailMessage" ? mailMessage : null);
            var provider = new EmailProvider(config.Object, null, mail.Object, null, null);

            var queues = provider.GetQueueInfoWithEmailAddressesAgainstMailServers(Guid.NewGuid().ToString());

            var queue = Assert.Single(queues);
            Assert.Equal(new[] { "support@example.com" }, queue.EmailList);
        }
    }
}
