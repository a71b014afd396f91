/*
 * A partial ASP.NET page class that holds state in three public fields and adds no behavior here.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class history : System.Web.UI.Page
{
    public int oldcomputer;
    /// <summary>
    /// Starts at DateTime.MinValue because DateTime is a value type and cannot be null.
    /// </summary>
    public DateTime oldhour = DateTime.MinValue;
    public DataTable dt;
}
