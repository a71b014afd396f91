// Stands in for System.DirectoryServices.AccountManagement (the machine's and the domain's
// accounts and groups, which Mono does not have and this host cannot reach). A context checks a
// user name and password against the accounts of the sign-in stand-in (stubs/CheckNTUser.cs,
// appSetting "SignInAccounts"); that file holds no groups, so a group search finds none.
// Only the members the core calls (UserValidator, HelpdeskActions.SetADDomains).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Principal;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType { Machine, Domain }

    [Flags]
    public enum ContextOptions { Negotiate = 1 }

    public class PrincipalContext : IDisposable
    {
        private readonly string name;

        public PrincipalContext(ContextType contextType) : this(contextType, null) { }

        public PrincipalContext(ContextType contextType, string name)
        {
            this.name = contextType == ContextType.Machine ? "." : name;
        }

        public bool ValidateCredentials(string userName, string password)
        {
            return GARTATRO.CheckNTUser.Check(userName, password, name, null).Emsg == "0";
        }

        public bool ValidateCredentials(string userName, string password, ContextOptions options)
        {
            return ValidateCredentials(userName, password);
        }

        public void Dispose() { }
    }

    public class Principal : IDisposable
    {
        public string Name { get; protected set; }
        public SecurityIdentifier Sid { get; protected set; }
        public void Dispose() { }
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(PrincipalContext context) { }
    }

    public class PrincipalSearcher
    {
        public PrincipalSearcher(Principal queryFilter) { }

        public PrincipalSearchResult<Principal> FindAll()
        {
            return new PrincipalSearchResult<Principal>(new List<Principal>());
        }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        private readonly List<T> items;

        internal PrincipalSearchResult(List<T> items) { this.items = items; }

        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public void Dispose() { }
    }
}
