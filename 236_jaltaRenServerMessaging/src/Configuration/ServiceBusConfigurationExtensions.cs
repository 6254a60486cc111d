/*
 * Adds one-call setup to the MassTransit bus configurator. It points MSMQ at the runtime services
 * subscription queue on a named machine, checks the MSMQ and MSDTC setup, and selects JSON
 * serialization, a control bus and logging. It also sets the network and the receive endpoint. The
 * two-argument overload takes the machine name from settings, while ServiceBusResolver passes a
 * server name explicitly.
 */
using MassTransit;
using MassTransit.BusConfigurators;
using MassTransit.Transports.Msmq.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MassTransit.quareRa;
using jaltaRen.BAL.Settings;

namespace jaltaRen.Server.Messaging.Configuration
{
    public static class ServiceBusConfigurationExtensions
    {
        public static ServiceBusConfigurator Setup(this ServiceBusConfigurator config, string endpoint)
        {
            return Setup(config, endpoint, BAL.Settings.Common.ComputerName);
        }

        public static ServiceBusConfigurator Setup(this ServiceBusConfigurator config, string endpoint, string computerName)
        {
            var serviceQueueName = $"msmq://{computerName}/masstransitruntimeservices";
            Logger.Log(config, Level.Info, "Connecting to MT Runtime Service at <<{0}>>", serviceQueueName);

            config.UseMsmq(msmq =>
            {
                msmq.VerifyMsmqConfiguration();

                // hier lauschen wir auf den subscription service
                msmq.UseSubscriptionService(serviceQueueName);
            });

            config.VerifyMsDtcConfiguration();
            config.UseJsonSerializer();
            config.UseControlBus();
            config.SetNetwork(computerName);
            config.ReceiveFrom(endpoint);
            config.UsePfLogging();

            return config;
        }
    }
}
