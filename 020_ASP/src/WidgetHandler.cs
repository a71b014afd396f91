/// <summary>
/// Serves plain-text requests by picking an operation from the MethodName query-string value and
/// handing the whole HttpContext to the matching static method of GARTATRO.WS.WidgetHandler. The
/// operations cover deleting and listing widgets, sorting, adding, deleting and reordering tabs,
/// and saving a template. A missing or unmatched MethodName falls through the switch, and the
/// handler writes nothing beyond the content type. IsReusable is false, so each request gets a new
/// handler, and session state is read-only.
/// </summary>
public class WidgetHandler : System.Web.IHttpHandler, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {

    public void ProcessRequest(System.Web.HttpContext context) {
        context.Response.ContentType = "text/plain";
        string methodName = context.Request.QueryString["MethodName"];
        switch (methodName) {
            case "DeleteWidgets":
                GARTATRO.WS.WidgetHandler.DeleteWidgets(context);
                break;
            case "GetWidgets":
                GARTATRO.WS.WidgetHandler.GetWidgets(context);
                break;
            case "Sort":
                GARTATRO.WS.WidgetHandler.Sort(context);
                break;
            case "AddTabs":
                GARTATRO.WS.WidgetHandler.AddTabs(context);
                break;
            case "SaveTemplate":
                GARTATRO.WS.WidgetHandler.SaveTemplate(context);
                break;
            case "DeleteTabs":
                GARTATRO.WS.WidgetHandler.DeleteTabs(context);
                break;
            case "ChangeTabOrder":
                GARTATRO.WS.WidgetHandler.ChangeTabOrder(context);
                break;
        }
    }

    public bool IsReusable {
        get {
            return false;
        }
    }
}
