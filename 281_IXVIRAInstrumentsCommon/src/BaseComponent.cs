using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace IXVIRA.Instruments.Common
{
	/// <summary>
	/// A generic component base class
	/// </summary>
	[ToolboxItem(false)]
	public abstract class BaseComponent : BaseObject, IComponent, IDisposable
	{

		/// <summary>
		/// constructor	
		/// </summary>
		internal BaseComponent()
		{
		}	

		/// <summary>	 	
		/// constructor	
		/// </summary>
		/// <param name="basecontrol"></param>
		internal BaseComponent(IBaseControl basecontrol) : base(basecontrol)		
		{
		}

	}
}
