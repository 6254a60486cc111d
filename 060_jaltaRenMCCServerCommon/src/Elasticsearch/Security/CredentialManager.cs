/*
 * Manages the Elasticsearch credentials the server uses. It validates user names and passwords,
 * then either creates a superuser or changes an existing user's password through the NEST security
 * API. It can also reset the built-in elastic user's password by running the reset batch script
 * from the local install. Each successful path writes the resulting username and password into
 * Settings.Server, so later client creation uses them. ValidatePreReqs gates the password-change
 * and default-user paths, and ResetPasswordUsingBatchScript leaves the new password in a static
 * field that CreateDefaultElasticUser then copies into settings, so those two must run in that
 * order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using Nest;
using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;
using Token = jaltaRen.Framework.Common.Logging.Token;
using Settings = jaltaRen.BAL.Settings;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Security
{
    public static class CredentialManager
    {
        #region variables
        /// <summary>
        /// Holds the password parsed from the reset script's output. It is set only by
        /// ResetPasswordUsingBatchScript and read by CreateDefaultElasticUser, so it stays null
        /// until a reset has succeeded.
        /// </summary>
        private static string ELASTIC_PASSWORD;
        private static readonly string resetScript = "elasticsearch-reset-password.bat";
        /// <summary>
        /// Fixed switches placed before the user name; ResetPasswordUsingBatchScript appends
        /// ELASTIC_USERNAME, giving "-f -b -u elastic".
        /// </summary>
        private static readonly string arguments = "-f -b -u";
        private static readonly Token token = new Token(typeof(CredentialManager));
        private static readonly string ELASTIC_USERNAME = "elastic";
        /// <summary>
        /// Length limits shared by ValidateUsername and ValidatePassword. Both bounds are
        /// inclusive, so a 507-character value passes and a 508-character one fails.
        /// </summary>
        public static readonly int MIN_USERNAME_LENGTH = 1;
        public static readonly int MIN_PASSWORD_LENGTH = 6;
        public static readonly int MAX_LENGTH = 507;
        #endregion

        /// <summary>
        /// Changes a user's password and, on success, stores the pair in settings. Prerequisites
        /// are checked before validation, so a stopped service fails even for good input. The
        /// validators throw rather than return false, so bad input reaches the catch, where it is
        /// logged with its message and rethrown.
        /// </summary>
        public static bool ChangePassword(string username, string password)
        {
            try
            {
                ValidatePreReqs();

                if (ValidateUsername(username) && ValidatePassword(password))
                {
                    // create the elasticsearch cient.
                    var elasticsearchClient = Util.CreateElasticsearchClient();

                    // change user's password.
                    var response = elasticsearchClient.Security.ChangePassword(u => u.Username(username).Password(password));

                    // All three checks must hold. A null response, an invalid one or a failed
                    // transport call all throw below, and the catch then logs the failure a second
                    // time before rethrowing.
                    if (response != null && response.IsValid && response.ApiCall.Success)
                    {
                        Logger.Log(Level.INFO, token, "ChangePassword() - successfully changed password for username [{0}].", username);

                        // update username and password settings.
                        Settings.Server.ElasticsearchUsername = username;
                        // Settings change only after Elasticsearch has accepted the new password,
                        // so a failed call leaves the stored credentials as they were.
                        Settings.Server.ElasticsearchPassword = password;

                        return true;
                    }
                    else
                    {
                        Logger.Log(Level.ERROR, token, "ChangePassword() - failed to change password for username [{0}].", username);

                        throw new Exception(string.Format("Failed to change password."));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, token, "ChangePassword() - failed to change password for username [{0}]. {1}", username, ex.Message);

                throw ex;
            }

            return false;
        }

        /// <summary>
        /// Creates a superuser or, when the name already exists, changes its password instead, so
        /// calling it twice with the same name is not an error. Cluster health is checked after
        /// input validation and before any user lookup.
        /// </summary>
        public static bool CreateNewUser(string username, string password)
        {
            try
            {
                if (ValidateUsername(username) && ValidatePassword(password))
                {
                    // check cluster health.
                    ElasticsearchUtil.CheckClusterHealth();

                    if (UserExists(username))
                    {
                        // This branch goes through ChangePassword, which runs ValidatePreReqs and
                        // updates settings itself. Its result is not checked because it throws on
                        // failure.
                        ChangePassword(username, password);
                        return true;
                    }
                    else
                    {
                        // create the elasticsearch cient.
                        var elasticsearchClient = Util.CreateElasticsearchClient();

                        // create user.
                        var response = elasticsearchClient.Security.PutUser(username, (p) => p.Password(password).Roles(new string[] { "superuser" }));

                        // Created must also be true, so a response that updated an existing user
                        // rather than creating one is treated as a failure and throws.
                        if (response != null && response.IsValid && response.ApiCall.Success && response.Created)
                        {
                            Logger.Log(Level.INFO, token, "CreateNewUser() - successfully created new user [{0}].", username);

                            // update username and password settings.
                            Settings.Server.ElasticsearchUsername = username;
                            Settings.Server.ElasticsearchPassword = password;

                            return true;
                        }
                        else
                        {
                            Logger.Log(Level.ERROR, token, "CreateNewUser() - failed to create new user [{0}].", username);

                            throw new Exception(string.Format("Failed to create new user."));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, token, "CreateNewUser() - failed to create new user [{0}]. {1}", username, ex.Message);

                throw ex;
            }

            return false;
        }

        /// <summary>
        /// Reports whether a user can be fetched. Any response that is null, invalid or
        /// unsuccessful yields false rather than an exception. Only exceptions thrown by the client
        /// itself are logged and rethrown.
        /// </summary>
        public static bool UserExists(string username)
        {
            try
            {
                // create the elasticsearch cient.
                var client = Util.CreateElasticsearchClient();

                var response = client.Security.GetUser(u => u.Username(username));

                var result = (response != null && response.IsValid && response.ApiCall.Success && response.Users != null);

                if (result)
                {
                    Logger.Log(Level.INFO, token, "UserExists() - username [{0}] exists.", username);
                }
                else
                {
                    Logger.Log(Level.INFO, token, "UserExists() - username [{0}] does not exist.", username);
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, token, "UserExists() - failed to get user [{0}]. {1}", username, ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Throws instead of returning false, so a true result only signals that every check
        /// passed. Null and empty are rejected first, which keeps the Length calls below from
        /// seeing null.
        /// </summary>
        public static bool ValidateUsername(string username)
        {
            if (string.IsNullOrEmpty(username))
            {
                throw new Exception("Username is empty.");
            }

            // Only the plain space is forbidden; tabs and other whitespace pass. For example,
            // "admin user" throws while "admin_user" returns true.
            char[] characterArray = new char[1] { ' ' };

            if (username.Length < MIN_USERNAME_LENGTH || username.Length > MAX_LENGTH)
            {
                throw new Exception(string.Format("Username must be between {0} and {1} characters long.", MIN_USERNAME_LENGTH, MAX_LENGTH));
            }
            else
            {
                foreach (char c in username)
                {
                    if (characterArray.Contains(c))
                    {
                        throw new Exception(string.Format("Username may not contain a space character."));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Applies the same checks as ValidateUsername, with a minimum of six characters. The
        /// confirm flag only switches the message label to "Confirm password", so a caller can tell
        /// which field failed. For example, "abc12" (5 characters) throws the length message.
        /// </summary>
        public static bool ValidatePassword(string password, bool confirm = false)
        {
            if (string.IsNullOrEmpty(password))
            {
                throw new Exception(string.Format("{0} is empty.", confirm ? "Confirm password" : "Password"));
            }

            char[] characterArray = new char[1] { ' ' };

            if (password.Length < MIN_PASSWORD_LENGTH || password.Length > MAX_LENGTH)
            {
                throw new Exception(string.Format("{0} must be between {1} and {2} characters long.", confirm ? "Confirm password" : "Password", MIN_PASSWORD_LENGTH, MAX_LENGTH));
            }
            else
            {
                foreach (char c in password)
                {
                    if (characterArray.Contains(c))
                    {
                        throw new Exception(string.Format("{0} may not contain a space character.", confirm ? "Confirm password" : "Password"));
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Resets the built-in elastic user's password with the local script and stores that user
        /// and password in settings. It returns false only if the reset reports failure without
        /// throwing, and the bare throw keeps the original stack trace.
        /// </summary>
        public static bool CreateDefaultElasticUser()
        {
            try
            {
                // verify Elasticsearch is installed.
                ValidatePreReqs();

                var initResult = ResetPasswordUsingBatchScript();

                if (initResult)
                {
                    // ELASTIC_PASSWORD was just set by the successful reset above, so settings
                    // receive the newly generated value.
                    Settings.Server.ElasticsearchUsername = ELASTIC_USERNAME;
                    Settings.Server.ElasticsearchPassword = ELASTIC_PASSWORD;

                    Logger.Log(Level.INFO, token, "Successfully created default elastic user.");

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, token, "Failed to create default elastic user. {0}", ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Mask password for printing to log file
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string Mask(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return "";
            }

            // Produces one asterisk per character, so the length is kept but not the content. For
            // example, "secret" becomes "******", and null or empty input returns an empty string.
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < password.Length; i++)
                stringBuilder.Append("*");

            return stringBuilder?.ToString() ?? "";
        }

        /// <summary>
        /// Throws on the first unmet requirement: the bin folder under Settings.Server.InstallDir,
        /// then the reset script inside it, then the elasticsearchv8 Windows service in the Running
        /// state. ResetPasswordUsingBatchScript builds the folder path the same way, so both must
        /// change together.
        /// </summary>
        private static void ValidatePreReqs()
        {
            // check if installation directory exists.
            string elasticDir = Path.Combine(Settings.Server.InstallDir, "Services", "Elasticsearch", "bin");
            string resetScriptPath = Path.Combine(elasticDir, resetScript);

            // verify that Elasticsearch is installed.
            if (!Directory.Exists(elasticDir))
            {
                throw new Exception(string.Format("Elasticsearch not installed in {0}", elasticDir));
            }

            // verify that the reset script exists.
            if (!File.Exists(resetScriptPath))
            {
                throw new Exception(string.Format("'{0}' not found.", resetScriptPath));
            }

            // verify that Elasticsearch service is running.
            try
            {
                // Creating a ServiceController does not look the service up. Reading Status for a
                // name that isn't installed throws, and that exception passes out through the
                // rethrow below.
                using (var service = new ServiceController("elasticsearchv8"))
                {
                    if (service == null)
                    {
                        throw new Exception(string.Format("'{0}' service not installed.", "elasticsearchv8"));
                    }

                    // Any state other than Running, including StartPending, counts as not running.
                    if (service.Status != ServiceControllerStatus.Running)
                    {
                        throw new Exception(string.Format("'{0}' service not running.", "elasticsearchv8"));
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reset elastic user's password using a batch script.
        /// </summary>
        /// <returns></returns>
        private static bool ResetPasswordUsingBatchScript()
        {
            // Runs the reset script with its output captured, then takes the last space-separated
            // token of standard output as the new password.
            try
            {
                // get the reset script full path.
                var resetScriptFullPath = Path.Combine(Path.Combine(Settings.Server.InstallDir, "Services", "Elasticsearch", "bin"), resetScript);

                // get the args.
                var args = string.Format("{0} {1}", arguments, ELASTIC_USERNAME);

                Logger.Log(Level.INFO, token, "Executing process [{0}] with args [{1}]", resetScriptFullPath, args);

                // run command process.
                var process = new Process()
                {
                    StartInfo =
                    {
                        FileName                = resetScriptFullPath,
                        Arguments               = args,
                        RedirectStandardOutput  = true,
                        RedirectStandardError   = true,
                        UseShellExecute         = false,
                        CreateNoWindow          = true,
                    },
                    EnableRaisingEvents = true
                };

                // start the process.
                process.Start();
                // Standard output is read to the end before waiting for exit, and standard error
                // is drained asynchronously and discarded, so neither pipe can fill up.
                process.BeginErrorReadLine();

                // get the output.
                string resultString = process.StandardOutput.ReadToEnd();

                process.WaitForExit();

                // ExitCode is read before Close because the process information is no longer
                // available once the component has been closed.
                int exitCode = process.ExitCode;

                process.Close();

                // A nonzero exit is reported before any output is parsed, so partial output from a
                // failed run is never stored as the password.
                if (exitCode != 0)
                {
                    throw new Exception(string.Format("Password reset failed with exit code {0}. Check the log for more details:\n{1}", exitCode, Settings.Common.ElasticLogsDir));
                }

                // An empty output is reported as a connection failure, since the tool prints
                // nothing on success-less runs.
                if (resultString != null && !string.IsNullOrEmpty(resultString))
                {
                    // split string by space character.
                    string[] outputArray = resultString.Split(' ');

                    if (outputArray.Length > 0)
                    {
                        // get password.
                        string outputString = outputArray[outputArray.Length - 1];

                        if (!string.IsNullOrEmpty(outputString))
                        {
                            // Drops the last two characters of the final token, which are expected
                            // to be the line ending. For output ending in "value abc123\r\n", the
                            // token is "abc123\r\n" and the stored password is "abc123".
                            ELASTIC_PASSWORD = outputString.Substring(0, outputString.Length - 2);

                            return true;
                        }
                        else
                        {
                            throw new Exception("The expected output was empty.");
                        }
                    }
                    else
                    {
                        throw new Exception("Invalid output was returned.");
                    }
                }
                else
                {
                    throw new Exception("Unable to connect to Elasticsearch. Check the log for more details:\n" + Settings.Common.ElasticLogsDir);
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
