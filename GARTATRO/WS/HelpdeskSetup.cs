/*
 * Loads the data a helpdesk setup page needs in one pass and hands it back through ref parameters.
 * Most values come straight from database queries. Two setup fields are adjusted on the way. The
 * interface link host name is also written back to the database when it is empty. Culture and time
 * zone lists come from the runtime, the icon list from a folder on disk, and schedule types and
 * business hours from an in-process cache and application state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Models;

namespace GARTATRO.WS
{
	public  class HelpdeskSetup
	{
        public HelpdeskSetup()
		{
		}

        /// <summary>
        /// Every ref argument is overwritten, so callers pass variables only to receive results. It
        /// needs a live HttpContext, because it reads application state, the request URL and the
        /// server path.
        /// </summary>
        public static void Load(
                    ref DataTable dsPriorities, 
                    ref DataRow dsSetup, 
                    ref DataTable dsAgentExclusions, 
                    ref DataTable dsOtherExclusions,
                    ref DataTable dsZones,
                    ref CultureInfo[] cultureInfo,
                    ref ReadOnlyCollection<TimeZoneInfo> timezoneinfo,
                    ref Dictionary<int, EventType> dicScheduleTypes,
                    ref DataTable dsTicketTypes,
                    ref DataTable dsShownClientRelations,
                    ref DataTable dsDeadlines,
                    ref List<string> icons,
                    ref DataTable dsSLAs,
                    ref DataRow businesshours)
        {
            int n;
            var context = HttpContext.Current;

            dsPriorities = DB.ExecuteDataset("SELECT priority, name, color from htblpriorities");

            // The cross join of the two setup tables is expected to yield a single row. If either
            // table is empty, Rows[0] throws.
            dsSetup = DB.ExecuteDataset("SELECT * FROM htblsetup CROSS JOIN htblemailsetup").Rows[0];

            int? credentialEncryptionHash = ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash;
            // The stored key hash column is reused as a flag. It is 0 only when an attachment
            // folder password is set and the stored hash differs from the current credential hash.
            // For example, password "x" with stored "5" and current 7 gives 0, while an empty
            // password always gives 1. A null current hash prints as "", so a non-empty stored
            // hash then gives 0.
            dsSetup["attfolderkeyhash"] = (!(dsSetup["attfolderpass"].ToString() != "" && dsSetup["attfolderkeyhash"].ToString() != credentialEncryptionHash.ToString())) ? 1 : 0;

            if (dsSetup["interfacelinkhostname"].ToString() == "")
            {
                DB.ExecuteDataset("UPDATE htblemailsetup SET interfacelinkhostname = @p1", DB.NewDBParameter("@p1", "http" + (context.Request.IsSecureConnection ? "s" : "") + "://" +
                      System.Web.HttpContext.Current.Request.Url.Host + ":" + System.Web.HttpContext.Current.Request.Url.Port + General.PathPrefix()));
                dsSetup["interfacelinkhostname"] = "http" + (context.Request.IsSecureConnection ? "s" : "") + "://" +
                      System.Web.HttpContext.Current.Request.Url.Host + ":" + System.Web.HttpContext.Current.Request.Url.Port + General.PathPrefix();
            }

            
            dsAgentExclusions = DB.ExecuteDataset(@"SELECT htblassignexclusions.assignexclusionid, htblagents.agentid, htblusers.name, htblassignexclusions.type
                                                    FROM htblassignexclusions INNER JOIN htblagents ON htblassignexclusions.typeid = htblagents.agentid INNER JOIN
                                                    htblusers ON htblagents.userid = htblusers.userid 
                                                    WHERE (htblassignexclusions.type = 1) ORDER BY htblusers.name");

            // Each non-agent exclusion gets a display name from its type: 2 is a team, 3 a ticket
            // type, 4 a ticket state, and anything else a priority. All four tables are
            // left-joined on the same typeid, so the CASE picks the relevant one.
            dsOtherExclusions = DB.ExecuteDataset(@"SELECT htblassignexclusions.assignexclusionid, htblassignexclusions.type, 
                                                    CASE htblassignexclusions.type WHEN 2 THEN htblteams.teamname 
                                                    WHEN 3 THEN htbltickettypes.typename WHEN 4 THEN htblticketstates.statename
                                                    ELSE htblpriorities.name END AS name
                                                    FROM htblassignexclusions LEFT OUTER JOIN
                                                    htblticketstates ON htblassignexclusions.typeid = htblticketstates.ticketstateid LEFT OUTER JOIN
                                                    htbltickettypes ON htblassignexclusions.typeid = htbltickettypes.tickettypeid LEFT OUTER JOIN
                                                    htblpriorities ON htblassignexclusions.typeid = htblpriorities.priority LEFT OUTER JOIN
                                                    htblteams ON htblassignexclusions.typeid = htblteams.teamid
                                                    WHERE (htblassignexclusions.type <> 1)");

            dsZones = DB.ExecuteDataset("SELECT zoneid, name, timezone, country, dateformat, [default] FROM htblzones");

            cultureInfo = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
            // The cultures are reordered with an in-place bubble sort, ascending by the native
            // name of each culture's region. Each pass swaps adjacent pairs that are out of order.
            for (n = 0; n < cultureInfo.Length; n++)
                for (int m = 0; m < cultureInfo.Length - 1; m++)
                    if (new RegionInfo(cultureInfo[m].Name).NativeName.CompareTo(new RegionInfo(cultureInfo[m + 1].Name).NativeName) > 0)
                    {
                        CultureInfo cultureinfo = cultureInfo[m + 1];
                        cultureInfo[m + 1] = cultureInfo[m];
                        cultureInfo[m] = cultureinfo;
                    }

            timezoneinfo = TimeZoneInfo.GetSystemTimeZones();
            // Cached event types are cloned and inserted in name order.
            dicScheduleTypes = EventTypeController.GetClonedCachedEventTypes().OrderBy(b => b.Value.Name).ToDictionary(b => b.Key, b => b.Value);
            dsTicketTypes = DB.ExecuteDataset(@"SELECT * FROM htbltickettypes");

            dsShownClientRelations = DB.ExecuteDataset( @"SELECT htblshownclientrelations.RelationTypeID, tsysAssetRelationTypes.RelationTypeIcon16 AS icon, 
                                                        tsysAssetRelationTypes.Name FROM htblshownclientrelations INNER JOIN tsysAssetRelationTypes 
                                                        ON htblshownclientrelations.RelationTypeID = tsysAssetRelationTypes.RelationTypeID"); 

            dsDeadlines = DB.ExecuteDataset("SELECT * FROM htbldeadlines ORDER BY [time] ASC");

            // Every file name in the icons folder is collected, with no filtering by extension.
            icons = new List<string>();
            var dinfo = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/helpdesk/icons"));
            var fileInfo = dinfo.GetFiles();

            foreach (FileInfo dr in fileInfo)
            {
                icons.Add(dr.Name);
            }

            dsSLAs = DB.ExecuteDataset(@"SELECT * FROM htblsla ORDER BY sortorder ASC");

            // Business hours come from application state rather than the database. The cast yields
            // null if nothing was stored.
            businesshours = (DataRow)context.Application["businesshours"];
        }
    }
}
