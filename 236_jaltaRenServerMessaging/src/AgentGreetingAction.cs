/*
 * Action codes for agent greeting operations, numbered 0 through 8.
 */
namespace jaltaRen.Server.Messaging
{
	public enum AgentGreetingAction
	{
		RecordNew = 0,
		AddNew = 1,
		Update = 2,
		Delete = 3,

		Start = 4,
		Save = 5,
		AppyToQueue = 6,
		Create = 7,
		UpdateQueueId = 8,
	}
}
