using System;
using System.Reflection;

namespace SqlFunctions
{
	/// <summary>
	/// Loader for operations, formatters and functions
	/// </summary>
	internal sealed class ComponentLoader
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of ComponentLoader
		/// </summary>
		public ComponentLoader() : base()
		{ }

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Loads an Operation
		/// </summary>
		/// <param name="id">Operation Identifier</param>
		/// <param name="context">Consumer Context</param>
		/// <returns>An operation</returns>
		public IReportOperation LoadOperation(string id, RequestContext context)
		{
			object source = MakeProvider(id, 1, context);
			if( source == null )
				throw new ScriptException("rsb:load_operation", "The operation '" + id + "' could not be found.");
			IReportOperation retVal = source as IReportOperation;
			return retVal;
		}

		/// <summary>
		/// Loads a Formatter
		/// </summary>
		/// <param name="id">Formatter Extension</param>
		/// <param name="context">Consumer Context</param>
		/// <returns>A Formatter</returns>
		public IFunction LoadOutputFormatter(string id, RequestContext context)
		{
			object source = MakeProvider(id, 2, context);
			if (source == null)
				throw new ScriptException("rsb:load_formatter", "The formatter '" + id + "' could not be found.");
			IFunction retVal = source as IFunction;
			return retVal;
		}

		/// <summary>
		/// Loads an ItemFormatter
		/// </summary>
		/// <param name="id">Formatter Extension</param>
		/// <param name="context">Consumer Context</param>
		/// <returns>A Formatter</returns>
		public IItemFormatter LoadItemFormatter(string id, RequestContext context)
		{
			object source = MakeProvider(id, 3, context);
			if (source == null)
				throw new ScriptException("rsb:load_formatter", "The formatter '" + id + "' could not be found.");
			IItemFormatter retVal = source as IItemFormatter;
			return retVal;
		}

		/// <summary>
		/// Loads a FeedFormatter
		/// </summary>
		/// <param name="id">Formatter Extension</param>
		/// <param name="context">Consumer Context</param>
		/// <returns>A Formatter</returns>
		public IFeedFormatter LoadFeedFormatter(string id, RequestContext context)
		{
			object source = MakeProvider(id, 4, context);
			if (source == null)
				throw new ScriptException("rsb:load_formatter", "The formatter '" + id + "' could not be found.");
			IFeedFormatter retVal = source as IFeedFormatter;
			return retVal;
		}


		public MethodInfo LoadFunction(string fullType, string method, string[] mTypes, RequestContext context)
		{
			MethodLocator handler = context.GetInvoker().LoadType(fullType, 1);
			if( handler == null || handler.TargetType == null )
				throw new ScriptException("rsb:load_function", "The function type '" + fullType + "' could not be found.");
			MethodInfo meth = handler.FindMethod(method, mTypes);
			if( meth == null )
				throw new ScriptException("rsb:load_function", "The function '" + method + "' could not be found.");
			return meth;
		}
		#endregion

		#region Helpers

		/// <summary>
		/// Lookup order: the converted name, then the "MelmeTro." name, then the raw id.
		/// Formatter kinds then try "MelmeTro.Formatters." with the name as given and in lower
		/// case, and item and feed formatters also try their own namespaces. The first instance
		/// whose kind matches is returned.
		/// </summary>
		private object MakeProvider(string id, int forType, RequestContext context)
		{
			MethodLocator handler = null;
			ComponentRegistry itypes = context.GetInvoker();

			// first - try the basic lookup
			string tid = EngineHelpers.ToOpsName(id);
			// If the name cannot be converted, the raw id is used.
			if (tid == null)
				tid = id;

			handler = itypes.LoadType(tid, forType);
			object retVal = MakeInstance(handler, forType);
			if (retVal == null)
			{
				// maybe qualify it. . .
				handler = itypes.LoadType("MelmeTro." + tid, forType);
				retVal = MakeInstance(handler, forType);
				if (retVal == null)
				{
					handler = itypes.LoadType(id, forType);
					retVal = MakeInstance(handler, forType);

					// try a formatter from the formatters namespace
					if (retVal == null && (forType == 2 || forType == 3 || forType == 4))
					{
						retVal = MakeInstance(itypes.LoadType("MelmeTro.Formatters." + tid, forType), forType);
						if (retVal == null)
							retVal = MakeInstance(itypes.LoadType("MelmeTro.Formatters." + tid.ToLowerInvariant(), forType), forType);
						if (retVal == null)
							retVal = MakeInstance(itypes.LoadType("MelmeTro.Formatters." + id.ToLowerInvariant(), forType), forType);

						if (retVal == null && forType == 3)
						{
							retVal = MakeInstance(itypes.LoadType("MelmeTro.ItemFormatters." + tid, forType), forType);
							if (retVal == null)
								retVal = MakeInstance(itypes.LoadType("MelmeTro.ItemFormatters." + tid.ToLowerInvariant(), forType), forType);
							if (retVal == null)
								retVal = MakeInstance(itypes.LoadType("MelmeTro.ItemFormatters." + id.ToLowerInvariant(), forType), forType);
						}
						else if (retVal == null && forType == 4)
						{
							retVal = MakeInstance(itypes.LoadType("MelmeTro.FeedFormatters." + tid, forType), forType);
							if (retVal == null)
								retVal = MakeInstance(itypes.LoadType("MelmeTro.FeedFormatters." + tid.ToLowerInvariant(), forType), forType);
							if (retVal == null)
								retVal = MakeInstance(itypes.LoadType("MelmeTro.FeedFormatters." + id.ToLowerInvariant(), forType), forType);
						}
					}
				}
			}
			return retVal;
		}

		private object MakeInstance(MethodLocator handler, int forType)
		{
			if (handler == null)
				return null;
			object retVal = null;
			if (handler.TargetType != null)
			{
				// Needs a public parameterless constructor. The instance is made before its kind
				// is checked, so a mismatch still runs the constructor.
				retVal = Activator.CreateInstance(handler.TargetType);
			}
			else if (handler.TypeName != null && handler.Label != null)
			{
				retVal = new ScriptConnector(handler.TypeName, handler.Label);
			}
			// An object of the wrong kind is thrown away, so the callers' "as" casts never return
			// null after their null checks.
			if (retVal != null && ValidateFormatter(retVal) == forType)
				return retVal;
			return null;
		}
		private int ValidateFormatter(object rsobj)
		{
			// Kind codes: 1 operation, 2 function or output formatter, 3 item formatter, 4 feed
			// formatter. Checks run in this order, so an object that implements more than one
			// interface gets the first match.
			if (rsobj is IReportOperation)
				return 1;
			else if (rsobj is IFunction)
				return 2;
			else if (rsobj is IFeedFormatter)
				return 4;
			else if (rsobj is IItemFormatter)
				return 3;
			return -1;
		}

		#endregion Helpers
	}
}
