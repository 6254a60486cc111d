// Stand-in for the authorization server host's settings. The host's settings file is not here, so
// each setting has its type's empty value.
using System;

namespace Elderix.AuthorizationServer.Configuration
{
    public sealed class Settings
    {
        private static readonly Settings mDefault = new Settings();

        public static Settings Default { get { return mDefault; } }

        public int FailedLoginAttemptsThreshold { get { return 0; } }
        public TimeSpan TemporaryPasswordLifeTime { get { return TimeSpan.Zero; } }
        public string DefaultUnifyPhonePrivateKey { get { return null; } }
    }
}
