/*
 * Adapts the module held in Startup.UserStore to the ASP.NET Identity user store contract. Both
 * lookups run on a background task through FindUser. FindUser calls the supplied module method and
 * copies the dynamic result into a UserModel. It yields null when the user is missing or the
 * lookup throws. Updates hand only the user's Id and Claims back to the module, while creation and
 * deletion throw NotSupportedException.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNet.Identity;
using Elderix.AuthorizationServer.AuthModule;
using jaltaRen.Framework.Common.Logging;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Elderix.AuthorizationServer.Identity
{
    public class UserStoreService : IUserStore<UserModel>
    {
        public Task<UserModel> FindByNameAsync(string userName)
        {
            return FindUser(userName, module => module.FindByName(userName));
        }

        public Task<UserModel> FindByIdAsync(String userId)
        {
            return FindUser(userId, module => module.FindById(userId));
        }

        public Task CreateAsync(UserModel user)
        {
            throw new NotSupportedException();
        }

        public Task UpdateAsync(UserModel user)
        {
            return Task.Factory.StartNew(() =>
            {
                // Only Id and Claims are passed on, so other changed fields of the model are not
                // stored by this call.
                Startup.UserStore.UpdateUserFromClaims(user.Id, user.Claims);
            });
        }

        public Task DeleteAsync(UserModel user)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The function receives the shared module and returns a dynamic record whose Id, UserName,
        /// Password and Salt are cast to string at runtime. A record lacking those members, or
        /// holding other types in them, throws and is logged and returned as null by the catch
        /// below.
        /// </summary>
        private Task<UserModel> FindUser(string userIdentifier, Func<IAuthModule, dynamic> findEmployeeFunc)
        {
            return Task.Factory.StartNew(() =>
            {
                Logger.Log(this, Level.DEBUG, "Looking up [{0}] in the user store.", userIdentifier);

                try
                {
                    dynamic employee = findEmployeeFunc(Startup.UserStore);

                    if (employee == null)
                    {
                        Logger.Log(this, Level.DEBUG, "User store does not contain [{0}]", userIdentifier);

                        return null;
                    }

                    Logger.Log(this, Level.DEBUG, "Found user [{0}]", (string)String.Format("{0}", employee.UserName));

                    return new UserModel
                    {
                        Id = (string)employee.Id,
                        UserName = (string)employee.UserName,
                        Password = (string)employee.Password,
                        Salt = (string)employee.Salt,
                        Claims = employee.Claims
                    };
                }
                catch (Exception e)
                {
                    Logger.Log(this, e);
                    return null;
                }
            });
        }

    }
}
