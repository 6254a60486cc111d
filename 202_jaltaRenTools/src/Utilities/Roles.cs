/*
 * Lists the group names held by a Windows identity by reading the private m_roles field of
 * WindowsPrincipal through reflection. The parameterless overload uses the current process
 * identity. If reading fails, it returns the fixed list of an empty name and "Everyone".
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Reflection;
using Microsoft.VisualBasic;

namespace jaltaRen.Tools.Utilities
{
    public class Roles
    {
        public Roles()
        {
        }
        
        public static string[] GetRoles()
        {
            object[] roles = new string[2] {"", "Everyone"};


            try
            {
                roles = GetRoles(WindowsIdentity.GetCurrent());
            }
            catch (Exception)
            {
            }

            return (string[])roles;
        }

        public static string[] GetRoles(WindowsIdentity identity)
        {
            WindowsPrincipal principal;
            FieldInfo roles;
            string[] strings;

            principal = new WindowsPrincipal(identity);

            try
            {
                principal.IsInRole(WindowsBuiltInRole.User); //force roles to be loaded
                // Depends on a private field name of the framework's WindowsPrincipal. If the
                // field is absent, GetField returns null and GetValue throws, which the catch
                // traces and rethrows.
                roles = Type.GetType(principal.GetType().ToString()).GetField("m_roles", BindingFlags.Instance | BindingFlags.NonPublic);
                strings = (string[])roles.GetValue(principal);

                return strings;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(DateAndTime.Now.ToString() + "\tjaltaren.Tools.Utilities.Roles - Could not get roles from current principal. Error-" + ex.Message);
                throw ex;
            }
        }
    }
}
