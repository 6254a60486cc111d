using System;
using System.Collections.Generic;

namespace jaltaRen.WinForms.Wizards.Common {
    // Contains information on when a particular objects list operation has started
    public class ListStartedEventArgs : EventArgs {
        /// <summary>
        /// The actions of the list operation that has just started.
        /// </summary>
        public List<Action> Actions { get; set; }
    }
}
