/*
 * Serializable record of a linked call: an id string, ANI, DNIS and participants, all plain
 * strings.
 */
using System;
namespace jaltaRen.Server.Messaging.Diagnostics
{
    [Serializable]
    public class LinkedCall
    {
        public string IDString { get; set; }

        public string ANI { get; set; }

        public string DNIS { get; set; }

        public string Participants { get; set; }

    }
}
