/*
 * Holds one inbound SMS message. The Col constants are the column positions the SQLite repository
 * uses to read rows by index.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Sms.DataLayer.Models
{
    public class InboundMessageData
    {
        /// <summary>
        /// These ordinals must stay in step with the column order of the InboundMessages table (Id,
        /// DateSent, Body, To, From, Read), because rows come from SELECT *.
        /// </summary>
        public const int ColId = 0;
        public const int ColDateSent = 1;
        public const int ColBody = 2;
        public const int ColTo = 3;
        public const int ColFrom = 4;
        public const int ColRead = 5;

        [Key]
        public string Id { get; set; }

        public string Body { get; set; }
        public DateTime DateSent { get; set; }
        public bool Read { get; set; }
        public string To { get; set; }
        public string From { get; set; }

        public override string ToString()
        {
            return $"From [{From}] To [{To}] DateSent [{DateSent}] Body [{Body}] Id [{Id}]";
        }
    }
}
