/*
 * A cloneable condition tested against a received call and its time, with a description, a
 * completeness flag, an editor and expression text for a reference token.
 */
using jaltaRen.CallControl.Events;

namespace jaltaRen.WinForms.SoftPhone
{
	public interface IPreAnnounceCondition : System.ICloneable
	{
		string Description { get; }

		string GetExpressionText(string referenceToken);

		bool IsComplete { get; }
        bool ShowEditor();
        bool Evaluate(CallReceivedEvent call, System.DateTime receivedTime);
	}
}
