/*
 * Reads t, s and q from the request, using an empty string for any that is absent, passes them to
 * General.ProcessSearch and redirects the browser to the URL it returns.
 */
using System;
using System.Web;

namespace GARTATRO.WS
{
  public static class Goto
  {
    public static void Load(object sender, System.EventArgs e)
    {
      HttpContext context = HttpContext.Current;

      String type = "";
      String subtype = "";
      String search = "";

      if (context.Request["t"] != null)
      {
        type = context.Request["t"];
      }
      if (context.Request["s"] != null)
      {
        subtype = context.Request["s"];
      }
      if (context.Request["q"] != null)
      {
        search = context.Request["q"];
      }

      String Url = General.ProcessSearch(type, subtype, search);

      context.Response.Redirect(Url);
    }
  }
}
