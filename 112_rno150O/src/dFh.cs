/*
 * Maps an operation name to a new FF instance. Only names beginning "qbipp" are considered, each
 * exact name maps to one class, and any other name throws nm.
 */
using rno150O;
using System;

namespace rno150O {
	class dFh {
		public FF F(string operationName) {
			FF operation = null;
			if (operationName.StartsWith("qbipp")) {
				if (operationName.Equals("qbippAddObject")) {
					operation = new dFw();
				} else if (operationName.Equals("qbippAuth")) {
					operation = new dFF();
				} else if (operationName.Equals("qbippDeleteObject")) {
					operation = new dFV();
				} else if (operationName.Equals("qbippDisconnect")) {
					operation = new dFQ();
				} else if (operationName.Equals("qbippGetObject")) {
					operation = new dFU();
				} else if (operationName.Equals("qbippGetUserAuthorizationURL")) {
					operation = new dFb();
				} else if (operationName.Equals("qbippRenewAuthToken")) {
					operation = new dFO();
				} else if (operationName.Equals("qbippUpdateObject")) {
					operation = new dFR();
				}
			}
			
			// Covers both a name without the "qbipp" prefix and an unlisted name. Matching is
			// case-sensitive, so the names must be spelled exactly as listed.
			if (operation == null) {
				throw new nm("Unable to resolve an operation for " + operationName + ".");
			}
			FF result = operation;
			return result;		}	}
}
