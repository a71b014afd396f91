/*
 * Checks the EditConfiguration role, then loads all asset types ordered by name into a table,
 * alongside a fixed public list of integers.
 */
using System;
using System.Web.UI.WebControls;
using System.Data;
using GARTATRO;

public partial class Configuration_AssetMapping_Default : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {

        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        // The query takes no input, so every load fetches the whole table.
        TsysAssetTypes = DB.ExecuteDataset("SELECT * FROM tsysAssetTypes order by assettypename");
    }

    public int[] Lockeditems = new int[]
{
-1,
57,
53,
16,
0,
5,
15,
11,
3,
4,
18,
22,
13,
1,
12,
10,
52,
38,
208,
66,
};

    /// <summary>
    /// Set only in Page_Load, so it stays null until that has run.
    /// </summary>
    public DataTable TsysAssetTypes;
}
