using rsbUtils150S;

namespace Xero.Scripts
{
    /// <summary>
    /// Maps the requested operation to its procedure and executes it.
    /// </summary>
    internal class StoredProcedure : DY, kw
    {
		/// <summary>
		/// Provides additional information about this MelmeTro resource. 
		/// </summary>
		/// <returns>Returns an xml string.</returns>
		public string GetDescription()
        {
            // Describes this procedure for the host. Inputs depend on the mapped operation.
            GD sb = new GD();
			sb.xm("<rsb:info                     desc='Performs the desired stored procedure, setting up the connection first.'>");
			sb.xm("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.xm("<output name='id'             desc='Id of the returned entity.' />");
			sb.xm("<output name='*'              desc='Entities may be returned with many values.' />");
			sb.xm("</rsb:info>");
			return sb.ToString();
        }

		protected internal qb Context;
		protected internal string Operation;
        protected internal DY Procedure;

		/// <summary>
		/// Executes stored procedures.
		/// </summary>
		/// <inputs>
		/// <input name='*' type='string'>
		/// Inputs may vary for various operations.
		/// </input>
		/// </inputs>
		/// <returns>
		/// <output name='Id'     type='integer'>The id of this entity.</output>
		/// <output name='This'   type='Anything'>Entities may be returned.</output>
		/// </returns>
		public void Execute(qb sp)
		{
			// Operation is cleared first, so a failed lookup never leaves the name from an earlier
			// call in place.
			Operation = "";
			Context = sp;
			@is conni = sp.xA();
			conni.xv(sp.xI());

			// The operation name picks the concrete procedure. An unmapped name throws before any
			// settings are copied or any call is made.
			Operation = sp.BO("Operation");
			
			if (NY.xY(Operation, "xeroAuth"))
			{
				Procedure = new kkG();
			}
			else if (NY.xY(Operation, "xeroGetUserAuthorizationURL"))
			{
				Procedure = new kku();
			}
			else if (NY.xY(Operation, "xeroReceiveData"))
			{
				Procedure = new kkY();
			}
			else if (NY.xY(Operation, "xeroListAttach"))
			{
				Procedure = new kkC();
			}
			else if (NY.xY(Operation, "xeroGetAttach"))
			{
				Procedure = new kkP();
			}
			else if (NY.xY(Operation, "xeroPostAttach"))
			{
				Procedure = new kka();
			}
			else
			{
				throw new qs("XeroAdoStoredProcedures", "The operation [" + Operation + "] has not been mapped.");
			}

			// Settings are copied before ApplyOptions so that subclasses see and can rewrite the
			// copied values.
			ConnectionSettingsCopier.CopyConnectionSettings(sp, conni);

			ApplyOptions(conni);

			// This object is passed as the row handler, so Complete runs on each result row.
			sp.Y(Procedure, conni, this);
		}

		/// <summary>
		/// Authentication values are moved onto the row before xS emits it.
		/// </summary>
		public void Complete(@is rs)
		{
			ApplyAuthentication(rs);
			Context.xS();
		}

		/// <summary>
		/// Hook with no effect here; subclasses rewrite auth results on the row.
		/// </summary>
		protected internal virtual void ApplyAuthentication(@is rs)
		{
		}

		protected internal virtual void ApplyOptions(@is conn)
		{
		}
	}
}
