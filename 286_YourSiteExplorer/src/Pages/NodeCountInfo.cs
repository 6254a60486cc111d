/*
 * Count of a node's children and how many are selected; both start at zero.
 */
using System;

namespace YourSiteExplorer.Pages
{
	public struct NodeCountInfo
	{
		public Int32 TotalChildren;
		public Int32 TotalSelectedChildren;
	}
}
