using System;
using System.ComponentModel;
using Ignite.Extensibility.UI;
using Xunit;

namespace jaltaRen.Tests.Wpf
{
    // A row of 374's agent group popover (AgentControlViewModel, internal): Apply commits the
    // user's choice and must announce the new applied state to its group and bindings.
    public class AgentGroupControlTests
    {
        [Fact]
        public void ApplyAnnouncesTheNewPresentState()
        {
            var type = typeof(ViewModelBase).Assembly.GetType("AgentControlExtension.ViewModels.AgentControlViewModel");
            var agent = Activator.CreateInstance(type, new object[] { null, null });
            type.GetProperty("UserSelected").SetValue(agent, true);
            bool announced = false;
            ((INotifyPropertyChanged)agent).PropertyChanged += (s, e) => announced |= e.PropertyName == "IsPresent";

            type.GetMethod("ApplyChange").Invoke(agent, null);

            Assert.True((bool)type.GetProperty("IsPresent").GetValue(agent));
            Assert.True(announced);
        }
    }
}
