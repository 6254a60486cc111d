/*
 * Exposes static shortcuts to the computer, user, log, current request and response. Computer,
 * User and Log each come from a ThreadSafeObjectProvider, which creates its object on first access
 * and stores it in a ContextValue, so each HTTP request or thread sees its own instance. Request
 * and Response are read straight from the current HttpContext.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.MyServices.Internal;
using System.Web;

namespace My
{
	/// <summary>
/// Module for centralized access to the project's contexts
/// </summary>
	[Microsoft.VisualBasic.HideModuleName()]
	[Microsoft.VisualBasic.CompilerServices.StandardModule]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "14.0.0.0")]
	internal sealed class MyProject
	{
		
		[EditorBrowsable(EditorBrowsableState.Never), ComVisible(false)]
		internal sealed class ThreadSafeObjectProvider<T> where T : new()
		{
			internal T GetInstance
			{
				[System.Diagnostics.DebuggerHidden()]
				get
				{
					// ContextValue keeps a separate slot per HTTP request when one is current and
					// per thread otherwise, so a new context starts empty and gets its own T here.
					T Instance = m_Context.Value;
					if (Instance == null)
					{
						Instance = new T();
						m_Context.Value = Instance;
					}
					return Instance;
				}
			}
			
			/// <summary>
			/// Each provider has its own ContextValue, so the three providers never share slots.
			/// </summary>
			private readonly ContextValue<T> m_Context = new ContextValue<T>();

			[EditorBrowsable(EditorBrowsableState.Never), DebuggerHidden()]
			public ThreadSafeObjectProvider() : base()
			{
			}
			
		}
		
		[System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
		internal static MyComputer Computer
		{
			[System.Diagnostics.DebuggerHidden()]
			get
			{
				return m_ComputerObjectProvider.GetInstance;
			}
		}
		
		[System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
		internal static WebUser User
		{
			[System.Diagnostics.DebuggerHidden()]
			get
			{
				return m_UserObjectProvider.GetInstance;
			}
		}
		
		[System.ComponentModel.Design.HelpKeywordAttribute("My.Request")]
		internal static HttpRequest Request
		{
			[System.Diagnostics.DebuggerHidden()]
			get
			{
				// The null-conditional returns null instead of throwing when no HTTP context is
				// current, such as on a background thread.
				return System.Web.HttpContext.Current?.Request;
			}
		}
		
		[System.ComponentModel.Design.HelpKeywordAttribute("My.Response")]
		internal static HttpResponse Response
		{
			[System.Diagnostics.DebuggerHidden()]
			get
			{
				return System.Web.HttpContext.Current?.Response;
			}
		}
		
		[System.ComponentModel.Design.HelpKeywordAttribute("My.Application.Log")]
		internal static Microsoft.VisualBasic.Logging.AspLog Log
		{
			[System.Diagnostics.DebuggerHidden()]
			get
			{
				return m_LogObjectProvider.GetInstance;
			}
		}
		
		/// <summary>
		/// Each provider is static, but the instances it hands out live per context, not per
		/// application.
		/// </summary>
		private static readonly ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<MyComputer>();
		
		private static readonly ThreadSafeObjectProvider<WebUser> m_UserObjectProvider = new ThreadSafeObjectProvider<WebUser>();
		
		private static readonly ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog>();
	}
}
