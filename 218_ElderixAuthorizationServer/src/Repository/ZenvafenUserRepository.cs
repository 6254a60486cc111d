/*
 * Loads employee and user records from SQL tables through ConnectionUtilty and turns the row for
 * one user into a dynamic object carrying an id, user name, stored password hash, salt and a list
 * of claims. BuildUserQuery builds the SELECT from the static mClaimColumns list and QueryForUser
 * reads the row. ExtractClaims then maps each value back to the claim type at the same position,
 * so the list order is the contract between the query text and the values read. When the SIP
 * server type is a CloudLink one, two media-server columns are added to that shared list, and the
 * row can also yield an encrypted JWT built by GetJWT. The other methods read or update per-user
 * login state, the enterprise authentication type and the thread culture, mostly logging and
 * returning a fallback when the database call fails.
 */
using System;
using System.Linq;
using System.Text;
using System.Dynamic;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security.Claims;
using System.Text.RegularExpressions;
using System.Threading;
using Elderix.AuthorizationServer.AuthModule;
using Elderix.AuthorizationServer.Configuration;
using Elderix.AuthorizationServer.Models;
using Elderix.AuthorizationServer.Properties;
using jaltaRen.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.DataAccess;
using jaltaRen.Security;
using jaltaRen.Security.Cryptography;
using Level = jaltaRen.Framework.Common.Logging.Level;
using SqlClient = System.Data.SqlClient;

namespace Elderix.AuthorizationServer.Repository
{
    /// <summary>
    /// Each lookup runs fresh queries; the only state kept between calls is the static column list
    /// and its lock.
    /// </summary>
    public class ZenvafenUserRepository : IAuthModule
    {
        /// <summary>
        /// Pairs a claim type (First) with the SQL select expression (Second). The Second values
        /// are joined with commas into the SELECT list in this order, and the values come back in
        /// the same order, so entry i describes column i. Entries whose Second carries an 'as'
        /// alias keep that alias in the SQL. Adding, removing or reordering entries changes both
        /// the query and the claim mapping.
        /// </summary>
        private static readonly List<MatchedPair<string>> mClaimColumns = new List<MatchedPair<string>>
        {
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/userid", "employeeRow.Pkey"),
            new MatchedPair<string>("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/givenname", "employeeRow.FirstName"),
            new MatchedPair<string>("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/surname", "employeeRow.LastName"),
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/reporting", "employeeRow.Reporting"),
            new MatchedPair<string>("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/emailaddress", "employeeRow.EmailAddress"),
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/username", "userRow.LoginUserName"),
            new MatchedPair<string>("Password", "userRow.Password"),
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/securityroleid", "userRow.FKSecurityRole"),
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/siteid", "userRow.FKRealTimeSite"),
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/nickname", "employeeRow.NickName"),
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/language", "prefsRow.FKLanguage"),
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/mailserver", "siteRow.FKSmtpServer"),
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/timezone", "siteRow.FKTimeZone"),
            new MatchedPair<string>("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/homephone", "employeeRow.Phone"),
            new MatchedPair<string>("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/dateofbirth", "employeeRow.BirthDate"),
            new MatchedPair<string>("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/stateorprovince", "employeeRow.StateProvince"),
            new MatchedPair<string>("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/streetaddress", "employeeRow.StreetAddress"),
            new MatchedPair<string>("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/mobilephone", "employeeRow.Pager"),
            new MatchedPair<string>("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/postalcode", "employeeRow.ZipPostal"),
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/sipaddress", "employeeRow.SipAddress"),
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/extension", "employeeRow.LineURI"),
            new MatchedPair<string>("userAttributeId", "userRow.Pkey as UserAttributeId"),
            new MatchedPair<string>("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/sid", "employeeRow.AssociatedIdentity as AssociatedIdentity"),
            new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/cloudlinkId", "employeeRow.CloudlinkId")
        };
        /// <summary>
        /// Guards the additions BuildUserQuery makes to mClaimColumns and its enumeration while
        /// building the column list.
        /// </summary>
        private static readonly object mClaimColumnsLock = new object();
        /// <summary>
        /// Key of the mClaimColumns entry whose value becomes user.Password and which ExtractClaims
        /// skips.
        /// </summary>
        private const string mPasswordIdentifier = "Password";
        /// <summary>
        /// Appended to the media-server domain by GetJWK to form the URL of the JSON web key set.
        /// </summary>
        private const string unifyPhoneEndpointPath = "/auth/realms/NGTC/protocol/openid-connect/certs";
        /// <summary>
        /// Key container name from which GetJWT reads the RSA private key.
        /// </summary>
        private const string unifyPhoneKeyContainer = "KeyContainerUP";

