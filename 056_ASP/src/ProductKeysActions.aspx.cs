using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

/// <summary>
/// The code-behind of ~/Software/ProductKeys/ProductKeysActions.aspx (lost; written from its generated class, 056):
/// a GET with action=actproductkeyadd shows the add form, its post stores the product key's registry location
/// in TsysSerials and answers with the new row as JSON. Its generated class names no session interface: the page
/// needs the signed-in session, as every page of the site.
/// </summary>
public partial class Configuration_ProductKeys_ProductKeysActions : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected TextBox Product;
    protected TextBox Regkey;
    protected TextBox value;
    protected DropDownList Type;
    protected CheckBox Variations;
    protected CheckBox Enabled;
    protected HtmlForm Form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditLicenses);
        if (IsPostBack && Request["action"] == "actproductkeyadd")
            AddProductKey();
    }

    private void AddProductKey()
    {
        JsReturnObject jrObj = new JsReturnObject();
        try
        {
            if (Product.Text.Trim() == "" || Regkey.Text.Trim() == "" || value.Text.Trim() == "")
                throw new CustomException("* " + Tr.Do("This field is required"));

            int newId;
            DB.ExecuteInsert("INSERT INTO TsysSerials(Serialname, Registrypath, Registryvalue, Serialtype, Variations, Enabled) VALUES(@p1,@p2,@p3,@p4,@p5,@p6)",
                out newId,
                DB.NewDBParameter("@p1", Product.Text.Trim()),
                DB.NewDBParameter("@p2", Regkey.Text.Trim()),
                DB.NewDBParameter("@p3", value.Text.Trim()),
                DB.NewDBParameter("@p4", int.Parse(Type.SelectedValue)),
                DB.NewDBParameter("@p5", Variations.Checked ? 1 : 0),
                DB.NewDBParameter("@p6", Enabled.Checked ? 1 : 0));
            jrObj.AddedRows.Add(new[] { Product.Text.Trim(), Regkey.Text.Trim(), value.Text.Trim(), Type.SelectedItem.Text, Variations.Checked.ToString(), Enabled.Checked.ToString(), newId.ToString() });
        }
        catch (Exception ex)
        {
            if (ex.GetType() != typeof(CustomException))
                ErrorLogging.LogToFile(ex, "");
            jrObj.Error = true;
            jrObj.Emsg = ex.Message;
        }
        Response.Write(jrObj.GetJson());
    }
}
