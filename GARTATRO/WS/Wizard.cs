using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Web.UI.WebControls;

namespace GARTATRO.WS
{
    /// <summary>
    /// Wizard.aspx, the first-run wizard: proposes what to scan first. The server's own names, the
    /// domain it is in (if any), the signed-in user, and the class C range of the server's own IPv4
    /// address; the domain is ticked when there is one, else the IP range.
    /// </summary>
    public static class Wizard
    {
        public static void Load(object sender, EventArgs e, ref string ServerName, ref string DNSDomainName, ref string NetbiosName, ref bool IsDomain, ref string Currentuser, TextBox IPstart, TextBox IPend, Label lblDomain, CheckBox ScanIP, CheckBox ScanDom)
        {
            ServerName = Environment.MachineName;
            IsDomain = NetUtil.IsInDomain();
            DNSDomainName = IsDomain ? NetUtil.OurDomain() : "";
            NetbiosName = NetUtil.GetDomain();
            Currentuser = User.Current().UserDomain + "\\" + User.Current().UserName;
            IPAddress ip = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            if (ip != null)
            {
                byte[] b = ip.GetAddressBytes();
                string net = b[0] + "." + b[1] + "." + b[2] + ".";
                IPstart.Text = net + "1";
                IPend.Text = net + "254";
            }
            lblDomain.Text = IsDomain ? DNSDomainName : "";
            ScanDom.Checked = IsDomain;
            ScanDom.Enabled = IsDomain;
            ScanIP.Checked = !IsDomain;
        }
    }
}
