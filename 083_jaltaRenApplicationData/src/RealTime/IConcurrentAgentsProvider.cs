using System;

namespace jaltaRen.Application.Data.RealTime;

/// <summary>
/// This interface monitors the concurrent agents available in this instance of jaltaRenCore.  The limits are tied to the maximum number of concurrent agent logins available when logged in as a service.
/// </summary>
public interface IConcurrentAgentsProvider
{
	/// <summary>
	/// Event is fired each time the number of active concurrent logins or licensed agent has changed.
	/// </summary>
	event EventHandler<ConcurrentAgentsChangedArgs> ConcurrentAgentsChangedArgs;

	/// <summary>
	/// Indicates the number of voice agents actively logged into the server.
	/// </summary>
	/// <returns></returns>
	int ActiveVoiceAgentLogins();
	/// <summary>
	/// Indicate the maximum number of voice agents allowed to log into the server.
	/// </summary>
	/// <returns></returns>
	int MaximumVoiceAgentLogins();

	/// <summary>
	/// Indicates the number of multimedia agents actively logged into the server.
	/// </summary>
	/// <returns></returns>
	int ActiveMultimediaAgentLogins();
	/// <summary>
	/// Indicate the maximum number of multimedia agents allowed to log into the server.
	/// </summary>
	/// <returns></returns>
	int MaximumMultimediaAgentLogins();

	/// <summary>
	/// Because we are a service we have control over who is allowed to login as agents, if there are other agents in the enterprise we can optionally block these agents from logging in.
	/// Provides a comma delimted string of employee IDs that are blocked.
	/// </summary>
	/// <returns></returns>
	string BlockedVoiceAgents();
	/// <summary>
	/// Comma-delimited employee IDs, in the same form as BlockedVoiceAgents.
	/// </summary>
	string BlockedMultimediaAgents();
	/// <summary>
	/// Counts the blocked employees across both voice and multimedia lists, as distinct from the
	/// active login counts above.
	/// </summary>
	int BlockedEmployeeCount();

	/// <summary>
	/// Provides indication as to whether or not the underlining media server (MiTAI) has licenses available to handle the next login attempt and if there an active snapshot version
	/// </summary>
	/// <returns></returns>
	bool IsVoiceLicenseAvailable();

	/// <summary>
	/// Provides indication as to whether or not the underlining media server (MiTAI) has licenses available to handle the next login attempt and if there an active snapshot version
	/// </summary>
	/// <returns></returns>
	bool IsMultimediaLicenseAvailable();

	/// <summary>
	/// Indicates that MiTAI voice agent license limit has been hit.
	/// </summary>
	/// <returns></returns>
	bool InVoiceAlarmState();

	/// <summary>
	/// Indicates that MiTAI multimedia agent license limit has been hit.
	/// </summary>
	/// <returns></returns>
	bool InMultimediaAlarmState();

	/// <summary>
	/// Displays the local time (to the jaltaRen instance) of the last license well, alarm or blocked agents announcement.
	/// </summary>
	/// <returns></returns>
	string LastAlarmUpdate();

	/// <summary>
	/// Indicates the service is receiving timely updates accordingly there is no chance the limits have been exceeded.
	/// </summary>
	/// <returns></returns>
	bool IsInitialized();
}