        /// <summary>
        /// Returns null when the name cannot be turned into an identifier or when no user row
        /// matches.
        /// </summary>
        public object FindByName(string userName)
        {
            // Under identity authentication this is the email-like name itself or the account SID
            // string; otherwise it is the name unchanged.
            var findBy = GetUserIdentifier(userName);
            if (findBy == null)
            {
                // Assuming that if the ID is NULL then user is not found as with FindById().
                return null;
            }
            // The same parameter is matched against login name, email and associated identity; the
            // LEN checks keep empty stored values from matching an empty input. If several rows
            // match, QueryForUser keeps the values of the last row read.
            return QueryForUser(BuildUserQuery("LoginUsername = @userName OR (LEN(EmailAddress) > 0 AND EmailAddress = @userName) OR (AssociatedIdentity IS NOT NULL AND LEN(AssociatedIdentity) > 0 AND AssociatedIdentity = @userName)"),
                new Pair<string, object>("userName", findBy));
        }

        /// <summary>
        /// Matches on the employee primary key, which is also the value returned as user.Id.
        /// </summary>
        public object FindById(string userId)
        {
            return QueryForUser(BuildUserQuery("employeeRow.Pkey = @userId"),
                new Pair<string, object>("userId", userId));
        }

        /// <summary>
        /// SHA-512 hash through HashProvider; this class passes the employee id as salt, matching
        /// user.Salt set in QueryForUser.
        /// </summary>
        public string HashPassword(string password, string salt)
        {
            return HashProvider.CreateHash(password, HashType.SHA512, salt);
        }

        /// <summary>
        /// Stores the new hash and clears the forced-change flag in one UPDATE, so a successful
        /// change also ends a forced-change state.
        /// </summary>
        public void ChangePassword(string userId, string newPassword)
        {
            // Salted with userId, the same value QueryForUser exposes as user.Salt, so later
            // verification must hash with the id.
            var affected = ConnectionUtilty.ExecuteNonQuery("UPDATE tblConfig_Attributes_User_Employee SET Password = @hashedPassword, ForceChangePassword = 0 WHERE FKEmployee = @userId",
                new Pair<string, object>("hashedPassword", HashPassword(newPassword, userId)),
                new Pair<string, object>("userId", userId));

            // Zero rows (unknown employee or no user attributes row) and more than one row both
            // raise an exception.
            if (affected != 1)
            {
                throw new Exception(string.Format("User {0} not found, {1} rows affected by UPDATE command", userId, affected));
            }
        }

        /// <summary>
        /// Reads the enterprise setting from the database on every call; a SqlException from
        /// GetAuthenticationType reaches the caller.
        /// </summary>
        public bool UseIdentityAuthentication()
        {
            return GetAuthenticationType() == AuthenticationType.Identity;
        }

