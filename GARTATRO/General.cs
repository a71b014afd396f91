/*
 * Gathers static helpers for the web front end. It formats values for display (file icons, link
 * speeds, memory sizes, dates, versions, action templates) and builds downloads written straight
 * to the current HTTP response: CSV, XML and xlsx reports, license workbooks, configuration dumps,
 * QR-code PDFs and images. It also probes NetBIOS names over UDP, parses CSV and checks paths and
 * schema versions. Most methods read request, session or application state through
 * HttpContext.Current and query through DB, so they work only inside a request. PathPrefix, the
 * web version and the action path are cached in Application state on first use, and the export and
 * QR methods read session keys that another page must fill beforehand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.Models;


namespace GARTATRO
{
	/// <summary>
	/// Every member is static; the only shared state is the two static fields below and the values
	/// cached in Application state.
	/// </summary>
	public class General
	{
		/// <summary>
		/// Public and mutable, with lower-case entries and a leading dot. Because it holds the
		/// two-part ".tar.gz", a check against it has to compare whole suffixes, not just the text
		/// after the last dot.
		/// </summary>
		static public string[] AllowedExtensions = { ".doc", ".docx", ".dotx", ".odt", ".xls", ".xlsx", ".xltx", ".ods", ".ppt", ".pptx", ".potx", ".odp", ".xml", ".log", ".nfo", ".txt", ".pdf", ".jpg", ".jpeg", ".png", ".gif", ".rar", ".zip", ".cab", ".tar", ".tar.gz", ".iso", ".bin", ".msg", ".pst", ".ost", ".abf", ".ini", ".pcc", ".cfg", ".csv", ".vsd", ".vsdx", ".rtf", ".7z", ".csb", ".gz" };

		/// <summary>
		/// The fixed request datagram that NetbiosProbe sends unchanged; readonly protects only the
		/// reference, so no code may write into these bytes.
		/// </summary>
		static readonly byte[] Nbstatqueryudp = new byte[] { 0x80, 0x94, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x20, 0x43, 0x4b,
			0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41,
			0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41,
			0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41, 0x41,
			0x00, 0x00, 0x21, 0x00, 0x01 };

		/// <summary>
		/// Joins path parts with "/": CombinePath("kbfiles", "12_a.png") is "kbfiles/12_a.png". The
		/// result is relative, for appending to a mapped folder or to PathPrefix().
		/// </summary>
		public static string CombinePath(string first, params string[] parts)
		{
			// With zero extra parts the result is first alone. No slashes are trimmed, so a part
			// that already starts or ends with "/" gives a doubled slash.
			return string.Join("/", new[] { first }.Concat(parts));
		}

		public static string FirstIPAddress(string input)
		{
			if (input.Split(',').Count() > 1)
				return input.Split(',')[0].Trim();

			return input;
		}

		public static string GetDellExpressCode(string servicetag)
		{
			string expressCode = "";
			try
			{
				// Converts the tag with BASE32_2_DEC, then formats the number in digit groups of
				// 3-3-3-2. An exception from either step, such as from a null tag, is swallowed
				// and "" is returned.
				expressCode = BASE32_2_DEC(servicetag).ToString("###-###-###-##");
			}
			catch
			{
				expressCode = "";
			}

			return expressCode;
		}

		/// <summary>
		/// Reads the string as base-36 digits, 0-9 then a-z, after lower-casing. Reversing first
		/// means the character at position s has place value 36^s. Example "1a": reversed "a1",
		/// 10*1 + 1*36 = 46.
		/// </summary>
		static long BASE32_2_DEC(string b)
		{
			string alpha = "0123456789abcdefghijklmnopqrstuvwxyz";
			b = REVERSE(b.ToLower());
			long c = 0;
			var s = 0;

			foreach (char v in b)
			{
				c = c + (alpha.IndexOf((char)v) * (long)Math.Pow(36, s));
				s = s + 1;
			}

			return c;
		}

		static string REVERSE(string b)
		{
			char[] charArray = b.ToCharArray();
			Array.Reverse(charArray);
			return new string(charArray);
		}

		static public string GetIcon(string filename)
		{
			// Only the text after the last dot is examined, so "backup.tar.gz" is looked up as
			// "gz", and a name with no dot is looked up whole.
			string[] parts = filename.Split('.');
			string ext = parts[parts.Count() - 1];
			int number;
			// Any extension that parses as an int, e.g. "log.2", gets one fixed icon before the
			// switch is consulted. TryParse sees the untrimmed text.
			if (int.TryParse(ext, out number))
				return "document-hf-insert.png";
			// The match ignores case and surrounding spaces, and any extension not listed gets the
			// plain page icon.
			switch (ext.Trim().ToLower())
			{
				case "pdf":
					return "page_white_acrobat.png";

				case "rar":
				case "zip":
				case "7z":
				case "tar":
				case "gz":
				case "bz2":
				case "pea":
				case "001":
					return "page_white_compressed.png";

				case "xls":
				case "xlsx":
				case "xlsm":
				case "xlsb":
				case "xlt":
				case "xltm":
				case "xltx":
					return "page_white_excel.png";

				case "csv":
					return "csv.png";

				case "png":
				case "jpg":
				case "jpeg":
				case "bmp":
				case "gif":
				case "ico":
					return "picture.png";

				case "doc":
				case "docx":
				case "docm":
				case "dot":
				case "dotx":
				case "dotm":
				case "wps":
					return "page_white_word.png";
				case "9":
					return "page_white_office.png";
				case "txt":
					return "mime_txt.png";
				case "ppt":
				case "pptx":
				case "pptm":
				case "pot":
				case "potx":
				case "potm":
					return "document-powerpoint.png";
				case "xml":
					return "XML.png";
				case "fla":
				case "as":
				case "mx":
					return "document-flash.png";

				case "flv":
				case "swf":
					return "document-flash-movie.png";

				case "psd":
				case "pdd":
					return "document-photoshop.png";

				case "dll":
				case "bat":
				case "cmd":
				case "nt":
					return "dll.png";

				case "wmv":
				case "divx":
					return "document-music.png";

				case "mov":
					return "mime_mov.png";

				case "avi":
					return "mime_avi.png";

				case "mp3":
				case "wav":
					return "document-music.png";

				case "css":
					return "mime_css.png";

				case "mp4":
					return "1-16x16.png";

				case "html":
				case "htm":
				case "shtml":
				case "shtm":
				case "xhtml":
				case "aspx":
					return "page_world.png";

				case "js":
				case "jsp":
				case "asp":
					return "script_code_red.png";

				case "c":
				case "h":
				case "hpp":
				case "hxx":
				case "cpp":
				case "cxx":
				case "cc":
				case "cs":
				case "java":
				case "vb":
				case "vbs":
					return "page_white_code.png";

				case "tex":
				case "log":
				case "rtf":
					return "document-text.png";

				case "php":
					return "mime_php.png";

				case "config":
				case "ini":
					return "page_white_world2.png";

				case "rb":
				case "rbx":
					return "page_white_ruby.png";

				case "nfo":
					return "nfo.png";

				case "iso":
					return "disc-blue.png";

				case "exe":
					return "executable.png";

				case "msi":
					return "msi.png";

				case "sql":
					return "sql_file.png";

				case "ttf":
					return "document_font.png";

				case "sdf":
					return "compact.png";


				case "reg":
					return "registry.png";
				case "ics":
					return "calendar-select.png";
				default:
					return "page_white.png";
			}
		}

		static public bool IsWorkgroupName(string domain)
		{
			// A null name is not a workgroup. The comparison ignores case, so "WORKGROUP" and
			// "MsHome" both match.
			if (domain == null) { return false; }

			if (domain.ToLowerInvariant() == "workgroup" || domain.ToLowerInvariant() == "mshome")
			{
				return true;
			}

			return false;
		}

		public static void ExportLicense()
		{
			// Builds an .xlsx from one of three stored procedures chosen by the request's type
			// parameter, streams it as an attachment and ends the response.
			string typetext = "";
			string filename = "";
			DataTable tabel = new DataTable();
			DataTable missing = new DataTable();
			// Any other type value throws before anything is written to the response.
			switch (HttpContext.Current.Request["type"])
			{
				case "software":
					tabel = DB.ExecuteObject("web50softwarelicenses");
					typetext = "Software license compliance";
					filename = "softwarelicenses";
					// Id columns are removed before export. Columns.Remove throws if the procedure
					// does not return the named column.
					tabel.Columns.Remove("LicenseidID");
					break;

				case "oslicenses":
					tabel = DB.ExecuteObject("web50OSlicenses");
					typetext = "OS license compliance";
					filename = "oslicenses";
					tabel.Columns.Remove("OSLicenseidID");
					break;

				case "sql":
					tabel = DB.ExecuteObject("web50SQLlicenses");
					missing = DB.ExecuteObject("web50SQLlicensesMissing");
					typetext = "SQL Server license compliance";
					filename = "sqlserverlicenses";
					tabel.Columns.Remove("LicenseID");
					tabel.Columns.Remove("SubName");
					missing.Columns.Remove("AssetID");
					break;

				default:
					throw new Exception("export type not found.");
			}

			// The spreadsheet library is given its license before the first ExcelFile is created.
			GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("GEMBOX-LICENSE-KEY");

			// Clearing discards markup already buffered for the page, so the download holds only
			// the workbook bytes.
			HttpContext.Current.Response.Clear();
			HttpContext.Current.Response.ContentType = "application/ms-excel";
			HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment; filename=\"" + filename + ".xlsx\"");

			GemBox.Spreadsheet.ExcelFile workbook = new GemBox.Spreadsheet.ExcelFile();

			if (HttpContext.Current.Request["type"] != "sql")
			{
				workbook.Worksheets.Add(typetext);
				workbook.Worksheets[0].InsertDataTable(tabel, new GemBox.Spreadsheet.InsertDataTableOptions(0, 0) { ColumnHeaders = true });

				// Autofits every used column of the single sheet and gives the header row a medium
				// bottom border.
				for (int i = 0; i <= workbook.Worksheets[0].CalculateMaxUsedColumns() - 1; i++)
				{
					workbook.Worksheets[0].Columns[i].AutoFit();
					workbook.Worksheets[0].Rows[0].Cells[i].Style.Borders.SetBorders(GemBox.Spreadsheet.MultipleBorders.Bottom, Color.Black, GemBox.Spreadsheet.LineStyle.Medium);
				}
			}
			else
			{
				// count is the number of type ids that produced no rows so far, so x - count is
				// the index of the sheet just added. Example: if type 2 is empty, x=0 fills sheet
				// 0, x=1 adds nothing and sets count to 1, and x=2 fills sheet 1.
				var count = 0;
				// Only TypeID values 1 to 5 are exported; rows with any other TypeID appear on no
				// type sheet.
				for (var x = 0; x < 5; x++)
				{
					var t = tabel.Copy();
					// Runs backwards so that a Delete which drops a row at once cannot make the
					// loop skip the next one. AcceptChanges after the loop purges rows that were
					// only marked deleted.
					for (var jj = t.Rows.Count - 1; jj >= 0; jj += -1)
					{
						var dr = t.Rows[jj];
						double q = 0;
						double s = 0;
						// A missing or non-numeric price parses to 0, and the matching
						// missing-count column of that row is then set to 0.
						double.TryParse(dr["PricePerTerm"].ToString(), out q);
						double.TryParse(dr["PricePerServer"].ToString(), out s);
						if (q <= 0)
							t.Rows[jj]["Missing"] = 0;
						if (s <= 0)
							t.Rows[jj]["ServersMissing"] = 0;
						// TypeID is compared as text, so it must render exactly as "1" to "5".
						if (dr["TypeID"].ToString() != (x + 1).ToString(CultureInfo.InvariantCulture))
							t.Rows[jj].Delete();
					}
					t.AcceptChanges();
					// TypeID is needed only for the filtering above, so it is dropped before the
					// sheet is written.
					t.Columns.Remove("TypeID");
					if (t.Rows.Count > 0)
					{
						// The sheet takes its name from the Type column of the first remaining
						// row.
						workbook.Worksheets.Add(t.Rows[0]["Type"].ToString());
						workbook.Worksheets[x - count].InsertDataTable(t, new GemBox.Spreadsheet.InsertDataTableOptions(0, 0) { ColumnHeaders = true });

						for (int i = 0; i <= workbook.Worksheets[x - count].CalculateMaxUsedColumns() - 1; i++)
						{
							workbook.Worksheets[x - count].Columns[i].AutoFit();
							workbook.Worksheets[x - count].Rows[0].Cells[i].Style.Borders.SetBorders(GemBox.Spreadsheet.MultipleBorders.Bottom, Color.Black, GemBox.Spreadsheet.LineStyle.Medium);
						}
					}
					else
						count += 1;
				}

				// The missing-licenses sheet comes last. With count empty types its index is 5 -
				// count, e.g. 4 when one type had no rows.
				workbook.Worksheets.Add("Missing licenses");
				workbook.Worksheets[5 - count].InsertDataTable(missing, new GemBox.Spreadsheet.InsertDataTableOptions(0, 0) { ColumnHeaders = true });

				for (int i = 0; i <= workbook.Worksheets[5 - count].CalculateMaxUsedColumns() - 1; i++)
				{
					workbook.Worksheets[5 - count].Columns[i].AutoFit();
					workbook.Worksheets[5 - count].Rows[0].Cells[i].Style.Borders.SetBorders(GemBox.Spreadsheet.MultipleBorders.Bottom, Color.Black, GemBox.Spreadsheet.LineStyle.Medium);
				}
			}

			using (MemoryStream stream = new MemoryStream())
			{
				// The workbook is saved to memory and rewound so it can be copied to the response
				// in one pass.
				workbook.Save(stream, new GemBox.Spreadsheet.XlsxSaveOptions());
				stream.Position = 0;
				stream.CopyTo(HttpContext.Current.Response.OutputStream);
			}

			workbook = null;

			// Response.End aborts the rest of the request by throwing ThreadAbortException, so
			// control does not return normally to the caller.
			HttpContext.Current.Response.End();
		}

		static public string FixMessage(string message)
		{
			// Double line breaks are replaced first. A CRLF pair becomes "<br>" with the "\r" left
			// in front of it: "a\r\nb" gives "a\r<br>b", while "a\r\n\r\nb" gives "a<br><br>b".
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(message);
			sb.Replace("\r\n\r\n", "<br><br>");
			sb.Replace("\n", "<br>");
			return sb.ToString();
		}

		static public void Export()
		{
			// Makes a downloadable report for the det parameter. It picks a title, loads a
			// DataTable from one of several sources, removes grid-only columns, filters and sorts
			// the rows in memory unless det is the asset list, then writes XML, CSV or xlsx
			// according to the export parameter.
			var context = HttpContext.Current;
			var det = context.Request["det"];
			var errormessage = "";
			var title = "UNNAMED REPORT";
			StringBuilder sb = new StringBuilder();
			// The user's date format drives both the SQL-side date matching and the CSV date
			// output, so User.Current() must not be null here.
			string dateFormat = User.Current().DateFormat;
			string orderby = "";
			// Title precedence: an explicit title parameter, then fixed titles for "all" and
			// "changes", then a lookup by det. A failed lookup keeps "UNNAMED REPORT" and records
			// the error text.
			if (context.Request["title"] != null)
				title = context.Request["title"];
			else if (context.Request["det"] == "all")
				title = "All reports";
			else if (context.Request["det"] == "changes")
				title = Regex.Replace("Recent " + (context.Request["page"] ?? "Software") + " Changes", "[^a-zA-Z0-9-_ ]", "");
			else
			{
				try
				{
					title = DB.ExecuteObject("web50GetReportTitle", true, DB.NewDBParameter("@p1", context.Request["det"])).Rows[0]["reporttitle"].ToString();
				}
				catch (Exception ex)
				{
					errormessage = ex.Message;
				}
			}


			// Query-string keys starting with '@' become parameters for the history and report
			// queries. The try skips null or empty keys, for which Substring throws.
			var detparams = new List<System.Data.IDbDataParameter>();
			foreach (string item in context.Request.QueryString.Keys)
			{
				try
				{
					if (item.Substring(0, 1) == "@")
					{
						detparams.Add(DB.NewDBParameter(item, context.Request.QueryString[item]));
					}
				}
				catch
				{ }
			}

			System.Data.DataTable tabel = null;
			if (context.Request["det"] == "all")
			{
				// The "all" export is a fixed query over the report catalogue and ignores the '@'
				// parameters.
				tabel = DB.ExecuteDataset("SELECT Reporttitle,Total, created,CreatedBy, LastChanged, ChangedBy FROM tsysreports");
			}
			else if (context.Request["det"] == "changes")
			{
				// The procedure name is built from the page parameter and defaults to the Software
				// history.
				tabel = DB.ExecuteObject("web50hist" + (context.Request["page"] ?? "Software"), out errormessage, true, detparams.ToArray());
			}
			else if (context.Request["det"] == "allassets")
			{
				// Maps the user's date format to the CONVERT style used in the date filters below;
				// any format other than the two listed falls back to 103.
				string ndtf = "";
				switch (User.Current().DateFormat)
				{
					case "MM'/'dd'/'yyyy":
						ndtf = "101";
						break;

					case "yyyy'-'MM'-'dd":
						ndtf = "120";
						break;

					default:
						ndtf = "103";
						break;
				}

				orderby = context.Request["orderby"];
				string direction = context.Request["order"];


				// Paging is 1-based: page 3 with top 50 gives start 100. Both parameters must be
				// integers, or int.Parse throws.
				int top = int.Parse(context.Request["top"]);
				int start = (int.Parse(context.Request["page"]) * top) - top;

				var sString = new List<string>();
				// Filters s1 to s30 become contains-patterns. LIKE wildcards are bracketed so they
				// match literally, e.g. "50%" becomes "%50[%]%". Each of these parameters must be
				// present, or Replace throws on null.
				for (var count = 1; count < 31; count++)
				{
					sString.Add(String.Concat('%', context.Request["s" + count].Replace("%", "[%]").Replace("_", "[_]"), '%'));
				}
				// Holds a use count for each standard column name in lower case, so a custom field
				// whose display name collides with one of them gets a numeric suffix instead of a
				// duplicate alias.
				var dic = new System.Collections.Generic.Dictionary<string, int>();
				dic.Add("ipnumeric", 0);
				dic.Add("name", 0);
				dic.Add("type", 0);
				dic.Add("domain", 0);
				dic.Add("os", 0);
				dic.Add("model", 0);
				dic.Add("manufacturer", 0);
				dic.Add("ip address", 0);
				dic.Add("ip location", 0);
				dic.Add("mac address", 0);
				dic.Add("ou", 0);
				dic.Add("state", 0);
				dic.Add("firstseen", 0);
				dic.Add("lastseen", 0);
				dic.Add("lasttried", 0);
				dic.Add("description", 0);
				dic.Add("purchase date", 0);
				dic.Add("warranty date", 0);
				dic.Add("fqdn", 0);
				dic.Add("dns name", 0);
				dic.Add("last patched", 0);
				dic.Add("last full backup", 0);
				dic.Add("last full image", 0);
				dic.Add("location", 0);
				dic.Add("building", 0);
				dic.Add("department", 0);
				dic.Add("branchoffice", 0);
				dic.Add("barcode", 0);
				dic.Add("contact", 0);
				dic.Add("serialnumber", 0);
				dic.Add("preventcleanup", 0);
				dic.Add("scanserver", 0);


				// Rows are ordered by Customname, and row index count is paired with column
				// Custom(count+1); the pairing depends on this ORDER BY.
				var customnames = DB.ExecuteDataset("SELECT Customname, Type, Displayname FROM tsysCustomNames ORDER BY Customname ASC");
				string[] cString = new string[20];
				string cSelect = "";
				string cWhere = "";
				// An exception anywhere in the loop ends it silently through the empty catch,
				// keeping whatever select and filter text was built up to that point.
				try
				{
					for (var count = 0; count < 20; count++)
					{

						cSelect += "tblAssetCustom.Custom" + (count + 1);
						if (customnames.Rows[count]["Displayname"].ToString() != "")
						{
							string newfieldname = (string)customnames.Rows[count]["Displayname"];
							// Example: the first custom field shown as "Location" becomes
							// "Location1" and a second one "Location2". A new name is recorded
							// with 0, so a later field with the same name becomes name1.
							if (dic.ContainsKey(newfieldname.ToLowerInvariant()))
							{
								var ddd = newfieldname;
								dic[newfieldname.ToLowerInvariant()] = dic[newfieldname.ToLowerInvariant()] + 1;
								newfieldname = ddd + dic[newfieldname.ToLowerInvariant()];
							}
							else
								dic[newfieldname.ToLowerInvariant()] = 0;
							// Display names are bracketed so that names containing spaces work as
							// column aliases.
							cSelect += " AS [" + newfieldname + "]";
						}
						if (count < 19)
							cSelect += ", ";

						// Custom field k is filtered by parameter @s(30+k), so Custom1 uses @s31
						// and Custom20 uses @s50.
						cWhere += " AND COALESCE(Custom" + (count + 1) + ",'') LIKE @s" + (31 + count);

						// Custom fields of Type "2" take their pattern from AssetFilter. An empty
						// filter becomes "%%", which matches every value once COALESCE has turned
						// NULL into ''.
						if (customnames.Rows[count]["Type"].ToString() == "2") {
							cString[count] = context.Request["s" + (31 + count)] == "" ? "%%" : GARTATRO.WS.AssetActions.AssetFilter(context.Request["s" + (31 + count)], context);

						} else {
							cString[count] = String.Concat('%', context.Request["s" + (31 + count)].Replace("%", "[%]").Replace("_", "[_]"), '%');
						}
					}
				}
				catch { }

				// An s51 value of "-1" means no PreventCleanup filter. The clause and its @s51
				// parameter are added only together, because the query must not name a parameter
				// that was never supplied.
				if (context.Request["s51"] != "-1")
				{
					cWhere += " AND tblAssetCustom.PreventCleanup = @s51";
				}

				// The OS column shows 'Not scanned' for asset types -1, 11 and 13 when their OS
				// data is empty. The same CASE is repeated in the WHERE so that @s4 matches the
				// text shown, and IPNumeric is selected only for ordering and is removed after the
				// query.
				string sql = "SELECT DISTINCT tblAssets.IPNumeric, tblAssets.AssetName AS Name, tsysAssetTypes.AssetTypename AS Type, tblAssets.Domain, CASE WHEN (tblAssets.Assettype = - 1 AND tblAssets.OScode IS NULL) OR (tblAssets.Assettype = 11 AND (tblLinuxSystem.OSRelease IS NULL OR tblLinuxSystem.OSRelease = '')) OR (tblAssets.Assettype = 13 AND (tblMacOSInfo.SystemVersion IS NULL OR tblMacOSInfo.SystemVersion = '')) THEN 'Not scanned' ELSE (CASE WHEN tblAssets.Assettype = 11 THEN tblLinuxSystem.OSRelease ELSE (CASE WHEN tblAssets.Assettype = 13 THEN tblMacOSInfo.SystemVersion ELSE OSName END) END) END AS OS, tblAssetCustom.Model, tblAssetCustom.Manufacturer, tblAssets.IPAddress AS [IP Address], tsysIPLocations.IPLocation AS [IP Location], tblAssets.Mac AS [MAC Address], tblADComputers.OU, tblState.Statename AS [State], tblAssets.Firstseen, tblAssets.Lastseen, tblAssets.Lasttried AS [LastTried], tblAssets.Description, tblAssetCustom.PurchaseDate AS [Purchase Date], tblAssetCustom.WarrantyDate AS [Warranty Date], tblAssets.FQDN, tblAssetCustom.DNSName AS [DNS Name],  "
		+ "tblAssetCustom.LastPatched AS [Last Patched], tblAssetCustom.LastFullBackup AS [Last Full Backup], tblAssetCustom.LastFullimage AS [Last Full Image]," +
				" tblAssetCustom.Location, tblAssetCustom.Building, tblAssetCustom.Department, tblAssetCustom.Branchoffice, tblAssetCustom.Barcode, tblAssetCustom.Contact, tblAssetCustom.Serialnumber, " + cSelect + ", tblAssetCustom.PreventCleanup, tblAssets.Scanserver " +
				" FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN tsysOS ON tblAssets.OScode = tsysOS.OScode " +
				" INNER JOIN tsysIPLocations ON tblAssets.LocationID = tsysIPLocations.LocationID INNER JOIN " +
				" tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID INNER JOIN " +
				" tblState ON tblAssetCustom.State = tblState.State LEFT OUTER JOIN " +
				 "tblADComputers ON tblADComputers.AssetID = tblAssets.AssetID " +
				 "LEFT OUTER JOIN " +
				 "tblLinuxSystem ON tblLinuxSystem.AssetID = tblAssets.AssetID " +
				 "LEFT OUTER JOIN " +
				 "tblMacOSInfo ON tblMacOSInfo.AssetID = tblAssets.AssetID " +
				" WHERE COALESCE(AssetName,'') LIKE @s1 " +
				" AND COALESCE(AssetTypename,'') LIKE @s2 " +
				" AND COALESCE(Domain,'') LIKE @s3 " +
				" AND COALESCE(CASE WHEN (tblAssets.Assettype = - 1 AND tblAssets.OScode IS NULL) OR (tblAssets.Assettype = 11 AND (tblLinuxSystem.OSRelease IS NULL OR tblLinuxSystem.OSRelease = '')) OR (tblAssets.Assettype = 13 AND (tblMacOSInfo.SystemVersion IS NULL OR tblMacOSInfo.SystemVersion = '')) THEN 'Not scanned' ELSE (CASE WHEN tblAssets.Assettype = 11 THEN tblLinuxSystem.OSRelease ELSE (CASE WHEN tblAssets.Assettype = 13 THEN tblMacOSInfo.SystemVersion ELSE OSName END) END) END,'') LIKE @s4" +
				" AND COALESCE(Model,'') LIKE @s5 " +
				" AND COALESCE(tblAssetCustom.Manufacturer,'') LIKE @s6 " +
				" AND COALESCE(IPAddress,'') LIKE @s7  AND COALESCE(IPLocation,'') LIKE @s8 " +
				" AND COALESCE(Mac,'') LIKE @s9 " +
				" AND COALESCE(OU,'') LIKE @s10 " +
				" AND COALESCE(Statename,'') LIKE @s11 " +
				" AND COALESCE(CONVERT(nvarchar(24),Firstseen," + ndtf + ") + ' ' + CONVERT(nvarchar(24),Firstseen,108),'') LIKE @s12 " +
				" AND COALESCE(CONVERT(nvarchar(24),Lastseen," + ndtf + ") + ' ' + CONVERT(nvarchar(24),Lastseen,108),'') LIKE @s13 " +
				" AND COALESCE(CONVERT(nvarchar(24),Lasttried," + ndtf + ") + ' ' + CONVERT(nvarchar(24),Lasttried,108),'') LIKE @s14 " +
				" AND COALESCE(tblAssets.Description,'') LIKE @s15 " +
				" AND COALESCE(CONVERT(nvarchar(24),PurchaseDate," + ndtf + ") + ' ' + CONVERT(nvarchar(24),PurchaseDate,108),'') LIKE @s16 " +
				" AND COALESCE(CONVERT(nvarchar(24),WarrantyDate," + ndtf + ") + ' ' + CONVERT(nvarchar(24),WarrantyDate,108),'') LIKE @s17 " +
				" AND COALESCE(FQDN,'') LIKE @s18 " +
				" AND COALESCE(DNSName,'') LIKE @s19 " +
				" AND COALESCE(CONVERT(nvarchar(24),LastPatched," + ndtf + ") + ' ' + CONVERT(nvarchar(24),LastPatched,108),'') LIKE @s20 " +
				" AND COALESCE(CONVERT(nvarchar(24),LastFullBackup," + ndtf + ") + ' ' + CONVERT(nvarchar(24),LastFullBackup,108),'') LIKE @s21 " +
				" AND COALESCE(CONVERT(nvarchar(24),LastFullimage," + ndtf + ") + ' ' + CONVERT(nvarchar(24),LastFullimage,108),'') LIKE @s22 " +
				" AND COALESCE(tblAssetCustom.Location,'') LIKE @s23 " +
				" AND COALESCE(Building,'') LIKE @s24 " +
				" AND COALESCE(Department,'') LIKE @s25 " +
				" AND COALESCE(Branchoffice,'') LIKE @s26 " +
				" AND COALESCE(Barcode,'') LIKE @s27 " +
				" AND COALESCE(Contact ,'') LIKE @s28 " +
				" AND COALESCE(Serialnumber,'') LIKE @s29 " +
				" AND COALESCE(OrderNumber,'') LIKE @s30 " +
				" AND COALESCE(Scanserver,'') LIKE @s52 " +
				cWhere;

				// @s1 to @s30 pair with sString by index. @s30 filters OrderNumber, which is not
				// among the selected columns.
				var sqlparam = new List<System.Data.IDbDataParameter>();
				for (var count = 0; count < 30; count++)
				{
					sqlparam.Add(DB.NewDBParameter("@s" + (count + 1), sString[count]));
				}



				for (var count = 0; count < 20; count++)
				{
					sqlparam.Add(DB.NewDBParameter("@s" + (31 + count), cString[count]));
				}

				// s52 filters Scanserver and must be present in the request.
				sqlparam.Add(DB.NewDBParameter("@s52", '%' + context.Request["s52"].Replace("%", "[%]").Replace("_", "[_]") + '%'));
				if (context.Request["s51"] != "-1")
				{
					sqlparam.Add(DB.NewDBParameter("@s51", context.Request["s51"]));
				}

				// A session map of asset ids limits the export to those assets. Only the keys are
				// used, and each key becomes its own @t parameter joined by OR: keys "5" and "9"
				// add " AND (tblAssets.AssetID = @t0 OR tblAssets.AssetID = @t1)".
				if (context.Session["assetsexport"] != null)
				{
					JavaScriptSerializer serializer = new JavaScriptSerializer();
					Dictionary<string, string> ndetails = serializer.Deserialize<System.Collections.Generic.Dictionary<string, string>>(HttpContext.Current.Session["assetsexport"].ToString());


					string addcount = "";

					var count = 0;
					foreach (var item in ndetails)
					{
						if (item.Key == "") { continue; }
						try
						{
							if (addcount != "") { addcount += " OR "; }
							addcount += "tblAssets.AssetID = @t" + count;
							sqlparam.Add(DB.NewDBParameter("@t" + count, item.Key));
							count += 1;
						}
						catch { }
					}
					if (addcount != "")
					{
						sql += " AND (" + addcount + ")";
					}
				}

				// orderby codes 1 to 30 name standard columns and 51 and 52 the cleanup and
				// scan-server columns. Any other value is read as a custom field number offset by
				// 30, so "35" sorts by Custom5, and a non-numeric value throws in int.Parse.
				sql += " ORDER BY ";
				switch (orderby)
				{
					case "1":
						sql += "AssetName";
						break;

					case "2":
						sql += "AssetTypename";
						break;

					case "3":
						sql += "Domain";
						break;

					case "4":
						sql += "OS";
						break;

					case "5":
						sql += "Model";
						break;

					case "6":
						sql += "Manufacturer";
						break;

					case "7":
						sql += "IPNumeric";
						break;

					case "8":
						sql += "IPLocation";
						break;

					case "9":
						sql += "Mac";
						break;

					case "10":
						sql += "OU";
						break;

					case "11":
						sql += "Statename";
						break;

					case "12":
						sql += "Firstseen";
						break;

					case "13":
						sql += "Lastseen";
						break;

					case "14":
						sql += "Lasttried";
						break;

					case "15":
						sql += "Description";
						break;

					case "16":
						sql += "PurchaseDate";
						break;

					case "17":
						sql += "WarrantyDate";
						break;

					case "18":
						sql += "FQDN";
						break;

					case "19":
						sql += "DNSName";
						break;

					case "20":
						sql += "LastPatched";
						break;

					case "21":
						sql += "LastFullBackup";
						break;

					case "22":
						sql += "LastFullimage";
						break;

					case "23":
						sql += "Location";
						break;

					case "24":
						sql += "Building";
						break;

					case "25":
						sql += "Department";
						break;

					case "26":
						sql += "Branchoffice";
						break;

					case "27":
						sql += "Barcode";
						break;

					case "28":
						sql += "Contact";
						break;

					case "29":
						sql += "Serialnumber";
						break;

					case "30":
						sql += "OrderNumber";
						break;

					case "51":
						sql += "tblAssetCustom.PreventCleanup";
						break;

					case "52":
						sql += "tblAssets.Scanserver";
						break;

					default:
						sql += "Custom" + (int.Parse(orderby) - 30);
						break;
				}
				// Any direction other than "desc" sorts ascending.
				switch (direction)
				{
					case "asc":
						sql += " ASC";
						break;

					case "desc":
						sql += " DESC";
						break;

					default:
						sql += " ASC";
						break;
				}

				// The asset name breaks ties unless it is already the primary sort.
				if (orderby != "1")
					sql += ", tblAssets.AssetName ASC";
				// Without a session selection, only one page (start, top) is fetched. With a
				// selection, all matching rows are fetched.
				if (context.Session["assetsexport"] == null)
					tabel = DB.ExecuteDataset(sql, start, top, true, sqlparam.ToArray());
				else
					tabel = DB.ExecuteDataset(sql, true, sqlparam.ToArray());
				tabel.Columns.Remove("IPNumeric");

				// The selection is cleared after use, so the next asset export is not limited by
				// it.
				context.Session["assetsexport"] = null;
			}
			else if (HttpContext.Current.Request["det"].ToLower() == "dynamicgroup")
			{
				// Dynamic groups take their rows from Querybuilder, using the group id passed as
				// @assetgroupID.
				tabel = DynamicGroup.Querybuilder(HttpContext.Current.Request["@assetgroupID"]);
			}
			else if (IsReport(HttpContext.Current.Request["det"]))
			{
				// Names beginning web30rep, web40rep or web50rep run as reports with the '@'
				// parameters.
				tabel = DB.ExecuteReport(det, out errormessage, true, detparams.ToArray());
			}
			else
			{
				// Any other det is run by name as a stored object with no parameters.
				tabel = DB.ExecuteObject(HttpContext.Current.Request["det"], out errormessage, true, new System.Data.IDbDataParameter[]{
				});
			}

			// Helper columns used by the web grid are removed when present.
			// DataColumnCollection.Contains ignores case.
			if (tabel.Columns.Contains("AssetID"))
			{
				tabel.Columns.Remove("AssetID");
			}
			if (tabel.Columns.Contains("icon"))
			{
				tabel.Columns.Remove("icon");
			}
			if (tabel.Columns.Contains("foregroundcolor"))
			{
				tabel.Columns.Remove("foregroundcolor");
			}
			if (tabel.Columns.Contains("thestate"))
			{
				tabel.Columns.Remove("thestate");
			}

			// ComputerUnique is renamed to Assetunique, so the next step handles both names the
			// same way.
			if (tabel.DefaultView.Table.Columns["ComputerUnique"] != null)
			{
				try
				{
					tabel.DefaultView.Table.Columns["ComputerUnique"].ColumnName = "Assetunique";
				}
				catch { }

			}
			// Values containing a backslash are reduced by GetAssetID to the part after it, passed
			// through MakeTextok, and the column is then exposed as Assetname.
			if (tabel.Columns.Contains("Assetunique"))
			{
				foreach (DataRow r in tabel.Rows)
				{
					r["Assetunique"] = GetAssetID(r["Assetunique"].ToString());
				}
				tabel.Columns["Assetunique"].ColumnName = "Assetname";
			}

			//filter and sort the report
			if (HttpContext.Current.Request["det"] != "allassets")
			{
				// Filters come from query keys of the form "[column name]" in lower case. Each
				// becomes a LIKE clause on the column's string form for DataTable.Select, and the
				// clauses are joined with AND.
				var fil = "";
				orderby = "";
				var ls = new List<string>();
				foreach (DataColumn column in tabel.Columns)
				{
					// orderby holds a column name in lower case; the column's real name is kept
					// for Select's sort expression.
					if (HttpContext.Current.Request.QueryString["orderby"] == column.ColumnName.ToLower())
						orderby = column.ColumnName;
					var q = HttpContext.Current.Request.QueryString["[" + column.ColumnName.ToLower() + "]"];
					if (q != null)
					{
						// Single quotes are doubled because the value is placed inside a quoted
						// literal of the Select filter.
						q = q.Replace("'", "''");
						// Date filters arrive in the user's format. Their parts are reordered into
						// month/day/year order with leading zeros dropped before they are matched
						// against the column text.
						if (column.DataType == Type.GetType("System.DateTime"))
						{
							string[] dparts = q.Split('/');
							if (User.Current().DateFormat == "yyyy'-'MM'-'dd")
								dparts = q.Split('-');

							// Only one leading zero is removed, e.g. "05" becomes "5".
							if (dparts[0].StartsWith("0"))
								dparts[0] = dparts[0].Remove(0, 1);

							if (dparts.Length > 1)
							{
								if (dparts[1].StartsWith("0"))
									dparts[1] = dparts[1].Remove(0, 1);

								switch (User.Current().DateFormat)
								{
									case "dd'/'MM'/'yyyy":
										if (dparts.Length == 3)
										{
											// For dd/MM/yyyy, "05/03/2021" becomes "3/5/2021", a
											// partial "05/03" becomes "3/5", and "05/" becomes
											// "/5".
											q = dparts[1] + "/" + dparts[0] + "/" + dparts[2];
										}
										else
											q = dparts[1].Length == 0 ? "/" + dparts[0] : dparts[1] + "/" + dparts[0];
										break;

									// For yyyy-MM-dd, "2021-03-15" becomes "3/15/2021". A day that
									// is one digit after its zero is dropped, as in "2021-03-05",
									// instead adds a month-prefix clause and a year clause and
									// skips the common clause; "2021-" matches the year alone.
									case "yyyy'-'MM'-'dd":
										if (dparts.Length == 3)
										{
											if (dparts[2].StartsWith("0"))
												dparts[2] = dparts[2].Remove(0, 1);
											if (dparts[1].StartsWith("0"))
												dparts[1] = dparts[1].Remove(0, 1);

											if (dparts[2].Length == 0)
											{
												q = dparts[0];
											}
											else
											{
												if (dparts[2].Length == 2)
												{
													q = dparts[1] + '/' + dparts[2] + '/' + dparts[0];
												}
												else
												{
													ls.Add("Convert([" + column.ColumnName + "], System.String) LIKE '" + dparts[1] + "/%' AND Convert([" + column.ColumnName + "], System.String) LIKE '%/" + dparts[0] + "%'");
													continue;
												}
											}
										}
										else if (dparts.Length == 2)
										{
											if (dparts[1].StartsWith("0"))
												dparts[1] = dparts[1].Remove(0, 1);
											if (dparts[1].Length == 0)
											{
												q = dparts[0];
											}
											else
											{
												ls.Add("Convert([" + column.ColumnName + "], System.String) LIKE '" + dparts[1] + "%' AND Convert([" + column.ColumnName + "], System.String) LIKE '%/" + dparts[0] + "%'");
												continue;
											}
										}
										else
										{
											q = dparts[0];
										}
										break;

									// Other formats keep their order: "03/05/2021" becomes
									// "3/5/2021". Only the first two parts lose a leading zero,
									// and a single part is handled by the else branch below.
									default:
										if (dparts.Length == 2)
										{
											if (dparts[1].StartsWith("0"))
												dparts[1] = dparts[1].Remove(0, 1);

											q = dparts[0] + "/" + dparts[1];
										}
										else
											q = dparts[0] + "/" + dparts[1] + "/" + dparts[2];
										break;
								}
							}
							else
								q = dparts[0];
							// Whatever q ends up as is matched anywhere in the column's text.
							ls.Add("Convert([" + column.ColumnName + "], System.String) LIKE '%" + q + "%'");
						}
						else
						{
							ls.Add("Convert([" + column.ColumnName + "], System.String) LIKE '%" + q + "%'");
						}
					}
				}

				fil = string.Join(" AND ", ls.ToArray());
				// Columns holding IP data are sorted by the table's ipnumeric column with
				// naturalSort, not by their text, so a table sorted this way must contain
				// ipnumeric or the indexer throws.
				var isip = orderby.ToUpper() == "IP" || orderby.ToLower() == "ip address" || orderby.ToLower() == "ipaddress" || orderby.ToLower() == "ipstart" || orderby.ToLower() == "ipend" || orderby.ToLower() == "ipv4" || orderby.ToLower() == "subnetmask" || orderby.ToLower() == "broadcast" || orderby.ToLower() == "defaultipgateway" || orderby.ToLower() == "dhcpserver" || orderby.ToLower() == "ifipaddress" || orderby.ToLower() == "ifmask" || orderby.ToLower() == "subnet";
				// Asset names are sorted with stringSort instead of Select's built-in ordering.
				var isname = orderby.ToLower() == "assetname";
				DataRow[] resultArray;
				if (orderby != "" && HttpContext.Current.Request.QueryString["order"] == "desc")
				{
					if (isip)
						resultArray = tabel.Select(fil).OrderByDescending(_ => _["ipnumeric"], new naturalSort()).ToArray();
					else if (isname)
						resultArray = tabel.Select(fil).OrderByDescending(_ => _["assetname"].ToString(), new stringSort()).ToArray();
					else
						resultArray = tabel.Select(fil, orderby + " desc");
				}
				else if (orderby != "" && HttpContext.Current.Request.QueryString["order"] == "asc")
				{
					// Ascending IP order is the descending natural order reversed.
					if (isip)
						resultArray = tabel.Select(fil).OrderByDescending(_ => _["ipnumeric"], new naturalSort()).Reverse().ToArray();
					else if (isname)
						resultArray = tabel.Select(fil).OrderBy(_ => _["assetname"].ToString(), new stringSort()).ToArray();
					else
						resultArray = tabel.Select(fil, orderby + " asc");
				}
				else
				{
					resultArray = tabel.Select(fil);
				}
				// CopyToDataTable throws on an empty sequence, so an empty result becomes an empty
				// clone that keeps the columns.
				if (resultArray.Count() != 0)
				{
					tabel = resultArray.CopyToDataTable<DataRow>();
				}
				else
				{
					tabel = tabel.Clone();
				}

			}
			// Byte-array columns are collected first and removed after the loop, because a
			// collection cannot be changed while it is being enumerated.
			var columnsToRemove = new List<String>();
			//just to be sure!
			foreach (DataColumn column in tabel.Columns)
			{
				if (column.DataType == typeof(System.Byte[]))
				{
					if (!columnsToRemove.Contains(column.ColumnName))
						columnsToRemove.Add(column.ColumnName);
				}
			}
			foreach (var cName in columnsToRemove)
			{
				tabel.Columns.Remove(cName);
			}
			var bom = new byte[] { 239, 187, 191 }; // UTF8 in Bytes
			// type "2" adds a BOM and, for XML, underscore-only names; any other value, or a
			// missing type, counts as "1".
			var exportType = HttpContext.Current.Request["type"] ?? "1";
			// export must be present or ToLower throws. An unlisted value writes no file, and the
			// table is still disposed at the end.
			switch (HttpContext.Current.Request["export"].ToLower())
			{
				case "xml":
					foreach (DataRow row in tabel.Rows)
					{
						foreach (DataColumn col in tabel.Columns)
						{
							try
							{
								if (col.DataType != typeof(DateTime) && col.DataType != typeof(bool) && col.DataType != typeof(int) && col.DataType != typeof(decimal))
								{
									// Removes code points 0x00-0x08, 0x0B-0x1C and 0x0E-0x1F from
									// non-date, non-numeric columns, since XML 1.0 cannot carry
									// most control characters; tab and line feed are kept. If a
									// value cannot be written back to its column, it is left
									// unchanged.
									row[col.ColumnName] = Regex.Replace(row[col.ColumnName].ToString(), @"([\x00-\x08])|([\x0B-\x1C])|([\x0E-\x1F])", string.Empty);
								}
							}
							catch { } //sometimes the field name is truncated
						}
					}
					// Spaces and colons in column and table names become underscores, so WriteXml
					// emits plain element names rather than escaped ones.
					if (exportType == "2")
					{
						foreach (DataColumn col in tabel.Columns)
						{
							col.ColumnName = col.ColumnName.Replace(' ', '_').Replace(':', '_');
						}
						tabel.TableName = title.Replace(' ', '_').Replace(':', '_');
					}
					else
					{
						tabel.TableName = title;
					}
					context.Response.Clear();
					context.Response.ContentType = "application/XML";
					// The asset list gets a unique file name from a new GUID; other exports are
					// named after det with spaces and colons replaced.
					context.Response.AppendHeader("Content-Disposition", "attachment; filename=" + ((HttpContext.Current.Request["det"] == "allassets") ? "Assets_" + Guid.NewGuid() : HttpContext.Current.Request["det"].Replace(' ', '_').Replace(':', '_')) + ".xml");
					//BOM: Fix ID 1294
					if (exportType == "2")
					{
						// The BOM is written before the XML body so that it starts the file.
						context.Response.BinaryWrite(bom);
					}
					tabel.WriteXml(context.Response.OutputStream);
					break;

				case "csv":
					// Builds semicolon-separated CSV with every field quoted and inner quotes
					// doubled: the value He said "hi" is written as "He said ""hi""";.
					sb.Clear();

					foreach (DataColumn column in tabel.Columns)
					{
						if (column.ColumnName.ToLower() != "icon" && column.ColumnName.ToLower() != "assetid")
							sb.AppendFormat("\"{0}\";", column.ColumnName);
					}
					sb.Append("\r\n");
					foreach (DataRow row in tabel.Rows)
					{
						foreach (DataColumn column in tabel.Columns)
						{
							if (column.DataType == Type.GetType("System.DateTime"))
							{
								try
								{
									if (row[column.ColumnName] != DBNull.Value)
									{
										// Dates use the user's format plus 24-hour time without a
										// leading zero on the hour, e.g. "05/03/2021 9:07:09".
										// DBNull and cast failures give an empty quoted field.
										sb.AppendFormat("\"{0} {1}\";", ((DateTime)row[column.ColumnName]).ToString(dateFormat), ((DateTime)row[column.ColumnName]).ToString("H:mm:ss"));
									}
									else
									{
										sb.AppendFormat("\"{0}\";", "");
									}
								}
								catch
								{
									sb.AppendFormat("\"{0}\";", "");
								}
							}
							else
							{
								sb.AppendFormat("\"{0}\";", row[column.ColumnName].ToString().Replace("\"", "\"\""));
							}
						}
						// Drops the separator after a row's last field before the line break.
						sb.Remove(sb.Length - 1, 1);
						sb.Append("\r\n");
					}
					context.Response.Clear();
					context.Response.ContentType = "application/CSV;charset=utf8";
					context.Response.AppendHeader("Content-Disposition", "attachment; filename=" + ((HttpContext.Current.Request["det"] == "allassets") ? "Assets_" + Guid.NewGuid() : HttpContext.Current.Request["det"]) + ".csv");
					//BOM: Fix ID 1294
					if (exportType == "2")
					{
						context.Response.BinaryWrite(bom);
					}
					context.Response.Write(sb.ToString());
					break;

				case "xls":
					// Tables with more rows than an xlsx sheet allows are refused before any
					// output is written.
					if (tabel.Rows.Count > 1048576)
						throw new Exception("report has to many rows for xlsx file. Please export as .csv file");
					GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("GEMBOX-LICENSE-KEY");
					context.Response.Clear();
					context.Response.ContentType = "application/ms-excel";
					context.Response.AppendHeader("Content-Disposition", "attachment; filename=" + ((HttpContext.Current.Request["det"] == "allassets") ? "Assets_" + Guid.NewGuid() : HttpContext.Current.Request["det"]) + ".xlsx");
					GemBox.Spreadsheet.ExcelFile workbook = new GemBox.Spreadsheet.ExcelFile();
					workbook.Worksheets.Add("report");
					workbook.Worksheets[0].InsertDataTable(tabel, new GemBox.Spreadsheet.InsertDataTableOptions(0, 0) { ColumnHeaders = true });

					for (int i = 0; i <= workbook.Worksheets[0].CalculateMaxUsedColumns() - 1; i++)
					{
						workbook.Worksheets[0].Columns[i].AutoFit();
						workbook.Worksheets[0].Rows[0].Cells[i].Style.Borders.SetBorders(GemBox.Spreadsheet.MultipleBorders.Bottom, Color.Black, GemBox.Spreadsheet.LineStyle.Medium);
					}

					using (MemoryStream stream = new MemoryStream())
					{
						workbook.Save(stream, new GemBox.Spreadsheet.XlsxSaveOptions());
						stream.Position = 0;
						stream.CopyTo(HttpContext.Current.Response.OutputStream);
					}

					workbook = null;

					// Ends the request at once, so the Clear and Dispose after the switch do not
					// run for xlsx.
					HttpContext.Current.Response.End();
					break;
			}
			sb.Clear();
			tabel.Dispose();
		}

		public static bool ServiceDown(string servername)
		{
			// A server counts as up only if it polled within the last 90 seconds by the database
			// clock, so an unknown server name also reports down.
			string sql = "SELECT Servername FROM tsysASServers WHERE (Servicelastpolled >= DATEADD(s, - 90, GETDATE())) AND (Servername = @servername)";

			DataTable tabel = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@servername", servername));
			if (tabel.Rows.Count == 0)
			{
				tabel = null;
				return true;
			}
			tabel = null;
			return false;
		}

		static public string GetSpeed(object thespeed)
		{
			string ns = thespeed.ToString();
			if (ns == "0")
				return "";
			try
			{
				if (Convert.ToDouble(ns) >= 1000000000)
				{
					return Math.Round(Convert.ToDouble(ns) / 1000 / 1000 / 1000, 2).ToString(CultureInfo.InvariantCulture) + " Gbit";
				}
				if (Convert.ToDouble(ns) >= 1000000)
				{
					return Math.Round(Convert.ToDouble(ns) / 1000 / 1000, 2).ToString(CultureInfo.InvariantCulture) + " Mbit";
				}

				return Math.Round(Convert.ToDouble(ns) / 1000, 2).ToString(CultureInfo.InvariantCulture) + " Kbit";
			}
			catch
			{
				return ns;
			}
		}

		static public string MakeTextok(object text)
		{
			// Empty text returns "Unknown". Otherwise the upper-cased first character is joined to
			// the lower-cased Strings.Mid of the text; a null argument throws on ToString, and a
			// non-string argument fails the cast.
			if (!string.IsNullOrEmpty(text.ToString()))
			{
				return (Strings.UCase(Strings.Left((string)text, 1)) + Strings.LCase(Strings.Mid((string)text, 1)));
			}
			else
			{
				return "Unknown";
			}
		}

		private static bool IsIPv4(long value)
		{
			return (value & 0x1) == 0x0;
		}

		static public string ConvertDNSToADSI(string DNSName)
		{
			string functionReturnValue = null;
			string[] partsArray = null;
			string ADSIString = null;
			// Turns a dotted DNS name into a DN suffix: "corp.example.com" gives
			// "dc=corp,dc=example,dc=com". Blank input gives "".
			if (!string.IsNullOrEmpty(Strings.Trim(DNSName)))
			{
				partsArray = DNSName.Split('.');
				ADSIString = "dc=" + string.Join(",dc=", partsArray);
				functionReturnValue = ADSIString;
			}
			else
			{
				functionReturnValue = "";
			}

			partsArray = null;
			return functionReturnValue;
		}


		static public string CleanOU(string text)
		{
			// Turns a DN into dotted form: "ou=Sales,dc=corp,dc=local" gives "Sales.corp.local".
			// Separators are replaced before the leading prefix is removed, and matching is
			// case-sensitive, so "OU=" stays as it is.
			StringBuilder sb = new StringBuilder();
			sb.Append(text);
			sb.Replace(",ou=", ".");
			sb.Replace(",dc=", ".");
			sb.Replace(",cn=", ".");
			sb.Replace("ou=", "");
			sb.Replace("dc=", "");
			sb.Replace("cn=", "");
			return sb.ToString();
		}

		static public string fixlink(string text, string assettag, string model, string systemsku)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(text);
			// {assettag} is inserted as given, while {model} and {systemsku} are URL-encoded, so a
			// space in a model becomes '+'.
			sb.Replace("{assettag}", assettag);
			sb.Replace("{model}", HttpUtility.UrlEncode(model));
			sb.Replace("{systemsku}", HttpUtility.UrlEncode(systemsku));
			return sb.ToString();
		}

		static public string GetWebversion(bool refresh = false)
		{
			// refresh dan wel applicatie versie nog onbekend dan web.ver lezen
			if (refresh || HttpContext.Current.Application["webversion"] == null)
			{
				// The version is the text after '=' on the second line of web.ver, e.g.
				// "version=5.0.1" gives "5.0.1"; a second line without '=' is stored whole. The
				// value stays cached in Application state until a call with refresh.
				using (StreamReader VERSION = System.IO.File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "web.ver"))
				{
					VERSION.ReadLine();
					var q1 = VERSION.ReadLine();
					VERSION.Close();
					if (q1 != null)
					{
						if (q1.Split('=').Count() > 1)
						{
							q1 = q1.Split('=')[1];
						}
					}
					HttpContext.Current.Application["webversion"] = q1;
				}
			}
			return HttpContext.Current.Application["webversion"].ToString();
		}

		static public void GetCurrentVersion(out string webversion, out List<Dictionary<string, string>> serviceversions)
		{
			// Server names are HTML-encoded for display, versions are not, and the web version is
			// re-read from disk on every call. Both columns must be non-null strings for the
			// casts.
			serviceversions = new List<Dictionary<string, string>>();
			DataTable tabel = DB.ExecuteDataset("select servername, version from tsysasservers");
			Dictionary<string, string> dic;
			foreach (DataRow r in tabel.Rows)
			{
				dic = new Dictionary<string, string>();
				dic.Add("ServerName", HttpUtility.HtmlEncode((string)r["servername"]));
				dic.Add("Version", (string)r["version"]);
				serviceversions.Add(dic);
			}

			webversion = GetWebversion(true);
		}

		static public string GetAssetID(string AssetID)
		{
			string[] aparts = null;
			string ret = null;
			// When Strings.InStr reports a backslash, the part after the first backslash goes
			// through MakeTextok. If the split yields no second part, the input is returned
			// unchanged.
			if (Strings.InStr(AssetID, "\\") != -1)
			{
				try
				{
					aparts = AssetID.Split('\\');
					ret = MakeTextok(aparts[1]);

				}
				catch
				{
					ret = AssetID;
				}
			}
			else
			{
				return AssetID;
			}
			return ret;
		}

		static public string MakeSearchImageOK(string thumbnail, int type)
		{
			//users have this icon seperately
			if (type == (int)AssetType.user)
			{
				string[] parts = null;
				parts = thumbnail.Split('\\');
				return "Thumbnail.aspx?user=" + parts[1] + "&domain=" + parts[0] + "&size=24" + GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", parts[0], parts[1]);
			}
			else
			{
				return "images/" + thumbnail;
			}

		}

		static public bool Locked(object obj)
		{
			// DBNull and empty text count as unlocked. Otherwise Convert.ToBoolean decides: "True"
			// or a non-zero number is locked, and text it cannot read throws.
			bool ret = false;
			if (obj == System.DBNull.Value)
			{
				ret = false;
			}
			else if (string.IsNullOrEmpty(obj.ToString()))
			{
				ret = false;
			}
			else if (Convert.ToBoolean(obj))
			{
				ret = true;
			}
			return ret;
		}

		static public string Getaction(string text, string assetname, string domain, string username, string userdomain, string tag, string ipaddress, string fqdn, string scanserver, string mac, string dnsname, string assettype, string actionpath, string assetid, bool isHyperlink = false)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(text);
			// With isHyperlink set, each value is URL-encoded before insertion. {computer} and
			// {assetname} both take the asset name, and placeholders are matched case-sensitively.
			sb.Replace("{computer}", isHyperlink ? HttpUtility.UrlEncode(assetname) : assetname);
			sb.Replace("{assetname}", isHyperlink ? HttpUtility.UrlEncode(assetname) : assetname);
			sb.Replace("{domain}", isHyperlink ? HttpUtility.UrlEncode(domain) : domain);
			sb.Replace("{tag}", isHyperlink ? HttpUtility.UrlEncode(tag) : tag);
			sb.Replace("{username}", isHyperlink ? HttpUtility.UrlEncode(username) : username);
			sb.Replace("{userdomain}", isHyperlink ? HttpUtility.UrlEncode(userdomain) : userdomain);
			sb.Replace("{ipaddress}", isHyperlink ? HttpUtility.UrlEncode(ipaddress) : ipaddress);
			sb.Replace("{fqdn}", isHyperlink ? HttpUtility.UrlEncode(fqdn) : fqdn);
			sb.Replace("{scanserver}", isHyperlink ? HttpUtility.UrlEncode(scanserver) : scanserver);
			sb.Replace("{actionpath}", isHyperlink ? HttpUtility.UrlEncode(actionpath) : actionpath);
			sb.Replace("{mac}", isHyperlink ? HttpUtility.UrlEncode(mac) : mac);
			sb.Replace("{dnsname}", isHyperlink ? HttpUtility.UrlEncode(dnsname) : dnsname);
			sb.Replace("{assetid}", isHyperlink ? HttpUtility.UrlEncode(assetid) : assetid);
			string smart = "";
			// {smartname} is the FQDN for asset type "-1", or the asset name when the FQDN is "",
			// and the IP address for every other type. Example: type "-1", FQDN "" and asset name
			// "PC1" give "PC1".
			if (assettype == "-1")
			{
				if (fqdn != "")
				{
					smart = fqdn;
				}
				else
				{
					smart = assetname;
				}
			}
			else
			{
				smart = ipaddress;
			}

			sb.Replace("{smartname}", isHyperlink ? HttpUtility.UrlEncode(smart) : smart);
			return sb.ToString();
		}

		static private string Encode(string param)
		{
			return param.Replace("^", "^^").Replace("&", "^&").Replace(@"\", @"^\").Replace("<", "^<").Replace(">", "^>").Replace("|", "^|");
		}

		static public string Getuseraction(string text, string Username, string userdomain, string displayname, string telephone, string Fax, string Mobile, string email, string ou, string cn, string actionpath)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(text);
			// Values are inserted without encoding except {cn}, whose '/' is written as "\/".
			// Placeholders are case-sensitive, so {Fax} and {Mobile} need those capitals in the
			// template.
			sb.Replace("{username}", Username);
			sb.Replace("{userdomain}", userdomain);
			sb.Replace("{displayname}", displayname);
			sb.Replace("{telephone}", telephone);
			sb.Replace("{Fax}", Fax);
			sb.Replace("{Mobile}", Mobile);
			sb.Replace("{email}", email);
			sb.Replace("{ou}", ou);
			sb.Replace("{cn}", cn.Replace("/", @"\/"));
			sb.Replace("{actionpath}", actionpath);

			return sb.ToString();
		}

		static public string getclass(string sessie)
		{
			// Marks the entry selected when the item or det parameter equals sessie, or when no
			// item is given and sessie is "start".
			if (((HttpContext.Current.Request["item"] == sessie) | (string.IsNullOrEmpty(HttpContext.Current.Request["item"]) & sessie == "start")) | HttpContext.Current.Request["det"] == sessie)
			{
				return "seltext";
			}
			else
			{
				return "";
			}
		}

		static public string getSubclass(string sessie)
		{
			// A match on maindet or subdet selects the entry. With no maindet, "userinfo" is
			// selected by default, and everything else gets "normaltext".
			if ((HttpContext.Current.Request["maindet"] == sessie) | (HttpContext.Current.Request["subdet"] == sessie))
			{
				return "seltext";
			}
			else if ((string.IsNullOrEmpty(HttpContext.Current.Request["maindet"])) & sessie == "userinfo")
			{
				return "seltext";
			}
			else
			{
				return "normaltext";
			}
		}
		static public string RemoveJunk(string text)
		{
			// Removes the "(R)" and "(TM)" markers, their symbol forms and all commas through
			// Strings.Replace, then trims the ends.
			text = Strings.Replace(text, "(R)", "");
			text = Strings.Replace(text, "(TM)", "");
			text = Strings.Replace(text, "®", "");
			text = Strings.Replace(text, "™", "");
			text = Strings.Replace(text, ",", "");
			return text.Trim();
		}


		static public bool IsReport(string sqlname)
		{
			// Names shorter than 8 characters are never reports. Otherwise the first 8 characters
			// must be web30rep, web40rep or web50rep, ignoring case, e.g. "Web50RepOSVersions".
			if (sqlname.Length < 8) { return false; }
			if (sqlname.Substring(0, 8).ToLowerInvariant() == "web30rep" || sqlname.Substring(0, 8).ToLowerInvariant() == "web40rep" || sqlname.Substring(0, 8).ToLowerInvariant() == "web50rep")
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		static public bool IsGroup(string sqlname)
		{
			// An exact, case-insensitive match on the two names that return asset groups.
			if (sqlname.ToLowerInvariant() == "web50getassetgroups" || sqlname.ToLowerInvariant() == "dynamicgroup")
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		static public string MakeLineok(object text, string search)
		{
			string ret = null;
			// Wraps occurrences of search in bold and underline tags. Empty text gives null rather
			// than "".
			if (!string.IsNullOrEmpty(text.ToString()))
			{
				ret = Strings.Replace((string)text, search, "<b><u>" + search + "</u></b>");
			}
			return ret;
		}


		#region GetOjbecttype
		static public string GetObjecttype(string obj)
		{
			string sql = null;
			string ret = null;
			DataTable tabel = new DataTable();
			// Reads the xtype code of a named database object from sysobjects. An unknown name has
			// no row, so it falls into the catch and returns "", as does any other error.
			sql = "SELECT xtype FROM sysobjects WHERE (name = @obj)";
			try
			{
				tabel = DB.ExecuteDataset(sql, DB.NewDBParameter("@obj", obj));
				ret = tabel.Rows[0][0].ToString();
			}
			catch
			{
				ret = "";
			}
			tabel = null;
			return ret;
		}
		#endregion

		static public DateTime fixdate(string thedate, string dateformat)
		{
			DateTime mydate = new DateTime();
			if (!string.IsNullOrEmpty(thedate))
			{
				// The first two characters of the user's format choose the parse pattern.
				// Day-first and month-first input must use '/', while year-first input may use '/'
				// or '-': "2021/03/05" gives 5 March 2021.
				switch ((Strings.Left(dateformat, 2)))
				{
					case "dd":
						mydate = DateTime.ParseExact(thedate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
						break;

					case "MM":
						mydate = DateTime.ParseExact(thedate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
						break;

					case "yy":
						thedate = thedate.Replace("/", "-");
						mydate = DateTime.ParseExact(thedate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
						break;
				}
			}
			// Empty input or an unrecognised format returns DateTime.MinValue, and a date that
			// does not match the pattern throws from ParseExact.
			return mydate;
		}

		static public object IPtoIPnumeric(string Ipadres)
		{
			object m_ipnumeric = null;
			string[] m_IPparts = null;
			int i = 0;

			m_ipnumeric = System.DBNull.Value;
			if (!string.IsNullOrEmpty(Ipadres))
			{
				try
				{
					m_IPparts = Ipadres.Split('.');
					m_ipnumeric = m_IPparts[0];
					for (i = 1; i <= 3; i++)
					{
						switch (m_IPparts[i].Length)
						{
							case 1:
								m_ipnumeric += "00" + m_IPparts[i];
								break;

							case 2:
								m_ipnumeric += "0" + m_IPparts[i];
								break;

							case 3:
								m_ipnumeric += m_IPparts[i];
								break;
						}
					}
				}
				catch
				{
					m_ipnumeric = System.DBNull.Value;
				}
			}

			m_IPparts = null;
			return m_ipnumeric;
		}

		static public string PathPrefix()
		{
			// Caches the virtual root with a trailing slash on first use: "/" at the site root, or
			// e.g. "/app/" under a virtual directory.
			if (HttpContext.Current.Application["PathPrefix"] == null)
			{
				string path = HttpContext.Current.Request.ApplicationPath;
				if (path != "/") { path += "/"; }
				HttpContext.Current.Application["PathPrefix"] = path;
			}
			return (string)HttpContext.Current.Application["PathPrefix"];
		}

		static public string GetXML(string q)
		{
			// Escapes LIKE wildcards, then passes a prefix pattern and a contains pattern: "pc_1"
			// gives "pc[_]1%" and "%pc[_]1%".
			q = q.Replace("_", "[_]").Replace("%", "[%]");
			string qstart = q + "%";
			string qexact = "%" + q + "%";

			String sql = "Web50quicksearch";
			DataTable tabel;
			tabel = DB.ExecuteObject(sql, true, DB.NewDBParameter("@q", qstart), DB.NewDBParameter("@qf", qexact));
			var sb = new System.Text.StringBuilder();
			try
			{
				// No rows gives "". An error while building stops the loop through the catch and
				// returns whatever was appended so far.
				if (tabel.Rows.Count != 0)
				{
					sb.Append("<res>");
					foreach (DataRow r in tabel.Rows)
					{
						sb.Append("<r>");
						sb.Append("<t>");
						sb.Append(HttpUtility.HtmlEncode(r["Type"].ToString()));
						sb.Append("</t>");
						sb.Append("<i>");
						// (int)r["Type"] needs an int column, and the image path is made absolute
						// with PathPrefix before it is HTML-encoded.
						sb.Append(HttpUtility.HtmlEncode(PathPrefix() + Strings.StripLeftSlash(MakeSearchImageOK(r["Thumbnail"].ToString(), (int)r["Type"]))));
						sb.Append("</i>");
						sb.Append("<s>");
						sb.Append(HttpUtility.HtmlEncode(r["Searchfield"].ToString().Trim()));
						sb.Append("</s>");
						sb.Append("<l>");
						sb.Append(HttpUtility.HtmlEncode(r["Line1"].ToString().Trim()));
						// For type "4" rows whose Thumbnail differs from Line1, the Thumbnail
						// value is added in parentheses after the first line.
						if (r["Type"].ToString() == "4" && r["line1"].ToString() != r["Thumbnail"].ToString())
						{
							sb.Append(" (" + HttpUtility.HtmlEncode(r["Thumbnail"]) + ")");
						}
						sb.Append("</l>");
						sb.Append("<e>");
						sb.Append(HttpUtility.HtmlEncode(r["Line2"].ToString().Trim()));
						sb.Append("</e>");
						sb.Append("</r>");

					}
					sb.Append("</res>");
				}
			}
			catch { }

			tabel = null;
			return sb.ToString();
		}

		public static void GenerateComputerOU(OU masterou, ref string content)
		{
			foreach (OU child in masterou.Children.Keys)
			{
				// Appends one hidden div per child, depth-first, with data-lvl set to the child's
				// Level. The recursive call runs before the div is closed, so a child's
				// descendants nest inside its div.
				content += "<div data-lvl=\"" + child.Level + "\" style=\"display: none; width: auto; height: auto;\">";
				content += "<img src=\"images/ar1.gif\" align=\"absbottom\"/>";

				// Indentation uses one ar1 image plus Level-1 ar2 images, so Level 3 gives ar1,
				// ar2, ar2.
				for (int i = 2; i <= child.Level; i++)
				{
					content += "<img src=\"images/ar2.gif\" align=\"absbottom\"/>";
				}

				// Children get an expander image, and leaves get one more ar2 image in its place.
				if (child.Children.Count > 0)
				{
					content += "<img class=\"ouexpander\" height=\"9\" width=\"9\" style=\"padding-top:4px; margin-left: 2px; margin-right: 2px;\" src=\"" + PathPrefix() + "images/expand.gif\" align=\"top\">&nbsp;";
				}
				else
				{
					content += "<img src=\"images/ar2.gif\" align=\"absbottom\"/>";
				}
				content += "<img src=\"images/ou.gif\" align=\"absbottom\"/> ";

				// A link to the OU report is made only when Total is non-empty; otherwise the name
				// is plain text.
				if (!string.IsNullOrEmpty(child.Total))
				{
					content += "<a href=\"" + PathPrefix() + "report.aspx?det=web50FindbyDomainandOU&amp;title=";
					content += HttpUtility.UrlEncode(child.Fullpath);
					content += "&amp;@domain=";
					content += HttpUtility.UrlEncode(child.Domain);
					content += "&amp;@ou=";
					content += HttpUtility.UrlEncode(child.Fullpath) + '"';
					content += " class=\"clicklink\">";
					// Commas get a following space, and escaped commas are turned back into
					// commas: "Sales\,EU,Corp" gives "Sales, EU, Corp".
					content += Strings.Replace(Strings.Replace(child.Displayname, ",", ", "), @"\,", ",");
					content += "</a>";
					content += " <span>(" + child.Total + ")</span>";
				}
				else
				{
					content += "<span>" + Strings.Replace(Strings.Replace(child.Displayname, ",", ", "), @"\,", ",") + "</span>";
				}

				GenerateComputerOU(child, ref content);
				content += "</div>";
			}
		}

		public static void GenerateUserOU(OU masterou, ref string content)
		{
			// Same layout as GenerateComputerOU without the data-lvl attribute. Links go to the
			// users-by-OU report and pass the path as @OU.
			foreach (OU child in masterou.Children.Keys)
			{
				content += "<div style=\"display: none; width: auto; height: auto;\">";
				content += "<img src=\"images/ar1.gif\" align=\"absbottom\" />";

				for (int i = 2; i <= child.Level; i++)
				{
					content += "<img src=\"images/ar2.gif\" align=\"absbottom\" />";
				}

				if (child.Children.Count > 0)
				{
					content += "<img class=\"ouexpander\" height=\"9\" width=\"9\" style=\"padding-top:4px; margin-left: 2px; margin-right: 2px;\" src=\"" + PathPrefix() + "images/expand.gif\" align=\"top\">&nbsp;";
				}
				else
				{
					content += "<img src=\"images/ar2.gif\" align=\"absbottom\"/>";
				}
				content += "<img src=\"images/ou.gif\" align=\"absbottom\" /> ";

				if (!string.IsNullOrEmpty(child.Total))
				{
					content += "<a href=\"" + PathPrefix() + "report.aspx?det=web50findusersbyOU&amp;title=";
					content += HttpUtility.UrlEncode(child.Fullpath);
					content += "&amp;@domain=";
					content += HttpUtility.UrlEncode(child.Domain);
					content += "&amp;@OU=";
					content += HttpUtility.UrlEncode(child.Fullpath) + '"';
					content += " class=\"clicklink\">";
					content += Strings.Replace(Strings.Replace(child.Displayname, ",", ", "), @"\,", ",");
					content += "</a>";
					content += " <span>(" + child.Total + ")</span>";
				}
				else
				{
					content += "<span>" + Strings.Replace(Strings.Replace(child.Displayname, ",", ", "), @"\,", ",") + "</span>";
				}


				GenerateUserOU(child, ref content);
				content += "</div>";
			}
		}

		static public string ProcessSearch(string t, string s, string q)
		{
			string redirect = "";
			if (!string.IsNullOrEmpty(t))
			{
				// Each known result type maps to a page with s URL-encoded, e.g. t "2" and s
				// "corp" give "report.aspx?det=Web50getdomain&title=Assets in corp&@domain=corp".
				// An unknown t leaves redirect empty, so only PathPrefix() is returned.
				switch (t)
				{
					case "1": //computer
						redirect = "asset.aspx?AssetID=" + HttpUtility.UrlEncode(s);
						break;

					case "2": //domain
						redirect = "report.aspx?det=Web50getdomain&title=Assets in " + HttpUtility.UrlEncode(s) + "&@domain=" + HttpUtility.UrlEncode(s);
						break;

					case "3": //software
						redirect = "report.aspx?det=Web50FindsoftwareFull&title=Software: " + HttpUtility.UrlEncode(s) + "&@soft=" + HttpUtility.UrlEncode(s);
						break;

					case "32": //macosapplication
						redirect = "report.aspx?det=Web50FindsoftwareFullMac&title=Software: " + HttpUtility.UrlEncode(s) + "&@soft=" + HttpUtility.UrlEncode(s);
						break;
					case "33": //linux
						redirect = "report.aspx?det=Web50FindsoftwareFullLinux&title=Software: " + HttpUtility.UrlEncode(s) + "&@soft=" + HttpUtility.UrlEncode(s);
						break;

					case "4": //user
						string[] s1 = null;
						s1 = s.Split('\\');

						redirect = "user.aspx?username=" + HttpUtility.UrlEncode(s1[1]) + "&userdomain=" + HttpUtility.UrlEncode(s1[0]);
						break;

					case "5": //lsidcard
						redirect = "asset.aspx?AssetID=" + HttpUtility.UrlEncode(s);
						break;

					case "6": //tsysreports
						redirect = "report.aspx?det=" + HttpUtility.UrlEncode(s);
						break;

					case "7": //website
						redirect = "asset.aspx?AssetID=" + HttpUtility.UrlEncode(s);
						break;

					case "8": //teamviewer
						redirect = "asset.aspx?AssetID=" + HttpUtility.UrlEncode(s);
						break;

					case "9": //defender
						redirect = "asset.aspx?AssetID=" + HttpUtility.UrlEncode(s);
						break;

					case "10": //OU
						redirect = "report.aspx?det=web50FindComputersByOU&title=OU: " + HttpUtility.UrlEncode(s) + "&@OU=" + HttpUtility.UrlEncode(s);
						break;

					case "11": //OU
						redirect = "report.aspx?det=web50findusersbyOU&title=OU: " + HttpUtility.UrlEncode(s) + "&@OU=" + HttpUtility.UrlEncode(s);
						break;

					case "14": //helpdeskrequest
						redirect = "asset.aspx?AssetID=" + HttpUtility.UrlEncode(s);
						break;

					case "15": //scratch
						redirect = "asset.aspx?AssetID=" + HttpUtility.UrlEncode(s);
						break;

					case "16": //macosdevice
						redirect = "asset.aspx?AssetID=" + HttpUtility.UrlEncode(s);
						break;

					case "51": //mobile device
						redirect = "asset.aspx?AssetID=" + HttpUtility.UrlEncode(s);
						break;
				}
			}
			else
			{
				// With no result type, the raw q is appended to the quick-search URL without
				// encoding.
				redirect = "quicksearch.aspx?q=" + q;
			}

			return PathPrefix() + redirect;
		}

		static public string getEventIcon(object s)
		{
			// Codes 1 to 5 choose event icons; any other value gets the spacer image.
			switch (s.ToString())
			{
				case "1":
					return ("everrorsm.png");

				case "2":
					return ("evwarningsm.png");

				case "3":
					return ("evinformationsm.png");

				case "4":
					return ("evsuccesssm.png");

				case "5":
					return ("evfailuresm.png");

				default:
					return "space.gif";
			}
		}
		static public string FixSourcename(string s)
		{
			// Removes the source-name prefix wherever it occurs through Strings.Replace.
			return Strings.Replace(s, "Microsoft-Windows-", "");
		}

		static public string FormatMemory(string s, bool isbyte = false)
		{
			try
			{
				// Blank input gives "", and any parse failure returns s unchanged.
				if (s.Trim() == "") { return ""; }
				if (isbyte)
				{
					// With isbyte, s is in bytes: "1536" gives "1.5 KB". From 1024 KB up, s is
					// replaced by the whole number of megabytes and handled by the path below,
					// e.g. "10485760" continues as "10".
					float mbsize = float.Parse(s, CultureInfo.InvariantCulture.NumberFormat) / 1024;
					if (mbsize > 1023)
					{
						s = Math.Round((mbsize / 1024), 0).ToString(CultureInfo.InvariantCulture.NumberFormat).ToString().Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "");
					}
					else
					{
						return mbsize.ToString("n1").Replace(System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) + "0", "") + " KB";
					}
				}
				float fsize;
				// Without isbyte, s is in megabytes: "512" gives "512 MB", "2048" gives "2 GB"
				// once a trailing ".0" is removed, and "1536" gives "1.5 GB"; above 1023 GB the
				// value is shown in TB. The examples assume a '.' decimal separator.
				if (Convert.ToInt32(s) > 1023)
				{
					fsize = Convert.ToInt32(s) / 1024f;
					if (fsize > 1023)
					{
						return (fsize / 1024).ToString("n1").Replace(System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) + "0", "") + " TB";
					}
					else
					{
						return fsize.ToString("n1").Replace(System.Convert.ToChar(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) + "0", "") + " GB";
					}
				}
				return s + " MB";
			}
			catch
			{
				return s;
			}
		}

		static public string FormatMemoryVideo(string s)
		{
			try
			{
				if (s.Trim() == "") { return ""; }
				// s is in bytes, and integer division by 1048576 gives whole megabytes, e.g.
				// "268435456" gives "256 MB". Values above 1023 MB are shown in GB.
				if ((Convert.ToInt64(s) / 1048576) > 1023)
				{
					return ((float)(Convert.ToInt64(s) / 1048576 / 1024)).ToString("n1").Replace(",0", "") + " GB";
				}
				else
				{
					return (Convert.ToInt64(s) / 1048576) + " MB";
				}
			}
			catch
			{
				return s;
			}
		}

		public static string GetIEBrowserMode()
		{
			string mozilla = "";
			// A missing user agent or browser type is treated as "".
			var userPlatform = HttpContext.Current.Request.UserAgent;
			var browserType = HttpContext.Current.Request.Browser.Type;
			if (userPlatform == null) { userPlatform = ""; }
			if (browserType == null) { browserType = ""; }

			// The "Edge/" token is checked first. Its version is the text up to the next '.', so
			// "Edge/18.17763" adds " 18".
			if (userPlatform.Contains("Edge/"))
			{
				mozilla = "Edge";
				try
				{
					mozilla = mozilla + " " + userPlatform.Substring(userPlatform.IndexOf("Edge/") + 5, userPlatform.Substring(userPlatform.IndexOf("Edge/") + 5).IndexOf('.'));
				}
				catch { }
			}
			else if (userPlatform.Contains("Trident/8.0"))
			{
				mozilla = "Internet Explorer 11 (Default)";
			}
			else if (userPlatform.Contains("Trident/7.0"))
			{
				mozilla = "Internet Explorer 11 Standard";
			}
			else if (userPlatform.Contains("Trident/6.0"))
			{
				// For a given Trident token, Browser.Type tells the standard mode from the
				// compatibility mode.
				if (browserType == "IE10")
				{
					mozilla = "Internet Explorer 10 Standard";
				}
				else { mozilla = "Internet Explorer 10 Compatibility View"; }
			}
			else if (userPlatform.Contains("Trident/5.0"))
			{
				if (browserType == "IE7")
				{
					mozilla = "Internet Explorer 9 Compatibility View";
				}
				else { mozilla = "Internet Explorer 9 Standard"; }
			}
			else if (userPlatform.Contains("Trident/4.0"))
			{
				if (browserType == "IE7")
				{
					mozilla = "Internet Explorer 8 Compatibility View";
				}
				else { mozilla = "Internet Explorer 8 Standard"; }
			}
			else if (!userPlatform.Contains("Trident"))
			{
				// User agents without "Trident" return Browser.Type as it is. An unlisted Trident
				// version is marked "(Not Verified)".
				mozilla = browserType;
			}
			else
			{
				mozilla = browserType + " (Not Verified)";
			}

			return mozilla;
		}

		public static List<string[]> ParseCSV(Stream stream, int limit)
		{
			Stream stream2;
			List<string[]> parsedList = new List<string[]>();

			try
			{
				// The input is copied into memory twice: once to guess the separator from the
				// first line and once to read the records, both as ISO-8859-1. The input must be
				// seekable because it is rewound for the second copy.
				Stream fstream = new MemoryStream();
				stream.CopyTo(fstream);
				fstream.Position = 0;
				char separator;
				using (var reader = new StreamReader(fstream, Encoding.GetEncoding("iso-8859-1")))
				{
					var firstLine = reader.ReadLine();
					// ';' is used only when the first line has more semicolons than commas, so a
					// tie picks ','. An empty input makes firstLine null, which throws, and the
					// result is an empty list.
					separator = firstLine.Count(b => b == ';') > firstLine.Count(b => b == ',') ? ';' : ',';
				}
				fstream.Dispose();

				stream.Position = 0;
				stream2 = new MemoryStream();
				stream.CopyTo(stream2);
				stream2.Position = 0;

				string[] records;

				using (var reader = new StreamReader(stream2, Encoding.GetEncoding("iso-8859-1")))
				{
					string record;
					// Records come from the reader's ReadEntry, and each one is split with
					// SplitCSVRecord.
					while ((record = reader.ReadEntry()) != null)
					{
						records = SplitCSVRecord(record, separator).ToArray();
						records = records.Select(b => b.ToString()).ToArray();
						parsedList.Add(records);
					}
				}
				stream2.Dispose();
			}
			catch (Exception)
			{
			}

			// An exception ends parsing silently with the records read so far. With a limit other
			// than -1, exceeding it returns an empty list, not a truncated one.
			if (limit != -1 && parsedList.Count > limit)
				return new List<string[]>();
			return parsedList;
		}

		public static List<string> SplitCSVRecord(string csvString, char separator)
		{

			List<string> result = new List<string>();

			StringBuilder token = new StringBuilder();
			// quoteCount counts quotes since the last ordinary character; at an odd count the next
			// quote is the second of a "" pair and is kept as text. totalCount is the position
			// within the current field.
			int quoteCount = 0;
			int totalCount = 0;
			bool inQuotedString = false;
			foreach (char c in csvString)
			{
				totalCount += 1;
				if (inQuotedString)
				{
					if (c == '\"')
					{
						// If we have a odd number of double quotes, we need to include that one too
						if (quoteCount % 2 != 0 && totalCount > 2)
							token.Append(c);
						// totalCount > 2 keeps the field "" empty, because its second quote is the
						// field's second character. Example with ',': a,"b,c","say ""hi""" gives a
						// | b,c | say "hi".
						inQuotedString = false;
						quoteCount += 1;
					}
					else
					{
						token.Append(c);
						quoteCount = 0;
					}
				}
				else
				{
					if (c == '\"')
					{
						if (quoteCount % 2 != 0 && totalCount > 2)
							token.Append(c);
						inQuotedString = true;
						quoteCount += 1;
					}
					else if (c == separator)
					{
						// A separator outside quotes ends the field and resets both counters;
						// inside quotes it is ordinary text.
						result.Add(token.ToString());
						token.Clear();
						quoteCount = 0;
						totalCount = 0;
					}
					else
					{
						token.Append(c);
						quoteCount = 0;
					}
				}
			}
			result.Add(token.ToString());

			// Check that all quotes are closed
			if (inQuotedString)
			{
				// A record that ends inside quotes is rejected with CustomException after its last
				// field has been collected.
				throw new CustomException("Unterminated quotation mark in csv.");
			}

			return result;
		}

		public static DateTime StartOfWeek(DateTime dt, DayOfWeek startOfWeek)
		{
			// Goes back 0 to 6 days to the latest startOfWeek on or before dt and drops the time.
			// A Wednesday with Monday as the start gives diff 2, so the result is the Monday two
			// days earlier at midnight.
			int diff = dt.DayOfWeek - startOfWeek;
			if (diff < 0)
			{
				diff += 7;
			}
			return dt.AddDays(-1 * diff).Date;
		}

		public static void QRCodes()
		{
			JavaScriptSerializer serializer = new JavaScriptSerializer();
			// The asset ids come as a JSON array in session key QRIDS and the link base in QRhost;
			// both keys are cleared once they are read.
			string[] ids = serializer.Deserialize<string[]>((string)HttpContext.Current.Session["QRIDS"]);
			HttpContext.Current.Session["QRIDS"] = null;
			string host = (string)HttpContext.Current.Session["QRhost"];
			HttpContext.Current.Session["QRhost"] = null;
			var noserial = new List<string>();
			// orientation 1 keeps the page upright and any other value rotates it; papertype "1"
			// selects A4, anything else Letter. orientation must be an integer.
			int orientation = int.Parse(HttpContext.Current.Request["orientation"]);
			bool papertype = HttpContext.Current.Request["papertype"] == "1";
			// Each row is one label layout. The code below reads column 0 as main-table columns, 1
			// as rows per page, 2-4 as text-cell left, right and top padding, 5 as font size, 6
			// and 11 as image size for A4 and Letter, 7 as text indent, 8 as top spacing, 9 as
			// stacked image and text, 10 as page margin and 12 as leading.
			var objectsToDisplay = new object[,]
						{
				//rows, columns, marginHoneycomb, horizontalPadding, verticalBolletjePadding, verticalTextPadding, fontSize, imageSize, pagewidth, textmargin, textalign, bolletjesVersion
				{ 2, 2, 10, 10, 0, 14, (float)270, 0, 40, true, 0, (float)270, 15                      },
				{ 2, 2, 5, 10, 120, 14, (float)210, 0, 50, false, 15, (float)200, 15                    },
				{ 2, 2, 5, 5, 0, 14, (float)210, 0, 0, true, 10, (float)200, 15                       },
				{ 1, 2, 15, 5, 150, 18, (float)310, 25, 30, false, 30, (float)310, 15                   },
				{ 2, 1, 15, 15, 10, 16, (float)360, 0, 70, true, 0, (float)360, 15                      },
				{ 1, 2, 5, 5, 0, 16, (float)320, 0, 20, true, 5, (float)320, 15                       },
				{ 2, 4, 10, 10, 40, 12, (float)150, 0, 20, false, 10, (float)150, 15                   },
				{ 4, 2, 20, 20, 0, 14, (float)165, 0, 40, true, 0, (float)165, 15                      },
				{ 2, 4, 5, 5, 0, 12, (float)135, 0, 0, true, 0, (float)125, 15                        },
				{ 2, 6, 0, 5, 25, 10, (float)115, 0, 10, false, 0, (float)110, 10                      },
				{ 6, 2, 20, 20, 0, 10, (float)120, 0, 65, true, 0, (float)110, 10                      },
				{ 2, 6, 5, 5, 0, 8, (float)85, 0, 5, true, 0, (float)80, 7                          },
				{ 3, 6, 10, 10, 25, 9, (float)100, 0, 15, false, papertype ? 10 : 5, (float)90, 10     },
				{ 6, 3, 15, 15, 0, 8, (float)90, 0, 15, true, 0, (float)90, 7                   },
				{ 3, 6, 5, 5, 0, 7, (float)78, 0, 5, true, 0, (float)75, 7                     },
				{ 2, 3, 10, 20, 75, 14, (float)150, 0, 60, false, 15, (float)150, 15                   },
				{ 3, 2, 30, 30, 0, 15, (float)180, 0, 25, true, 0, (float)180, 15                      },
				{ 2, 3, 10, 10, 0, 15, (float)180, 0, 50, true, 0, (float)175, 15                  },
				{ 1, 3, 0, 15, 100, 14, (float)250, 0, 5, false, papertype ? 10 : 0, (float)245, 15    },
				{ 3, 1, 30, 30, 10, 18, (float)250, 0, 110, true, 0, (float)250, 15                },
				{ 1, 3, 10, 10, 0, 14, (float)200, 0, 5, true, papertype ? 0 : 5, (float)200, 15       },
				{ 1, 4, 5, 20, 70, 14, (float)195, 0, 0, false, 10, (float)180, 15                     },
				{ 4, 1, 15, 15, 0, 16, (float)180, 0, 150, true, 0, (float)180, 15                      },
				{ 1, 4, 5, 5, 0, 14, (float)140, 0, 5, true, 0, (float)135, 15                        },
				{ 3, 7, 5, 10, 15, 8, (float)100, 0, 10, false, papertype ? 7 : 10, (float)90, 10      },
				{ 7, 3, 15, 15, 0, 8, (float)90, 0, 15, true, 0, (float)90, 7                    },
				{ 3, 7, 5, 5, 0, 9, (float)80, 0, 0, true, papertype ? 5 : 10, (float)75, 10           },
				{ 3, 8, 10, 10, 25, 9, (float)87, 0, 10, false, 7, (float)80, 7                  },
				{ 8, 3, 15, 15, 0, 8, (float)85, 0, 10, true, 0, (float)85, 7                    },
				{ 2, 8, -10, 10, 10, 9, (float)90, 0, 5, false, 10, (float)85, 7                 },
				{ 8, 2, 10, 10, 0, 8, (float)85, 0, 70, true, 0, (float)85, 7                    },
				{ 2, 5, 0, 10, 35, 10, (float)135, 0, 12, false, 5, (float)135, 10               },
				{ 5, 2, 15, 15, 0, 9, (float)140, 0, 50, true, 0, (float)140, 10                 },
				{ 2, 5, 5, 5, 0, 9, (float)100, 0, 12, true, 0, (float)90, 10                 },
				{ 3, 5, 10, 10, 50, 10, (float)100, 0, 30, false, 10, (float)100, 10             },
				{ 5, 3, 25, 25, 0, 10, (float)110, 0, 15, true, 0, (float)110, 10                },
				{ 3, 5, 5, 5, 0, 9, (float)95, 0, 15, true, 0, (float)87, 10                    },
				{ 3, 4, 10, 10, 0, 10, (float)130, 0, 15, true, 0, (float)130, 10                },
				{ 4, 3, 10, 10, 60, 9, (float)100, 0, 45, false, papertype ? 5 : 10, (float)100, 10    },
				{ 4, 3, 7, 7, 0, 10, (float)120, 0, 15, true, papertype ? 5 : 10, (float)120, 10       },
				{ 4, 5, 7, 7, 0, 9, (float)105, 0, 15, true, papertype ? 7 : 5, (float)95, 10          },
				{ 5, 4, 15, 10, 30, 8, (float)90, 0, 25, false, papertype ? 5 : 10, (float)85, 10      },
				{ 5, 4, 5, 5, 0, 8, (float)90, 0, 15, true, papertype ? 0 : 5, (float)90, 10           }

						};
			// For each document size, orientation 1 takes the first of its rows and other
			// orientations the next. textIndex names a stacked row, and an unlisted document keeps
			// row 0.
			int j1 = 0;
			int textIndex = -1;
			switch (HttpContext.Current.Request["document"])
			{
				case "2x2":
					if (orientation != 1)
						j1 = 1;
					textIndex = 2;
					break;

				case "2x1":
					if (orientation != 1)
						j1 = 4;
					else
						j1 = 3;
					textIndex = 5;
					break;

				case "4x2":
					if (orientation != 1)
						j1 = 7;
					else
						j1 = 6;
					textIndex = 8;
					break;

				case "6x2":
					if (orientation != 1)
						j1 = 10;
					else
						j1 = 9;
					textIndex = 11;
					break;

				case "6x3":
					if (orientation != 1)
						j1 = 13;
					else
						j1 = 12;
					textIndex = 14;
					break;

				case "3x2":
					if (orientation != 1)
						j1 = 16;
					else
						j1 = 15;
					textIndex = 17;
					break;

				case "3x1":
					if (orientation != 1)
						j1 = 19;
					else
						j1 = 18;
					textIndex = 20;
					break;

				case "4x1":
					if (orientation != 1)
						j1 = 22;
					else
						j1 = 21;
					textIndex = 23;
					break;

				case "7x3":
					if (orientation != 1)
						j1 = 25;
					else
						j1 = 24;
					textIndex = 26;
					break;

				case "8x3":
					if (orientation != 1)
						j1 = 28;
					else
						j1 = 27;
					break;

				case "8x2":
					if (orientation != 1)
						j1 = 30;
					else
						j1 = 29;
					break;

				case "5x2":
					if (orientation != 1)
						j1 = 32;
					else
						j1 = 31;
					textIndex = 33;
					break;

				case "5x3":
					if (orientation != 1)
						j1 = 35;
					else
						j1 = 34;
					textIndex = 36;
					break;

				case "4x3":
					if (orientation != 1)
						j1 = 38;
					else
						j1 = 37;
					textIndex = 39;
					break;

				case "5x4":
					if (orientation != 1)
						j1 = 41;
					else
						j1 = 40;
					textIndex = 42;
					break;
			}
			// When the chosen row puts text beside the image (column 9 false) and textalign is not
			// "on", the stacked row is used instead: "2x1" upright goes from row 3 to row 5. Sizes
			// without a textIndex keep their row.
			if (textIndex != -1 && HttpContext.Current.Request["textalign"] != "on" && (bool)objectsToDisplay[j1, 9] == false)
			{
				j1 = textIndex;
			}

			try
			{
				// Shrinks the A4 image size and the text top padding by twice the integer quotient
				// of margin over rows, and the padding cannot go below 0. Row 12 with A4: margin
				// 10, rows 6, so 10/6*2 = 2, and the image size 100 becomes 98.
				objectsToDisplay[j1, 6] = (float)objectsToDisplay[j1, 6] - ((int)objectsToDisplay[j1, 10] / (int)objectsToDisplay[j1, 1] * 2);
				objectsToDisplay[j1, 4] = (int)objectsToDisplay[j1, 4] - ((int)objectsToDisplay[j1, 10] / (int)objectsToDisplay[j1, 1] * 2);
				if ((int)objectsToDisplay[j1, 4] < 0)
				{
					objectsToDisplay[j1, 4] = 0;
				}
			}
			catch { }
			var pdfDoc = orientation == 1 ? new iTextSharp.text.Document(papertype ? iTextSharp.text.PageSize.A4 : iTextSharp.text.PageSize.Letter) : new iTextSharp.text.Document(papertype ? iTextSharp.text.PageSize.A4.Rotate() : iTextSharp.text.PageSize.Letter.Rotate());

			// Column 10 gives all four page margins, and the same value is subtracted twice from
			// the page height for the cell height below.
			pdfDoc.SetMargins((int)objectsToDisplay[j1, 10], (int)objectsToDisplay[j1, 10], (int)objectsToDisplay[j1, 10], (int)objectsToDisplay[j1, 10]);
			var memoryStream = new MemoryStream();
			// GetInstance ties the writer to the memory stream; Open must come before anything is
			// added.
			iTextSharp.text.pdf.PdfWriter.GetInstance(pdfDoc, memoryStream);
			pdfDoc.Open();
			//The QR Image
			var mainTable = new iTextSharp.text.pdf.PdfPTable((int)objectsToDisplay[j1, 0]);
			// The main table has as many columns as the layout's labels per row and spans the full
			// printable width.
			mainTable.DefaultCell.Border = 0;
			mainTable.WidthPercentage = 100;
			iTextSharp.text.Font arialSmall = iTextSharp.text.FontFactory.GetFont("Arial", (int)objectsToDisplay[j1, 5], 0);
			iTextSharp.text.Font linkfont = iTextSharp.text.FontFactory.GetFont("Arial", (int)objectsToDisplay[j1, 5] - 2, 0, new iTextSharp.text.BaseColor(0, 0, 255));
			iTextSharp.text.Font arialSmallUnderlinedOrange = iTextSharp.text.FontFactory.GetFont("Arial", 10, 1);
			// Each id yields one cell of the main table. A failure for an id, such as an id with
			// no row, skips that id silently.
			for (var i = 0; i < ids.Length; i++)
			{
				try
				{
					string rsql = "SELECT tblAssets.AssetName, tblAssetCustom.Serialnumber FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE tblAssets.AssetID=@id";
					DataTable assets = DB.ExecuteDataset(rsql, true, DB.NewDBParameter("@id", ids[i]));

					// For type "3", assets whose serial number is empty or "None" get no label and
					// are listed after the labels.
					if (HttpContext.Current.Request["type"].ToString(CultureInfo.InvariantCulture) == "3")
					{
						if (assets.Rows[0]["Serialnumber"].ToString() == "" || assets.Rows[0]["Serialnumber"].ToString() == "None")
						{
							noserial.Add(assets.Rows[0]["AssetName"] + " (" + ids[i] + ")");
							continue;
						}
					}

					var docQRNumber = host;
					// Type "1" links to the asset page by id, type "2" to a quick search by name,
					// and any other type to a quick search by serial number.
					switch (HttpContext.Current.Request["type"].ToString(CultureInfo.InvariantCulture))
					{
						case "1":
							docQRNumber += "asset.aspx?AssetID=" + ids[i];
							break;

						case "2":
							//search on name
							docQRNumber += "quicksearch.aspx?q=" + assets.Rows[0]["AssetName"];
							break;
						default:
							docQRNumber += "quicksearch.aspx?q=" + assets.Rows[0]["Serialnumber"];
							break;
					}

					// The first cell default grid
					var firstCell = new iTextSharp.text.pdf.PdfPCell();
					// Cell height is the printable page height divided by rows per page, so each
					// label takes an equal share of the page.
					firstCell.Border = 0;
					firstCell.FixedHeight = ((pdfDoc.PageSize.Height - (int)objectsToDisplay[j1, 10] * 2) / (int)objectsToDisplay[j1, 1]);
					firstCell.VerticalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
					firstCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;

					//place the grid within the default cell;
					int columns = ((bool)objectsToDisplay[j1, 9] == true ? 1 : 2);
					// A true column 9 stacks image and text in one column; false puts them side by
					// side in two.
					var nestedTable = new iTextSharp.text.pdf.PdfPTable(columns);
					nestedTable.DefaultCell.Border = 0;
					nestedTable.DefaultCell.VerticalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
					nestedTable.DefaultCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
					nestedTable.DefaultCell.Padding = 10;
					nestedTable.WidthPercentage = 100;

					// Uses module scale 2; the color parameter, when given, must be six hex
					// digits.
					var imagrs8 = QRCode(docQRNumber, HttpContext.Current.Request["color"], 2);

					iTextSharp.text.pdf.PdfPCell imageCell;
					using (MemoryStream sb = new MemoryStream())
					{
						// The bitmap is re-encoded as BMP bytes so that the PDF library can build
						// an image from them.
						imagrs8.Save(sb, ImageFormat.Bmp);
						var gif = iTextSharp.text.Image.GetInstance(sb.ToArray());

						gif.Alignment = iTextSharp.text.Image.ALIGN_MIDDLE;
						if (papertype)
						{
							gif.ScaleToFit((float)objectsToDisplay[j1, 6], (float)objectsToDisplay[j1, 6]);
						}
						else
						{
							gif.ScaleToFit((float)objectsToDisplay[j1, 11], (float)objectsToDisplay[j1, 11]);
						}

						imageCell = new iTextSharp.text.pdf.PdfPCell(gif);
						// Without titleposition the top spacing goes onto the image cell; with it,
						// onto the title paragraph.
						if (HttpContext.Current.Request["titleposition"] != "on")
						{
							imageCell.PaddingTop = (int)objectsToDisplay[j1, 8];
						}
						imageCell.HorizontalAlignment = 1;
						imageCell.Border = 0;
					}

					// textcell;
					var firstParagraph = new iTextSharp.text.Paragraph();
					firstParagraph.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
					var p = new iTextSharp.text.Paragraph(assets.Rows[0]["AssetName"] + " (" + ids[i] + ")", arialSmall);
					p.SpacingAfter = 0;
					p.SpacingBefore = 0;
					p.Alignment = iTextSharp.text.Element.ALIGN_CENTER;

					// With titleposition on, the name is added to the nested table ahead of the
					// image cell. Otherwise it goes into the text cell with the optional link.
					if (HttpContext.Current.Request["titleposition"] == "on")
					{
						p.SpacingBefore = (int)objectsToDisplay[j1, 8];
						p.Leading = (int)objectsToDisplay[j1, 12];
						nestedTable.AddCell(p);
					}
					else
					{
						firstParagraph.Add(p);
					}

					// With url on, the QR target is added as a clickable link whose text is the
					// URL itself.
					if (HttpContext.Current.Request["url"] == "on")
					{
						var link = new iTextSharp.text.Anchor(docQRNumber, linkfont);
						link.Reference = docQRNumber;
						firstParagraph.Add(link);
					}
					//Add some additional properties for the paragraph
					firstParagraph.IndentationLeft = (int)objectsToDisplay[j1, 7];
					// The text cell's paragraph takes its indent and leading from the layout row.
					firstParagraph.SpacingAfter = 0;
					firstParagraph.SpacingBefore = 0;
					firstParagraph.Leading = (int)objectsToDisplay[j1, 12];

					// This cell is for the Text Cell;
					var secondCell = new iTextSharp.text.pdf.PdfPCell();
					secondCell.AddElement(firstParagraph);
					secondCell.Border = 0;
					secondCell.HorizontalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
					secondCell.VerticalAlignment = iTextSharp.text.pdf.PdfPCell.ALIGN_CENTER;
					secondCell.PaddingLeft = (int)objectsToDisplay[j1, 2];
					secondCell.PaddingTop = (int)objectsToDisplay[j1, 4];
					secondCell.PaddingRight = (int)objectsToDisplay[j1, 3];

					nestedTable.AddCell(imageCell);

					nestedTable.AddCell(secondCell);

					firstCell.AddElement(nestedTable);

					mainTable.AddCell(firstCell);
				}
				catch { }
			}
			try
			{
				// CompleteRow fills the last partial row with empty default cells so that it is
				// rendered.
				mainTable.CompleteRow();
				pdfDoc.Add(mainTable);
				if (noserial.Count > 0)
				{
					pdfDoc.Add(new iTextSharp.text.Paragraph("No serials found for the following assets:", arialSmallUnderlinedOrange));
					var p = new iTextSharp.text.Paragraph();
					p.Font = arialSmall;
					for (var i = 0; i < noserial.Count; i++)
					{
						p.Add(new iTextSharp.text.Chunk((i != 0 ? ", " : "") + noserial[i], p.Font));
					}
					pdfDoc.Add(p);
				}
			}
			catch (Exception ex)
			{
				// Errors while adding the table are written into the PDF as red text instead of
				// failing the download.
				var p = new iTextSharp.text.Paragraph("Error!" + ex.Message);
				if (p.Chunks[0] != null)
					p.Chunks[0].Font.Color = new iTextSharp.text.BaseColor(255, 0, 0);
				pdfDoc.Add(p);
			}
			finally
			{
				// Close finishes the PDF into memoryStream, and the bytes are sent only after
				// that.
				pdfDoc.Close();
			}

			HttpContext.Current.Response.Clear();
			HttpContext.Current.Response.ContentType = "application/pdf";
			HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment; filename=QRcodes.pdf");
			HttpContext.Current.Response.Buffer = true;
			HttpContext.Current.Response.OutputStream.Write(memoryStream.GetBuffer(), 0, memoryStream.GetBuffer().Length);
			HttpContext.Current.Response.OutputStream.Flush();
			HttpContext.Current.Response.End();
		}

		static public Bitmap QRCode(string url, string color, int scale)
		{
			// Encodes url in byte mode at fixed QR version 7 with error-correction level M. color
			// is "RRGGBB" hex, e.g. "FF0000" for red, and null keeps the encoder's default colour.
			ThoughtWorks.QRCode.Codec.QRCodeEncoder enc = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
			enc.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
			enc.QRCodeScale = scale;
			enc.QRCodeVersion = 7;
			if (color != null)
				enc.QRCodeForegroundColor = Color.FromArgb((int)int.Parse(color.Substring(0, 2), System.Globalization.NumberStyles.HexNumber), (int)int.Parse(color.Substring(2, 2), System.Globalization.NumberStyles.HexNumber), (int)int.Parse(color.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
			//M (Medium) = 15% of code can be restored
			// Q (Quartile) = 25% of code can be restored
			// H (High) = 30% of code can be restored
			enc.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
			return (enc.Encode(url));
		}

		static public void QRCodesSingle()
		{
			var res = HttpContext.Current.Response;
			res.Clear();
			Bitmap qrBitMap;
			string docQRNumber;

			var requ = HttpContext.Current.Request;
			JavaScriptSerializer serializer = new JavaScriptSerializer();
			// QRIDS is cleared after it is read, but QRhost stays in the session.
			string[] ids = serializer.Deserialize<System.String[]>((string)HttpContext.Current.Session["QRIDS"]);
			HttpContext.Current.Session["QRIDS"] = null;
			string host = (string)HttpContext.Current.Session["QRhost"];
			// One id gives a single JPEG download; several ids give a zip with one entry per id.
			if (ids.Length == 1)
			{
				res.ContentType = "image/jpeg";
				res.AppendHeader("Content-Disposition", "attachment; filename=QR_AssetID_" + ids[0] + ".JPG");
			}
			else
			{
				res.AppendHeader("Content-Disposition", "attachment; filename=QRcodes.zip");
				res.ContentType = "application/zip";
			}

			// The zip stream wraps the response output, but the single-id path writes the image
			// bytes directly and ends the request.
			using (var zipOutputStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(res.OutputStream))
			{
				foreach (string id in ids)
				{
					string var = "SELECT tblAssets.AssetName, tblAssetCustom.Serialnumber FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE tblAssets.AssetID=@id";
					var assets = DB.ExecuteDataset(var, DB.NewDBParameter("@id", id));
					docQRNumber = host;
					switch (requ["type"].ToString(CultureInfo.InvariantCulture))
					{
						case "1":
							docQRNumber += "asset.aspx?AssetID=" + id;
							break;

						case "2": //search on name
							docQRNumber += "quicksearch.aspx?q=" + assets.Rows[0]["AssetName"];
							break;
						default:
							docQRNumber += "quicksearch.aspx?q=" + assets.Rows[0]["Serialnumber"];
							break;
					}

					// size sets the module scale and must be an integer. The QR target is chosen
					// as in QRCodes.
					qrBitMap = QRCode(docQRNumber, requ["color"], int.Parse(requ["size"]));
					// showname must be present. With "1", a white strip 50 pixels high is added
					// below the code and the asset name is drawn in it.
					if (HttpContext.Current.Request["showname"].ToString() == "1")
					{
						var imagrss = new Bitmap(qrBitMap.Width, qrBitMap.Height + 50);
						using (var newImg = Graphics.FromImage(imagrss))
						{
							Rectangle recSize = new Rectangle(0, 0, qrBitMap.Width, qrBitMap.Height + 50);
							newImg.FillRectangle(System.Drawing.Brushes.White, recSize);
							newImg.DrawImage(qrBitMap, new Point(0, 0));
							newImg.DrawString(assets.Rows[0]["AssetName"] + "", new Font("Arial", 10), Brushes.Black, new Rectangle(0, qrBitMap.Height + 5, qrBitMap.Width, 50));
							newImg.Flush();
							qrBitMap = imagrss;
						}
					}
					using (var msd = new MemoryStream())
					{
						qrBitMap.Save(msd, ImageFormat.Jpeg);
						if (ids.Length == 1)
						{
							res.OutputStream.Write(msd.GetBuffer(), 0, msd.GetBuffer().Length);
							res.OutputStream.Flush();
							res.End();
						}
						else
						{
							var bytes = msd.ToArray();
							var entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry("QR_AssetID_" + id + ".png");
							// The entry size is set from the encoded image length before its bytes
							// are written.
							entry.Size = msd.Length;
							var entry2 = entry;
							zipOutputStream.PutNextEntry(entry2);
							zipOutputStream.Write(bytes, 0, bytes.Length);
						}
					}
				}
				if (ids.Length > 1)
				{
					zipOutputStream.Flush();
					zipOutputStream.Close();
				}
			}
		}

		public static void ExportFile(string type)
		{
			switch (type)
			{
				case "assetimporterrors":
					// The stored import-error markup is sent as an HTML attachment and then
					// cleared, so it downloads once; IACSV is cleared as well.
					if (HttpContext.Current.Session["AssetImportErrors"] != null)
					{
						//Force the file to be downloaded.
						HttpContext.Current.Session["IACSV"] = null;
						string filename = "AssetImportErrors.html";
						HttpResponse response = HttpContext.Current.Response;
						response.ClearContent();
						response.Clear();
						response.ContentType = "text/html";
						response.AddHeader("Content-Disposition", "attachment; filename=\"" + filename + "\";");
						response.Write("<style type=\"text/css\">span {float: left;width: 100%; color: black;}</style>" + HttpContext.Current.Session["AssetImportErrors"].ToString());
						HttpContext.Current.Session["AssetImportErrors"] = null;
						response.Flush();
					}
					break;

				case "trustedSite":
					// Writes a .reg file with a ZoneMap domains key for the current host name and
					// two values under zone 2.
					HttpContext.Current.Response.Clear();
					HttpContext.Current.Response.ContentType = "text/plain";
					HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment; filename=addTrustedDomain.reg");
					HttpContext.Current.Response.Write("Windows Registry Editor Version 5.00");
					HttpContext.Current.Response.Write(Environment.NewLine);
					HttpContext.Current.Response.Write(@"[HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains\" + HttpContext.Current.Request.Url.Host + "]");
					HttpContext.Current.Response.Write(Environment.NewLine);
					HttpContext.Current.Response.Write("\"http\"=dword:00000002");
					HttpContext.Current.Response.Write(Environment.NewLine);
					HttpContext.Current.Response.Write(@"[HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2]");
					HttpContext.Current.Response.Write(Environment.NewLine);
					HttpContext.Current.Response.Write("\"1201\"=dword:00000000");
					HttpContext.Current.Response.Write(Environment.NewLine);
					HttpContext.Current.Response.Write(@"[HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Internet Settings\Zones\2]");
					HttpContext.Current.Response.Write(Environment.NewLine);
					HttpContext.Current.Response.Write("\"CurrentLevel\"=dword:00000000");
					HttpContext.Current.Response.Flush();
					break;

				case "configuration":
					// Each listed table is loaded into one DataSet, which WriteXml emits as a
					// single document with the table names as element names.
					var tabellist = new[] { "tsysASServers", "TsysConfig", "tsysCredentials", "tsysDomainCredentials", "tsysUniqueIPCredentials", "tsysUniqueWindowsCredentials", "TsysDonotscan", "tsysASDomains", "tsysASOU", "tsysASSites", "tsysASWorkgroups", "tsysIPScanRanges", "tsysIPExclude", "tsyslogschedule", "tsysAdsischedule", "tsysUserSchedule", "tsysAssetGroupScan", "tsysIPRangeCredentials", "tsysFiles", "tsysRegistry", "tsyseventignore", "tsysWaittime", "tsysWebRoles", "tsysIPLocations", "tblAssetGroups", "tsysactions", "tsysCustomNames", "tsysassetlinks", "tblState", "tsysadmins", "tsysuseractions", "tsysAssetTypes", "tsysAssetRelationTypes", "tsysWebcontrols", "tsysantivirus", "tblSoftwareUni", "tblSafeguids", "TsysSerials", "tblLicenses", "tblSublicensesOrders", "tblSublicenses", "tblSublicenseDocs", "tblOsLicenses", "tblOSSublicensesOrders", "tblOssubLicenses", "tblOSSublicenseDocs", "tblSqlLicenses", "tblSqlSubServers", "tblSqlLicensesOrders", "tblSqlLicensesServerOrders", "tblSqlLicenseDocs", "tsysreportpages", "tsysMailgroups", "tsysEventfilter", "tsysEventAlerts", "tsysreports", "htblUsers", "htblAgents", "htblteams", "htblagentteam", "htblpriorities", "htblticketstates", "htbltickettypes", "htblticketcustomfield", "htblwebroles" };

					var ds = new DataSet("config");
					DataTable dd;
					foreach (var table in tabellist)
					{
						switch (table)
						{
							case "tsysWebcontrols":
								// Rows flagged IsDefault, Standard or Builtin, asset types up to
								// 899 and states up to 9 are left out of the dump.
								dd = DB.ExecuteDataset("SELECT * FROM " + table + " WHERE IsDefault <> 1");
								break;

							case "tsysAssetRelationTypes":
								dd = DB.ExecuteDataset("SELECT * FROM " + table + " WHERE Standard <> 1");
								break;

							case "tsysAssetTypes":
								dd = DB.ExecuteDataset("SELECT * FROM " + table + " WHERE AssetType > 899");
								break;

							case "tblAssetGroups":
								dd = DB.ExecuteDataset("SELECT * FROM " + table + " WHERE Builtin <> 1");
								break;

							case "tblState":
								dd = DB.ExecuteDataset("SELECT * FROM " + table + " WHERE State > 9");
								break;

							case "TsysConfig":
								dd = DB.ExecuteDataset("SELECT * FROM " + table);
								// The license key, the last-scan timestamps and ScanNow are
								// removed from the dump.
								dd.Columns.Remove("licensekey");
								break;

							case "tsysAssetGroupScan":
								dd = DB.ExecuteDataset("SELECT * FROM " + table);
								dd.Columns.Remove("LastAssetTypescan");
								break;

							case "tsysIPScanRanges":
								dd = DB.ExecuteDataset("SELECT * FROM " + table);
								dd.Columns.Remove("LastIPscan");
								break;

							case "tsysUserSchedule":
							case "tsysAdsischedule":
								dd = DB.ExecuteDataset("SELECT * FROM " + table);
								dd.Columns.Remove("LastScanned");
								dd.Columns.Remove("ScanNow");
								break;

							case "tsysreports":
								dd = DB.ExecuteDataset("SELECT * FROM " + table);
								dd.Columns.Add("makeview", typeof(string));
								foreach (DataRow r in dd.Rows)
								{
									// For reports with a CreatedBy value, the text of their
									// Reportquery object is read with sp_helptext; only the first
									// row it returns is stored in makeview.
									if (r["CreatedBy"].ToString() != "")
									{
										r["makeview"] = DB.ExecuteDataset("sp_helptext @p1", DB.NewDBParameter("@p1", r["Reportquery"])).Rows[0][0];
									}
								}
								break;

							default:
								dd = DB.ExecuteDataset("SELECT * FROM " + table);
								break;
						}
						dd.TableName = table;
						ds.Tables.Add(dd);
					}
					HttpContext.Current.Response.Clear();
					HttpContext.Current.Response.ContentType = "application/XML";
					HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment; filename=ralvorixConfiguration.xml");
					ds.WriteXml(HttpContext.Current.Response.OutputStream);
					HttpContext.Current.Response.Flush();
					break;

				default:
					throw new Exception("Invalid method.");
			}
		}


		static public DateTime EndOfDay(DateTime date)
		{
			// Last millisecond of the calendar day. The result has Kind Unspecified, whatever
			// date's Kind is, and StartOfDay below behaves the same way.
			return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59, 999);
		}


		static public DateTime StartOfDay(DateTime date)
		{
			return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
		}

		static public bool ValidChecksum(string checksum, string values)
		{
			try
			{
				// Joins the decimal character codes of the first 16 characters, divides that
				// number by 15, removes '.' and ',' from its round-trip text and compares the
				// first 10 characters with checksum. "AB" gives "6566" / 15 = 437.7333..., so the
				// checksum is "4377333333".
				string charcombined = "";
				for (var j = 0; j < values.Length; j++)
				{
					if (j > 15) { break; }
					charcombined += ((int)values[j]).ToString();
				}
				var total = double.Parse(charcombined) / 15;
				charcombined = total.ToString("R"); // roundtrip, shortest representation that successfully round trips
				charcombined = charcombined.Replace(".", "").Replace(",", "");
				if (checksum == (charcombined.Length > 10 ? charcombined.Substring(0, 10) : charcombined))
				{
					return true;
				}
			}
			catch { }
			// An empty values string, or any other parse failure, gives false.
			return false;
		}

		public static void CheckWebsiteAccess()
		{
			if (User.Current() == null)
			{
				// Without a current user, the response is marked already expired and redirected to
				// the login page; Redirect ends the request.
				HttpContext.Current.Response.Expires = -1;
				HttpContext.Current.Response.Redirect("/login.aspx");
			}
		}

		public static Dictionary<string, string> NetbiosProbe(string ip, int timeout)
		{
			System.Text.ASCIIEncoding ASCII = new System.Text.ASCIIEncoding();
			byte[] RecvBuffer = new byte[1024];
			int recvCount;
			string Computername = null;
			string Domain = null;
			Dictionary<string, string> ret = new Dictionary<string, string>();
			try
			{
				// An IPv6 address is resolved through DNS to an IPv4 address first. If there is
				// none, or if any step throws, both names come back as "".
				IPAddress ipaddress = IPAddress.Parse(ip);
				if (ipaddress.AddressFamily == AddressFamily.InterNetworkV6)
				{
					IPHostEntry hostEntry = Dns.GetHostEntry(ipaddress);
					ipaddress = hostEntry.AddressList.FirstOrDefault(v => v.AddressFamily == AddressFamily.InterNetwork);
				}
				if (ipaddress == null)
				{
					ret["Computername"] = "";
					ret["Domain"] = "";
					return ret;
				}

				EndPoint anyPoint = new IPEndPoint(ipaddress, 137);
				EndPoint recvPoint = new IPEndPoint(IPAddress.Any, 0);
				Socket _udpSock = new Socket(anyPoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
				try
				{
					if (anyPoint.AddressFamily == AddressFamily.InterNetworkV6)
						_udpSock.IOControl(unchecked((int)0x9800000C), new byte[] { Convert.ToByte(false) }, null);

					// timeout is in milliseconds and bounds the single ReceiveFrom; a timeout
					// throws into the outer catch.
					_udpSock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, timeout);
					_udpSock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, timeout);

					_udpSock.Bind(recvPoint);
					// The fixed datagram goes to UDP port 137 on the target, and the reply is read
					// into a 1024-byte buffer.
					_udpSock.SendTo(Nbstatqueryudp, anyPoint);
					_udpSock.ReceiveTimeout = timeout;
					_udpSock.SendTimeout = timeout;
					recvCount = _udpSock.ReceiveFrom(RecvBuffer, ref anyPoint);

					// The reply is read as 18-byte records from offset 57, so 75 bytes are needed
					// for one record. Each record has a 15-byte name and a byte at +15 that must
					// be 0; the byte at +16 chooses computer name (4 or 68) or domain (132 or
					// 196).
					if (recvCount >= 75)
					{
						for (int i = 57; i + 18 <= recvCount; i += 18)
						{
							var computerType = RecvBuffer[i + 16];
							var computerName = ASCII.GetString(RecvBuffer, i, 15).Trim();
							var code = RecvBuffer[i + 15];

							if (code == 0 && !computerName.Contains("\0"))
							{
								switch (computerType)
								{
									case 4:
									case 68:
										Computername = computerName;
										break;

									case 132:
									case 196:
										Domain = computerName;
										break;
								}
							}
							// The scan stops once both names are found; otherwise a later matching
							// record overwrites an earlier one.
							if (!string.IsNullOrWhiteSpace(Domain) && !string.IsNullOrWhiteSpace(Computername))
							{
								break;
							}
						}
					}

				}
				finally
				{
					_udpSock.Dispose();
				}
				// A name not found in the reply is stored as null, not "".
				ret["Computername"] = Computername;
				ret["Domain"] = Domain;

			}
			catch
			{
				ret["Computername"] = "";
				ret["Domain"] = "";
			}
			return ret;
		}

		public static Color getDominantColor(Bitmap bmp)
		{
			//Used for tally
			int r = 0;
			// Returns the mean red, green and blue over all pixels, not the most frequent colour;
			// alpha is ignored. A bitmap with no pixels divides by zero.
			int g = 0;
			int b = 0;

			int total = 0;

			for (int x = 0; x < bmp.Width; x++)
			{
				for (int y = 0; y < bmp.Height; y++)
				{
					Color clr = bmp.GetPixel(x, y);

					r += clr.R;
					g += clr.G;
					b += clr.B;

					total++;
				}
			}

			//Calculate average
			r /= total;
			g /= total;
			b /= total;

			return Color.FromArgb(r, g, b);
		}

		public static string GetImageContentType(System.Drawing.Image img)
		{
			Guid imgguid = img.RawFormat.Guid;
			// Maps the decoded image format to a MIME type. Exif counts as JPEG, and an
			// unrecognised format falls back to "image/jpeg".
			if (imgguid == System.Drawing.Imaging.ImageFormat.Png.Guid) { return "image/png"; }
			if (imgguid == System.Drawing.Imaging.ImageFormat.Bmp.Guid) { return "image/bmp"; }
			if (imgguid == System.Drawing.Imaging.ImageFormat.Emf.Guid) { return "image/x-emf"; }
			if (imgguid == System.Drawing.Imaging.ImageFormat.Exif.Guid) { return "image/jpeg"; }
			if (imgguid == System.Drawing.Imaging.ImageFormat.Gif.Guid) { return "image/gif"; }
			if (imgguid == System.Drawing.Imaging.ImageFormat.Icon.Guid) { return "image/ico"; }
			if (imgguid == System.Drawing.Imaging.ImageFormat.Jpeg.Guid) { return "image/jpeg"; }
			if (imgguid == System.Drawing.Imaging.ImageFormat.MemoryBmp.Guid) { return "image/bmp"; }
			if (imgguid == System.Drawing.Imaging.ImageFormat.Tiff.Guid) { return "image/tiff"; }
			if (imgguid == System.Drawing.Imaging.ImageFormat.Wmf.Guid) { return "image/wmf"; }
			return "image/jpeg";
		}

		public static string GetDefaultExtension(string mimeType)
		{
			string result;
			// Looks up the extension registered for the MIME type under HKEY_CLASSES_ROOT; a type
			// without a key or Extension value gives "".
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"MIME\Database\Content Type\" + mimeType, false);
			object value = key != null ? key.GetValue("Extension", null) : null;
			result = value != null ? value.ToString() : string.Empty;
			return result;
		}

		/// <summary>Gets whether or not we support the 'manufacturer' string '</summary>
		/// <param name="manufacturer"></param>
		/// <returns></returns>
		public static bool ValidManufacturer(string manufacturer)
		{
			// Blank names are rejected. The remaining checks ignore case, matching full names as
			// substrings and short codes only exactly.
			var m = manufacturer;
			if (string.IsNullOrWhiteSpace(m))
			{
				return false;
			}
			if (m.ToLower().Contains("dell") || m.ToLower().Contains("alienware") || m.ToLower().Contains("equallogic"))
			{
				return true;
			}
			if (m.ToLower().Contains("lenovo") || m.ToLower() == "len")
			{
				return true;
			}
			if (m.ToLower().Contains("ibm"))
			{
				return true;
			}
			if (m.ToLower().Contains("fujitsu"))
			{
				return true;
			}
			if (m.ToLower().Contains("toshiba") || m.ToLower() == "tos")
			{
				return true;
			}
			//HP short code is given in root as HWP
			if (m.ToLower().Contains("hewlett") || m.ToLower().Contains("packard") || m.ToLower().Contains("hp") || m.ToLower() == "hwp")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Check if there is atleast one scanserver present
		/// </summary>
		/// <returns></returns>
		public static bool ScanServerAvailable()
		{
			// Any error, including a failed query, counts as no scan server.
			var count = 0;
			try
			{
				count = (int)DB.ExecuteScalar("SELECT Count(Servername) FROM tsysASServers");
			}
			catch { }
			return count > 0;
		}

		public static bool SchemaVersionUpToDate(out int currentVersion)
		{
			var required = 0;
			var ret = true;
			try
			{
				// Only CustomException is caught, so a missing web.ver file still throws. A
				// corrupt web.ver leaves required at 0.
				required = GetRequiredSchemaVersion();
			}
			catch (CustomException)
			{
				ret = false;
			}

			currentVersion = -1;
			try
			{
				// currentVersion stays -1 when the read fails, so the method then returns false.
				var versiontable = DB.ExecuteDataset("select schemaversion from tsysconfig");
				if (versiontable.Rows.Count > 0 && versiontable.Columns.Contains("schemaversion") && versiontable.Rows[0]["schemaversion"] != null)
				{
					currentVersion = (int)versiontable.Rows[0]["schemaversion"];
				}
			}
			catch { }

			// A corrupt web.ver is recorded in Application state, and the comparison below still
			// runs with required 0.
			if (!ret)
			{
				HttpContext.Current.Application["error"] = new GARTATRO.Exceptions.CustomException("web.ver is corrupt.");
			}

			return currentVersion >= required;
		}

		public static int GetRequiredSchemaVersion()
		{
			int schemaversion = 0;
			bool parsed;
			using (System.IO.StreamReader VERSION = System.IO.File.OpenText(AppDomain.CurrentDomain.BaseDirectory + "web.ver"))
			{
				// Skips two lines and reads the third: "schema=42" gives 42. A missing line, a
				// missing '=' or a non-integer value throws CustomException.
				for (var i = 0; i < 2; i++)
				{
					VERSION.ReadLine();
				}
				var q1 = VERSION.ReadLine();
				if (q1 != null)
				{
					if (q1.Split('=').Count() > 1)
					{
						parsed = int.TryParse(q1.Split('=')[1], out schemaversion);
					}
					else
					{
						parsed = false;
					}
				}
				else
				{
					parsed = false;
				}
			}
			if (!parsed) { throw new GARTATRO.Exceptions.CustomException("web.ver is corrupt"); }
			return schemaversion;
		}

		public static bool ServiceReady()
		{
			bool ret = false;
			try
			{
				// True when at least one scan server exists and either file encryption is on with
				// more than one server, or Encryption.txt exists in a Key folder one level above
				// the base directory. Errors give false.
				int count = Utils.FixDbNull<int>(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysAsServers"));
				bool encryption = Utils.FixDbNull<bool>(DB.ExecuteScalar("SELECT UseFileEncryption FROM tsysconfig"));
				ret = count > 0 && ((encryption && count > 1) || File.Exists(AppDomain.CurrentDomain.BaseDirectory + "..\\Key\\Encryption.txt"));
			}
			catch { }
			return ret;
		}

		/// <summary>
		/// Example: CompareVersions(6-1-1-2, 6-1-1-1) compares 6.1.1.2 with 6.1.1.1
		/// </summary>
		/// <param name="strA"></param>
		/// <param name="strB"></param>
		/// <returns></returns>
		public static int CompareVersions(string strA, string strB)
		{
			// Commas become dots before parsing, so "6,1,1,2" compares like 6.1.1.2. The result
			// follows Version.CompareTo, and text that Version cannot parse throws.
			Version versionA = new Version(strA.Replace(',', '.'));
			Version versionB = new Version(strB.Replace(',', '.'));
			return versionA.CompareTo(versionB);
		}

		public static object GetSaveDate(string date, bool includeTime = false)
		{
			string str = "";
			// Splits on '-' if present, otherwise '/', and pads one-digit parts with a zero:
			// "5/3/2021" gives "05/03/2021".
			var sep = (date.Contains('-') ? '-' : '/');
			foreach (var part in date.Split(new[] { sep }))
			{
				if (str != "") { str += sep; }
				str += (part.Length == 1 ? "0" : "") + part;
			}

			// Completes and pads the time to three parts: "5/3/2021 9:5" becomes "05/03/2021
			// 09:05:00", and a date alone gets " 00:00:00".
			if (includeTime)
			{
				str = str.Contains(':') ? str.Trim() : str.Trim() + " 00:00";
				str += (str.Count(b => b == ':') == 2 ? "" : ":00");
				var timeparts = str.Split(' ');
				var pts = timeparts[1].Split(':');
				timeparts[1] = "";
				foreach (var part in pts)
				{
					if (timeparts[1] != "") { timeparts[1] += ":"; }
					timeparts[1] += (part.Length == 1 ? "0" : "") + part;
				}
				str = timeparts[0] + " " + timeparts[1];
			}

			DateTime dt;
			// Parses with the user's date or date-time format; input that does not match gives
			// DBNull.
			if (DateTime.TryParseExact(str, includeTime ? User.Current().DateFormatTime : User.Current().DateFormat, CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out dt))
			{
				return dt;
			}
			else
			{
				return DBNull.Value;
			}
		}

		/// <summary>
		/// Checks if input is valid email.
		/// </summary>
		/// <param name="email"></param>
		/// <returns></returns>
		public static bool IsValidEmail(string email)
		{
			try
			{
				return System.Text.RegularExpressions.Regex.IsMatch(email, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Maps the listed quote-like characters to the ASCII double quote and turns two
		/// apostrophes in a row into one, so ''x'' becomes "x".
		/// </summary>
		public static string TransformQuotes(string text)
		{
			//replace all these double quotes
			text = text.Replace('ʺ', '"').Replace('˝', '"').Replace('ˮ', '"').Replace('˶', '"').Replace('ײ', '"').Replace('״', '"').Replace('“', '"').Replace('”', '"').Replace('‟', '"').Replace('″', '"').Replace('‶', '"').Replace('〃', '"').Replace('＂', '"').Replace("''", "\"");

			return text;
		}

		//Only use this function if you're sure everything in the directory can be deleted.
		public static void DeleteDirectory(string target_dir)
		{
			// Files are set to Normal attributes first, because File.Delete fails on read-only
			// files. Subfolders are removed first, so the final non-recursive Directory.Delete
			// finds the folder empty.
			string[] files = Directory.GetFiles(target_dir);
			string[] dirs = Directory.GetDirectories(target_dir);

			foreach (string file in files)
			{
				File.SetAttributes(file, FileAttributes.Normal);
				File.Delete(file);
			}

			foreach (string dir in dirs)
			{
				DeleteDirectory(dir);
			}

			Directory.Delete(target_dir, false);
		}

		internal static string GetActionpath()
		{
			var context = HttpContext.Current;
			string actionpath = "";
			// Read once from the first TsysConfig row and cached, with a backslash added unless
			// the path ends in '\' or '"'. An empty path is not cached, so it is read again on
			// every call.
			if (context.Application["actionpath"] == null)
			{
				DataTable tabel = DB.ExecuteDataset("SELECT TOP 1 Actionpath FROM TsysConfig");
				actionpath = tabel.Rows[0]["actionpath"].ToString();
				if (actionpath != "")
				{
					if (Strings.Right(actionpath, 1) != "\\" && Strings.Right(actionpath, 1) != "\"")
					{
						actionpath += "\\";
					}
					context.Application["actionpath"] = actionpath;
				}
			}
			else
			{
				actionpath = context.Application["actionpath"].ToString();
			}
			return actionpath;
		}

		internal static string StripSpecialCharacters(string text, char[] allowedChars)
		{
			StringBuilder sb = new StringBuilder();
			// Keeps ASCII letters and digits plus the characters in allowedChars, and null allows
			// no extras: "a-b c!" with { '-' } gives "a-bc".
			foreach (char c in text)
			{
				if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (allowedChars != null && allowedChars.Contains(c)))
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		internal static string SafeCombinePath(string basePath, string[] appendages)
		{
			if (string.IsNullOrEmpty(basePath))
			{
				throw new ArgumentNullException("basePath");
			}
			basePath = HttpUtility.UrlDecode(basePath);
			if (string.IsNullOrEmpty(basePath))
			{
				throw new ArgumentNullException("basePath");
			}
			// Each appendage is trimmed of leading backslashes, URL-decoded and required to be
			// non-empty with no invalid file-name characters; on Windows these include '\' and
			// '/'. The caller's array is changed in place.
			for (int i = 0; i < appendages.Length; i++)
			{
				if (string.IsNullOrEmpty(appendages[i]))
				{
					throw new ArgumentNullException("appendage" + i);
				}
				appendages[i] = HttpUtility.UrlDecode(appendages[i].TrimStart('\\'));
				if (string.IsNullOrEmpty(appendages[i]))
				{
					throw new ArgumentNullException("appendage" + i);
				}
				if (appendages[i].IndexOfAny(Path.GetInvalidFileNameChars()) > -1)
				{
					throw new FileNotFoundException("Invalid filename: " + appendages[i]);
				}
			}
			string path = basePath;
			foreach (string appendage in appendages)
			{
				path = Path.Combine(path, appendage);
			}
			// The base gets a trailing separator so that a sibling such as "C:\data2" cannot pass
			// the prefix test for "C:\data". With base "C:\data" and appendage "%2E%2E", the path
			// resolves to "C:\" and FileNotFoundException is thrown.
			string fullBase = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			if (!Path.GetFullPath(path).StartsWith(fullBase))
			{
				throw new FileNotFoundException("Path not valid: " + path);
			}
			return path;
		}

		public static string GetThumbnail(int type, int size, int id, string userdomain = "", string username = "", string upn = "", bool refresh = false)
		{
			//can we match up the user by username and userdomain
			StringBuilder sb;
			// Builds a Thumbnail.aspx URL from the UPN, the user domain and name, or the name
			// alone. With none of these it sends user=?, and refresh adds a random ddd value so
			// the URL differs each time.
			sb = new StringBuilder();
			sb.Append(PathPrefix() + "Thumbnail.aspx?");
			//Exception with upn
			//ticket 1481
			if (!string.IsNullOrEmpty(upn))
			{
				// The UPN is matched among cached clients with a non-empty user domain, ignoring
				// case. A match supplies user, domain and the image-version suffix; otherwise the
				// UPN itself is sent as the user.
				var users = ClientController.GetClonedCachedClients().Where(c => c.Value.UPN.ToLower() == upn.ToLower() && c.Value.Userdomain != "").ToDictionary(b => b.Key, b => b.Value);
				if (users.Count != 0)
				{
					sb.Append("user=" + HttpUtility.UrlEncode(users.First().Value.Username));
					sb.Append("&domain=" + HttpUtility.UrlEncode(users.First().Value.Userdomain));
					sb.Append(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", users.First().Value.Userdomain, users.First().Value.Username));
				}
				else
				{
					sb.Append("user=" + HttpUtility.UrlEncode(upn));
				}

			}
			else if (!(string.IsNullOrEmpty(userdomain) || string.IsNullOrEmpty(username)))
			{
				// The domain form needs both username and userdomain; a username alone is sent
				// without a domain and without the version suffix.
				sb.Append("user=" + HttpUtility.UrlEncode(username));
				sb.Append("&domain=" + HttpUtility.UrlEncode(userdomain));
				sb.Append(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", userdomain, username));
			}
			else
			{
				sb.Append("user=" + (string.IsNullOrEmpty(username) ? "?" : HttpUtility.UrlEncode(username)));
			}
			sb.Append("&size=" + size);
			if (refresh)
			{
				sb.Append("&ddd=" + new Random().Next(0, 10000));
			}
			return sb.ToString();
		}
	}
}
