using System;
using Xunit;

namespace jaltaRen.Tests.Framework.Logging
{
    /// <summary>
    /// jaltaRen.Log4Net's own Level names map onto log4net's levels when a logger is added.
    /// </summary>
    public class Log4NetLevelTests
    {
        [Fact]
        public void A_logger_added_at_WARNING_gets_log4nets_Warn_level()
        {
            string name = "Tests.Log4Net." + Guid.NewGuid().ToString("N");

            jaltaRen.Log4Net.Logger.AddNewLogger(name, jaltaRen.Log4Net.Level.WARNING);

            var logger = (log4net.Repository.Hierarchy.Logger)log4net.LogManager.GetLogger(name).Logger;
            Assert.Equal(log4net.Core.Level.Warn, logger.Level);
        }
    }
}