        /// <summary>
        /// Only the photo URI claim is applied. A missing or empty value leaves PhotoUrl untouched,
        /// and any failure, including a null claims sequence, is logged and swallowed.
        /// </summary>
        public void UpdateUserFromClaims(string userId, IEnumerable<Claim> claims)
        {
            try
            {
                var photoUrlClaim = claims.FirstOrDefault(c => c.Type == "http://schemas.elderix.com/ws/2014/10/identity/claims/photouri");
                if (photoUrlClaim != null && !String.IsNullOrEmpty(photoUrlClaim.Value))
                {
                    ConnectionUtilty.ExecuteNonQuery(
                        "UPDATE tblConfig_Employee SET PhotoUrl = @photoUrl WHERE Pkey = @employeeId",
                        new Pair<string, object>("photoUrl", photoUrlClaim.Value),
                        new Pair<string, object>("employeeId", userId));
                        
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Could not update user from claims:  {0}", ex);
            }
        }

        public void SetForceChangePassword(string userId, string username)
        {
            try
            {
                // The info log follows even when no row matched, since the affected count is not
                // checked.
                ConnectionUtilty.ExecuteNonQuery(
                    "UPDATE tblConfig_Attributes_User_Employee SET ForceChangePassword = 1 WHERE FKEmployee = @employeeId",
                    new Pair<string, object>("employeeId", userId));
                Logger.Log(this, Level.Info, "Set SetForceChangePassword to 1 (TRUE) for employee [{0}] - [{1}].",
                        username, userId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Could not set ForceChangePassword for employee [{0}] - [{1}]: {2}",
                    username, userId, ex);
            }
        }

        /// <summary>
        /// Errs toward forcing a change: no row or a read failure returns true, while a NULL column
        /// returns false.
        /// </summary>
        public bool IsForceChangePassword(string userId, string username)
        {
            string query = "SELECT ForceChangePassword FROM tblConfig_Attributes_User_Employee WHERE FKEmployee = @employeeId";
            var employeeId = new Pair<string, object>("employeeId", userId);
            object result = null;
            try
            {
                result = ConnectionUtilty.ExecuteReader(query,
                reader =>
                {
                    object fpc = null;
                    // Keeps the value of the last row read; with no rows fpc stays null.
                    while (reader.Read())
                    {
                        fpc = reader[0];
                    }
                    return fpc;
                }, 
                employeeId);
                // Null here means the query returned no row for this employee.
                if (result == null)
                {
                    Logger.Log(this, Level.Error, "Database error on ForceChangePassword column in tblConfig_Attributes_User_Employee for employee [{0}] - [{1}].",
                        username, userId);
                    return true;
                }
                else if (result == DBNull.Value)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Could not get ForceChangePassword in tblConfig_Attributes_User_Employee for employee [{0}] - [{1}]: {2}",
                    username, userId, ex);
                return true;
            }
            // Unboxed directly, so the column must come back as a boolean (bit) value.
            return (bool)result;
        }

        public void ClearFailedLoginAttemptCount(string userId, string username)
        {
            try
            {
                ConnectionUtilty.ExecuteNonQuery(
                    "UPDATE tblConfig_Attributes_User_Employee SET FailedLoginAttemptCount = 0 WHERE FKEmployee = @employeeId",
                    new Pair<string, object>("employeeId", userId));
                Logger.Log(this, Level.Info, "Set FailedLoginAttemptCount back to 0 for employee [{0}] - [{1}].",
                        username, userId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Could not set FailedLoginAttemptCount back to 0 for employee [{0}] - [{1}]: {2}",
                            username, userId, ex);
            }
        }

        /// <summary>
        /// Returns the count after the increment by re-reading it. On a failed update it returns
        /// the configured threshold, so callers see the account as at the limit. Example: threshold
        /// 5 and a database error gives 5.
        /// </summary>
        public int IncrementFailedLoginAttemptCount(string userId, string username)
        {
            try
            {
                ConnectionUtilty.ExecuteNonQuery(
                    "UPDATE tblConfig_Attributes_User_Employee SET FailedLoginAttemptCount = FailedLoginAttemptCount + 1 WHERE FKEmployee = @employeeId",
                    new Pair<string, object>("employeeId", userId));
                Logger.Log(this, Level.Info, "Increment FailedLoginAttemptCount for employee [{0}] - [{1}].",
                            username, userId);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Could not increment FailedLoginAttemptCount for employee [{0}] - [{1}]: {2}",
                            username, userId, ex);
                return Settings.Default.FailedLoginAttemptsThreshold;
            }
            // Update and read are two separate statements, so the value read may include
            // increments made by other requests in between.
            return GetFailedLoginAttemptCount(userId,username);
        }

