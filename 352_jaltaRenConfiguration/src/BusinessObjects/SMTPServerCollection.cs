using System;
using jaltaRen.Configuration.BusinessObjects.Util;
using System.Data;
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects
{
	/// <summary>
	/// A collection container for <see cref="SMTPServer"/>
	/// </summary>
	[Serializable()]
	public class SMTPServerCollection : EntityCollection<SMTPServerCollection, SMTPServer>
    {
        #region Factory Methods

        /// <summary>
        /// Gets the specified data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns></returns>
        internal static SMTPServerCollection Get(IDataReader dataReader)
        {
            return new SMTPServerCollection(dataReader);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SMTPServerCollection"/> class.
        /// </summary>
        public SMTPServerCollection()
        {
        }

        /// <summary>
        /// Gets the available SMTP servers for email open media media server.
        /// </summary>
        /// <param name="currentMediaServerID">The current media server ID.</param>
        /// <returns>List of SMTPServer</returns>
        public static SMTPServerCollection GetAvailableSMTPServersForEmailOpenMediaMediaServer(Guid currentMediaServerID)
        {
            //List contain all emailmediaserver id except current one
            MediaServerCollection lMediaServerCollection = (MediaServerCollection)new MediaServerCollection().WhereIn<jaltaRen.Lookup.NodeTypes>(MediaServerBase.Properties.MediaServerType, MediaServerCollection.OpenMediaEmailNodeTypes).Load();

            // Collects the mail servers already claimed by other email media servers; the result
            // loads every SMTP server whose ID is not in this list.
            List<Guid> validateSMTPServers = new List<Guid>();
            List<Guid> assignedserver = new List<Guid>();
            // The current server's own mail servers go into a separate list so that they are never
            // excluded and it can keep them.
            MediaServerBase msb = MediaServerBase.GetByID(currentMediaServerID);
            if (msb is EmailMediaServer && (msb as EmailMediaServer).ActiveMailServers != null)
            {
                foreach (string smtpServer in (msb as EmailMediaServer).ActiveMailServers)
                {
                    // Each entry must parse as a Guid; a malformed string throws FormatException
                    // and aborts the whole lookup.
                    assignedserver.Add(new Guid(smtpServer));
                }
            }
            foreach (IEntity lMediaServer in lMediaServerCollection)
            {
                // The null check matters because ActiveMailServers can be null on other servers;
                // the current server's list is read with the same guard above.
                if (currentMediaServerID != lMediaServer.ID && lMediaServer is EmailMediaServer && (lMediaServer as EmailMediaServer).ActiveMailServers != null)
                {
                    foreach (string serverId in (lMediaServer as EmailMediaServer).ActiveMailServers)
                    {
                        Guid server = new Guid(serverId);
                        // Duplicates are skipped, so a server shared by several other media
                        // servers appears once in the exclusion list.
                        if (!validateSMTPServers.Contains(server)
                            && !assignedserver.Contains(server))
                        {
                            validateSMTPServers.Add(server);
                        }
                    }
                }
            }
            // If no other server claims anything, the exclusion list is empty and every SMTP
            // server is returned.
            return (SMTPServerCollection)new SMTPServerCollection().WhereNotIn<Guid>(SMTPServer.Properties.ID, validateSMTPServers).Load();
        }

        private SMTPServerCollection(IDataReader dataReader) : base(dataReader) 
        {
        }

        #endregion

        #region Methods

        /// <summary>
		/// Gets the name of the table.
		/// </summary>
		/// <value>
		/// The name of the table.
		/// </value>
		protected override string TableName
        {
            get { return SMTPServer.TableName; }
        }

        /// <summary>
        /// Wheres the associated to site.
        /// </summary>
        /// <returns></returns>
		protected override SMTPServerCollection WhereAssociatedToSite()
		{
			return Helper.WhereStandardAssociatedToSiteClause<SMTPServerCollection, SMTPServer>(this);
		}

        /// <summary>
        /// Finds if the collection of SMTP servers contains the specify SMTP servers, case-insensitive.
        /// </summary>
        /// <param name="smtpServer">The SMTP server.</param>
        /// <returns>Indicator if set of SMTP servers exist.</returns>
        public Boolean Contains(string smtpServer)
        {
            // Both names are upper-cased, so "Mail1" matches "MAIL1"; a null Name on an item or a
            // null argument throws NullReferenceException.
            return (this.Find(
                delegate(SMTPServer type) { return type.Name.ToUpper() == smtpServer.ToUpper(); } 
            ) != null);
        }

        #endregion
    }
}
