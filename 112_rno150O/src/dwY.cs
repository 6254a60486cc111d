using System;

namespace rno150O {
	class dwY : dwA, FF, dP {

		public void I(EQ context) { //execute
			bbl = context;
			this.Q = context.GS();
			dwb.L(context, this.Q);
			this.Q.GI("token", "");
			this.Q.GI("secret_key", "");
			nC.b(context.GE(), this.Q, false);

			String operationName = context.Mc("operationname");
			a.Clear();
			((Eg)(object)context).a(dwA.h.F(operationName), this.Q, (dP)this);
			PushResults();
		}

		public void PushResults() {
			// Each collected row gets a fresh row from bbl.GW(), which takes its values through
			// Eo, and GJ is called once per row. Zero collected rows give no GJ call.
			for (int i = 0; i < a.h(); i++) {
				ER resultRow = (ER)a.m(i);
				ER outputRow = ((Lb)(object)bbl.GW()).Q();
				outputRow.Eo(resultRow.u());
				bbl.GJ();
			}
		}

		public String X() {
			mP script = new mP();
			script.GV("<rsb:info                     desc='Executes a stored procedure.'>");
			script.GV("<input name='operationname'   desc='The name of the operation being executed.' required='true' />");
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
