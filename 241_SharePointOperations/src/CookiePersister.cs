/*
 * Runs a cookie-list query with this object as its collector, then reads the cookie and expires
 * values from the first collected row into the public fields and into the _connection bag under
 * _persist_cookie and _persist_expires. When output.bI("expires") is not positive, a fallback
 * expiry one day ahead is computed instead. The row list is cleared at the end of every call.
 */
using System;
using System.Windows.Forms;
using System.Net;
 

namespace SharePointOperations {
	#region Extract cookie and expires

    internal class CookiePersister : IItemCollector {
        public string Cookie;
        public string Expires;

        /// <summary>
        /// Filled by CollectRow; PersistCookie reads only index 0 and clears the list afterwards.
        /// </summary>
        private ObjectList rows = new ObjectList();

        public void PersistCookie(RequestContext context, PropertyBag parameters) {
            LanguageService language = (LanguageService)context.tW("language.service");
            PropertyBag connection = language.tt("_connection");
            
            ((OperationHost)context).J(new CookieListQuery(), parameters, this);
            // When no rows were collected, nothing is written and Cookie and Expires keep their
            // earlier values.
            if (this.rows.be() > 0) {
                DataRow2 output = (DataRow2)this.rows.bn(0);
                if (output.bI("cookie") > 0) {
                    Cookie = output.bb("cookie");
                    connection.bQ("_persist_cookie", Cookie);
                }
                if (output.bI("expires") > 0) {
                    Expires = output.bb("expires");
                    connection.bQ("_persist_expires", Expires);
                } else {
                    //indefinite date? Then set it to 24h in the future...
                    long expiresInTicks = DateTime.UtcNow.AddDays(1).Ticks - 
                            new DateTime(1970, 1, 1).Ticks;
                    // Subtracts the 1970-01-01 ticks from the ticks of now plus one day, then
                    // turns the difference into minutes, cut to a whole number by the long cast.
                    long shadowTicks = (long)TimeSpan.FromTicks(expiresInTicks).TotalMinutes;
                    Expires = shadowTicks + "";
                    connection.bQ("_persist_expires", (Expires != null ? Expires : ""));
                }
            }
            // rows is an instance field, so clearing it keeps one call's rows out of the next
            // call.
            this.rows.Clear();
        }

        /// <summary>
        /// Each incoming bag is turned into a DataRow2 through IRowProvider.bn and appended to
        /// rows.
        /// </summary>
        public void CollectRow(PropertyBag item) {
            DataRow2 target = ((IRowProvider)item).bn();
            this.rows.Add(target);
        }
	}

	#endregion Extract cookie and expires
}
