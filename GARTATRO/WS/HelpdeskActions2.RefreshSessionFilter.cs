/*
 * Rebuilds the filter tab named by the request's "fid" from the ticket-list filter settings posted
 * with the request, and stores the result in the session's tab set. The tab's row is built in the
 * layout of htblcustomticketfilters plus extra columns, and its filter items are kept in a nested
 * table. For agents, it then looks through the user's saved filters for one whose settings match
 * exactly, and takes over that filter's id (and title, unless ignoreChange is set). The tab is
 * written back to the session and the tab cache under the user's tab lock and then saved. Unless
 * ignoreChange is set, the tab's id and title are written to the response as JSON.
 */
namespace GARTATRO.WS
{
	#region


	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Web;
	using System.Linq;

	using GARTATRO.WS.Exclude;
	using GARTATRO.Controllers;
	using GARTATRO.Enums;

	#endregion

	public partial class HelpdeskActions2
	{
		private static void DeleteFilter(bool ignoreChange)
		{
			HttpContext httpContext = HttpContext.Current;
			JsReturnObject ret = new JsReturnObject();
			Dictionary<int, DataRow> tabs = (Dictionary<int, DataRow>)httpContext.Session["filtertabs"];
			// If the session has no tab with this id, nothing is rebuilt or stored, but an empty
			// JSON result is still written when ignoreChange is false.
			if (tabs.ContainsKey(int.Parse(httpContext.Request["fid"])))
			{
				Dictionary<FilterType, Dictionary<string, string>> filters =
					new Dictionary<FilterType, Dictionary<string, string>>();

				System.Web.Script.Serialization.JavaScriptSerializer serializer =
					new System.Web.Script.Serialization.JavaScriptSerializer();

				filters.Add(FilterType.State, serializer.Deserialize<Dictionary<string, string>>(httpContext.Request["statusfilters"]));
				filters.Add(FilterType.Type, serializer.Deserialize<Dictionary<string, string>>(httpContext.Request["typefilters"]));
				filters.Add(FilterType.Priority, serializer.Deserialize<Dictionary<string, string>>(httpContext.Request["priorityfilters"]));
				filters.Add(FilterType.Team, serializer.Deserialize<Dictionary<string, string>>(httpContext.Request["teamfilters"]));
				filters.Add(FilterType.Agent, serializer.Deserialize<Dictionary<string, string>>(httpContext.Request["agentfilters"]));
				filters.Add(FilterType.Client, serializer.Deserialize<Dictionary<string, string>>(httpContext.Request["clientfilters"]));
				filters.Add(FilterType.Source, serializer.Deserialize<Dictionary<string, string>>(httpContext.Request["sourcefilters"]));
				filters.Add(FilterType.CustomField, serializer.Deserialize<Dictionary<string, string>>(httpContext.Request["customfields"]));

				// The query reads no rows, because of filterid = 0; it only supplies the table's
				// column layout, which then gets columns that exist only on tabs.
				DataTable dt = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilters WHERE filterid = 0", true);
				dt.Columns.Add("page");
				dt.Columns.Add("filters", typeof(DataTable));
				dt.Columns.Add("ignorefilters", typeof(bool));
				dt.Columns.Add("sortorder", typeof(int));

				DataRow row = dt.NewRow();
				row["search"] = HttpUtility.UrlDecode(httpContext.Request["search"]);
				row["title"] = User.Current().IsAgent() == false ? Tr.Do("My tickets") : Tr.Do("All tickets (filtered)");
				// The tab keeps -2 as its filterid unless a saved filter with exactly the same
				// settings is found further down.
				row["filterid"] = -2;

				// Agents and clients are not stored as filter items; their keys are joined with
				// "//" into single columns, and the matching loop splits them the same way.
				row["agents"] = string.Join("//", filters[FilterType.Agent].Select(a => a.Key).ToArray());
				row["clients"] = string.Join("//", filters[FilterType.Client].Select(a => a.Key).ToArray());
				row["flagged"] = httpContext.Request["flagged"] ?? "-1";

				DateTime dtm1 = new DateTime();
				DateTime dtm2 = new DateTime();

				bool b1 = false, b2 = false;

				object o1 = General.GetSaveDate(httpContext.Request["datefrom"].Replace(" ", ""), true);
				object o2 = General.GetSaveDate(httpContext.Request["dateto"].Replace(" ", ""), true);

				// GetSaveDate returns DBNull for a date it cannot use; b1 and b2 record whether
				// each bound exists, and later decide between "= @df" and "IS NULL" in the lookup
				// query.
				if (o1 != DBNull.Value)
				{
					b1 = true;
					dtm1 = (DateTime)o1;
				}

				if (o2 != DBNull.Value)
				{
					b2 = true;
					dtm2 = (DateTime)o2;
				}

				row["datefrom"] = (b1 == true ? (object)dtm1 : DBNull.Value);
				row["dateto"] = (b2 == true ? (object)dtm2 : DBNull.Value);

				row["datefrom"] = General.GetSaveDate(httpContext.Request["datefrom"].Replace(" ", ""), true);
				row["dateto"] = General.GetSaveDate(httpContext.Request["dateto"].Replace(" ", ""), true);
				row["spam"] = httpContext.Request["isspam"] == "1";
				row["slaovertime"] = httpContext.Request["slaovertime"] == "1";
				row["assigned"] = httpContext.Request["assigned"] == "1";
				row["unassigned"] = httpContext.Request["unassigned"] == "1";
				row["related"] = httpContext.Request["related"] == "1";
				row["subscribed"] = httpContext.Request["subscribed"] == "1";
				row["unanswered"] = httpContext.Request["unanswered"] == "1";
				row["top"] = httpContext.Request["top"];
				// An empty page value becomes "1".
				row["page"] = httpContext.Request["page"] == "" ? "1" : httpContext.Request["page"];
				row["order"] = httpContext.Request["order"];
				int sort = 0;
				if (int.TryParse(httpContext.Request["sort"], out sort) == false)
				{
					// With no numeric sort in the request, the first character of the user's
					// TicketsSort is used as a number; for example, "3" as that character gives
					// sort 3.
					sort = int.Parse(User.Current().TicketsSort[0].ToString());
				}
				row["sort"] = sort;
				row["agentinit"] = (httpContext.Request["agentinit"] == "1");
				row["ignorefilters"] = ((httpContext.Request["ignorefilters"] ?? "") == "1");
				row["search"] = httpContext.Request["search"];
				row["sortorder"] = (int)tabs[int.Parse(httpContext.Request["fid"])]["sortorder"];

				// dtt holds the tab's filter items as (type, itemid) pairs; type is the FilterType
				// number as text.
				DataTable dtt = new DataTable();
				dtt.Columns.Add("type");
				dtt.Columns.Add("itemid");
				foreach (FilterType filterType in filters.Keys)
				{
					switch (filterType)
					{
						case FilterType.State:
						case FilterType.Type:
						case FilterType.Priority:
						case FilterType.Team:
						case FilterType.Source:
							foreach (string itemId in filters[filterType].Select(a => a.Key).ToArray())
							{
								// Empty keys are skipped, so a blank entry in a posted list adds
								// no item.
								if (itemId != "")
								{
									DataRow dr = dtt.NewRow();
									dr["type"] = ((int)filterType).ToString();
									dr["itemid"] = itemId;
									dtt.Rows.Add(dr);
								}
							}
							break;
						case FilterType.CustomField:
							foreach (KeyValuePair<string, string> pair in filters[FilterType.CustomField])
							{
								DataRow dr = dtt.NewRow();
								dr["type"] = ((int)filterType).ToString();
								// A custom field is kept as one item, with its id and value joined
								// by "|||".
								dr["itemid"] = pair.Key + "|||" + pair.Value;
								dtt.Rows.Add(dr);
							}
							break;
					}
				}

				Dictionary<string, string> shown = new Dictionary<string, string>();

				// Only shown custom field ids that are still in the field cache take part in the
				// lookup, but the type 8 row below keeps the posted string as it is.
				foreach (string itemId in httpContext.Request["customfieldsshown"].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
				{
					if (HDCustomFieldController.ExistsInCache(int.Parse(itemId)))
					{
						shown.Add(itemId, "");
					}
				}

				filters.Add(FilterType.ShownCustomField, shown);

				DataRow dr2 = dtt.NewRow();
				// The whole "|"-separated list is stored as one item of type 8, the same type the
				// shown-field query below reads.
				dr2["type"] = 8;
				dr2["itemid"] = httpContext.Request["customfieldsshown"];
				dtt.Rows.Add(dr2);

				row["filters"] = dtt;
				if (User.Current().IsAgent() == true)
				{
					List<int[]> all = new List<int[]>();
					int i = 0;
					// Each flag must equal the tab's value exactly; flagged is compared only when
					// the request carries it.
					string q = "SELECT TOP 200 filterid, title, agents, clients FROM htblcustomticketfilters WHERE ";
					if (httpContext.Request["flagged"] != null)
						q += "flagged = @flagged";
					else
						q += "1 = 1";
					if (httpContext.Request["related"] == "1")
					{
						q += " AND related = 1";
					}
					else
					{
						q += " AND related = 0";
					}
					if (httpContext.Request["assigned"] == "1")
					{
						q += " AND assigned = 1";
					}
					else
					{
						q += " AND assigned = 0";
					}
					if (httpContext.Request["unassigned"] == "1")
					{
						q += " AND unassigned = 1";
					}
					else
					{
						q += " AND unassigned = 0";
					}
					if (httpContext.Request["isspam"] == "1")
					{
						q += " AND spam = 1";
					}
					else
					{
						q += " AND spam = 0";
					}
					if (httpContext.Request["slaovertime"] == "1")
					{
						q += " AND slaovertime = 1";
					}
					else
					{
						q += " AND slaovertime = 0";
					}
					if (httpContext.Request["subscribed"] == "1")
					{
						q += " AND subscribed = 1";
					}
					else
					{
						q += " AND subscribed = 0";
					}
					if (httpContext.Request["agentinit"] == "1")
					{
						q += " AND agentinit = 1";
					}
					else
					{
						q += " AND agentinit = 0";
					}
					if (httpContext.Request["unanswered"] == "1")
					{
						q += " AND unanswered = 1";
					}
					else
					{
						q += " AND unanswered = 0";
					}
					if (b1)
					{
						q += " AND datefrom = @df";
					}
					else
					{
						q += " AND datefrom IS NULL";
					}
					if (b2)
					{
						q += " AND dateto = @dt";
					}
					else
					{
						q += " AND dateto IS NULL";
					}
					// qq finds saved filters that contain every requested item: each item adds its
					// own JOIN. For example, two states and one team give i = 3 and the joins f1
					// to f3.
					q += " AND [sort] = @sort AND [order] = @order AND [top] = @top";

					string qq = "SELECT distinct htblcustomticketfilters.filterid FROM htblcustomticketfilters ";
					string s = "";
					int and = 0;
					List<IDbDataParameter> parameters = new List<IDbDataParameter>();
					List<IDbDataParameter> shownParameters = new List<IDbDataParameter>();
					foreach (FilterType filterType in filters.Keys)
					{
						// The deserializer can yield null for a list that was not posted, so such
						// lists are skipped.
						if (filterType != FilterType.Client && filterType != FilterType.Agent && filters[filterType] != null)
						{
							foreach (KeyValuePair<string, string> p in filters[filterType])
							{
								if (filterType == FilterType.ShownCustomField)
								{
									if (s != "")
										s += " OR";
									s += " all8.itemid = @shown" + and;
									shownParameters.Add(DB.NewDBParameter("@shown" + and, p.Key));
									and++;
								}
								else
								{
									i++;
									// Source items are looked up under the Agent type number, and
									// custom fields must match their value as well as their id.
									qq += " JOIN htblcustomticketfilteritems f" + i + " on f" + i + ".type = " + ((int)(filterType == FilterType.Source ? FilterType.Agent : filterType)) + " and f" + i + ".itemid = @item" + i + (filterType == FilterType.CustomField ? " AND f" + i + ".[value] = @value" + i : "") + " and f" + i + ".filterid = htblcustomticketfilters.filterid";
									parameters.Add(DB.NewDBParameter("@item" + i, p.Key));
									parameters.Add(DB.NewDBParameter("@value" + i, p.Value));
								}
							}
						}
					}

					qq += " WHERE userid = @p1";

					// The item query runs only if at least one item was joined; its filter ids
					// narrow q below.
					if (i != 0)
					{
						parameters.Add(DB.NewDBParameter("@p1", User.Current().UserID));
						DataTable dt1 = DB.ExecuteDataset(qq, true, parameters.ToArray());
						all.Add(dt1.AsEnumerable().Select(r => (int)r["filterid"]).ToArray());
					}
					if (s != "")
					{
						shownParameters.Add(DB.NewDBParameter("@userid", User.Current().UserID));
						shownParameters.Add(DB.NewDBParameter("@count", and));
						// For each saved filter, this counts its type 8 items that equal one of
						// the shown ids, and keeps the filter only if that count equals the number
						// of ids. For example, with ids 4 and 7, both must be present.
						DataTable cdt =
							DB.ExecuteDataset("SELECT filterid FROM (SELECT filterid, COUNT(filteritemid) AS cnt FROM (select htblcustomticketfilteritems.* from htblcustomticketfilteritems INNER JOIN \r\n" +
							                  "                                                                htblcustomticketfilters ON htblcustomticketfilteritems.filterid = htblcustomticketfilters.filterid WHERE type = 8 AND userid = @userid) all8\r\n" +
							                  "                                                                WHERE " + s + " GROUP BY filterid) aaa WHERE aaa.cnt = @count", true,
								shownParameters.ToArray());

						if (cdt.Rows.Count > 0)
						{
							string ww = "";
							foreach (DataRow r in cdt.Rows)
							{
								if (ww != "")
									ww += " OR ";
								ww += "filterid = " + r["filterid"];
							}

							q += " AND (" + ww + ") ";
						}
						else
						{
							// No saved filter has the shown custom fields, so the lookup is made
							// to return nothing.
							q += " AND 1 = 0";
						}
					}

					string qqq = "";
					List<int> addedF = new List<int>();
					// Ids from the item query are de-duplicated into one OR list.
					foreach (int[] fas in all)
					{
						foreach (int fa in fas)
						{
							if (!addedF.Contains(fa))
							{
								if (qqq != "")
									qqq += " OR ";
								qqq += "filterid = " + fa;
								addedF.Add(fa);
							}
						}
					}

					if (all.Count > 0)
					{
						q += " AND(" + qqq + ") ";
					}

					List<string> searchUsers = new List<string>(filters[FilterType.Agent].Keys);
					List<string> searchClients = new List<string>(filters[FilterType.Client].Keys);

					DataTable dt2 = new DataTable();

					try
					{
						// If this query throws, dt2 stays an empty table, so no saved filter is
						// matched.
						dt2 = DB.ExecuteDataset(q + " AND userid = @p1 AND ([search] IS NULL OR [search] = @search)", true,
							DB.NewDBParameter("@p1", User.Current().UserID),
							DB.NewDBParameter("@df", b1 ? (object)dtm1 : DBNull.Value),
							DB.NewDBParameter("@dt", b2 ? (object)dtm2 : DBNull.Value),
							DB.NewDBParameter("@search", row["search"]),
							DB.NewDBParameter("@sort", row["sort"]),
							DB.NewDBParameter("@order", row["order"]),
							DB.NewDBParameter("@top", row["top"]),
							DB.NewDBParameter("@flagged", row["flagged"]));
					}
					catch
					{
					}

					// Both request lists are sorted so that they can be compared position by
					// position with each candidate's sorted lists.
					searchUsers.Sort();
					searchClients.Sort();

					// The joins only prove that a candidate contains the requested items;
					// comparing item counts per type also rules out candidates that have extra
					// items.
					foreach (DataRow r in dt2.Rows)
					{
						bool ok = true;

						DataTable cdt = DB.ExecuteDataset("SELECT type, COUNT(itemid) AS itemcount FROM htblcustomticketfilteritems WHERE filterid = @p1 GROUP BY type", true,
							DB.NewDBParameter("@p1", r["filterid"]));

						foreach (DataRow rr in cdt.Rows)
						{
							// Saved items of type 6 are counted against the Source list.
							if ((int)rr["type"] == 6)
							{
								if (filters[FilterType.Source].Count != (int)rr["itemcount"])
								{
									ok = false;
									break;
								}
							}
							else if (filters[(FilterType)rr["type"]].Count != (int)rr["itemcount"])
							{
								ok = false;
								break;
							}
						}

						if (ok == false)
							continue;

						List<string> users = r["agents"].ToString().Split(new string[] { "//" }, StringSplitOptions.RemoveEmptyEntries).ToList();
						List<string> clients = r["clients"].ToString().Split(new string[] { "//" }, StringSplitOptions.RemoveEmptyEntries).ToList();
						bool fine = false;

						// Agents and clients must match as sorted lists, so order does not matter;
						// for example, "b//a" in the request and "a//b" saved both become [a, b].
						if (searchUsers.Count == users.Count && searchClients.Count == clients.Count)
						{
							users.Sort();
							clients.Sort();
							fine = true;

							for (int x = 0; x < users.Count; x++)
							{
								if (searchUsers[x] != users[x])
								{
									fine = false;
									break;
								}
							}

							if (fine == true)
							{
								for (int x = 0; x < clients.Count; x++)
								{
									if (searchClients[x] != clients[x])
									{
										fine = false;
										break;
									}
								}
							}
						}

						// The first candidate that matches wins. With ignoreChange, only its id is
						// taken and the tab keeps its own title.
						if (fine)
						{
							row["filterid"] = int.Parse(r["filterid"].ToString());
							row["filterid"] = int.Parse(r["filterid"].ToString());
							if (ignoreChange == true)
							{
								break;
							}

							row["title"] = r["title"];
							break;
						}
					}
				}

				// The per-session TabsLock guards the tab dictionary, which is shared between the
				// session and the Tabs cache entry.
				lock (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[httpContext.Session.SessionID].TabsLock)
				{
					tabs[int.Parse(httpContext.Request["fid"])] = row;
					httpContext.Session["filtertabs"] = ((Dictionary<string, Dictionary<int, DataRow>>)CacheController.GetFromCache(CacheItem.Tabs))[httpContext.Session.SessionID] = tabs;
					SaveFilterTabs();
				}

				// The title is HTML-encoded because it is sent to the client for display.
				ret.AddedRows.Add(new[] { row["filterid"].ToString(), System.Web.HttpUtility.HtmlEncode(row["title"].ToString()) });
			}
			if (ignoreChange == false)
			{
				((System.Web.UI.Page)httpContext.Handler).Response.Write(ret.GetJson());
			}
		}
	}
}
