/*
 * Interface that supplies the current time through its CurrentTime property.
 */
namespace jaltaRen.QueueControlLib
{
	using System;

	public interface TimeSource
	{
		 DateTime CurrentTime {get;}
	}
}
