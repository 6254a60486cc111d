using System;
using System.Collections.Generic;

namespace jaltaRen.Ccmwa.ViewModels;

/// <summary>
/// A chat room (one conversation). SMS rooms carry the two phone numbers; HandlingAgent is the id
/// of the agent who took it. Exception is set instead of the data when the room could not be read.
/// </summary>
public class RoomViewModel
{
    public string Name { get; set; }

    public string Topic { get; set; }

    public string InviteCode { get; set; }

    public bool IsSmsRoom { get; set; }

    public string SmsFrom { get; set; }

    public string SmsTo { get; set; }

    public Guid HandlingAgent { get; set; }

    public IEnumerable<MessageViewModel> RecentMessages { get; set; }

    public Exception Exception { get; set; }

    /// <summary>
    /// The number texted to, from an SMS room's numbers "[from]_[to]" (SmsMessage.SmsNumbers).
    /// </summary>
    public static string GetSmsTo(string smsNumbers)
    {
        int separator = smsNumbers.IndexOf('_');
        return separator < 0 ? smsNumbers : smsNumbers.Substring(separator + 1);
    }
}
