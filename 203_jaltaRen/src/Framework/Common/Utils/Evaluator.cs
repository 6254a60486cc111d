/*
 * Evaluates one C# expression at run time. Eval wraps the text in a generated class whose EvalCode
 * method returns it, then compiles and runs that class inside a new AppDomain through a
 * CompilerRunner proxy, and unloads the domain afterwards. CompilerRunner keeps the compiled
 * assembly between Compile and Run, so Run needs a successful Compile on the same instance. Any
 * exception is logged and turns into a null result.
 */
using System;
using System.Reflection;
using System.Text;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Utils
{
	public class Evaluator
	{
		private static String assemblyName = String.Empty;

		public static object Eval(String sCSCode)
		{
			return CreateCompileAndRun(sCSCode);
		}

		public static object CreateCompileAndRun(String sCSCode)
		{
			object oResult = null;

			StringBuilder sb = new StringBuilder("");
			sb.Append("using System;\n");
			sb.Append("using System.Xml;\n");
			sb.Append("using System.Data;\n");
			sb.Append("using System.Data.SqlClient;\n");
			sb.Append("using System.Windows.Forms;\n");
			sb.Append("using System.Drawing;\n");
			sb.Append("using System.Globalization;\n");
			sb.Append("namespace CSCodeEvaler{ \n");
			sb.Append("public class CSCodeEvaler{ \n");
			sb.Append("public object EvalCode(){\n");
			// The argument must be a single expression; for example "1 + 2" becomes "return 1 +
			// 2;" and yields a boxed 3.
			sb.Append("return " + sCSCode + "; \n");
			sb.Append("} \n");
			sb.Append("} \n");
			sb.Append("}\n");

			// The path of this assembly is looked up once and kept in the static field for later
			// calls.
			if (string.IsNullOrEmpty(assemblyName.ToString()))
			{
				assemblyName = Assembly.GetExecutingAssembly().Location;
			}

			// A fresh domain per call lets AppDomain.Unload release the compiled assembly, which
			// cannot be unloaded on its own.
			AppDomain domain = AppDomain.CreateDomain("MiDomain");

			try
			{
				// Loads this assembly in the new domain and returns a proxy, because
				// CompilerRunner derives from MarshalByRefObject; the returned value must be
				// serializable or marshal-by-reference to cross back.
				Compiler.CompilerRunner cr =
					(Compiler.CompilerRunner)
					domain.CreateInstanceFromAndUnwrap(assemblyName.ToString(), "Compiler.CompilerRunner");

				// If compilation fails, Run throws on the null assembly, and the catch below turns
				// that into a null result.
				cr.Compile(sb.ToString());

				oResult = cr.Run("CSCodeEvaler.CSCodeEvaler", "EvalCode", new object[] { });

			}
			catch (Exception e)
			{
				Logger.Log(e);
			}
			finally
			{
				AppDomain.Unload(domain);
			}

			return oResult;
		}
	}
}

namespace Compiler
{
	using System.CodeDom.Compiler;
	using System.Reflection;
	using System;
	using Microsoft.CSharp;

	public class CompilerRunner : MarshalByRefObject
	{
		private Assembly assembly = null;

		public CompilerRunner()
		{
		}

		public bool Compile(String code)
		{
			var codeProvider = new CSharpCodeProvider();
			var compilerParameters = new CompilerParameters();
			// These references match the using directives written into the generated source.
			compilerParameters.ReferencedAssemblies.Add("system.dll");
			compilerParameters.ReferencedAssemblies.Add("system.xml.dll");
			compilerParameters.ReferencedAssemblies.Add("system.data.dll");
			compilerParameters.ReferencedAssemblies.Add("system.windows.forms.dll");
			compilerParameters.ReferencedAssemblies.Add("system.drawing.dll");
			compilerParameters.CompilerOptions = "/t:library";
			// The assembly is written to a temporary file, and CompiledAssembly loads it from
			// there into the current domain.
			compilerParameters.GenerateInMemory = false;

			var results = codeProvider.CompileAssemblyFromSource(compilerParameters, code);

			if (!results.Errors.HasErrors)
			{
				assembly = results.CompiledAssembly;
			}
			else
			{
				assembly = null;
			}

			return assembly != null;
		}

		public object Run(String typeName, String methodName, object[] args)
		{
			// Creates the generated class and invokes its EvalCode method directly, passing no
			// arguments.
			object o = assembly.CreateInstance("CSCodeEvaler.CSCodeEvaler");
			Type t = o.GetType();
			MethodInfo methInfo = t.GetMethod("EvalCode");

			object s = methInfo.Invoke(o, null);

			return s;
		}
	}
}
