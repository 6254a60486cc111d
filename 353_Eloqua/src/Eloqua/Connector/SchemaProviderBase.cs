/*
 * An abstract schema helper derived from ed. Each method runs one call inside the same catch
 * chain: a dM is rethrown unchanged, a NullReferenceException is wrapped in el, and any other
 * exception is wrapped in dM, each thrown as ExceptionEloqua.
 */
using System;
using System.Data.CData.Eloqua;

namespace Eloqua.Connector {
    internal abstract class SchemaProviderBase : ed {
        protected internal void AttachOwner(IF owner) {
            try {
                this.s = owner;
            } catch (dM eM) {
                throw (ExceptionEloqua)eM;
            } catch (NullReferenceException eX) {
                throw (ExceptionEloqua)new el(eX);
            } catch (System.Exception otr) {
                throw (ExceptionEloqua)new dM(otr);
            }
        }
        internal virtual System.Data.DataTable BuildSchemaTable(sR statement, System.Data.IDataReader reader, Xk<Ie> columns) {
            System.Data.DataTable table = null;
            try {
                // A null reader throws NullReferenceException here, which leaves the method as an
                // el.
                table = reader.GetSchemaTable();
            } catch (dM eM) {
                throw (ExceptionEloqua)eM;
            } catch (NullReferenceException eX) {
                throw (ExceptionEloqua)new el(eX);
            } catch (System.Exception otr) {
                throw (ExceptionEloqua)new dM(otr);
            }
            return table;
        }
        public virtual System.Data.DataTable QueryTable(string name, string[] restrictions) {
            System.Data.DataTable table = null;
            try {
                // Passes name and restrictions unchanged to F on the object that i() returns.
                table = i().F(name, restrictions);
            } catch (dM eM) {
                throw (ExceptionEloqua)eM;
            } catch (NullReferenceException eX) {
                throw (ExceptionEloqua)new el(eX);
            } catch (System.Exception otr) {
                throw (ExceptionEloqua)new dM(otr);
            }
            return table;
        }
    }
}
