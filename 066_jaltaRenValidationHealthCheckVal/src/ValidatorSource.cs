/*
 * Gathers validator types from a subclass and turns them into configured instances. Load stores
 * the context and reporter, then calls the subclass's LoadTypes, which registers types through
 * Add. It then creates one instance per type and hands each the context, reporter and package file
 * name. The instances are then reachable by index or enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jaltaRen.Validation.HealthCheckValidator.Engine;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
	abstract public class ValidatorSource : IEnumerable<Validator>
	{
		protected List<Type> ValidatorTypes = new List<Type>();
		private readonly List<Validator> validators = new List<Validator>();
		abstract protected void LoadTypes();


		public Context Context { get; set; }
		public string PackageFileName { get; set; }
		public Reporter Reporter { get; set; }

		/// <summary>
		/// PackageFileName must be set before this call, since instantiation copies its current
		/// value into every validator.
		/// </summary>
		public void Load(Context context, Reporter reporter)
		{
			Context = context;
			this.Reporter = reporter;
			LoadTypes();
			InstantiateValidators();
		}

		private void InstantiateValidators()
		{
			foreach (var validatorType in ValidatorTypes)
			{
				// Each type needs a public parameterless constructor, and an instance that is not
				// a Validator stops the load with an ApplicationException.
				var validator = validatorType.GetConstructor(
					Type.EmptyTypes).Invoke(null) as Validator;
				if (validator == null)
					throw (new ApplicationException(
						"Unable to initialise " + validatorType.FullName + " as a validator"));
				validator.Context = Context;
				validator.Reporter = Reporter;
				validator.PackageFileName = PackageFileName;
				validators.Add(validator);
			}
		}
		/// <summary>
		/// TypeCount counts registered types and Count counts created instances, so they differ
		/// until Load has run.
		/// </summary>
		public int TypeCount { get { return ValidatorTypes.Count; } }
		public int Count { get { return validators.Count; } }

		/// <summary>
		/// Types not deriving from Listener are dropped without notice, and a type registered twice
		/// is kept once.
		/// </summary>
		protected void Add(Type type)
		{
			if (!type.IsSubclassOf(typeof(Listener)))
				return;
			if (!ValidatorTypes.Contains(type))
				ValidatorTypes.Add(type);
		}

		public Validator this[int i]
		{
			get { return validators[i]; }
		}

		public IEnumerator<Validator> GetEnumerator()
		{
			return validators.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
