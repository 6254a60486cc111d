/*
 * Ninject module that wires the gateway's services, settings, provider loading and commands to
 * their concrete classes. A singleton binding gives every resolver in the kernel one shared
 * instance, so state such as the provider list loaded into SmsConnectionFactory is seen by all its
 * users. A transient binding creates a new object for each resolution.
 */
using Ninject.Extensions.Factory;
using Ninject.Modules;
using Sms.Common;
using Sms.Common.Alarms;
using Sms.Common.Commands;
using Sms.Common.Helpers;
using Sms.Common.Interfaces;
using Sms.Common.Polling;
using Sms.DataLayer.Repositories;

namespace Sms.Gateway
{
    public class NinjectBindings : NinjectModule
    {
        public override void Load()
        {
            Bind<ISmsGateway>().To<SmsGateway>().InSingletonScope();
            // ToFactory has the factory extension generate the ICommandFactory implementation at
            // runtime, and that implementation resolves what its methods return from this kernel,
            // such as the transient command bindings below.
            Bind<ICommandFactory>().ToFactory();
            Bind<ISmsRepository>().To<PersistedRepository>().InSingletonScope();
            Bind<ISmsConnectionFactory>().To<SmsConnectionFactory>().InSingletonScope();
            Bind<IPollingEngine>().To<PollingEngine>().InTransientScope();
            Bind<IPollingScheduler>().To<PollingScheduler>().InTransientScope();
            Bind<ISmsGatewaySettings>().To<SmsGatewaySettings>().InSingletonScope();
            // Transient, so each singleton that takes an IActivatorWrapper, such as ProviderLoader
            // and SmsConnectionFactory, holds its own instance.
            Bind<IActivatorWrapper>().To<ActivatorWrapper>().InTransientScope();
            Bind<IProviderLoader>().To<ProviderLoader>().InSingletonScope();
            Bind<ILastStoredMessageContainer>().To<LastStoredMessageContainer>().InSingletonScope();
            Bind<IAlarmManager>().To<AlarmManager>().InSingletonScope();

            Bind<IConstructConnectionListCommand>().To<ConstructConnectionListCommand>().InTransientScope();
            Bind<IGetLocalConfigurationCommand>().To<GetLocalConfigurationCommand>().InTransientScope();
            Bind<ISetMessageReadCommand>().To<SetMessageReadCommand>().InTransientScope();
            Bind<ISaveConfigurationCommand>().To<SaveConfigurationCommand>().InTransientScope();
            Bind<IGenerateXmlConfigCommand>().To<GenerateXmlConfigCommand>().InTransientScope();
            Bind<ISaveMessagesCommand>().To<SaveMessagesCommand>().InTransientScope();
            Bind<IGetLatestMessagesCommand>().To<GetLatestMessagesCommand>().InTransientScope();
            Bind<IGetMessagesCommand>().To<GetMessagesCommand>().InTransientScope();
        }
    }
}