        /// <summary>
        /// Any missing, NULL or unreadable value yields FailedLoginAttemptsThreshold rather than
        /// zero, so a failed lookup never looks like an account with no failures.
        /// </summary>
        public int GetFailedLoginAttemptCount(string userId, string username)
        {
            string query = "SELECT FailedLoginAttemptCount FROM tblConfig_Attributes_User_Employee WHERE FKEmployee = @employeeId";
            var employeeId = new Pair<string, object>("employeeId", userId);
            object result = null;
            try
            {
                result = ConnectionUtilty.ExecuteReader(query,
                reader =>
                {
                    object flac = null;
                    while (reader.Read())
                    {
                        flac = reader[0];
                    }
                    return flac;
                },
                employeeId);

                if (result == DBNull.Value || result == null)
                {
                    Logger.Log(this, Level.Error, "Database error on fetching FailedLoginAttemptCount column in tblConfig_Attributes_User_Employee for employee [{0}] - [{1}].",
                            username, userId);
                    return Settings.Default.FailedLoginAttemptsThreshold;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Database error while execute read of FailedLoginAttemptCount column in tblConfig_Attributes_User_Employee for employee [{0}] - [{1}]: {2}",
                            username, userId, ex);
                return Settings.Default.FailedLoginAttemptsThreshold;
            }
            // Unboxed directly, so the column must come back as an int.
            return (int)result;
        }

