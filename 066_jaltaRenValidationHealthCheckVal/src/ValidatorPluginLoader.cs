/*
 * Finds validator types in a Validators.dll assembly and registers them with the base class when
 * Load calls LoadTypes. The folder comes from the constructor, or defaults to the working
 * directory read at construction.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
	public class ValidatorPluginLoader : ValidatorSource
	{
		readonly private string validatorPath = Directory.GetCurrentDirectory();

		public ValidatorPluginLoader()
		{
		}

		public ValidatorPluginLoader(string validatorPath)
		{
			this.validatorPath = validatorPath;
		}

		override protected void LoadTypes()
		{
			// The name is joined with a backslash, so validatorPath should be given without a
			// trailing separator.
			var validatorFileName = validatorPath + @"\Validators.dll";
			Assembly assembly = null;
			try
			{
				assembly = Assembly.LoadFile(validatorFileName);
			}
			catch (BadImageFormatException)
			{
				// Rethrown with the file path in the message; other load failures, such as a
				// missing file, propagate unchanged.
				throw (new BadImageFormatException("Unable to load validators from " + validatorFileName)); 
			}
			if (assembly == null)
				return;
			// Only classes deriving from Validator are passed on, and Add then filters them again.
			var types = assembly.GetTypes().Where(
				type => type.IsSubclassOf(typeof(Validator)));
			foreach (var type in types)
				Add(type);
		}
	}
}
