/*
 * Flags for entity kinds; None is zero and the others are single bits that combine.
 */
using System;
namespace YourSiteExplorer.ObjectModel.Types
{
	[Flags]
	public enum EntityType
	{
		None,
        ZENVAFENConfig = 1,
        IQCallflow = 2,
        Text = 4,
        CCSConfig = 8,
	}
}