        /// <summary>
        /// There is no try/catch here, so database errors propagate to the caller. A missing row or
        /// a NULL creation time counts as expired.
        /// </summary>
        public bool IsTemporaryPasswordExpired(string userId, string username)
        {
            string query = "SELECT TemporaryPasswordCreated FROM tblConfig_Attributes_User_Employee WHERE FKEmployee = @employeeId";
            var employeeId = new Pair<string, object>("employeeId", userId);
            object result = null;
            result = ConnectionUtilty.ExecuteReader(query,
            reader =>
            {
                object tpc = null;
                while (reader.Read())
                {
                    tpc = reader[0];
                }
                return tpc;
            },
            employeeId);

            // Age is measured against UtcNow, so the stored time is read as UTC. Example: a
            // lifetime of 24 h and a password created 25 h ago gives 25 > 24, so it has expired;
            // at exactly 24 h it is still valid because the test is strictly greater.
            if (result == null || result == DBNull.Value || DateTime.UtcNow.Subtract((DateTime)result).TotalHours > Settings.Default.TemporaryPasswordLifeTime.TotalHours)
            {
                Logger.Log(this, Level.Error, "Temporary password has expired for employee [{0}] - [{1}].",
                            username, userId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Falls back to en-US when there are no claims or no language claim; the claim value is a
        /// language key from prefsRow.FKLanguage, not a culture name.
        /// </summary>
        public void SetThreadCultureFromUserClaims(IEnumerable<Claim> userClaims)
        {
            string languageCode = "en-US";

            if (userClaims == null)
            {
                Logger.Log(this, Level.Info, "There is no UserClaims, default language code to en-US.");
            }
            else
            {
                var usernameClaim = userClaims.FirstOrDefault(c => c.Type == "http://schemas.elderix.com/ws/2014/10/identity/claims/username");
                var languageClaim = userClaims.FirstOrDefault(c => c.Type == "http://schemas.elderix.com/ws/2014/10/identity/claims/language");
                if (languageClaim == null)
                {
                    Logger.Log(this, Level.Info, "Employee [{0}] doesn't have a language claim! Using default language code en-US.",
                        usernameClaim == null ? "unknown" : usernameClaim.Value);
                }
                else
                {
                    // Resolves the key to a culture name through tblLookup_Language; lookup
                    // failures also give en-US.
                    languageCode = GetLanguageCode(languageClaim.Value);
                    Logger.Log(this, Level.Info, "Using language code {0} for employee [{1}]",
                                languageCode,
                                usernameClaim == null ? "unknown" : usernameClaim.Value);
                }
            }

            var culture = CultureInfo.CreateSpecificCulture(languageCode);
            // Both the formatting culture and the UI culture are set, and only for the current
            // thread.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
        }

        /// <summary>
        /// Reads the single enterprise-wide setting; with several rows the last one read wins.
        /// Missing or NULL values and non-SQL errors fall back to DraleLio, while a SqlException is
        /// logged and rethrown.
        /// </summary>
        public AuthenticationType GetAuthenticationType()
        {
            string query = "SELECT AuthenticationType FROM tblEnterpriseConfig_Enterprise";
            object result = null;

            try
            {
                result = ConnectionUtilty.ExecuteReader(query,
                reader =>
                {
                    object at = null;
                    while (reader.Read())
                    {
                        at = reader[0];
                    }
                    return at;
                });

                if (result == DBNull.Value || result == null)
                {
                    Logger.Log(this, Level.Error, "Database error on fetching AuthenticationType column in tblEnterpriseConfig_Enterprise.");
                    return AuthenticationType.DraleLio;
                }
            }
            catch (SqlClient.SqlException ex)
            {
                Logger.Log(this, Level.Error, "Database error on fetching AuthenticationType column in tblEnterpriseConfig_Enterprise. Restarting AuthorizationServer app pool.", ex);
                throw ex;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Database error on fetching AuthenticationType column in tblEnterpriseConfig_Enterprise. Set authentication type as Basic.", ex);
                return AuthenticationType.DraleLio;
            }
            // The raw value is unboxed to AuthenticationType, so the column type must match the
            // enum's underlying type.
            return (AuthenticationType)result;
        }

        /// <summary>
        /// Static, so it logs without an owning instance; every failure path returns en-US.
        /// </summary>
        private static string GetLanguageCode(string fkLanguage)
        {
            string query = "SELECT LanguageCode FROM tblLookup_Language WHERE Pkey = @key";
            var languageKey = new Pair<string, object>("key", fkLanguage);
            string languageCode = "en-US";
            object result = null;

            try
            {
                result = ConnectionUtilty.ExecuteReader(query,
                reader => 
                {
                    object lang = null;
                    while (reader.Read())
                    {
                        lang = reader[0];
                    }
                    return lang; 
                },
                    languageKey);

                if (result == DBNull.Value || result == null)
                {
                    Logger.Log(Level.Error, "LanguageCode column in tblLookup_Language contains null for Pkey {0}, this shouldn't happen, default to en-US", fkLanguage);
                    return languageCode;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Database exception while execute read of LanguageCode column in tblLookup_Language, default to en-US:  {0}", ex);
                return languageCode;
            }
            // The column must hold a string; the cast does not convert other types.
            return (string)result;
        }

        /// <summary>
        /// Builds the statement in a fixed order: SELECT keyword, FROM with joins, optional
        /// CloudLink joins, WHERE, and finally the column list inserted right after SELECT. The
        /// column list is produced last because the CloudLink branch may add columns to
        /// mClaimColumns.
        /// </summary>
        private static string BuildUserQuery(string whereClause)
        {
            var sb = new StringBuilder("SELECT ");
            // LEFT JOINs keep employees that have no user, preference or site row; those columns
            // come back as DBNull, which ExtractClaims skips.
            sb.Append(@" FROM tblConfig_Employee as employeeRow
                LEFT JOIN tblConfig_Attributes_User_Employee as userRow on userRow.FKEmployee = employeeRow.Pkey
                LEFT JOIN tblConfig_Attributes_User_Preferences as prefsRow on prefsRow.FKUser = userRow.Pkey
                LEFT JOIN tblEnterpriseConfig_Site as siteRow on siteRow.Pkey = userRow.FKRealtimeSite
            ");

            // Null when the SIP table has no rows or the query fails, in which case no CloudLink
            // joins are added.
            var serverTypes = QueryForServerType() as object[];
            if (serverTypes != null)
            {
                foreach (var type in serverTypes)
                {
                    if (type != DBNull.Value && type is int)
                    {
                        // Boxed values are compared with Equals, so only int values equal to
                        // either CloudLink server type match.
                        if (type.Equals((int)ServerType.CloudLinkAvaya) || type.Equals((int)ServerType.CloudLinkCisco))
                        {
                            lock (mClaimColumnsLock)
                            {
                                // Checked and added under the lock so concurrent callers add the
                                // two media-server columns only once; they then stay in the static
                                // list for every later query.
                                if (!mClaimColumns.Any(mp => mp.First == "http://schemas.elderix.com/ws/2014/10/identity/claims/serverdomain" && mp.Second == "msRow.ServerDomain"))
                                {
                                    mClaimColumns.Add(new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/serverdomain", "msRow.ServerDomain"));
                                    mClaimColumns.Add(new MatchedPair<string>("http://schemas.elderix.com/ws/2014/10/identity/claims/jwtissuer", "msRow.JwtIssuer"));
                                }
                            }
                            // msRow is reached through the agent row of the same employee, so the
                            // media-server columns are DBNull for employees without an agent.
                            sb.Append(@"
                                LEFT JOIN tblConfig_Agent as agentRow on agentRow.FKEmployee = userRow.FKEmployee
                                LEFT JOIN tblConfig_GatewayMediaServer as msRow on msRow.Pkey = agentRow.FKGatewayMediaServer
                            ");
                            // One matching server type is enough, and leaving the loop keeps the
                            // joins from being appended twice.
                            break;
                        }
                    }
                }
            }
            // A blank clause leaves the query without a WHERE.
            if (!string.IsNullOrWhiteSpace(whereClause))
            {
                sb.AppendFormat("WHERE {0}", whereClause);
            }

            var columns = new StringBuilder();
            lock (mClaimColumnsLock)
            {
                // Each expression is followed by a comma, so the final one is removed on the next
                // line.
                mClaimColumns.ForEach(pair => columns.AppendFormat("{0},", pair.Second));
            }
            columns.RemoveLast();
            // Inserting at index 7 ("SELECT ".Length) places the list between the keyword and the
            // FROM text. Example: entries A and B give "SELECT A,B FROM tblConfig_Employee ...".
            sb.Insert("SELECT ".Length, columns.ToString());

            return sb.ToString();
        }
        /// <summary>
        /// Retrieves RSA JSON web key (JWK) of the unifyPhone.
        /// </summary>
        /// <returns>RSA JWK</returns>
        private static List<Jwk> GetJWK(string domain, RsaKeyHandler handler)
        {
            if (domain.StartsWith("http://"))
            {
                domain = domain.Substring("http://".Length);
            }
            if (!domain.StartsWith("https://"))
            {
                // Will only try to get the public key via https
                domain = "https://" + domain;
            }
            domain += unifyPhoneEndpointPath;
            return handler.GetJwk(domain);
        }

        /// <summary>
        /// Creates a JWT token out of employee attributes read from the
        /// database. Retrieves private key of the UnifyPhone and serialize it 
        /// in PEM format.
        /// </summary>
        /// <param name="employeeData">List of employee attributes</param>
        /// <returns>Signed JWT</returns>
        private static string GetJWT(IList<object> employeeData)
        {
            // ExtractClaims calls this only after seeing a non-null serverdomain value, so the
            // media-server entries exist in mClaimColumns and their indexes below are valid.
            RsaKeyHandler rsaKeyHandler = new RsaKeyHandler();
            // Retrieve and serialize UnifyPhone private key
            string rsaPrivateKey = rsaKeyHandler.RetrieveAndSerializePrivateKeyFromContainer(unifyPhoneKeyContainer);
            // Indexes are looked up by claim type and expression, so they follow the list order
            // used to build the row.
            var firstNameIndex = mClaimColumns.FindIndex(mp => mp.First == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/givenname" && mp.Second == "employeeRow.FirstName");
            var lastNameIndex = mClaimColumns.FindIndex(mp => mp.First == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/surname" && mp.Second == "employeeRow.LastName");
            var emailIndex = mClaimColumns.FindIndex(mp => mp.First == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/emailaddress" && mp.Second == "employeeRow.EmailAddress");
            var serverDomainIndex = mClaimColumns.FindIndex(mp => mp.First == "http://schemas.elderix.com/ws/2014/10/identity/claims/serverdomain" && mp.Second == "msRow.ServerDomain");
            var jwtIssuerIndex = mClaimColumns.FindIndex(mp => mp.First == "http://schemas.elderix.com/ws/2014/10/identity/claims/jwtissuer" && mp.Second == "msRow.JwtIssuer");

            // A DBNull domain skips the whole block and reaches the exception at the end.
            var domainValue = employeeData[serverDomainIndex];
            if (domainValue != DBNull.Value)
            {
                // Get UnifyPhone Rsa JSON web key issued by the employeeServerDomain
                var jwkList = GetJWK(domainValue.ToString(), rsaKeyHandler);
                string unifyPhonePublicKeyPem = null;
                // Keys of ENC type are used to break down encrypted content, according to
                // https://tools.ietf.org/html/rfc7517#page-19
                if (jwkList != null)
                {
                    // Only the first key marked for encryption is used; without one the public key
                    // PEM stays null and is still passed to JwtTokenHandler.
                    var jwk = jwkList.FirstOrDefault(j => j.PublicKeyUse == "enc");
                    if (jwk != null)
                    {
                        var rsaPublicKey = rsaKeyHandler.GenerateRsaPublicKey(jwk);
                        unifyPhonePublicKeyPem = rsaKeyHandler.ExportPublicKeyToPem(rsaPublicKey);
                    }
                }
                else
                {
                    throw new Exception("Employee gatewayMediaServer domain is missing");
                }

                // A non-empty configured private key replaces the one read from the key container.
                if (Settings.Default.DefaultUnifyPhonePrivateKey != null && Settings.Default.DefaultUnifyPhonePrivateKey != "")  // If default PEM exists use these
                {
                    rsaPrivateKey = Settings.Default.DefaultUnifyPhonePrivateKey;
                    Logger.Log(Level.Info, "Using default unifyPhone privateKey from settings");
                }

                // A null key skips token creation and reaches the exception at the end of the
                // method.
                if (rsaPrivateKey != null)
                {
                    JwtTokenHandler jwtTokenHandler = new JwtTokenHandler(rsaPrivateKey, unifyPhonePublicKeyPem);
                    var firstName = employeeData[firstNameIndex];
                    var lastName = employeeData[lastNameIndex];
                    var jwtIssuer = employeeData[jwtIssuerIndex];
                    Int64 issuedAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    // The token expires seven days after issue. Example: iat 1000000 gives exp
                    // 1604800, that is 604800 seconds later.
                    var expirationDateInUnixFormat = DateTimeOffset.FromUnixTimeSeconds(issuedAt).AddDays(7).ToUnixTimeSeconds();
                    var email = employeeData[emailIndex];
                    // First name, email and last name are required; the issuer value is used as
                    // read.
                    if (firstName == DBNull.Value)
                    {
                        throw new Exception("Employee username is missing");
                    }
                    if (email == DBNull.Value)
                    {
                        throw new Exception("Employee email is missing");
                    }
                    if (lastName == DBNull.Value)
                    {
                        throw new Exception("Employee lastname is missing");
                    }
                    var fName = firstName.ToString();
                    // The first name fills both sub and preferred_username, the email fills both
                    // name and email, and the issuer fills both iss and acr.
                    var jwtData = new
                    {
                        sub = fName,
                        iss = jwtIssuer,
                        iat = issuedAt,
                        exp = expirationDateInUnixFormat,
                        acr = jwtIssuer,
                        name = email.ToString(),
                        preferred_username = fName,
                        family_name = lastName.ToString(),
                        email = email.ToString()
                    };
                    // The payload is signed first, and the signed token is then passed with a typ
                    // header to EncryptJwt, whose result is returned.
                    var signedToken = jwtTokenHandler.GenerateSignedJwt(jwtData);
                    var jwtHeaderData = new Dictionary<string, object>
                    {
                        {"typ", "JWT"},
                    };
                    return jwtTokenHandler.EncryptJwt(signedToken, jwtHeaderData);
                }
            }
            // Reached when the domain is DBNull or no private key is available.
            throw new Exception("Employee gatewayMediaServer domain is missing");
        }
        /// <summary>
        /// Based on the columns retrieved from database extract key-value pair
        /// and adds it to claims.
        /// </summary>
        /// <param name="employeeData">Columns retrieved from database</param>
        /// <param name="claims">Employee specific claims</param>
        private static void ExtractClaims(IList<object> employeeData, ICollection<Claim> claims)
        {
            // Walks the row by position and takes the claim type from mClaimColumns at the same
            // index, so the row must have been read with a query built from the current list.
            for (int i = 0; i < employeeData.Count; i++)
            {
                var pair = mClaimColumns[i];
                var equivalentValue = employeeData[i];
                // A non-null server domain produces a "jwt" claim in place of a serverdomain
                // claim; if building the token fails the error is logged and no jwt claim is
                // added. The jwtissuer value is still added as an ordinary claim.
                if (pair.First == "http://schemas.elderix.com/ws/2014/10/identity/claims/serverdomain" && equivalentValue != DBNull.Value)
                {
                    try
                    {
                        claims.Add(new Claim("jwt", GetJWT(employeeData)));
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "Error adding UP JWT as an employee claim: [{0}]", ex);
                    }

                }
                else if (pair.First != mPasswordIdentifier && equivalentValue != DBNull.Value)
                {
                    // NULL columns produce no claim, and the password hash never becomes one.
                    claims.Add(new Claim(pair.First, equivalentValue.ToString()));
                }
            }
        }

        /// <summary>
        /// Collects ServerType from every row of the SIP node table and returns them as an object
        /// array, or null when there are no rows or the query throws.
        /// </summary>
        public static object QueryForServerType()
        {
            string sipQuery = "SELECT ServerType FROM tblEnterpriseConfig_Node_Attributes_SIP";
            try
            {
                return ConnectionUtilty.ExecuteReader(sipQuery, reader =>
                {
                    List<object> values = null;
                    while (reader.Read())
                    {
                        if (values == null)
                        {
                            values = new List<object>();
                        }
                        values.Add(reader[0]);
                    }
                    // Null rather than an empty array when no row was read, so callers test for
                    // null only.
                    return values == null ? null : values.ToArray();
                });
            }
            catch (Exception)
            {
                Logger.Log(Level.Info, "SIP serverType not found");
                return null;
            }
        }

        /// <summary>
        /// Returns null for no row or for a row without a login name; otherwise a dynamic object
        /// whose Password holds the stored hash.
        /// </summary>
        private static object QueryForUser(string query, params Pair<string, object>[] parameters)
        {
            var userValueList = ConnectionUtilty.ExecuteReader(query, reader =>
            {
                object[] values = null;
                // GetValues overwrites the same array for each row, so only the last row's values
                // are kept.
                while (reader.Read())
                {
                    if (values == null)
                    {
                        values = new object[reader.FieldCount];
                    }
                    reader.GetValues(values);
                }
                return values;
            }, parameters);

            if (userValueList == null)
            {
                return null;
            }

            // We have a list of database values, in order, that we now wish to
            // turn into a dynamic object containing key/value pairs.
            // The key is a claim type URI and the value is extracted from userValueList.
            // The end result should look like this:
            // MyUserObject.http://schemas.elderix.com/ws/2014/10/identity/claims/username = "jdoe"'
            var claims = new List<Claim>();
            ExtractClaims(userValueList, claims);

            // An employee without a user attributes row has no login name, so it is no user.
            var userName = claims.Where(claim => claim.Type == "http://schemas.elderix.com/ws/2014/10/identity/claims/username").Select(claim => claim.Value).FirstOrDefault();
            if (userName == null)
            {
                return null;
            }

            // Turn this array of values into a POCO with all of its claims
            dynamic user = new ExpandoObject();
            // First throws if the user id claim is missing, which happens when employeeRow.Pkey is
            // NULL.
            user.Id = claims.First(claim => claim.Type == "http://schemas.elderix.com/ws/2014/10/identity/claims/userid").Value;
            user.UserName = userName;
            // DBNull.ToString gives an empty string, so a missing hash becomes "".
            user.Password = userValueList[mClaimColumns.FindIndex(pair => pair.First == mPasswordIdentifier)].ToString();
            // The salt is the employee id, matching the salt ChangePassword hashes with.
            user.Salt = user.Id;
            user.Claims = claims;

            return user;
        }

        /// <summary>
        /// Maps the name given at login to the value FindByName searches for.
        /// </summary>
        private string GetUserIdentifier(string userName)
        {
            // This call is outside the try, so a SqlException from the authentication type lookup
            // is not caught here.
            if (UseIdentityAuthentication())
            {
                try
                {
                    if (Regex.IsMatch(userName,"^[\\w-\\.]+@([\\w-]+\\.)+[\\w-]{2,4}$"))
                    {
                        return userName;
                    }
                    // The SID string is then matched against AssociatedIdentity in FindByName; any
                    // lookup error gives null, which FindByName treats as not found.
                    return NTAccountManager.GetSid(userName).ToString();
                }
                catch (Exception)
                {
                    Logger.Log(this, Level.Warn, "Unable to get SID for user [{0}].  Set logs to verbose for more details.", userName);
                    return null;
                }
            }
            // Without identity authentication the name is used unchanged.
            return userName;
        }
    }
}
