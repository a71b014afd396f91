using System.Web;

namespace GARTATRO.WS
{
    /// <summary>
    /// Compilecheck.aspx: answers "OK" once the site compiles and its assemblies load; the start
    /// lets it through before the schema check. It is never cached.
    /// </summary>
    public static class CompileCheck
    {
        public static void Load()
        {
            HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            HttpContext.Current.Response.Expires = -1;
        }
    }
}
