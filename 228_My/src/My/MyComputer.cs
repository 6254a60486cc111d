/*
 * Supplies the My.Computer object: a ServerComputer subclass with an empty constructor, so all its
 * members come from the base class, and MyProject's provider creates one per context.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;

namespace My
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	internal class MyComputer : Microsoft.VisualBasic.Devices.ServerComputer
	{
		
		[System.Diagnostics.DebuggerHidden()]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public MyComputer()  : base()
		{
		}
		
	}
	
}
