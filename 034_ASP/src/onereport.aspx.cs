/*
 * Sets the page's public title field from TabName on every load, postbacks included.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Controls_onereport : System.Web.UI.Page
{
    public string title = "", height = "";
    public int top;


    protected void Page_Load(object sender, EventArgs e)
    {
        title = TabName;
    }

   
}
