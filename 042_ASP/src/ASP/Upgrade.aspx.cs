using System;
using System.Collections.Generic;
using GARTATRO;
using System.Web;
using Newtonsoft.Json;

namespace ASP
{
    /// <summary>
    /// Members marked with this attribute are shared by all page classes built in the same scope.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class upgrade_aspx : global::Upgrade, System.Web.IHttpHandler
    {
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public upgrade_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Upgrade.aspx";
            // The string resource and file dependencies are static, so only the first instance
            // reads them and every later instance reuses them.
            if ((upgrade_aspx.__initialized == false))
            {
                upgrade_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/Upgrade.aspx";
                dependencies[1] = "~/Upgrade.aspx.cs";
                upgrade_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                upgrade_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        private void __BuildControlTree(upgrade_aspx __ctrl)
        {
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.InitializeCulture();
            // All page output comes from __Render__control1, which is set here as the render
            // delegate.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            // Only action=upgrade renders anything; any other value gives an empty body.
            if (Request["action"] == "upgrade")
            {
                __w.Write("\r\n\r\n  <style>\r\n    \r\n  .paddingTable td, .paddingTable th\r\n  {\r\n      padd" +
                        "ing-left: 5px;\r\n  }\r\n  </style>\r\n<strong><img src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write(@"images/logo_small.png""/>&nbsp;RALVORIX - CLIENT UPGRADE:&nbsp;&nbsp;</strong></p>
<table  cellspacing=""0"" class='paddingTable' style=""width:auto;line-height:17px;color:#B3B3B3"">
    <tr>
        <th colspan=""2""></th>
        <th>Version</th>
        <th>New</th>
    </tr> 
    <tr>        
        <td><strong>Client:&nbsp;&nbsp;&nbsp;</strong></td>
        <td><img src=""");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/");
                // Versions are compared as whole numbers after dots and commas are removed, so
                // "5.2.1" becomes 521. A missing or non-numeric w or nw throws here, and so does a
                // value too large for int.
                if (int.Parse(Request["nw"].Replace(".","").Replace(",","")) > int.Parse(Request["w"].Replace(".", "").Replace(",", ""))) { Response.Write("n"); }
                __w.Write("ok.png\"/></td>\r\n            <td>");
                // Request values are HTML-encoded before output because they come straight from
                // the query or form.
                __w.Write(HttpUtility.HtmlEncode(Request["w"]));
                __w.Write("</td>\r\n            <td>");
                __w.Write(HttpUtility.HtmlEncode(Request["nw"]));
                __w.Write(@"</td>
        </tr>
        <tr>
            <td>
                <form name=""download"" action=""Download.ashx"">
                    <input type=""hidden"" name=""type"" value=""client"">
                    <input name=""download"" type=""submit"" value="""" style=""background:url(Images/download16.png) no-repeat;width:auto;border:0;border-top:1px;background-color:transparent;cursor:pointer;height:16px;""/>
                </form>
            </td>
            <td>Full upgrade - can take a few minutes to download</td>
        </tr>
</table>
<br />
<table  cellspacing=""0"" class='paddingTable' style=""width:auto;line-height:17px;color:#B3B3B3"">
    <tr>
        <th colspan=""2""></th>
        <th>Version</th>
        <th>New</th>
    </tr> ");

                // s must be a JSON array of objects with string values, and each object needs both
                // a "Version" and a "ServerName" key.
                string serverVersions = Request["s"];

                // An empty array fails at index 0 below, and a missing key throws
                // KeyNotFoundException.
                List<Dictionary<string, string>> serverInfoList = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(serverVersions);

                // Only the first server's row carries the "Service:" label.
                __w.Write("\r\n        <tr>\r\n            <td><strong>Service:&nbsp;</strong></td>\r\n            <td><img src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("images/");
                if (GARTATRO.General.CompareVersions(Request["ns"], serverInfoList[0]["Version"]) > 0) {Response.Write("n");}
                __w.Write("ok.png\"/></td>\r\n            <td>");
                __w.Write(HttpUtility.HtmlEncode(serverInfoList[0]["ServerName"]));
                __w.Write("</td>\r\n            <td>");
                __w.Write(HttpUtility.HtmlEncode(serverInfoList[0]["Version"]));
                __w.Write("</td>\r\n            <td>");
                __w.Write(HttpUtility.HtmlEncode(Request["ns"]));
                __w.Write("</td>\r\n        </tr>\r\n        ");
                // Starts at 1 because entry 0 was already written with the label; the later rows
                // leave the label cell empty.
                for (int i = 1; i < serverInfoList.Count; i++)
                {
                    __w.Write("\r\n                <tr>\r\n                    <td></td>\r\n                    <td><img src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/");
                    if (GARTATRO.General.CompareVersions(Request["ns"], serverInfoList[i]["Version"]) > 0) {Response.Write("n");}
                    __w.Write("ok.png\"/></td>\r\n                    <td>");
                    __w.Write(HttpUtility.HtmlEncode(serverInfoList[i]["ServerName"]));
                    __w.Write("</td>\r\n                    <td>");
                    __w.Write(HttpUtility.HtmlEncode(serverInfoList[i]["Version"]));
                    __w.Write("</td>\r\n                    <td>");
                    __w.Write(HttpUtility.HtmlEncode(Request["ns"]));
                    __w.Write("</td>\r\n                </tr>\r\n        ");
                }
                __w.Write("</table></br>\r\n<table><form name=\"download\" action=\"Download.ashx\">\r\n    <input type=\"hid" +
                        "den\" name=\"type\" value=\"server\">\r\n    <input name=\"download\" type=\"submit\" value=\"" +
                        "\" style=\"background:url(Images/download16.png) no-repeat;width:auto;border:0;bor" +
                        "der-top:1px;cursor:pointer;height:16px;\"/><td><label style=\"color:#B3B3B3\">Updat" +
                        "e all Ralvorix server components - can take a few minutes to download</label><" +
                        "/td></form></table>");
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        protected override void FrameworkInitialize()
        {
            // The string resource pointer is set before the control tree is built, which installs
            // the render delegate.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(upgrade_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(upgrade_aspx.__fileDependencies);
            // Turns on request validation, so later reads of Request collections are checked for
            // markup.
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public override int GetTypeHashCode()
        {
            // The value is fixed for this page type; ASP.NET uses it to tie view state to the page
            // class.
            return 1044437092;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }

        /// <summary>
        /// Static state is shared by every request and is set once, in the first constructor call.
        /// </summary>
        private static bool __initialized;

        private static object __stringResource;

        private static object __fileDependencies;
    }
}
