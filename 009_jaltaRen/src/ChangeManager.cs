using System;
using System.Data;
using System.Net;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using System.Web;
using System.Linq;

/// <summary>
/// Manages changes to ZENVAFENWeb.
/// </summary>
public class ChangeManager
{
	/// <summary>
	/// Initializes a new instance of the ChangeManager class.
	/// </summary>
	public ChangeManager()
	{
	}

    static string GetCurrentIdentityName()
    {
        //Retrieve the user name from the session.
        string str = "ZENVAFENWeb User: ";
        // Session is read only when a request with session state is present.
        string userName = (HttpContext.Current != null && HttpContext.Current.Session != null)
            ? HttpContext.Current.Session["UserName"] as String
            : null;
        if (!String.IsNullOrEmpty(userName))
        {
            str += userName;
        }
        //Add the detailed information from the current HttpContext
        if (HttpContext.Current != null)
        {
            try
            {
                String HttpInfo = String.Format(" Http details: User:{0} Address:{1} - {2}",
                    HttpContext.Current.User.Identity.Name,
                    HttpContext.Current.Request.UserHostAddress,
                    HttpContext.Current.Request.UserHostName);
                if (!String.IsNullOrEmpty(HttpInfo))
                {
                    str += HttpInfo;
                }
            }
            catch { }
        }
        return str;
    }

    /// <summary>
    /// Signals that system configuration has changed and that we need to update and notify all other
    /// machines in the enterprise - an empty Guid is used to indicate that we want to notify all clients.
    /// </summary>
    public static void NotifyEntityChanged()
    {
        // An empty enterprise entity with a LiveCache change means all clients should refresh.
        NotifyEntityChanged(
            Entity<Enterprise>.Empty,
            Guid.Empty,
            EntityDataChangeType.LiveCache);
    }

    public static void NotifyEntityChanged(IEntity aEntity, Guid id, EntityDataChangeType aChangeType)
    {
        // The id argument is ignored; the entity's own ID is sent.
        NotifyEntityChanged(aEntity.GetType(), aEntity.ID, aEntity.Name, aChangeType);
    }

    public static void NotifyEntityChanged<T>(Guid entityId) where T: IEntity
    {
        NotifyEntityChanged(typeof(T), entityId, null, EntityDataChangeType.LiveCache);
    }

    public static void SecurityListChanged(Guid listId)
    {
        // Find roles using this list and update the LastModified date so the CCS will know the data has changed.
        var roles = new SecurityRoleCollection().WhereContainsSecurityList(listId)
            .Load();

        // Bumping the timestamp marks each role using the list as changed, so Save emits the
        // change notifications.
        foreach (SecurityRole role in roles.Cast<SecurityRole>())
        {
            role.OldLastModified = DateTime.UtcNow;
        }
        
        // Queue up change notifications.
        roles.Save(true);
    }

    /// <summary>
    /// Notifies a change on an entity of the given type
    /// </summary>
    /// <param name="entityType"></param>
    /// <param name="entityId"></param>
    /// <param name="entityName"></param>
    /// <param name="changeType"></param>
    public static void NotifyEntityChanged(
        Type entityType,
        Guid entityId,
        String entityName = null,
        EntityDataChangeType changeType = EntityDataChangeType.LiveCache)
    {
        var entityDataChange = new EntityDataChange
        {
            ID = entityId,
            Name = entityName,
            ChangeType = changeType,
            DeviceType = entityType.Name,
            DeviceTypeFullName = entityType.FullName,
            LastModified = DateTime.Now,
            LastModifiedBy = GetCurrentIdentityName(),
            ProcessName = ClientContext.ProcessName,
            ProcessID = ClientContext.ProcessID,
            ComputerName = Dns.GetHostName()
        };
        
        NotifyEntityChanged(entityDataChange);
    }

    /// <summary>
    /// Notifies change on Entity
    /// </summary>
    /// <param name="entityDataChange"></param>
    public static void NotifyEntityChanged(EntityDataChange entityDataChange)
    {
        // Failures are logged as warnings and swallowed, so a missed broadcast never fails the
        // caller's save.
        try
        {
            Enterprise.NotifyEntityChanged(entityDataChange);
        }
        catch (Exception exception)
        {
            Logger.Log(
                Level.WARNING,
                "Error recording change event. This message can be ignored however we may not have broadcasted the exact change to all users.",
                exception);
        }
    }
}
