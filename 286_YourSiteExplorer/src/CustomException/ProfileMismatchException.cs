/*
 * Exception that carries a single string, given to the constructor and read back through
 * MisMatchProperty.
 */
using System;

namespace YourSiteExplorer.CustomException
{
    public class ProfileMismatchException : Exception
    {
        private string m_mismatchProperty;
        public ProfileMismatchException(string s)
        {
            this.m_mismatchProperty = s;
        }
        public string MisMatchProperty
        {
            get 
            {
                return this.m_mismatchProperty;
            }
        }
    }
}
