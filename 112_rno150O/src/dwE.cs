/*
 * Handles a delete request. After k(context) it requires a companyid on the _connection item and
 * maps Y to the operation qbippDeleteObject for IPPTransaction or IPPEntity, rejecting IPPLineItem
 * and every other value. It then clears a and hands the operation looked up through dwA.h.F,
 * together with Q and the object itself, to the context cast to Eg. M adds each row it receives to
 * a, and the value under id is written back before GJ is called.
 */
using System;

namespace rno150O {
	class dwE : dwA, FF, dP {

		public void I(EQ context) {
			k(context);
			bz languageService = (bz)context.Mb("language.service");

			LX query = languageService.ME("_query");
			LX connection = languageService.ME("_connection");

			// The companyid check runs before Y is examined, so a missing company fails even for
			// an unsupported object type.
			if (nC.us(connection.GM("companyid"))) {
				throw new nm("The CompanyID must be specified in order to communicate with QuickBooks Online.");
			}

			String tableName = query.GM("Table");
			String operation = "";

			// Any Y other than these three names leaves operation at its initial "" for the check
			// below.
			if (Y.Equals("IPPTransaction") ||
						Y.Equals("IPPEntity")) { //transaction and entity
				operation = "qbippDeleteObject";
				if (nC.us("id")) {
					throw new nm("Id must be specified to execute a delete.");
				}
			}
			else if (Y.Equals("IPPLineItem")) { //lineitem
				throw new nm("Line items may not be deleted from the line-item table at this time.");
			}

			if (nC.us(operation)) {
				throw new nm("The ObjectType must be IPPTransaction, IPPEntity, or IPPLineItem.");
			}

			// a is emptied before the call, so rows that M adds during it are the only ones
			// present afterwards.
			a.Clear();
			((Eg)(object)context).a(dwA.h.F(operation), this.Q, (dP)this);
			// The value read under id is written back under the same key, matching the id output
			// declared in X.
			context.MH("id", context.Mc("id"));
			context.GJ();
		}

		public String X() {
			mP script = new mP();
			script.GV("<rsb:info                     desc='Deletes a single entity, transaction, or line item from QuickBooks.'>");
			script.GV("<input name='entityname'      desc='The name of the entity being searched for.' required='true' />");
			script.GV("<input name='id'              desc='The Id of the object if performing a delete on a base object.' />");
			script.GV("<input name='lineid'          desc='The line Id of the object if deleting a line item object.' />");
			script.GV("<input name='objecttype'      desc='The type of object. For instance, IPPTransaction, IPPEntity.' value='IPPTransaction, IPPEntity, IPPLineItem' required='true' />");
			script.GV("<input name='conn'            desc='The connection property.' />");
			script.GV("<input name='*'               desc='Inputs may vary for various operations.' />");
			script.GV("<output name='id'             desc='Id of the returned entity.' />");
			script.GV("<output name='*'              desc='Entities may be returned with many values.' />");
			script.GV("</rsb:info>");
			String result = script.ToString();
			return result;
		}

		public void M(LX row) {
			ER newRow = ((Lb)(object)row).Q();
			this.a.Add(newRow);
		}
	}
}
