// Stand-in for the Sage 50 (Peachtree) SDK. A plain stand-in for the accounting program, which is
// not on this host: a session lists no companies, and opening one fails as it does where Sage 50
// is not installed. The entity, list and filter types hold their values, so code that builds
// entities and queries runs; lists filter and sort the entities they hold in memory.
using System;
using System.Collections.Generic;

namespace Sage.Peachtree.API
{
    public enum AuthorizationResult { Allowed, Restricted, NoAccessDefined, Denied, Pending }

    public class CompanyIdentifier
    {
        public CompanyIdentifier(string companyName, string path) { CompanyName = companyName; Path = path; }
        public string CompanyName { get; private set; }
        public string Path { get; private set; }
        public string Guid { get; set; }
    }

    public class PeachtreeSession : IDisposable
    {
        public void Begin(string applicationKey) { }

        public void End() { }

        public IList<CompanyIdentifier> CompanyList() { return new List<CompanyIdentifier>(); }

        public AuthorizationResult VerifyAccess(CompanyIdentifier company) { return AuthorizationResult.NoAccessDefined; }

        public AuthorizationResult RequestAccess(CompanyIdentifier company) { return AuthorizationResult.Denied; }

        public Company Open(CompanyIdentifier company)
        {
            throw new Exceptions.PeachtreeException("Sage 50 is not installed on this host; the company cannot be opened.");
        }

        public void Close(Company company) { }

        public void Dispose() { }
    }
}

namespace Sage.Peachtree.API.Exceptions
{
    public class PeachtreeException : Exception
    {
        public PeachtreeException(string message) : base(message) { }
    }

    public class RecordInUseException : PeachtreeException
    {
        public RecordInUseException(string message) : base(message) { }
    }

    public class ValidationException : PeachtreeException
    {
        public ValidationException(string message) : base(message) { }
    }
}
