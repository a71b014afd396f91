/*
 * Dispatches each HTTP request to one widget or tab operation, selected by the MethodName
 * query-string value and handed the whole HttpContext. At most one operation runs per request. An
 * absent or unrecognized MethodName falls through every check, leaving an empty response.
 */
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;

namespace GARTATRO.WS {
    public partial class WidgetHandler : IHttpHandler,
        IRequiresSessionState,
        IReadOnlySessionState {
        public void ProcessRequest(HttpContext context) {
            // Set before dispatch, so even unmatched requests return text/plain.
            context.Response.ContentType = "text/plain";
            HttpRequest req = context.Request;
            // Comparisons below are exact and case-sensitive; a missing parameter yields null,
            // which matches nothing.
            string method = req.QueryString["MethodName"];
            if (method == "DeleteWidgets") {
                DeleteWidgets(context);
                return;
            }
            if (method == "GetWidgets") {
                GetWidgets(context);
                return;
            }
            if(method=="Sort"){
                Sort(context);
                return;
            }
            if (method == "AddTabs") {
                AddTabs(context);
                return;
            }
            if (method == "SaveTemplate")
            {
                SaveTemplate(context);
                return;
            }
            if (method == "DeleteTabs")
            {
                DeleteTabs(context);
                return;
            }
            if (method == "ChangeTabOrder") {
                ChangeTabOrder(context);
                return;
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable {
            get {
                return false;
            }
        }
    }
}
