/*
 * Renders a hardware-detail tab strip for one Linux asset, and below it the rows returned by a
 * query chosen through the "subdet" request value. The framework calls FrameworkInitialize first.
 * It registers the content builders, and the detail builder only sets a render delegate. At render
 * time RenderAssetDetail checks the user's permission, loads the table, writes the tab links and
 * then hands the rows to RenderLongList or RenderShortList. Those two share the filter
 * IsScanDateColumn, and each tab link sets the "subdet" and "long" values that pick the query and
 * the layout on the next request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

namespace ASP
{
public class hardwarelinux_aspx : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState
{
	private const string DmidecodeErrorMarkup = "";

	public hardwarelinux_aspx()
	{
		this.AppRelativeVirtualPath = "~/hardwarelinux.aspx";
	}

	/// <summary>
	/// Hides the base Master property so callers get the master page already cast to asset_master.
	/// </summary>
	public new asset_master Master
	{
		get { return (asset_master)base.Master; }
	}

	/// <summary>
	/// Returning false stops the page from auto-wiring Page_Load-style handlers by name, so
	/// rendering starts only through the delegate set in BuildAssetDetail.
	/// </summary>
	protected override bool SupportAutoEvents
	{
		get { return false; }
	}

	protected override void FrameworkInitialize()
	{
		base.FrameworkInitialize();

		MasterPageFile = "~/asset.master";
		ResponseEncoding = "utf-8";
		EnableViewState = false;
		EnableEventValidation = false;
		InitializeCulture();

		// The names must match content placeholders in the master page; the head template adds no
		// controls.
		AddContentTemplate("assethead", new CompiledTemplateBuilder(new BuildTemplateMethod(BuildAssetHead)));
		AddContentTemplate("assetdetail", new CompiledTemplateBuilder(new BuildTemplateMethod(BuildAssetDetail)));

		// Enables request validation for the request collections, which are read later during
		// rendering.
		Request.ValidateInput();
	}

	private void BuildAssetHead(Control container)
	{
	}

	private void BuildAssetDetail(Control container)
	{
		// Output is produced at render time by RenderAssetDetail rather than by child controls, so
		// the container writes no markup of its own.
		container.SetRenderMethodDelegate(new RenderMethod(RenderAssetDetail));
	}

	private void RenderAssetDetail(HtmlTextWriter writer, Control container)
	{
		writer.Write("\r\n");

		GARTATRO.WebUser CurrentUser = GARTATRO.User.Current();
		
		// Runs before any request value is read or any query is made, so the permission check
		// comes before any data access.
		CurrentUser.CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

		// Tab links send "AssetID", and ASP.NET matches request keys without regard to case, so
		// those links reach this lookup.
		string assetid = Request["assetid"];
		string subdet = Request["subdet"];

		DataTable thedt;
		// Only names made of ASCII letters and digits are appended to the "Web50hwlinux" procedure
		// name. Any other value, including null, gives an empty table, which leads to the no-data
		// branch.
		if (IsPlainName(subdet))
			thedt = GARTATRO.DB.ExecuteObject("Web50hwlinux" + subdet, true, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@AssetID", assetid) });
		else
			thedt = new DataTable();

		bool dmidecodeerror = (bool)GARTATRO.DB.ExecuteDataset("Select dmidecodeerror from tblassetcustom WHERE AssetID=@AssetID", true, new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@AssetID", assetid) }).Rows[0]["dmidecodeerror"];

		// The id is URL-encoded once and reused by every tab link.
		string encodedid = HttpUtility.UrlEncode(assetid);

		writer.Write("\r\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n        <tr >\r\n          <td><table border=\"0\" cellpadding=\"2\" cellspacing=\"2\">\r\n            <tr>\r\n");
		// The third TabLink argument picks the layout the tab opens with: "1" gives the long
		// per-row list, while "0" or "" gives the short grid, because only "1" is checked.
		writer.Write("              <td><span class=\"small\">" + TabIcon("systemproduct") + TabLink(encodedid, "System", "1", "System") + "</span></td>\r\n");
		writer.Write("              <td>" + TabIcon("processor") + TabLink(encodedid, "Processor", "0", "Processor") + "</td>\r\n");
		writer.Write("              <td>" + TabIcon("video") + TabLink(encodedid, "Video", "1", "Video card") + "</td>\r\n");
		writer.Write("              <td>" + TabIcon("diskpartition") + TabLink(encodedid, "Diskpartition", "0", "Partitions") + "</td>\r\n");
		writer.Write("              <td><span class=\"small\">" + TabIcon("network") + "</span>" + TabLink(encodedid, "Network", "", "Network") + "</td>\r\n");
		writer.Write("              <td>" + TabIcon("memoryarray") + TabLink(encodedid, "Memorydevices", "0", "Memory devices") + "</td>\r\n");
		writer.Write("              <td>" + TabIcon("memory") + TabLink(encodedid, "Memorycontroller", "1", "Memory controller") + "</td>\r\n");
		writer.Write("              \r\n            \r\n            </tr>\r\n            <tr>\r\n");
		writer.Write("              <td>" + TabIcon("bios") + TabLink(encodedid, "Bios", "1", "Bios") + "</td>\r\n");
		writer.Write("              <td>" + TabIcon("baseboard") + TabLink(encodedid, "Baseboard", "1", "Baseboard") + "</td>\r\n");
		writer.Write("              <td>" + TabIcon("sound") + TabLink(encodedid, "Sound", "1", "Sound") + "</td>\r\n");
		writer.Write("              <td>" + TabIcon("drives") + TabLink(encodedid, "Volumes", "", "Volumes") + "</td>\r\n");
		writer.Write("              <td>" + TabIcon("cdrom") + TabLink(encodedid, "Cdrom", "1", "CDrom") + "</td>\r\n");
		writer.Write("              <td>" + TabIcon("memoryarray") + TabLink(encodedid, "Memorymodules", "0", "Memory modules") + "</td>\r\n");
		writer.Write("              <td>" + TabIcon("hardware") + TabLink(encodedid, "pcicards", "0", "PCI-cards") + "</td>\r\n");
		writer.Write("          \r\n            </tr>\r\n\r\n            <tr>\r\n");
		writer.Write("              <td>" + TabIcon("chassis") + TabLink(encodedid, "Enclosure", "1", "Enclosure") + "</td>\r\n");
		writer.Write("            </tr>\r\n          </table></td>\r\n        </tr>\r\n\r\n\r\n        ");

		if (thedt.Rows.Count > 0)
		{
			// The long layout is used only when "long" is exactly "1".
			if (Request["long"] == "1")
				RenderLongList(writer, thedt, subdet);
			else
				RenderShortList(writer, thedt, subdet);
		}
		else
		{
			writer.Write("<tr><td><br />\r\n        \r\n        ");
			// The partition and network tabs never show the dmidecode error; they fall through to
			// "No information found" even when the asset carries the error flag.
			if (subdet != "Diskpartition" && subdet != "Network" && dmidecodeerror)
			{
				writer.Write("\r\n            &nbsp; &nbsp;<img src=\"");
				writer.Write(GARTATRO.General.PathPrefix());
				writer.Write(DmidecodeErrorMarkup);
			}
			else
			{
				writer.Write("\r\n            &nbsp;No information found<br />\r\n            <br />              \r\n          ");
			}
			writer.Write("\r\n\r\n\r\n</td></tr>");
		}

		writer.Write("\r\n      </table>\r\n");
	}

	/// <summary>
	/// Writes one block per row, with a header naming the section and the row's number. Each column
	/// then becomes a caption/value line, and empty or placeholder values are left out.
	/// </summary>
	private void RenderLongList(HtmlTextWriter writer, DataTable thedt, string subdet)
	{
		int rownumber = 0;

		writer.Write("\r\n        <tr>\r\n          <td><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" >\r\n              ");

		foreach (DataRow therow in thedt.Rows)
		{
			rownumber++;

			writer.Write("\r\n              <tr>\r\n                <td colspan=\"4\" class=\"mhead lijntje\" style=\"border-top:1px solid #CCCCCC;\">\r\n                \r\n                &nbsp;<img src=\"");
			writer.Write(GARTATRO.General.PathPrefix());
			writer.Write("images/");
			writer.Write(HttpUtility.HtmlEncode(subdet));
			writer.Write(".png\" align=\"absbottom\" />&nbsp;");
			writer.Write(HttpUtility.HtmlEncode(subdet));
			writer.Write(" ");
			// Rows are numbered only when there are several, so a single row's header shows just
			// the section name.
			if (thedt.Rows.Count > 1)
				writer.Write(rownumber);
			writer.Write("</td>\r\n              </tr>\r\n            <tr>\r\n                ");

			int linenumber = 1;

			foreach (DataColumn thecolumn in thedt.Columns)
			{
				string thecaption = GARTATRO.Strings.LCase(thecolumn.Caption);

				if (thecaption == "notscanned")
					continue;

				writer.Write("\r\n              </tr>\r\n              ");

				string thevalue = therow[thecolumn.Caption].ToString();

				if (thevalue == "")
					continue;
				if (IsScanDateColumn(thecaption))
					continue;
				// Placeholder values such as "No Asset Tag" and a version of "N/A" are treated as
				// empty and hidden.
				if (thecaption == "smbiosassettag" && thevalue == "No Asset Tag")
					continue;
				if (thecaption == "version" && thevalue == "N/A")
					continue;

				writer.Write("<tr ");
				if (linenumber % 2 == 0)
					writer.Write("class=\"ne\"");
				writer.Write(">\r\n              <td align=\"right\" valign=\"top\" class=\"stippel\" width=\"24\" style=\"white-space: nowrap\">&nbsp;&nbsp;&nbsp;</td>\r\n                <td align=\"right\" valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\"><b>");
				writer.Write(HttpUtility.HtmlEncode(thecolumn.Caption));
				writer.Write(":&nbsp;</b></td>\r\n\t\t\t\t<td valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\">");
				writer.Write(HttpUtility.HtmlEncode(therow[thecolumn.Caption]));
				writer.Write("</td> <td valign=\"top\" class=\"stippel\" width=\"100%\">&nbsp;</td>\r\n            </tr>");

				linenumber++;
			}
		}

		writer.Write("\r\n          </table></td>\r\n        </tr>\r\n        ");
	}

	/// <summary>
	/// Writes a grid with one header cell per column and one line per row. Scan-date and
	/// "notscanned" columns are dropped from both the header and the cells, so the counts stay
	/// aligned.
	/// </summary>
	private void RenderShortList(HtmlTextWriter writer, DataTable thedt, string subdet)
	{
		string lastcaption = "";

		writer.Write("\r\n        <tr>\r\n          <td>");

		int linenumber = 1;

		writer.Write("\r\n              <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"border-top:1px solid #CCCCCC;\">\r\n                <tr>\r\n                  <td width=\"10\" class=\"tblcell\">&nbsp;</td>\r\n                  \r\n                  ");

		foreach (DataColumn thecolumn in thedt.Columns)
		{
			// After the loop this holds the last column's caption. Only that column is checked for
			// the not-scanned marker below.
			lastcaption = thecolumn.Caption;

			if (IsScanDateColumn(GARTATRO.Strings.LCase(thecolumn.Caption)) || GARTATRO.Strings.LCase(thecolumn.Caption) == "notscanned")
				continue;

			writer.Write("\r\n                        <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">");
			writer.Write(HttpUtility.HtmlEncode(thecolumn.Caption));
			writer.Write("</td>\r\n                      ");
		}

		writer.Write("\r\n                  <td class=\"tblcell\" width=\"100%\">&nbsp;</td>\r\n                </tr>\r\n                \r\n                ");

		foreach (DataRow therow in thedt.Rows)
		{
			// A row is hidden when its last column is "notscanned" and holds "1" or "true" (any
			// case). For example, a row with True there is skipped, while one with 0 is shown.
			if (GARTATRO.Strings.LCase(lastcaption) == "notscanned" && (therow[lastcaption].ToString() == "1" || therow[lastcaption].ToString().ToLower() == "true"))
				continue;

			writer.Write("\r\n                <tr ");
			if (linenumber % 2 == 0)
				writer.Write("class=\"ne\"");
			writer.Write(">\r\n                  <td width=\"16\" valign=\"top\" class=\"stippel\">\r\n                    <img src=\"");
			writer.Write(GARTATRO.General.PathPrefix());
			writer.Write("images/");
			writer.Write(HttpUtility.HtmlEncode(subdet));
			writer.Write(".png\" /> ");
			writer.Write("                  \r\n                  </td>\r\n                  ");

			// Counts the visible cells so that only the first one gets the "stippel" style and
			// later ones get "lef".
			int cellnumber = 0;

			foreach (DataColumn thecolumn in thedt.Columns)
			{
				if (IsScanDateColumn(GARTATRO.Strings.LCase(thecolumn.Caption)) || GARTATRO.Strings.LCase(thecolumn.Caption) == "notscanned")
					continue;

				cellnumber++;

				writer.Write("\r\n                      <td valign=\"top\" ");
				if (cellnumber != 1)
					writer.Write("class=\"lef\"");
				else
					writer.Write("class=\"stippel\"");
				writer.Write(" style=\"white-space: nowrap\">\r\n                            ");

				string thevalue = therow[thecolumn.Caption].ToString();
				float thesize = 0f;
				string thecaption = thecolumn.Caption.ToLower();

				// For partitions, numeric size, used and available values are multiplied by 1024
				// before formatting. For example, 2.5 becomes "2560" and is passed to
				// FormatMemory. The input is parsed with the current culture, and the product is
				// written with the invariant culture.
				if (subdet.ToLower() == "diskpartition" && (thecaption == "size" || thecaption == "used" || thecaption == "available") && float.TryParse(thevalue, out thesize))
				{
					writer.Write(GARTATRO.General.FormatMemory((thesize * 1024f).ToString(System.Globalization.CultureInfo.InvariantCulture), true));
					writer.Write("\r\n                            ");
				}
				else
				{
					// Non-numeric partition values and every other tab are written HTML-encoded as
					// they are.
					writer.Write(HttpUtility.HtmlEncode(thevalue));
					writer.Write("  \r\n                            ");
				}

				writer.Write(" \r\n                      </td>\r\n                      ");
			}

			writer.Write("<td class=\"lef\" width=\"100%\">&nbsp;</td>\r\n                </tr>\r\n                ");

			linenumber++;
		}

		writer.Write("\r\n            </table></td>\r\n        </tr>");
	}

	private string TabIcon(string icon)
	{
		return "<img src=\"" + GARTATRO.General.PathPrefix() + "images/" + icon + ".png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />";
	}

	/// <summary>
	/// Builds a tab anchor. The "long" parameter is added only when longflag is not empty, so ""
	/// produces a link with just AssetID and subdet. The CSS class comes from getSubclass for the
	/// subdet name.
	/// </summary>
	private string TabLink(string encodedid, string subdet, string longflag, string label)
	{
		string thelink = "<a href=\"hardwarelinux.aspx?AssetID=" + encodedid + "&amp;subdet=" + subdet;
		if (longflag != "")
			thelink += "&amp;long=" + longflag;
		thelink += "\" class=\"" + GARTATRO.General.getSubclass(subdet) + "\">" + label + "</a>";
		return thelink;
	}

	/// <summary>
	/// Callers lower-case the caption first. Both the spaced and unspaced forms of the last-seen,
	/// last-scanned and last-changed captions match.
	/// </summary>
	private static bool IsScanDateColumn(string caption)
	{
		switch (caption)
		{
			case "lastseen":
			case "last scanned":
			case "last changed":
			case "lastchanged":
			case "last seen":
			case "lastscanned":
				return true;
		}
		return false;
	}

	private static bool IsPlainName(string value)
	{
		// The pattern allows no empty string, spaces or punctuation; null is rejected before the
		// regex runs.
		return value != null && System.Text.RegularExpressions.Regex.IsMatch(value, "^[A-Za-z0-9]+$");
	}
}
}
