using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.SessionState;
using System.Web;
using GARTATRO;

public partial class CredentialCheck : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.General.CheckWebsiteAccess();

        string userName = Request["Username"], password = Request["Password"], requesttype, clientIP = HttpContext.Current.Request.UserHostAddress;

        // A missing type goes to the default branch, which validates through UserValidator.
        requesttype = Request["type"] ?? "default";

        if (requesttype == "firstrun")
        {
            // "DOM\name" splits into ["DOM", "name"]; a name with no backslash gives one element.
            string[] user = userName.Split("\\".ToCharArray()[0]);
            string[] userdom = userName.Split("@".ToCharArray()[0]);

            GARTATRO.WS.Exclude.JsReturnObject mytableJS;
            string dom, dom_user;

            if (user.Length > 1)
            {
                mytableJS = CheckNTUser.Check(user[1], password, user[0], Request["thisdom"]);
                dom_user = user[0] + "\\" + user[1];
            }
            else
            {
                // With neither a backslash nor an @, the check is tried first against the local
                // machine (".").
                if (userdom.Length < 2)
                {
                    dom = ".";

                    mytableJS = CheckNTUser.Check(user[0], password, dom, Request["thisdom"]);
                    int errorcode = int.Parse(mytableJS.Emsg);
                    dom_user = ".\\" + user[0];

                    // Emsg must parse as an integer. Codes above 2 retry against the first label
                    // of the machine's DNS domain, so "corp.example.com" gives "corp", or against
                    // the host name when there is no domain.
                    if (int.Parse(mytableJS.Emsg) > 2)
                    {
                        System.Net.NetworkInformation.IPGlobalProperties properties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();

                        if (properties.DomainName == "")
                        {
                            dom = System.Net.Dns.GetHostName();
                        }
                        else
                        {
                            dom = properties.DomainName.Split('.')[0];
                        }
                            
                        mytableJS = CheckNTUser.Check(user[0], password, dom, Request["thisdom"]);
                        errorcode = int.Parse(mytableJS.Emsg);
                        dom_user = dom + "\\" + user[0];
                    }
                }
                else
                {
                    // Names in name@domain form are not checked; the result is code "2" with an
                    // empty login-screen name.
                    mytableJS = new GARTATRO.WS.Exclude.JsReturnObject();
                    mytableJS.Emsg = "2"; //error code;
                    mytableJS.AddedRows.Add(new string[] { "" }); //username for windows login screen
                    dom_user = user[0];  //username domain
                }
            }

            // The session user name is always the last row added.
            mytableJS.AddedRows.Add(new string[] { dom_user }); //username for session
            Response.Write(JSONHelper.ToJSON(mytableJS));
        }
        else
        {
            string errmsg = "";
            UserValidator.CredentialStatus status = UserValidator.ValidateCredentials(userName, password, ref errmsg);
            Response.Write(JSONHelper.ToJSON(status));
        }
    }
}
