/*
 * Runs the named Eloqua operations. W reads operation from the context and prepares the input,
 * with extra steps for updates, inserts and export definitions. It picks the Bulk API or the other
 * path with D, then hands a request class, the input and this object to I. p emits each row and
 * keeps paging values, which W reports after a search.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace duo150U {
	internal class Ihg : IUt, Ug, IN {
		/// <summary>
		/// p sets this and nextToken together, only when a row carries both values, so a later row
		/// overwrites an earlier one.
		/// </summary>
		private String lastOffset;
		private String nextToken;

		public void W(dh context) {
			this.j = context;
			String operation = this.j.pv("operation");
			if(tM.eV(operation)) {
				throw IIz.J("Operation", "No operation was specified for executeOperation.", new Object[0]);
			}
			oM input = Uz.M(context.oX());
			// For updates and inserts, F and a run before P, so P sees the input after a has
			// changed it.
			if(operation.Equals("eloquaUpdateRow") || operation.Equals("eloquaAppendRow")) {
				this.F();
				a(input);
			}
			this.P(input);
			if(operation.Equals("CreateExportDefinition")) {
				x(input);
			}
			String elementName = input.op("elementName");
			if(!tM.eV(elementName)) {
				Boolean isCustom = elementName.StartsWith("Custom_");
				if(isCustom) {
					this.s(elementName, input);
				}
			}
			Boolean useBulkApi = D(input, elementName);
			if(operation.Equals("eloquaSearch")) {
				input.oW("depth", "complete");
				this.J(input, useBulkApi);
				if(useBulkApi) {
					((ds)(Object)j).I(new IIY(), input, this);
				}
				else {
					((ds)(Object)j).I(new Igs(), input, this);
				}
				// The LastResultInfo table, with Offset and NextToken columns of up to 255
				// characters, is written only when p has stored an offset.
				if(!tM.eV(lastOffset)) {
					hs resultInfo = new hs(j);
					resultInfo.S("LastResultInfo");
					ge[] resultColumns = new ge[] {
							new ge("Offset", "VARCHAR", 255),
							new ge("NextToken", "VARCHAR", 255)
						};
					resultInfo.R(resultColumns);
					resultInfo.W("LastResultInfo", resultColumns, new String[] {lastOffset, nextToken});
				}
			}
			else if(operation.Equals("eloquaUpdateRow")) {
				// Update, insert and delete are refused in Bulk mode, while the three export
				// operations below require it.
				if(useBulkApi) {
					throw IIz.J("Method", "The operation '{0}' is not supported in Bulk API.", new Object[] {"UPDATE"});
				}
				((ds)(Object)j).I(new Ige(), input, this);
			}
			else if(operation.Equals("eloquaAppendRow")) {
				if(useBulkApi) {
					throw IIz.J("Method", "The operation '{0}' is not supported in Bulk API.", new Object[] {"INSERT"});
				}
				((ds)(Object)j).I(new IIC(), input, this);
			}
			else if(operation.Equals("eloquaDeleteRow")) {
				if(useBulkApi) {
					throw IIz.J("Method", "The operation '{0}' is not supported in Bulk API.", new Object[] {"DELETE"});
				}
				((ds)(Object)j).I(new IIv(), input, this);
			}
			else if(operation.Equals("CreateExportDefinition") || operation.Equals("GetExportDefinition") || operation.Equals("DeleteExport")) {
				if(!useBulkApi) {
					throw IIz.J("BulkExport", "Bulk export failed: {0}", new Object[] {"Property UseBulkApi should be set to true"});
				}
				input.oW("isProcedure", "true");
				((ds)(Object)j).I(new IIY(), input, this);
			}
			else {
				throw IIz.J("Operations", "The following operation is not supported: {0}", new Object[] {
					operation
				});
			}
		}
		
		public String r() {
			String info = "";
			return info;
		}

		/// <summary>
		/// Each row is emitted before its paging values are read.
		/// </summary>
		public void p(oM row) {
			this.j.od();
			String offset = row.op("EloquaOffset");
			String next = row.op("rows@next");
			if(!tM.eV(offset) && !tM.eV(next)) {
				lastOffset = offset;
				nextToken = next;
			}
		}
	}
}
