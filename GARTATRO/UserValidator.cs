using System;
using System.Web;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;

namespace GARTATRO
{
public static class UserValidator
{
    public enum CredentialStatus
    {
        CannotValidate = 1,
        LoginOK = 2,
        LoginFailure = 3
    }
    public static CredentialStatus ValidateCredentials(string login, string password, ref string fullusername)
    {
        bool isCredentialsValid = false;
        string username;
        try
        {
            string forceguest = (Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\control\\LSA", "forceguest", "0").ToString());

            if (forceguest == "1")
            {
                fullusername = login;
                return CredentialStatus.CannotValidate;
            }

            if (login.StartsWith(".\\"))
            {
                fullusername = login;
                return CredentialStatus.CannotValidate;
            }

            var loginParts = login.Split('\\');
            var domain = loginParts[0];
            if (loginParts.Length > 1)
            {
                fullusername = login;
                username = loginParts[1];
                if (domain == ".")
                {
                    using (var context = new PrincipalContext(ContextType.Machine))
                    {
                        isCredentialsValid = context.ValidateCredentials(username, password, ContextOptions.Negotiate);
                        if (isCredentialsValid) fullusername = @".\" + username;
                    }
                }
                else
                {
                    using (var context = new PrincipalContext(ContextType.Domain, domain))
                    {
                        isCredentialsValid = context.ValidateCredentials(username, password);
                        if (isCredentialsValid) fullusername = domain + @"\" + username;
                    }
                }
            }
            else
            {
                if (NetUtil.IsInDomain())
                {
                    username = login;
                    domain = NetUtil.OurDomain();
                    if (login.Split('@').Length < 2)
                    {
                        using (var context = new PrincipalContext(ContextType.Domain, domain))
                        {
                            isCredentialsValid = context.ValidateCredentials(username, password);
                        }
                    }
                    if (login.Split('@').Length < 2) fullusername = domain + @"\" + username;
                    else fullusername = username;

                    if (!isCredentialsValid)
                    {
                        var loginParts2 = login.Split('@');
                        if (loginParts2.Length <= 1) return CredentialStatus.LoginFailure;
                        fullusername = login;
                        return CredentialStatus.CannotValidate;
                    }
                }
                else
                {
                    // Outside a domain nothing is validated. A bare name becomes ".\name" so it
                    // reads as a local account, and a name with '@' is kept as given.
                    if (login.Split('@').Length < 2)
                    {
                        if (login.Split('\\').Length < 2)
                        {
                            fullusername = @".\" + login;
                        }
                        else
                        {
                            fullusername = login;
                        }
                    }
                    else
                    {
                        fullusername = login;
                    }
                    return CredentialStatus.CannotValidate;
                }
            }
        }
        catch
        {
            return CredentialStatus.CannotValidate;
        }
        // This point is reached only after a real check against a domain, so the result reflects
        // that check.
        return isCredentialsValid ? CredentialStatus.LoginOK : CredentialStatus.LoginFailure;
    }
}
}
