namespace GARTATRO {
    using System.CodeDom.Compiler;
    using System.DirectoryServices;
    using System.DirectoryServices.AccountManagement;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Resources;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Hosting;
    using System.Web.UI.WebControls;
    using System.Xml.Serialization;

    /// <summary>
    /// Values are implicit by position from DefaultError = 0. Inserting or reordering a member
    /// shifts every later value, so add new errors at the end.
    /// </summary>
    public enum ScanError
    {
        DefaultError,
        AccessDenied,
        RpcUnavailable,
        IPUnresolvable,
        PingFailed,
        WMIServiceDisabled,
        SSHError,
        VmwareError,
        LinuxSoftwareError,
        LinuxTtyRequired,
        LinuxNoSudoRights,
        LinuxNotInstalled,
        LinuxWrongSudoPassword,
        LinuxMacError,
        SSHUndefinedCredentials,
        SSHGlobalCredentials
    }
    /// <summary>
    /// An unset LicenseStatus holds 0, which is InvalidKey.
    /// </summary>
    public enum LicenseStatus
    {
        InvalidKey,
        ValidKey,
        ExpiredKey,
        Banned,
        /// <summary>The key could not be read as a key at all.</summary>
        Null,
        /// <summary>The installation's own trial period has ended.</summary>
        Expiredinst,
        /// <summary>The key is valid but its maintenance must be renewed (DeploymentSchedules shows the notice).</summary>
        RenewalRequired,
        /// <summary>The key is used by more scanning servers than it allows (the licence page shows the notice).</summary>
        ServerOverLoaded
    }
    /// <summary>
    /// Values run by position from Freeware = 0 to Corporate = 9. Keep this order if the numbers
    /// are stored.
    /// </summary>
    public enum LicenseType
    {
        Freeware,
        Trial,
        Standard,
        Professional,
        Premium,
        Consultant,
        Enterprise,
        NetworkSupport,
        Ultimate,
        Corporate,
        /// <summary>Editions of other builds of the product that the licence page (~/configuration/Default.aspx) tells apart.</summary>
        FULL,
        MdmOnly,
        ONPREM,
        NOSERVER
    }
}
