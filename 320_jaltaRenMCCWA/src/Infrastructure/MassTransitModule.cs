/*
 * Binds IServiceBus in Ninject to a singleton that is built on first resolution. Its endpoint
 * comes from the Mccwa_EndPoint setting, or a local MSMQ queue if reading settings throws. If
 * MassTransit initialization or bus setup fails, the error is logged and a NullServiceBus is
 * returned, so resolution does not throw. Being a singleton, that choice holds for the kernel's
 * lifetime.
 */
using System;
using System.Configuration;
using MassTransit;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging.Configuration;
using jaltaRen.Server.Messaging.Helpers;
using Ninject.Modules;

namespace jaltaRen.MCCWA.Infrastructure
{
    internal class MassTransitModule : NinjectModule
    {
        public override void Load()
        {
            string endPointAddr;

            try
            {
                // A missing key gives null, not an exception, so the fallback only covers
                // configuration that cannot be read.
                endPointAddr = ConfigurationManager.AppSettings["Mccwa_EndPoint"];
            }
            catch (ConfigurationErrorsException)
            {
                endPointAddr = @"msmq://localhost/mccwa";
            }

            Bind<IServiceBus>()
                .ToMethod(sb =>
                {
                    if (InitializeMassTransitService())
                    {
                        try
                        {
                            return ServiceBusFactory.New(sbc => sbc.Setup(endPointAddr));
                        }
                        catch (Exception ex)
                        {
                            // Do not propagate exception in case that a service bus configuration error happens
                            Logger.Log(Level.Error, "Service bus setup failed: {0}", ex);
                        }
                    }

                    return new NullServiceBus();
                })
                .InSingletonScope();
        }

        /// <summary>
        /// Returns false instead of throwing, so the bus factory can fall back.
        /// </summary>
        private static bool InitializeMassTransitService()
        {
            try
            {
                ServiceBusResolver.InitializeMassTransitService(token: default);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Mass Transit Service Initialization failed: {0}", ex);
                return false;
            }
        }
    }
}
