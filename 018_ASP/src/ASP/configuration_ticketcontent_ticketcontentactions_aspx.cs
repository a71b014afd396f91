/*
 * Renders the markup of popup forms on the ticket content actions page, writing HTML straight to
 * the response writer. Build methods create an HtmlForm, store it in the page field, set post with
 * multipart encoding and attach a render delegate, which ASP.NET calls when the form renders.
 * Render methods query the database using the request's id parameter. They HTML-encode database
 * values into inputs, lists and options, and splice in fixed markup taken from the page's UTF-8
 * resource by offset and length.
 */
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS = GARTATRO;

namespace ASP
{
	public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, IHttpHandler
	{
		/// <summary>
		/// Writes the edit form for one template: a name input, the text with inline image
		/// references turned into file URLs, a category dropdown and the template's current
		/// attachments.
		/// </summary>
		private void __Renderfrmchangetemplatetext(HtmlTextWriter writer, Control parameterContainer)
		{
			writer.Write(" \r\n        ");
			// A row must exist for the requested id, because Rows[0] is read below without
			// checking the count.
			DataTable dt_template = LS.DB.ExecuteDataset("SELECT name, text, categoryid FROM htbltemplates WHERE templateid=@p1", new IDbDataParameter[] { LS.DB.NewDBParameter("@p1", Request["id"]) });
			DataTable dt_categories = LS.DB.ExecuteDataset("SELECT * FROM htbltemplatecategories", new IDbDataParameter[0]);

			writer.Write("\r\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n            <tbody>\r\n                <tr>\r\n                    <td>Name:</td>\r\n                    <td><input type=\"text\" id=\"name\" name=\"name\" value=\"");
			writer.Write(HttpUtility.HtmlEncode(dt_template.Rows[0]["name"]));
			writer.Write("\" style=\"width: 300px;\" class=\"required\"/></td>\r\n                </tr>\r\n                ");

			string templatetext = dt_template.Rows[0]["text"].ToString();
			string displaytext = "";
			int pos = 0;
			int found;
			// Finds each inline-image marker by searching from pos; found is relative to pos until
			// it is shifted on the next line.
			while ((found = templatetext.Substring(pos).IndexOf("src=\"cid:[draggedimg]@")) > -1)
			{
				found += pos;
				// The quote search starts inside the marker, past its only quote at offset 4, so
				// it finds the quote that closes the src value.
				int endquote = templatetext.Substring(found + 15).IndexOf('"') + found + 15;
				// Keeps the text up to and including src=" (found+5) and swaps the marker for a
				// file URL; the image name starts at found+22, the marker's length. Example: id 7
				// and text <img src="cid:[draggedimg]@a.png"> give found 5 and endquote 32,
				// producing <img src="{prefix}helpdesk/templatefiles/_7_a.png", with > added from
				// the tail.
				displaytext = displaytext + templatetext.Substring(pos, found + 5 - pos) + LS.General.PathPrefix() + "helpdesk/templatefiles/_" + Request["id"] + "_" + templatetext.Substring(found + 22, endquote - (found + 22)) + "\"";
				// Resuming after the closing quote stops the next search from matching the same
				// marker again.
				pos = endquote + 1;
			}
			displaytext += templatetext.Substring(pos);

			writer.Write("\r\n                <tr>\r\n                    <td valign=\"top\">Text:</td>\r\n                    <td><textarea rows=\"10\" cols=\"170\" style=\"resize: none;\" class=\"\" id=\"templatetext\" name=\"templatetext\">");
			writer.Write(HttpUtility.HtmlEncode(displaytext));
			writer.Write("</textarea></td>\r\n                </tr>\r\n                <tr><td></td><td id=\"pasteBtn\" style=\"text-align: center\"></td></tr>\r\n                <tr><td></td><td><img src=\"");
			writer.Write(LS.General.PathPrefix());
			WriteUTF8ResourceString(writer, 4500, 364, true);
			writer.Write(LS.Tr.Do("Category", new object[0]));
			writer.Write(":</label></td>\r\n                    <td>\r\n                        <select id=\"templatecategory\" name=\"templatecategory\">\r\n                            ");

			foreach (DataRow category in dt_categories.Rows)
			{
				writer.Write("\r\n                                    <option value=\"");
				writer.Write(category["categoryid"]);
				writer.Write("\" ");
				// Ids are compared as strings, so only the template's own category gets selected.
				if (category["categoryid"].ToString() == dt_template.Rows[0]["categoryid"].ToString())
				{
					writer.Write("selected=\"selected\"");
				}
				writer.Write(">");
				writer.Write(HttpUtility.HtmlEncode(category["name"]));
				writer.Write("</option> \r\n                                ");
			}

			writer.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\"><label for=\"templatefiles\">");
			writer.Write(LS.Tr.Do("Files", new object[0]));
			writer.Write(":</label></td>\r\n                    <td>\r\n                        <div style=\"position: relative;\">\r\n                            <a id=\"ButtonBrowseOverlap\" title=\"");
			writer.Write(LS.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", new object[0]));
			writer.Write(".\" class=\"btn infoIcon\" style=\"min-width: 105px;margin-left:0px;margin-bottom: 5px;\"><img alt=\"\" src=\"");
			writer.Write(LS.General.PathPrefix());
			writer.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
			writer.Write(LS.Tr.Do("Add attachment", new object[0]));
			WriteUTF8ResourceString(writer, 4864, 317, true);

			if (Directory.Exists(Server.MapPath("~") + "\\helpdesk\\templatefiles\\"))
			{
				DirectoryInfo di = new DirectoryInfo(Server.MapPath("~") + "\\helpdesk\\templatefiles\\");
				// int.Parse throws on a non-numeric id. Attachments are stored as id_name; inline
				// images saved as _id_name don't match this pattern.
				FileInfo[] files = di.GetFiles(int.Parse(Request["id"]) + "_*");
				// This is the id's length plus the underscore. For example, id 12 and file
				// 12_report.pdf give a prefix length of 3 and the display name report.pdf.
				int prefixlength = Request["id"].Length + 1;

				writer.Write("\r\n            <ul id=\"currentfiles\" style=\"display: none;\">\r\n                ");
				foreach (FileInfo file in files)
				{
					string filename = file.Name.Substring(prefixlength, file.Name.Length - prefixlength);
					writer.Write("\r\n                    <li><div class=\"MultiFile-label ExistingFile\" data-name=\"");
					// data-name holds the full stored name with its prefix, while the title and
					// label show the stripped name.
					writer.Write(HttpUtility.HtmlEncode(file.Name));
					writer.Write("\">\r\n                        <a href=\"#\">x</a>\r\n                        <span class=\"MultiFile-title\" title=\"File selected: ");
					writer.Write(HttpUtility.HtmlEncode(filename));
					writer.Write("\">&nbsp;<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
					writer.Write(LS.General.PathPrefix());
					writer.Write("images/");
					writer.Write(LS.General.GetIcon(filename));
					writer.Write("\" alt=\"\"/><b>");
					writer.Write(HttpUtility.HtmlEncode(filename));
					writer.Write("</b></span>\r\n                    </div></li>  \r\n                ");
				}
				writer.Write("\r\n            </ul>\r\n        ");
			}

			writer.Write("\r\n        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\"/>\r\n        <input type=\"hidden\" id=\"filestodelete\" name=\"filestodelete\" value=\"\"/>\r\n    ");
		}

		private HtmlForm __BuildControladdtemplatefrm()
		{
			HtmlForm form = new HtmlForm();
			// The page field is assigned before the form is configured, so the page can reach the
			// form through it.
			addtemplatefrm = form;
			form.ID = "addtemplatefrm";
			form.Method = "post";
			// Multipart encoding lets the browser post file inputs together with the form.
			form.Enctype = "multipart/form-data";
			((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
			form.SetRenderMethodDelegate(new RenderMethod(__Renderaddtemplatefrm));
			return form;
		}

		private void __Renderaddtemplatefrm(HtmlTextWriter writer, Control parameterContainer)
		{
			WriteUTF8ResourceString(writer, 5181, 692, true);
			writer.Write(LS.General.PathPrefix());
			WriteUTF8ResourceString(writer, 5873, 395, true);
			writer.Write(LS.Tr.Do("Files", new object[0]));
			writer.Write(":</label></td>\r\n                    <td>\r\n                        <div style=\"position: relative;\">\r\n                            <a id=\"ButtonBrowseOverlap\" title=\"");
			writer.Write(LS.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", new object[0]));
			writer.Write(".\" class=\"btn infoIcon\" style=\"min-width: 105px;margin-bottom: 5px\"><img alt=\"\" src=\"");
			writer.Write(LS.General.PathPrefix());
			writer.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
			writer.Write(LS.Tr.Do("Add attachment", new object[0]));
			WriteUTF8ResourceString(writer, 6268, 447, true);
		}

		private HtmlForm __BuildControladdfieldtovaluefrm()
		{
			HtmlForm form = new HtmlForm();
			addfieldtovaluefrm = form;
			form.ID = "addfieldtovaluefrm";
			form.Method = "post";
			form.Enctype = "multipart/form-data";
			((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
			form.SetRenderMethodDelegate(new RenderMethod(__Renderaddfieldtovaluefrm));
			return form;
		}

		private void __Renderaddfieldtovaluefrm(HtmlTextWriter writer, Control parameterContainer)
		{
			writer.Write(" \r\n        ");
			// Lists only the custom fields not yet tied to the value with id @p1. It leaves out
			// fields linked through htblcustomfieldvaluelinks and the field the value itself
			// belongs to, and sorts the rest by name.
			DataTable dt_fields = LS.DB.ExecuteDataset("SELECT fieldid, name FROM htblcustomfields WHERE fieldid NOT IN (SELECT fieldid FROM htblcustomfieldvaluelinks WHERE fieldvalueid = @p1) AND fieldid NOT IN (SELECT fieldid FROM htblcustomfieldvalues WHERE fieldvalueid = @p1) ORDER BY name", new IDbDataParameter[] { LS.DB.NewDBParameter("@p1", Request["id"]) });
			writer.Write("\r\n        <ul style=\"width: 100%; margin: 0px; padding: 0px; overflow-y: auto;\">\r\n            ");
			foreach (DataRow field in dt_fields.Rows)
			{
				writer.Write("\r\n                <li data-fid=\"");
				writer.Write(HttpUtility.HtmlEncode(field["fieldid"]));
				writer.Write("\">");
				writer.Write(HttpUtility.HtmlEncode(field["name"]));
				writer.Write("</li> \r\n            ");
			}
			writer.Write("\r\n        </ul>\r\n        <input type=\"hidden\" id=\"selectedfields\" name=\"selectedfields\"/>\r\n    ");
		}
	}
}
