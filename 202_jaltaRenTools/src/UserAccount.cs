/*
 * Creates and edits local Windows user accounts through the WinNT directory provider on the
 * machine the code runs on. Each method opens a fresh entry for the local computer, finds or adds
 * the user under it, invokes the provider's methods, commits, and disposes of both entries in a
 * finally block. CreateAccount also asks Roles for the current process identity's groups and adds
 * the new user to each local group with a matching name. Every step is written to Trace with a
 * timestamp and the object's ToString text.
 */
using System;
using System.DirectoryServices;
using System.Security.Principal;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Tools.Utilities;

namespace jaltaRen.Tools
{
    public class UserAccount
    {
        private const int UF_SCRIPT = 1;
        private const int UF_ACCOUNTDISABLE = 2;
        private const int UF_HOMEDIR_REQUIRED = 8;
        private const int UF_LOCKOUT = 1010;
        private const int UF_PASSWD_NOTREQD = 20;
        private const int UF_PASSWD_CANT_CHANGE = 40;
        private const int UF_TEMP_DUPLICATE_ACCOUNT = 100;

        private string _sDirectoryEntry;

        public UserAccount()
        {
            _sDirectoryEntry = "WinNT://" + Environment.MachineName + ",computer";
  
        }

        /// <summary>
        /// Adds the account, sets its password, description and user flags, commits, and then joins
        /// groups. Failures up to the commit reach the caller. A failure while joining one group is
        /// only traced, so the remaining groups are still tried.
        /// </summary>
        public void CreateAccount(string sUsername, string sPassword, string sDescription)
        {
            DirectoryEntry myDirectoryEntry;
            DirectoryEntry myNewUser = null;
            string sGroup;

            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Create Account Called");

            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Creating Active Directory entry");
            myDirectoryEntry = new DirectoryEntry(_sDirectoryEntry);
            try
            {
            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Adding new user");
            // Nothing is saved to the directory until CommitChanges is called below.
            myNewUser = myDirectoryEntry.Children.Add(sUsername, "user");
            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Setting Password");
            myNewUser.Invoke("SetPassword", new object[] { sPassword });
            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Setting Description");
            myNewUser.Invoke("Put", new object[] { "Description", sDescription });
            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Setting password properties");
            // Put replaces the whole UserFlags value with this one number; it does not combine it
            // with existing flags.
            myNewUser.Invoke("Put", new object[] { "UserFlags", 65536 });

            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Committing changes");
            myNewUser.CommitChanges();

            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Getting Administrators Group");
            // Despite the trace text, this loops over every role of the process identity, not only
            // Administrators. If Roles cannot read the roles, this gets the fallback list instead.
            foreach (string roleString in Roles.GetRoles())
            {
                sGroup = roleString; 
                
                if( sGroup != null )
                {
                // Drops the domain prefix. For "BUILTIN\Administrators", IndexOf gives 7, so the
                // name starts at index 8 and becomes "Administrators". A name without a backslash,
                // such as "Everyone", gives -1 + 1 = 0 and stays whole.
                string formattedRoleName = sGroup.Substring(sGroup.IndexOf("\\") + 1);

                    try
                    {
                        // Groups are looked up on the local computer only. A role with no local
                        // group of that name makes Find throw, and the catch below traces the
                        // error and moves on.
                        using (DirectoryEntry myGroup = myDirectoryEntry.Children.Find(formattedRoleName, "group"))

                        if (myGroup != null)
                        {
                            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Adding User to " + formattedRoleName);
                            // The group's Add method takes the user's full directory path, not the
                            // bare user name.
                            myGroup.Invoke("Add", new object[] { myNewUser.Path.ToString() });
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Could not add user to" + formattedRoleName + "Error-" + ex.Message);
                    }
                }
            }
            }
            finally
            {
                // myNewUser stays null if Children.Add threw, hence the check.
                if (myNewUser != null) myNewUser.Dispose();
                myDirectoryEntry.Dispose();
            }
        }


        /// <summary>
        /// Writes one named property through the provider's Put and commits it. A missing user
        /// makes Find throw out of this method, and the returned value is always null.
        /// </summary>
        public object SetUserProperty(string sUsername, string sProperty, object oPropertyValue)
        {
            DirectoryEntry myDirectoryEntry;
            DirectoryEntry myEntry = null;
            object oResult = null;
            
            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Set user property called");

            myDirectoryEntry = new DirectoryEntry(_sDirectoryEntry);
            try
            {
                Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Finding User");
                myEntry = myDirectoryEntry.Children.Find(sUsername, "user");
                Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Setting property");
                myEntry.Invoke("Put", new object[] { sProperty, oPropertyValue });
                Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Committing Changes");
                myEntry.CommitChanges();
            }
            finally
            {
                if (myEntry != null) myEntry.Dispose();
                myDirectoryEntry.Dispose();
            }

            return oResult;
        }

        /// <summary>
        /// Finds the user, invokes SetPassword and then commits. As with SetUserProperty, a missing
        /// user throws and the return value is always null.
        /// </summary>
        public object SetUserPassword(string sUsername, string sPassword)
        {
            DirectoryEntry myDirectoryEntry;
            DirectoryEntry myEntry = null;
            object oResult = null;

            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Set user password called");

            
            myDirectoryEntry = new DirectoryEntry(_sDirectoryEntry);
            try
            {
                Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Finding User");
                myEntry = myDirectoryEntry.Children.Find(sUsername, "user");
                Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Setting password");
                myEntry.Invoke("SetPassword", new object[] { sPassword });
                Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Committing Changes");
                myEntry.CommitChanges();
            }
            finally
            {
                if (myEntry != null) myEntry.Dispose();
                myDirectoryEntry.Dispose();
            }
            
            return oResult;
        }

        /// <summary>
        /// Reads the value from the user's property collection before the finally block disposes of
        /// the entries. Value is null when the property has no values and an array when it has
        /// several.
        /// </summary>
        public object GetUserProperty(string sUsername, string sProperty)
        {
            DirectoryEntry myDirectoryEntry;
            DirectoryEntry myEntry = null;

            Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Get User Property Called");

            myDirectoryEntry = new DirectoryEntry(_sDirectoryEntry);
            try
            {
                Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- finding user");
                myEntry = myDirectoryEntry.Children.Find(sUsername, "user");
                Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Getting property");
                return myEntry.Properties[sProperty].Value;
            }
            finally
            {
                if (myEntry != null) myEntry.Dispose();
                myDirectoryEntry.Dispose();
            }
        }

        /// <summary>
        /// Reports existence by whether Find throws a COMException; any other exception still
        /// reaches the caller.
        /// </summary>
        public bool DoesUserExist(string sUsername)
        {
            DirectoryEntry myDirectoryEntry;
            DirectoryEntry myEntry;

            myDirectoryEntry = new DirectoryEntry(_sDirectoryEntry);
            
            try
            {
                Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- Finding user");
                myEntry = myDirectoryEntry.Children.Find(sUsername, "user");
                // Only the probe entry is disposed of here; the computer entry is disposed of in
                // the finally block.
                myEntry.Dispose();
                Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- User exists");
                return true;
            }
            catch(System.Runtime.InteropServices.COMException)
            {
                Trace.WriteLine(Conversions.ToString(DateAndTime.Now) + "\t" + ToString() + "- User does not exist");
                return false;
            }
            finally
            {
                myDirectoryEntry.Dispose();
            }
        }
    }
}
