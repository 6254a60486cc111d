/*
 * A minimal generic queue with only enqueue and dequeue.
 */
namespace jaltaRen.WinForms.Monitors
{
	public interface ISimpleQueue<T>
	{
		void Enqueue(T value);
		T Dequeue();
	}
}
