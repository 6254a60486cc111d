namespace My
{
  [System.CodeDom.Compiler.GeneratedCode("MyTemplate", "14.0.0.0")]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  internal class MyComputer : Microsoft.VisualBasic.Devices.ServerComputer
  {
    [System.Diagnostics.DebuggerHidden()]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public MyComputer()
    {
    }
  }

  [Microsoft.VisualBasic.CompilerServices.StandardModule()]
  [Microsoft.VisualBasic.HideModuleName()]
  [System.CodeDom.Compiler.GeneratedCode("MyTemplate", "14.0.0.0")]
  internal sealed class MyProject
  {
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.Runtime.InteropServices.ComVisible(false)]
    internal sealed class ThreadSafeObjectProvider<T> where T : new()
    {
      private readonly Microsoft.VisualBasic.MyServices.Internal.ContextValue<T> m_Context = new Microsoft.VisualBasic.MyServices.Internal.ContextValue<T>();
      internal T GetInstance
      {
        [System.Diagnostics.DebuggerHidden()]
        get
        {
          var myObject = m_Context.Value;
          if ((object)myObject == null)
          {
            myObject = new T();
            m_Context.Value = myObject;
          }
          return myObject;
        }
      }
    }

    private static readonly MyProject.ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new MyProject.ThreadSafeObjectProvider<MyComputer>();

    [System.ComponentModel.Design.HelpKeyword("My.Computer")]
    internal static MyComputer Computer
    {
      [System.Diagnostics.DebuggerHidden()]
      get
      {
        return m_ComputerObjectProvider.GetInstance;
      }
    }
    private static readonly MyProject.ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser> m_UserObjectProvider = new MyProject.ThreadSafeObjectProvider<Microsoft.VisualBasic.ApplicationServices.WebUser>();

    [System.ComponentModel.Design.HelpKeyword("My.User")]
    internal static Microsoft.VisualBasic.ApplicationServices.WebUser User
    {
      [System.Diagnostics.DebuggerHidden()]
      get
      {
        return m_UserObjectProvider.GetInstance;
      }
    }

    [System.ComponentModel.Design.HelpKeyword("My.Request")]
    internal static System.Web.HttpRequest Request
    {
      [System.Diagnostics.DebuggerHidden()]
      get
      {
        var httpContext = System.Web.HttpContext.Current;
        return httpContext != null ? httpContext.Request : (System.Web.HttpRequest)null;
      }
    }

    [System.ComponentModel.Design.HelpKeyword("My.Response")]
    internal static System.Web.HttpResponse Response
    {
      [System.Diagnostics.DebuggerHidden()]
      get
      {
        var httpContext = System.Web.HttpContext.Current;
        return httpContext != null ? httpContext.Response : (System.Web.HttpResponse)null;
      }
    }
    private static readonly MyProject.ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog> m_LogObjectProvider = new MyProject.ThreadSafeObjectProvider<Microsoft.VisualBasic.Logging.AspLog>();

    [System.ComponentModel.Design.HelpKeyword("My.Application.Log")]
    internal static Microsoft.VisualBasic.Logging.AspLog Log
    {
      [System.Diagnostics.DebuggerHidden()]
      get
      {
        return m_LogObjectProvider.GetInstance;
      }
    }
  }
}
