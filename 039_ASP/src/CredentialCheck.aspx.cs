/*
 * Checks submitted credentials and writes the result to the response as JSON. Website access is
 * checked before any request value is read. For type firstrun, the username is checked through
 * CheckNTUser and the resolved domain-qualified name is appended to AddedRows. Any other type goes
 * to UserValidator.ValidateCredentials.
 */
using GARTATRO.WS.Exclude;
using System;

public class CredentialCheck : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState {
    protected System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)this.Context.Profile;
    protected ASP.global_asax ApplicationInstance => (ASP.global_asax)this.Context.ApplicationInstance;

    protected void Page_Load(object sender, EventArgs e) {
        GARTATRO.General.CheckWebsiteAccess();

        string username = Request["Username"];
        string pass = Request["Password"];
        // A missing type falls to the default branch at the end.
        string type = Request["type"] ?? "default";
        string remoteip = System.Web.HttpContext.Current.Request.UserHostAddress;
        string dom, user;

        if (type == "firstrun") {
            string[] parts = username.Split(@"\".ToCharArray());

            if (parts.Length > 1) {
                dom = parts[0];
                user = parts[1];
                JsReturnObject cn = GARTATRO.CheckNTUser.Check(user, pass, dom, Request["thisdom"]);

                dom += @"\" + user;
                cn.AddedRows.Add(new[] { dom });
                Response.Write(GARTATRO.JSONHelper.ToJSON(cn));
            } else {
                string[] pieces = username.Split("@".ToCharArray());
                if (pieces.Length < 2) {
                    parts = username.Split(@"\".ToCharArray());
                    // A name with neither a backslash nor an at-sign is first checked against the
                    // local machine, written as a dot.
                    dom = ".";
                    user = parts[0];

                    JsReturnObject cm = GARTATRO.CheckNTUser.Check(user, pass, dom, Request["thisdom"]);
                    if (int.Parse(cm.Emsg) > 2) {
                        System.Net.NetworkInformation.IPGlobalProperties dp = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
                        // The retry uses the first label of the machine's DNS domain, so a.b.c
                        // gives a, or the host name when the domain is empty.
                        dom = dp.DomainName != "" ? dp.DomainName.Split(new char[] { '.' })[0] : System.Net.Dns.GetHostName();
                        cm = GARTATRO.CheckNTUser.Check(user, pass, dom, Request["thisdom"]);
                        dom += @"\" + user;
                    } else {
                        dom = @".\" + user;
                    }

                    cm.AddedRows.Add(new[] { dom });
                    Response.Write(GARTATRO.JSONHelper.ToJSON(cm));
                } else {
                    // parts was split on backslash, so user and dom both hold the whole
                    // user@domain string, and no check is run.
                    user = parts[0];
                    JsReturnObject cm = new JsReturnObject();
                    cm.Emsg = "2";
                    cm.AddedRows.Add(new[] { "" });
                    dom = user;
                    cm.AddedRows.Add(new[] { dom });
                    Response.Write(GARTATRO.JSONHelper.ToJSON(cm));
                }
            }
        } else {  // default
            string error = "";
            var cs = GARTATRO.UserValidator.ValidateCredentials(username, pass, ref error);
            Response.Write(GARTATRO.JSONHelper.ToJSON(cs));
        }
    }
}
