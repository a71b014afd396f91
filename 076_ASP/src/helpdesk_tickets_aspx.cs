/*
 * Serves the page at ~/helpdesk/Tickets.aspx on top of helpdesk_Tickets. The first instance reads
 * the string resource and records six file dependencies (the page, both master pages and their
 * code files) in static fields, which later instances share. Every instance then sets the script
 * timeout, and content building attaches the render delegate.
 */
#pragma warning disable 1591

namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class helpdesk_tickets_aspx : global::helpdesk_Tickets, System.Web.IHttpHandler
    {
        /// <summary>
        /// Set true once the shared static fields below are filled, so later constructions skip
        /// that work.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public helpdesk_tickets_aspx()
        {
            string[] dependencies;
            base.AppRelativeVirtualPath = "~/helpdesk/Tickets.aspx";
            if ((global::ASP.helpdesk_tickets_aspx.@__initialized == false))
            {
                global::ASP.helpdesk_tickets_aspx.@__stringResource = base.ReadStringResource();
                dependencies = new string[6];
                dependencies[0] = "~/helpdesk/Tickets.aspx";
                dependencies[1] = "~/helpdesk/helpdesk.master";
                dependencies[2] = "~/helpdesk/helpdesk.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/helpdesk/Tickets.aspx.cs";
                // Dependencies are stored in the form returned by GetWrappedFileDependencies, not
                // as the raw path array.
                global::ASP.helpdesk_tickets_aspx.@__fileDependencies = base.GetWrappedFileDependencies(dependencies);
                global::ASP.helpdesk_tickets_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 seconds is about 347 days per request.
            this.Server.ScriptTimeout = 30000000;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent3(System.Web.UI.Control __ctrl)
        {
            // The control renders by calling __RenderContent3 instead of its own child rendering.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent3));
        }
    }
}

#pragma warning restore 1591
