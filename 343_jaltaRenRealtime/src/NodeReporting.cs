/*
 * Mutable value type pairing a node Guid with a reporting string; each copy is independent.
 */
using System;

#pragma warning disable 1591

namespace jaltaRen.Realtime
{
	public struct NodeReporting
	{
		public Guid Node;
		public string Reporting;

		public NodeReporting(Guid node, string reporting)
		{
			Node = node;
			Reporting = reporting;
		}
	}
}
