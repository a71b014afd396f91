/*
 * Code-behind that derives from Page rather than NoViewStatePage. It passes every field, including
 * the paging values page and amount, by ref to ScanningTargets.Load, and ConvertChecked turns
 * boolean text into a checkbox attribute.
 */
using System;
using System.Data;
using System.Web.UI;
using GARTATRO.CF;

public partial class Scanning_ScanningMethods_ScanningTargets : System.Web.UI.Page
{
  public string Scanserver;
  public DataTable Targets;
  public int enabled;
  public int type;
  public string target;
  public string description;
  public int selected;
  public int page;
  public int amount;

  protected void Page_Load(object sender, EventArgs e)
  {
    GARTATRO.CF.ScanningTargets.Load(sender, e, ref Scanserver, ref Targets, ref enabled, ref type, ref target, ref description, ref selected, ref page, ref amount);
  }

  /// <summary>
  /// Convert.ToBoolean accepts "true" or "false" in any case and gives false for null. Text such as
  /// "1" throws, the catch swallows it, and the result is empty.
  /// </summary>
  public string ConvertChecked(string s)
  {
    bool b = false;

    try
    {
      b = System.Convert.ToBoolean(s);
    }
    catch { }

    if (b == true)
      return "checked='checked'";
    else
      return "";
  }
}
