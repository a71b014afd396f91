/*
 * Builds this master page's control tree when the page framework initializes it.
 * FrameworkInitialize runs the base setup, registers the string resource, then calls
 * __BuildControlTree, which appends five children in a fixed order: a literal, the head, another
 * literal, the body and a closing literal. Rendering follows child order, so that sequence decides
 * the markup order. Three static fields hold Page Inspector helper methods, looked up by name once
 * per type.
 */
using System.Runtime;
using System.Diagnostics;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Reflection;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Web.Hosting;



namespace ASP
{
    public partial class helpdesk_client_master : helpdesk_Client
    {

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.LiteralControl __BuildControl__control9()
        {
            // This literal holds the closing html tag, so it must be the last child added.
            System.Web.UI.LiteralControl ctrl = new System.Web.UI.LiteralControl(@"
</html>
");





            __PageInspector_SetTraceData(new object[] { ctrl, null, 48963, 11, true });
            return ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(helpdesk_client_master __ctrl)
        {

            // The two literal slots and the two generic-control slots are separate because the
            // builders return different control types.
            System.Web.UI.LiteralControl __ctrl1;
            System.Web.UI.IParserAccessor __parser;
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl2;
            System.Web.UI.LiteralControl __ctrl4;
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl6;

            __ctrl1 = this.__BuildControl__control2();

            // Children go through IParserAccessor so they join the control collection the way
            // parsed markup does.
            __parser = ((System.Web.UI.IParserAccessor)(__ctrl));


            __parser.AddParsedSubObject(__ctrl1);

            __ctrl2 = this.__BuildControlHead1();

            __parser.AddParsedSubObject(__ctrl2);

            __ctrl4 = this.__BuildControl__control6();

            __parser.AddParsedSubObject(__ctrl4);

            __ctrl6 = this.__BuildControlBody1();

            __parser.AddParsedSubObject(__ctrl6);

            // __ctrl4 is reused here; the earlier literal it held was already added at the
            // previous step.
            __ctrl4 = this.__BuildControl__control9();

            __parser.AddParsedSubObject(__ctrl4);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {

            base.FrameworkInitialize();


            // The string resource is registered at offset 0 before any child is built.
            this.SetStringResourcePointer(__stringResource, 0);

            this.__BuildControlTree(this);


        }

        /// <summary>
        /// Static initializers run once for the type, so the name lookup is not repeated on each
        /// request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
