/*
 * Holds an employee's greeting settings: a default greeting, greeting names and per-queue
 * greetings. The constructor creates empty collections, so both are non-null unless a caller
 * replaces them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace AgentControlExtension.Models
{
    public class EmployeeGreetingModel
    {
        public string DefaultGreeting { get; set; } 
        public ICollection<string> Greetings { get; set; }
        public ICollection<QueueGreetingModel> QueueGreetings { get; set; } 

        public EmployeeGreetingModel()
        {
            Greetings = new Collection<string>();
            QueueGreetings = new Collection<QueueGreetingModel>();
        }
    }
}
