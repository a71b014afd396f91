-- The rows the start, sign-in and the jobs need, loaded by start.sh after schema.sql.

-- Settings. schemaversion is the number the site's web.ver asks for (its third line,
-- "schemaversion=62"). adminlogin = 1 lets "admin" sign in with no password (login.aspx).
INSERT INTO tsysconfig (schemaversion, Firstrun, adminlogin, DefaultLanguage, LanguageUpdate, showbanner, banner, showrolechanges,
    rebuildTicketIndex, rebuildKBIndex, ForceHttps, UpdateCheck, LastUpdateCheck)
VALUES (62, 0, 1, 1, 0, 0, '', 0, 0, 0, 0, 0, NULL);

-- One scanning server must be registered or every request goes to UpgradeInProgress.aspx.
-- No scanning service runs here, so it never polls and shows as offline.
INSERT INTO tsysASServers (Servername, version, mailserver) VALUES ('SCANSERVER', '6.0.0.0', 0);

INSERT INTO tsysLanguages (LanguageId, Name, EnglishName, LanguageCode, Supported, Enabled) VALUES (1, 'English', 'English', 'ENG', 1, 1);

INSERT INTO TsysCustomLayout (LayoutID) VALUES (1);

-- Helpdesk settings
INSERT INTO htblsetup (firstrun, disablehelpdesk, emailtickets, kbenabled, kbagentonly, maxkbarticles, showkbembeddedimages, shortcuts,
    showpriority, ticketshover, clientclose, clientsaddemail, allowselectotheruser, selectsamelocation, selectunrelated,
    defaulttickettype, defaultpriority, defaultsourceid, autoassign, assigntype, assigntocreator, assigntoeditor, usedeadlines,
    standarddeadline, pasteventsdeletion, usecustomfolder, attachmentsfolder, attfolderpass, attfolderkeyhash)
VALUES (0, 0, 0, 1, 0, 10, 1, 1, 1, 1, 1, 0, 0, 0, 0, 1, 2, 1, 0, 0, 0, 0, 0, 0, 180, 0, '', '', NULL);

INSERT INTO htblemailsetup (allowkblinks, footertype) VALUES (1, 0);

INSERT INTO htbllook (name, showname, nameshadow, customheader, singlebg, font, colorbg, colorgradient1, colorgradient2, colortext,
    tabcolor, tabtext, selectedtabcolor, selectedtabtext)
VALUES ('Helpdesk', 1, 0, 0, 0, 'Arial', '#2572EB', '#2572EB', '#1B5CC4', '#FFFFFF', '#E6E6E6', '#333333', '#FFFFFF', '#2572EB');

-- Monday to Friday 8:00-17:00. The "not a workday" flags are the text 'True'/'False': the start
-- reads them through CASE WHEN [x] = [x2] THEN 'True' ELSE [xnot] END and bool.Parse.
INSERT INTO htblbusinesshours (mon, mon2, monnot, tue, tue2, tuenot, wed, wed2, wednot, thu, thu2, thunot, fri, fri2, frinot,
    sat, sat2, satnot, sun, sun2, sunnot)
VALUES ('1900-01-01 08:00:00', '1900-01-01 17:00:00', 'False', '1900-01-01 08:00:00', '1900-01-01 17:00:00', 'False',
    '1900-01-01 08:00:00', '1900-01-01 17:00:00', 'False', '1900-01-01 08:00:00', '1900-01-01 17:00:00', 'False',
    '1900-01-01 08:00:00', '1900-01-01 17:00:00', 'False', '1900-01-01 00:00:00', '1900-01-01 00:00:00', 'True',
    '1900-01-01 00:00:00', '1900-01-01 00:00:00', 'True');

-- Web roles: 1 holds every permission of GARTATRO.Enums.Permission (0-49, 25 is not used);
-- 2 is the role of a web user that no role names (no permissions: the helpdesk user portal).
INSERT INTO tsysRoles (RoleID, Name, [Default]) VALUES (1, 'Administrator', 0);
INSERT INTO tsysRoles (RoleID, Name, [Default]) VALUES (2, 'Default', 1);
INSERT INTO tsysRolePermissions (RoleID, PermissionID) VALUES
    (1, 0), (1, 1), (1, 2), (1, 3), (1, 4), (1, 5), (1, 6), (1, 7), (1, 8), (1, 9), (1, 10), (1, 11), (1, 12), (1, 13), (1, 14),
    (1, 15), (1, 16), (1, 17), (1, 18), (1, 19), (1, 20), (1, 21), (1, 22), (1, 23), (1, 24), (1, 26), (1, 27), (1, 28), (1, 29),
    (1, 30), (1, 31), (1, 32), (1, 33), (1, 34), (1, 35), (1, 36), (1, 37), (1, 38), (1, 39), (1, 40), (1, 41), (1, 42), (1, 43),
    (1, 44), (1, 45), (1, 46), (1, 47), (1, 48), (1, 49);

-- Web users: the built-in admin (login.aspx signs it in as domain "admin", user "admin") and
-- agent1 of the sign-in accounts file (domain RALVORIX); both are administrators and agents.
INSERT INTO tsysRoleMembers (RoleID, Member) VALUES (1, 'admin\admin');
INSERT INTO tsysRoleMembers (RoleID, Member) VALUES (1, 'RALVORIX\agent1');
INSERT INTO tsysWebUsers (PageID, Username) VALUES (1, 'admin\admin');
INSERT INTO tsysWebUsers (PageID, Username) VALUES (2, 'RALVORIX\agent1');
INSERT INTO tsysWebTabs (TabID, TabName, PageID, TemplateID, Sortorder, GlobalTabs, Helpdesk) VALUES (1, 'Main page', 1, 1, 1, 1, 0);

INSERT INTO htblusers (userid, username, userdomain, name, email, language, ticketssort)
VALUES (1, 'admin', 'admin', 'Administrator', 'admin@example.local', 1, 11);
INSERT INTO htblusers (userid, username, userdomain, name, email, language, ticketssort)
VALUES (2, 'agent1', 'RALVORIX', 'Agent One', 'agent1@example.local', 1, 11);

INSERT INTO htblagents (agentid, userid, active) VALUES (1, 1, 1);
INSERT INTO htblagents (agentid, userid, active) VALUES (2, 2, 1);
INSERT INTO htblagentconfig (agentid) VALUES (1);
INSERT INTO htblagentconfig (agentid) VALUES (2);

INSERT INTO htblteams (teamid, teamname, color, img) VALUES (1, 'Helpdesk', '#2572EB', '');
INSERT INTO htblagentteam (agentid, teamid, webroleid) VALUES (1, 1, 2);
INSERT INTO htblagentteam (agentid, teamid, webroleid) VALUES (2, 1, 1);

-- Ticket states (GARTATRO.Enums.DefaultState), types, priorities and sources (TicketSource)
INSERT INTO htblticketstates (ticketstateid, statename, color, description, sortorder, [default], trackaswork, replacementid) VALUES
    (1, 'Closed', '#77B900', 'The ticket is solved.', 4, 0, 0, NULL),
    (2, 'Open', '#2572EB', 'A new ticket.', 1, 1, 0, NULL),
    (3, 'In Progress', '#F3B200', 'An agent works on the ticket.', 2, 0, 1, NULL),
    (4, 'Awaiting Reply', '#AD103C', 'The ticket waits for the user.', 3, 0, 0, NULL);

INSERT INTO htbltickettypes (tickettypeid, typename, icon, agentid, replacementid, enabled, extraticketoptions) VALUES
    (1, 'General', 'general.png', NULL, NULL, 1, 2),
    (2, 'Hardware', 'hardware.png', NULL, NULL, 1, 2),
    (3, 'Software', 'software.png', NULL, NULL, 1, 2);
INSERT INTO htbltickettypeteams (tickettypeid, teamid) VALUES (1, 1), (2, 1), (3, 1);

INSERT INTO htblpriorities (priority, name, color, sortorder) VALUES
    (1, 'Low', '#77B900', 1),
    (2, 'Medium', '#F3B200', 2),
    (3, 'High', '#FF981D', 3),
    (4, 'Critical', '#AD103C', 4);

INSERT INTO htblsource (sourceid, name, icon, description) VALUES
    (1, 'Website', 'website.png', 'Made on the helpdesk website.'),
    (2, 'Email', 'email.png', 'Made from an incoming e-mail.'),
    (3, 'API', 'api.png', 'Made through the API.'),
    (4, 'Phone', 'phone.png', 'Taken on the phone.'),
    (5, 'In person', 'inperson.png', 'Taken in person.');

-- Asset states
INSERT INTO tblState (State, Statename) VALUES (1, 'Active'), (2, 'Non-active');

-- Named queries on the start path (main.master: MainMaster.Init).
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50getusertabs',
'SELECT tsysWebTabs.TabID, tsysWebTabs.TabName, tsysWebTabs.TemplateID, tsysWebTabs.Sortorder, tsysWebTabs.GlobalTabs,
    CASE WHEN tsysWebTabs.Helpdesk = 1 THEN ''1'' ELSE ''0'' END AS hd
FROM tsysWebTabs
WHERE tsysWebTabs.PageID = @pageID OR tsysWebTabs.GlobalTabs = 1
ORDER BY tsysWebTabs.Sortorder');

INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50domaincount',
'SELECT tblAssets.Domain, COUNT(tblAssets.AssetID) AS Total
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
WHERE tblAssetCustom.State = 1 AND tblAssets.Domain IS NOT NULL AND tblAssets.Domain <> ''''
GROUP BY tblAssets.Domain
ORDER BY tblAssets.Domain');

INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50assetoverview',
'SELECT tsysAssetTypes.AssetType, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon10 AS icon, COUNT(tblAssets.AssetID) AS Total
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype <> 66
GROUP BY tsysAssetTypes.AssetType, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon10
ORDER BY tsysAssetTypes.AssetTypename');

INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50neverscannedos',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblAssets.Firstseen, tblAssets.Lasttried
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND tblAssets.Lastseen IS NULL
ORDER BY tblAssets.AssetName');

INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50dnserrors',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblErrors.ErrorText, tblErrors.Lasttime
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tblErrors ON tblErrors.AssetID = tblAssets.AssetID
WHERE tblAssetCustom.State = 1 AND tblErrors.ErrorType = 3
ORDER BY tblAssets.AssetName');

INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50accessdeniederrors',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblErrors.ErrorText, tblErrors.Lasttime
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tblErrors ON tblErrors.AssetID = tblAssets.AssetID
WHERE tblAssetCustom.State = 1 AND tblErrors.ErrorType = 1
ORDER BY tblAssets.AssetName');

INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50offlineorfirewalled',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblErrors.ErrorText, tblErrors.Lasttime
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tblErrors ON tblErrors.AssetID = tblAssets.AssetID
WHERE tblAssetCustom.State = 1 AND tblErrors.ErrorType IN (2, 4)
ORDER BY tblAssets.AssetName');

INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50otherscanningerrors',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblErrors.ErrorText, tblErrors.Lasttime
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tblErrors ON tblErrors.AssetID = tblAssets.AssetID
WHERE tblAssetCustom.State = 1 AND tblErrors.ErrorType NOT IN (1, 2, 3, 4)
ORDER BY tblAssets.AssetName');

INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50nolocation',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype <> 66
    AND (tblAssets.LocationID IS NULL OR tblAssets.LocationID NOT IN (SELECT tsysIPLocations.LocationID FROM tsysIPLocations))
ORDER BY tblAssets.AssetName');

-- == small ==
-- The row UpdateController.Update stamps, and a second language the user settings page offers.
INSERT OR IGNORE INTO tsysUpdate (Config) VALUES (1);
INSERT OR IGNORE INTO tsysLanguages (LanguageId, Name, EnglishName, LanguageCode, Supported, Enabled) VALUES (24, 'Nederlands', 'Dutch', 'NLD', 1, 1);

-- == ha1 ==
-- Three tickets of the user Administrator (userid 1) in team 1, each with its description (notetype 3), its creation history
-- (typeid 13) and, for ticket 2, an agent note; ticket 1 is assigned to agent 1. A custom field (text) of the type General.
INSERT INTO htblticket (ticketid, subject, date, updated, fromuserid, agentid, tickettypeid, ticketstateid, priority, sourceid, histid, userid_lastnote, flaggeddate)
VALUES (1, 'Printer on floor two jams', '2026-12-01 09:00:00', '2026-12-01 09:00:00', 1, 1, 2, 2, 2, 1, 1, 1, '1900-01-01 00:00:00'),
       (2, 'Mail client crashes at start', '2026-12-02 10:00:00', '2026-12-03 11:00:00', 1, NULL, 3, 3, 3, 2, 2, 2, '1900-01-01 00:00:00'),
       (3, 'New keyboard needed', '2026-12-03 12:00:00', '2026-12-03 12:00:00', 2, NULL, 1, 2, 1, 4, 3, 2, '1900-01-01 00:00:00');
INSERT INTO htblnotes (noteid, ticketid, userid, note, notetype, date) VALUES
    (1, 1, 1, 'The printer jams on every second page.', 3, '2026-12-01 09:00:00'),
    (2, 2, 1, 'Outlook closes right after the splash screen.', 3, '2026-12-02 10:00:00'),
    (3, 2, 2, 'Reinstalled the quarantined add-in; please try again.', 2, '2026-12-03 11:00:00'),
    (4, 3, 2, 'The space bar is broken.', 3, '2026-12-03 12:00:00');
INSERT INTO htblhistory (histid, ticketid, userid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status, date) VALUES
    (1, 1, 1, 13, 2, 2, 2, 1, 1, 1, 0, '2026-12-01 09:00:00'),
    (2, 2, 1, 13, 3, 3, 3, 1, NULL, 1, 0, '2026-12-02 10:00:00'),
    (3, 3, 2, 13, 2, 1, 1, 1, NULL, 2, 0, '2026-12-03 12:00:00');
INSERT INTO htblticketteam (ticketid, teamid) VALUES (1, 1), (2, 1), (3, 1);
INSERT INTO htblcustomfields (fieldid, name, labeltext, type, editable, showinoverview) VALUES (1, 'Location', 'Location', 1, 1, 1);
INSERT INTO htbltickettypecustomfield (tickettypecustomfieldid, tickettypeid, fieldid, orderindex, linked, agentonly, requiredonclosing, requiredoncreation)
VALUES (1, 1, 1, 1, 0, 0, 0, 1);
INSERT INTO htblticketcustomfield (ticketid, fieldid, tickettypefieldid, data) VALUES (3, 1, 1, 'Room 204');
-- Two saved ticket filters of the Administrator: open tickets (state 2) of the type Hardware, and the tickets assigned to him.
INSERT INTO htblcustomticketfilters (filterid, title, userid, agents, clients, flagged, spam, assigned, unassigned, related, slaovertime, subscribed, agentinit, unanswered, [search], [sort], [order], [top])
VALUES (1, 'Open hardware', 1, '', '', 0, 0, 0, 0, 0, 0, 0, 0, 0, '', 1, 'desc', 100),
       (2, 'Assigned to me', 1, '', '', 0, 0, 1, 0, 0, 0, 0, 0, 0, '', 1, 'desc', 100);
INSERT INTO htblcustomticketfilteritems (filterid, [type], itemid, [value]) VALUES (1, 0, 2, ''), (1, 1, 2, '');
-- Two assets a new ticket can concern (addassetnewticket).
INSERT OR IGNORE INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10) VALUES (-1, 'Windows', 'windows.png');
INSERT OR IGNORE INTO tblAssets (AssetID, AssetUnique, AssetName, Assettype, Domain, IPAddress) VALUES
    (9101, 'PC-ADMIN01.RALVORIX', 'PC-ADMIN01', -1, 'RALVORIX', '10.0.0.11'),
    (9102, 'PC-AGENT02.RALVORIX', 'PC-AGENT02', -1, 'RALVORIX', '10.0.0.12');
-- The saved tickets summary of the Administrator (the last 5 years, all agents, 100 rows).
INSERT INTO htblticketssummary (summaryid, userid, customtime, standardtime, time1, time2, endtoday, agents, tickettypes, [sort], [order], amount)
VALUES (1, 1, 0, 11, '2026-12-01 00:00:00', '2026-12-14 00:00:00', 1, '', '', 1, 0, 100);

-- == kb ==
-- Knowledgebase: "Hardware" is open to every user, "Software" to team 1's agents (who may edit it),
-- "Management" only to team 2 (barred to team 1).
INSERT INTO htblteams (teamid, teamname, color, img) VALUES (2, 'Second line', '#AD103C', '');
INSERT INTO htblknowledgebasecategories (categoryid, name, sortorder, color, useraccess) VALUES
    (1, 'Hardware', 1, '#2572EB', 1),
    (2, 'Software', 2, '#77B900', 0),
    (3, 'Management', 3, '#AD103C', 0);
INSERT INTO htblknowledgebasecategoriesteams (categoryid, teamid, editaccess) VALUES (1, 1, 1), (2, 1, 1), (3, 2, 1);
INSERT INTO htblknowledgebase (kbid, categoryid, name, message, sortorder, added, createdby) VALUES
    (1, 1, 'Replace a printer toner', '<p>Open the front cover of the printer and pull the old toner out.</p>', 1, '2026-12-01 09:00:00', 1),
    (2, 1, 'Connect a second monitor', '<p>Plug the monitor cable into the docking station.</p>', 2, '2026-12-02 09:00:00', 1),
    (3, 2, 'Reset a mailbox password', '<p>Use the self-service portal to reset the mailbox password.</p>', 3, '2026-12-03 09:00:00', 1),
    (4, 3, 'Budget approval steps', '<p>Budgets above the limit go to the board.</p>', 4, '2026-12-04 09:00:00', 1);

-- agent2: an agent of team 1 whose web role "Agent" holds website access, knowledgebase editing
-- and the calendar, but not EditConfiguration (which would open every knowledgebase category).
INSERT INTO tsysRoles (RoleID, Name, [Default]) VALUES (3, 'Agent', 0);
INSERT INTO tsysRolePermissions (RoleID, PermissionID) VALUES (3, 0), (3, 26), (3, 27);
INSERT INTO tsysRoleMembers (RoleID, Member) VALUES (3, 'RALVORIX\agent2');
INSERT INTO tsysWebUsers (PageID, Username) VALUES (3, 'RALVORIX\agent2');
INSERT INTO htblusers (userid, username, userdomain, name, email, language, ticketssort)
VALUES (3, 'agent2', 'RALVORIX', 'Agent Two', 'agent2@example.local', 1, 11);
INSERT INTO htblagents (agentid, userid, active) VALUES (3, 3, 1);
INSERT INTO htblagentconfig (agentid) VALUES (3);
INSERT INTO htblagentteam (agentid, teamid, webroleid) VALUES (3, 1, 3);

-- Calendar event types
INSERT INTO htblscheduletypes (typeid, name, color, agentavailable, [default]) VALUES
    (1, 'Meeting', '#2572EB', 0, 1),
    (2, 'Holiday', '#77B900', 1, 0);

-- == ha2 ==
-- Tickets 6001-6004 of the client Client Six (userid 6001) in team 1, each with its description (notetype 3, as
-- EditNote/getTicketContents read it). Ticket 6001 has a reply of the admin (note 6002) whose mail failed to go out
-- (history typeid 11, status 2: tryresending queues it again); ticket 6002 is assigned to agent 2; agent 2 subscribes to
-- ticket 6003. Ticket 6004 is of the type Licence request (6001), whose field "Serial number" must be filled in before closing and is not.
INSERT INTO htbltickettypes (tickettypeid, typename, icon, agentid, replacementid, enabled) VALUES (6001, 'Licence request', 'software.png', NULL, NULL, 1);
INSERT INTO htbltickettypeteams (tickettypeid, teamid) VALUES (6001, 1);
INSERT INTO htblusers (userid, username, userdomain, name, email, language, ticketssort)
VALUES (6001, 'client6', 'RALVORIX', 'Client Six', 'client6@example.local', 1, 11);
INSERT INTO htblticket (ticketid, subject, date, updated, fromuserid, agentid, tickettypeid, ticketstateid, priority, sourceid, histid, userid_lastnote, flaggeddate)
VALUES (6001, 'Screen flickers after docking', '2026-12-05 09:00:00', '2026-12-05 09:30:00', 6001, NULL, 1, 2, 2, 1, 6002, 1, '1900-01-01 00:00:00'),
       (6002, 'VPN drops every hour', '2026-12-06 10:00:00', '2026-12-06 10:00:00', 6001, 2, 2, 3, 3, 2, 6003, 6001, '1900-01-01 00:00:00'),
       (6003, 'Toner low on printer 3', '2026-12-07 11:00:00', '2026-12-07 11:00:00', 6001, NULL, 1, 2, 1, 1, 6004, 6001, '1900-01-01 00:00:00'),
       (6004, 'Licence for the drawing program', '2026-12-08 12:00:00', '2026-12-08 12:00:00', 6001, NULL, 6001, 2, 2, 1, 6005, 6001, '1900-01-01 00:00:00');
INSERT INTO htblticketteam (ticketid, teamid) VALUES (6001, 1), (6002, 1), (6003, 1), (6004, 1);
INSERT INTO htblnotes (noteid, ticketid, userid, note, notetype, date) VALUES
    (6001, 6001, 6001, 'The screen flickers as soon as the laptop is docked.', 3, '2026-12-05 09:00:00'),
    (6002, 6001, 1, 'Which docking station do you use?', 1, '2026-12-05 09:30:00'),
    (6003, 6002, 6001, 'The VPN connection drops every hour.', 3, '2026-12-06 10:00:00'),
    (6004, 6003, 6001, 'Printer 3 says the toner is low.', 3, '2026-12-07 11:00:00'),
    (6005, 6004, 6001, 'I need a licence for the drawing program.', 3, '2026-12-08 12:00:00');
INSERT INTO htblhistory (histid, ticketid, userid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid, status, date) VALUES
    (6001, 6001, 6001, 1, 2, 1, 2, 1, NULL, 6001, 6001, 0, '2026-12-05 09:00:00'),
    (6002, 6001, 1, 11, 2, 1, 2, 1, NULL, 6001, 6002, 2, '2026-12-05 09:30:00'),
    (6003, 6002, 6001, 1, 3, 2, 3, 1, 2, 6001, 6003, 0, '2026-12-06 10:00:00'),
    (6004, 6003, 6001, 1, 2, 1, 1, 1, NULL, 6001, 6004, 0, '2026-12-07 11:00:00'),
    (6005, 6004, 6001, 1, 2, 6001, 2, 1, NULL, 6001, 6005, 0, '2026-12-08 12:00:00');
INSERT INTO htblticketsubscribers (subscriberid, ticketid, agentid, [type]) VALUES (6001, 6003, 2, 1);
INSERT INTO htblcustomfields (fieldid, name, labeltext, type, editable, showinoverview) VALUES (6001, 'Serial number', 'Serial number', 1, 1, 0);
INSERT INTO htbltickettypecustomfield (tickettypecustomfieldid, tickettypeid, fieldid, orderindex, linked, agentonly, requiredonclosing, requiredoncreation)
VALUES (6001, 6001, 6001, 1, 0, 0, 1, 0);
-- Agent 2 (Agent One) is in a meeting (type 1, not available) on 21 December 2026 (agentavailability).
INSERT INTO htblschedule (scheduleid, date, enddate, title, description, ticketid, createdby, typeid, allday, status, [public], reminder, deleted, Processed)
VALUES (6001, '2026-12-21 09:00:00', '2026-12-21 17:00:00', 'Supplier visit', '', NULL, 2, 1, 0, 0, 0, 0, 0, 0);
-- A warning (2) when someone else edits the same ticket (PollTicket).
UPDATE htblsetup SET editwarning = 2;
-- The ticket prefix of the mail subjects, which the quote filter of the notes reads (HelpdeskActions.Filter).
UPDATE htblemailsetup SET emailprefix = 'HD';
-- == kb == (continued)
-- A ticket with two notes, for an article made from a ticket (addknowledgebytick).
INSERT INTO htblticket (ticketid, subject, date, fromuserid, agentid, tickettypeid, ticketstateid, priority, sourceid)
VALUES (901, 'Printer prints blank pages', '2026-12-05 10:00:00', 3, 3, 2, 2, 2, 1);
INSERT INTO htblnotes (noteid, ticketid, userid, note, notetype, date) VALUES
    (901, 901, 3, '<p>The printer prints blank pages since this morning.</p>', 1, '2026-12-05 10:00:00'),
    (902, 901, 3, '<p>Shaking the toner cartridge solved it.</p>', 1, '2026-12-05 11:00:00');

-- == tix ==
-- Tickets of the helpdesk pages (tests/HelpdeskPagesTests.cs). The end user Client Seven (RALVORIX\client7, a web user
-- of the role Helpdesk user, which has website access only: the Client.master portal) has tickets 7101 (Open) and 7103
-- (In Progress); 7102 (In Progress, assigned to agent 1) is of the Administrator. Each has its description (notetype 3)
-- and creation history (typeid 13), as the ticket page reads them; 7101 has a public reply and an internal note (notetype 2).
INSERT INTO tsysRoles (RoleID, Name, [Default]) VALUES (7101, 'Helpdesk user', 0);
INSERT INTO tsysRolePermissions (RoleID, PermissionID) VALUES (7101, 0);
INSERT INTO tsysRoleMembers (RoleID, Member) VALUES (7101, 'RALVORIX\client7');
INSERT INTO htblusers (userid, username, userdomain, name, email, language, ticketssort)
VALUES (7101, 'client7', 'RALVORIX', 'Client Seven', 'client7@example.local', 1, 11);
INSERT INTO htblticket (ticketid, subject, date, updated, fromuserid, agentid, tickettypeid, ticketstateid, priority, sourceid, histid, userid_lastnote, flaggeddate)
VALUES (7101, 'Scanner shows paper jam', '2026-12-09 09:00:00', '2026-12-09 10:00:00', 7101, NULL, 1, 2, 1, 1, 7101, 1, '1900-01-01 00:00:00'),
       (7102, 'Projector bulb replaced', '2026-12-10 09:00:00', '2026-12-10 09:00:00', 1, 1, 2, 3, 2, 4, 7102, 1, '1900-01-01 00:00:00'),
       (7103, 'Badge reader at the door', '2026-12-11 09:00:00', '2026-12-11 09:00:00', 7101, NULL, 1, 3, 3, 1, 7103, 7101, '1900-01-01 00:00:00');
INSERT INTO htblnotes (noteid, ticketid, userid, note, notetype, date) VALUES
    (7101, 7101, 7101, 'The scanner on floor one reports a paper jam but is empty.', 3, '2026-12-09 09:00:00'),
    (7102, 7101, 1, 'Opened the back panel and removed a torn label.', 1, '2026-12-09 10:00:00'),
    (7103, 7101, 1, 'Check whether the label roll is the right one.', 2, '2026-12-09 10:05:00'),
    (7104, 7102, 1, 'The projector in room 12 needed a new bulb.', 3, '2026-12-10 09:00:00'),
    (7105, 7103, 7101, 'The badge reader at the main door blinks red.', 3, '2026-12-11 09:00:00');
INSERT INTO htblhistory (histid, ticketid, userid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, status, date) VALUES
    (7101, 7101, 7101, 13, 2, 1, 1, 1, NULL, 7101, 0, '2026-12-09 09:00:00'),
    (7102, 7102, 1, 13, 3, 2, 2, 1, 1, 1, 0, '2026-12-10 09:00:00'),
    (7103, 7103, 7101, 13, 3, 1, 3, 1, NULL, 7101, 0, '2026-12-11 09:00:00');
INSERT INTO htblticketteam (ticketid, teamid) VALUES (7101, 1), (7102, 1), (7103, 1);
-- Ticket 7101's value of the custom field Location (field 1 of the type General, seeded by ha1).
INSERT INTO htblticketcustomfield (ticketid, fieldid, tickettypefieldid, data) VALUES (7101, 1, 1, 'Floor one');

-- == ha4 ==
-- Tickets 8001-8007 of Client Six (userid 6001) in team 1 (tests/HelpdeskActionsTicketContentTests.cs). 8001 and 8002 are of
-- the type Access request (8001), whose fields are Badge number (8001, a textbox), Building (8002, a combobox: North, South)
-- and Floor (8003, a textbox linked to the value North of Building); 8001 has a badge number and the building North.
-- 8003 and 8004 are spam to mark, 8005 and 8006 are to delete, 8007 has a reply of the admin (note 8002) to book time on.
-- Three ticket templates of the category Replies; the first names the client (%USERNAME%).
INSERT INTO htbltickettypes (tickettypeid, typename, icon, agentid, replacementid, enabled) VALUES (8001, 'Access request', 'software.png', NULL, NULL, 1);
INSERT INTO htbltickettypeteams (tickettypeid, teamid) VALUES (8001, 1);
INSERT INTO htblcustomfields (fieldid, name, labeltext, type, editable, showinoverview, defvalue) VALUES
    (8001, 'Badge number', 'Badge number', 0, 1, 0, ''),
    (8002, 'Building', 'Building', 4, 1, 0, 'North'),
    (8003, 'Floor', 'Floor', 0, 1, 0, '');
INSERT INTO htblcustomfieldvalues (fieldvalueid, fieldid, value, color, color2, visible) VALUES
    (8001, 8002, 'North', '#2572EB', '#FFFFFF', 1),
    (8002, 8002, 'South', '#77B900', '#FFFFFF', 1);
INSERT INTO htbltickettypecustomfield (tickettypecustomfieldid, tickettypeid, fieldid, orderindex, linked, agentonly, requiredonclosing, requiredoncreation) VALUES
    (8001, 8001, 8001, 1, 0, 0, 0, 1),
    (8002, 8001, 8002, 2, 0, 0, 0, 0),
    (8003, 8001, 8003, 3, 1, 0, 1, 0);
INSERT INTO htblcustomfieldvaluelinks (fieldvalueid, fieldid, parentfieldid, sortorder) VALUES (8001, 8003, 8002, 1);
INSERT INTO htblticket (ticketid, subject, date, updated, fromuserid, agentid, tickettypeid, ticketstateid, priority, sourceid, histid, userid_lastnote, flaggeddate)
VALUES (8001, 'Door badge for the new hire', '2026-12-12 09:00:00', '2026-12-12 09:00:00', 6001, NULL, 8001, 2, 2, 1, 8001, 6001, '1900-01-01 00:00:00'),
       (8002, 'Badge for a visitor', '2026-12-12 09:10:00', '2026-12-12 09:10:00', 6001, NULL, 8001, 2, 2, 1, 8002, 6001, '1900-01-01 00:00:00'),
       (8003, 'You won a free cruise', '2026-12-12 09:20:00', '2026-12-12 09:20:00', 6001, NULL, 1, 2, 1, 1, 8003, 6001, '1900-01-01 00:00:00'),
       (8004, 'Cheap watches for sale', '2026-12-12 09:30:00', '2026-12-12 09:30:00', 6001, NULL, 1, 2, 1, 1, 8004, 6001, '1900-01-01 00:00:00'),
       (8005, 'Test ticket, please ignore', '2026-12-12 09:40:00', '2026-12-12 09:40:00', 6001, NULL, 1, 2, 1, 1, 8005, 6001, '1900-01-01 00:00:00'),
       (8006, 'Test ticket again', '2026-12-12 09:50:00', '2026-12-12 09:50:00', 6001, NULL, 1, 2, 1, 1, 8006, 6001, '1900-01-01 00:00:00'),
       (8007, 'Laptop battery drains fast', '2026-12-12 10:00:00', '2026-12-12 10:30:00', 6001, NULL, 1, 2, 2, 1, 8008, 1, '1900-01-01 00:00:00');
INSERT INTO htblticketteam (ticketid, teamid) VALUES (8001, 1), (8002, 1), (8003, 1), (8004, 1), (8005, 1), (8006, 1), (8007, 1);
INSERT INTO htblnotes (noteid, ticketid, userid, note, notetype, date) VALUES
    (8001, 8007, 6001, 'The battery is empty after an hour.', 3, '2026-12-12 10:00:00'),
    (8002, 8007, 1, 'Please send the laptop to the service desk.', 1, '2026-12-12 10:30:00');
INSERT INTO htblhistory (histid, ticketid, userid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid, status, date) VALUES
    (8001, 8001, 6001, 1, 2, 8001, 2, 1, NULL, 6001, NULL, 0, '2026-12-12 09:00:00'),
    (8002, 8002, 6001, 1, 2, 8001, 2, 1, NULL, 6001, NULL, 0, '2026-12-12 09:10:00'),
    (8003, 8003, 6001, 1, 2, 1, 1, 1, NULL, 6001, NULL, 0, '2026-12-12 09:20:00'),
    (8004, 8004, 6001, 1, 2, 1, 1, 1, NULL, 6001, NULL, 0, '2026-12-12 09:30:00'),
    (8005, 8005, 6001, 1, 2, 1, 1, 1, NULL, 6001, NULL, 0, '2026-12-12 09:40:00'),
    (8006, 8006, 6001, 1, 2, 1, 1, 1, NULL, 6001, NULL, 0, '2026-12-12 09:50:00'),
    (8007, 8007, 6001, 1, 2, 1, 2, 1, NULL, 6001, 8001, 0, '2026-12-12 10:00:00'),
    (8008, 8007, 1, 11, 2, 1, 2, 1, NULL, 6001, 8002, 0, '2026-12-12 10:30:00');
INSERT INTO htblticketcustomfield (ticketid, fieldid, tickettypefieldid, data) VALUES (8001, 8001, 8001, 'B-1001'), (8001, 8002, 8002, 'North');
INSERT INTO htbltemplatecategories (categoryid, name) VALUES (8001, 'Replies');
INSERT INTO htbltemplates (templateid, name, text, categoryid) VALUES
    (8001, 'Greeting', '<p>Dear %USERNAME%, thank you for your message.</p>', 8001),
    (8002, 'Closing', '<p>Kind regards, the helpdesk</p>', 8001),
    (8003, 'Old holiday notice', '<p>We are closed until Monday.</p>', 8001);

-- == ha3 ==
-- Ticket users (tests/HelpdeskActionsTicketUserTests.cs): Dana Old (7301, a helpdesk-only user) sent ticket 7301; Dana Example
-- (7302, RALVORIX\dana, also in tblADusers) is the AD user she is merged into; Erik Transfer (7303) sent ticket 7302, whose
-- tickets are transferred to Frida Target (7304). Erik North (RALVORIX\erik, ADUserID 7305) is an AD user not yet in htblusers.
INSERT INTO htblusers (userid, username, userdomain, name, email, language, ticketssort) VALUES
    (7301, '', '', 'Dana Old', 'dana.old@example.local', 1, 11),
    (7302, 'dana', 'RALVORIX', 'Dana Example', 'dana@example.local', 1, 11),
    (7303, '', '', 'Erik Transfer', 'erik.transfer@example.local', 1, 11),
    (7304, '', '', 'Frida Target', 'frida@example.local', 1, 11);
INSERT INTO tblADusers (ADUserID, Username, Userdomain, Name, Displayname, Email, Street, Zip, City) VALUES
    (7302, 'dana', 'RALVORIX', 'dana', 'Dana Example', 'dana@example.local', '', '', ''),
    (7305, 'erik', 'RALVORIX', 'erik', 'Erik North', 'erik@example.local', 'Main street 1', '1000', 'Brussels');
INSERT INTO htblticket (ticketid, subject, date, updated, fromuserid, agentid, tickettypeid, ticketstateid, priority, sourceid, histid, userid_lastnote, flaggeddate)
VALUES (7301, 'Monitor stays black', '2026-12-12 09:00:00', '2026-12-12 09:00:00', 7301, NULL, 1, 2, 2, 1, 7301, 7301, '1900-01-01 00:00:00'),
       (7302, 'Laptop battery swells', '2026-12-12 10:00:00', '2026-12-12 10:00:00', 7303, NULL, 1, 2, 2, 1, 7302, 7303, '1900-01-01 00:00:00');
INSERT INTO htblticketteam (ticketid, teamid) VALUES (7301, 1), (7302, 1);
INSERT INTO htblnotes (noteid, ticketid, userid, note, notetype, date) VALUES
    (7301, 7301, 7301, 'The monitor stays black after the update.', 3, '2026-12-12 09:00:00'),
    (7302, 7302, 7303, 'The laptop battery swells.', 3, '2026-12-12 10:00:00');
INSERT INTO htblhistory (histid, ticketid, userid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid, status, date) VALUES
    (7301, 7301, 7301, 1, 2, 1, 2, 1, NULL, 7301, 7301, 0, '2026-12-12 09:00:00'),
    (7302, 7302, 7303, 1, 2, 1, 2, 1, NULL, 7303, 7302, 0, '2026-12-12 10:00:00');
-- Follow-ups and tasks: a task (event 7301) on ticket 7301 that removetask deletes, with a reminder (7301) for the admin that
-- dismissevent dismisses.
INSERT INTO htblschedule (scheduleid, date, enddate, title, description, ticketid, createdby, typeid, allday, status, [public], reminder, deleted, Processed)
VALUES (7301, '2026-12-22 09:00:00', '2026-12-22 10:00:00', 'Swap the monitor', 'Bring a spare monitor.', 7301, 1, 1, 0, 0, 0, 15, 0, 0);
INSERT INTO htblscheduleagents (scheduleid, agentid, status) VALUES (7301, 1, 0);
INSERT INTO htbleventreminders (EventReminderID, AgentID, EventID, Checked, NextReminder) VALUES (7301, 1, 7301, 0, '2026-12-22 08:45:00');
-- Attachments (their files are written into ~/helpdesk/files by the tests): invite.ics (file 7301) on the description of
-- ticket 7302; photo.png (file 7302) on the description of ticket 7301 and again on its reply 7303; log.txt (file 7303) on
-- the reply; logo.png (file 7304) in the shared mail footer.
INSERT INTO htblnotes (noteid, ticketid, userid, note, notetype, date) VALUES
    (7303, 7301, 1, 'Here is the photo again, and the log.', 1, '2026-12-12 11:00:00');
INSERT INTO htblfiles (fileid, uid, uploaded) VALUES
    (7301, 'ha3-7301.ics', '2026-12-12 10:00:00'), (7302, 'ha3-7302.png', '2026-12-12 09:00:00'),
    (7303, 'ha3-7303.txt', '2026-12-12 11:00:00'), (7304, 'ha3-7304.png', '2026-12-01 09:00:00');
INSERT INTO htblattachements (attachmentid, noteid, fileid, mediatype, filename) VALUES
    (7301, 7302, 7301, 'text/calendar', 'invite.ics'),
    (7302, 7301, 7302, 'image/png', 'photo.png'),
    (7303, 7303, 7302, 'image/png', 'photo.png'),
    (7304, 7303, 7303, 'text/plain', 'log.txt');
INSERT INTO htblfooterattachements (fileid, userid, filename) VALUES (7304, NULL, 'logo.png');

-- == ha5 ==
-- Tickets of HelpdeskActions2 (tests/HelpdeskActions2Tests.cs), all of the Administrator in team 1, each with its description
-- (notetype 3) and creation history (typeid 13). 8502 merges into 8501 from the tickets list (mergetickets), 8504 into 8503
-- from the ticket page (merge); 8502 and 8504 bring a subscribed agent (2), a related user (7101) and an asset (9101).
-- 8505 is closed (closeticket), 8506 declared spam, 8507 and 8508 change state together (changestates).
-- Event 8501 of the admin with a reminder to snooze and an info row to check (checkevent).
INSERT INTO htblticket (ticketid, subject, date, updated, fromuserid, agentid, tickettypeid, ticketstateid, priority, sourceid, histid, userid_lastnote, flaggeddate)
VALUES (8501, 'Printer in room 5 offline', '2026-12-13 09:00:00', '2026-12-13 09:00:00', 1, 1, 1, 2, 2, 1, 8501, 1, '1900-01-01 00:00:00'),
       (8502, 'Room 5 printer does not print', '2026-12-13 09:10:00', '2026-12-13 09:10:00', 1, 2, 1, 2, 2, 1, 8502, 1, '1900-01-01 00:00:00'),
       (8503, 'Wifi slow in the canteen', '2026-12-13 09:20:00', '2026-12-13 09:20:00', 1, 1, 1, 2, 2, 1, 8503, 1, '1900-01-01 00:00:00'),
       (8504, 'Canteen wifi drops', '2026-12-13 09:30:00', '2026-12-13 09:30:00', 1, NULL, 1, 2, 2, 1, 8504, 1, '1900-01-01 00:00:00'),
       (8505, 'Mouse wheel stuck', '2026-12-13 09:40:00', '2026-12-13 09:40:00', 1, 1, 1, 2, 2, 1, 8505, 1, '1900-01-01 00:00:00'),
       (8506, 'Cheap printer ink offer', '2026-12-13 09:50:00', '2026-12-13 09:50:00', 1, NULL, 1, 2, 2, 1, 8506, 1, '1900-01-01 00:00:00'),
       (8507, 'Headset crackles', '2026-12-13 10:00:00', '2026-12-13 10:00:00', 1, 1, 1, 2, 2, 1, 8507, 1, '1900-01-01 00:00:00'),
       (8508, 'Webcam not found', '2026-12-13 10:10:00', '2026-12-13 10:10:00', 1, 1, 1, 2, 2, 1, 8508, 1, '1900-01-01 00:00:00');
INSERT INTO htblticketteam (ticketid, teamid) VALUES (8501, 1), (8502, 1), (8503, 1), (8504, 1), (8505, 1), (8506, 1), (8507, 1), (8508, 1);
INSERT INTO htblnotes (noteid, ticketid, userid, note, notetype, date, emailmessageid) VALUES
    (8501, 8501, 1, 'The printer in room 5 shows offline.', 3, '2026-12-13 09:00:00', '<ha5-8501@example.local>'),
    (8502, 8502, 1, 'Nothing comes out of the room 5 printer.', 3, '2026-12-13 09:10:00', ''),
    (8503, 8503, 1, 'The wifi in the canteen is slow.', 3, '2026-12-13 09:20:00', '<ha5-8503@example.local>'),
    (8504, 8504, 1, 'The canteen wifi drops every few minutes.', 3, '2026-12-13 09:30:00', ''),
    (8505, 8505, 1, 'The mouse wheel does not scroll.', 3, '2026-12-13 09:40:00', ''),
    (8506, 8506, 1, 'Buy printer ink at half price.', 3, '2026-12-13 09:50:00', ''),
    (8507, 8507, 1, 'The headset crackles in calls.', 3, '2026-12-13 10:00:00', ''),
    (8508, 8508, 1, 'The webcam is not found.', 3, '2026-12-13 10:10:00', '');
INSERT INTO htblhistory (histid, ticketid, userid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid, status, date) VALUES
    (8501, 8501, 1, 13, 2, 1, 2, 1, 1, 1, 8501, 0, '2026-12-13 09:00:00'),
    (8502, 8502, 1, 13, 2, 1, 2, 1, 2, 1, 8502, 0, '2026-12-13 09:10:00'),
    (8503, 8503, 1, 13, 2, 1, 2, 1, 1, 1, 8503, 0, '2026-12-13 09:20:00'),
    (8504, 8504, 1, 13, 2, 1, 2, 1, NULL, 1, 8504, 0, '2026-12-13 09:30:00'),
    (8505, 8505, 1, 13, 2, 1, 2, 1, 1, 1, 8505, 0, '2026-12-13 09:40:00'),
    (8506, 8506, 1, 13, 2, 1, 2, 1, NULL, 1, 8506, 0, '2026-12-13 09:50:00'),
    (8507, 8507, 1, 13, 2, 1, 2, 1, 1, 1, 8507, 0, '2026-12-13 10:00:00'),
    (8508, 8508, 1, 13, 2, 1, 2, 1, 1, 1, 8508, 0, '2026-12-13 10:10:00');
INSERT INTO htblticketsubscribers (subscriberid, ticketid, agentid, [type]) VALUES (8501, 8502, 2, 2), (8502, 8504, 2, 2);
INSERT INTO htblticketuserrelation (ticketid, userid, [type]) VALUES (8502, 7101, 1), (8504, 7101, 1);
INSERT INTO htblticketasset (ticketid, assetid) VALUES (8502, 9101), (8504, 9101);
INSERT INTO htblschedule (scheduleid, date, enddate, title, description, ticketid, createdby, typeid, allday, status, [public], reminder, deleted, Processed)
VALUES (8501, '2026-12-23 09:00:00', '2026-12-23 10:00:00', 'Printer service visit', 'The supplier checks all printers.', 8501, 1, 1, 0, 0, 0, 15, 0, 0);
INSERT INTO htblscheduleagents (scheduleid, agentid, status) VALUES (8501, 1, 0);
INSERT INTO htbleventreminders (EventReminderID, AgentID, EventID, Checked, NextReminder) VALUES (8501, 1, 8501, 0, '2026-12-23 08:45:00');
INSERT INTO htblscheduleinfo (infoid, infotype, scheduleid, userid, agentid, title, datechanged) VALUES (8501, 1, 8501, 1, 1, 'Printer service visit', '2026-12-13 12:00:00');

-- == users ==
-- The permissions (Enums.Permission: number and description), and the rows tests/HelpdeskUsersTests.cs works on: Andy Active
-- (7901, an active agent of team 1 to deactivate), Vera Verify (7902) who asked to use vera.new@example.local, held by Vera
-- Old (7903), Carl Cancel (7904) who asked for carl.new@example.local, and two stored agent licence keys (7901 to edit, 7902 to delete).
INSERT INTO tsysPermissions (PermissionID, Name) VALUES
(0, 'Website Access'),
(1, 'Access Asset Management'),
(2, 'Access Scanning Targets'),
(3, 'Access Scanning Credentials'),
(4, 'Access Data Selection'),
(5, 'Access Configuration'),
(6, 'View Database Tables'),
(7, 'Edit Asset Data'),
(8, 'View Basic Actions'),
(9, 'View Advanced Actions'),
(10, 'Wake On Lan'),
(11, 'Rescan Computers'),
(12, 'Add Asset Comments'),
(13, 'Add Asset Docs'),
(14, 'Edit Licences'),
(15, 'Edit Reports'),
(16, 'Alter Global Dashboard Tabs'),
(17, 'Access Deployment'),
(18, 'Allow full access to all tickets regardless of team or type'),
(19, 'Assign To Self When Creating Ticket'),
(20, 'Assign Tickets To Other Agents / Unassign Other Agents'),
(21, 'Edit User Notes'),
(22, 'Edit Other Agent''s Notes'),
(23, 'Create Internal Notes'),
(24, 'Make Public Notes'),
(26, 'Alter Knowledgebase Articles'),
(27, 'Access Calendar'),
(28, 'Alter Calendar Events'),
(29, 'Perform Ticket Actions'),
(30, 'Alter State'),
(31, 'Alter Other Agent''s Ticket State'),
(32, 'Alter Priority'),
(33, 'Alter Type'),
(34, 'Alter Teams'),
(35, 'Alter SLA'),
(36, 'Merge Tickets'),
(37, 'Alter User'),
(38, 'Alter Follow Up'),
(39, 'Alter Subscribers'),
(40, 'Duplicate Ticket'),
(41, 'Ignore Tickets'),
(42, 'Set Personal'),
(43, 'View Reports Containing Helpdesk Tables'),
(44, 'View License Keys'),
(45, 'Delete Tickets'),
(46, 'Edit ticket description/subject'),
(47, 'Access Uptime Information'),
(48, 'Delete attachments'),
(49, 'Edit templates');
INSERT INTO htblusers (userid, username, userdomain, name, email, language, ticketssort) VALUES
    (7901, '', '', 'Andy Active', 'andy@example.local', 1, 11),
    (7902, '', '', 'Vera Verify', 'vera@example.local', 1, 11),
    (7903, '', '', 'Vera Old', 'vera.new@example.local', 1, 11),
    (7904, '', '', 'Carl Cancel', 'carl@example.local', 1, 11);
INSERT INTO htblagents (agentid, userid, active) VALUES (7901, 7901, 1);
INSERT INTO htblagentconfig (agentid) VALUES (7901);
INSERT INTO htblagentteam (agentid, teamid, webroleid) VALUES (7901, 1, 1);
INSERT INTO htblemailverification (userid, email) VALUES (7902, 'vera.new@example.local'), (7904, 'carl.new@example.local');
INSERT INTO htblagentlicenses (licenseid, [key]) VALUES (7901, 'AGENT-KEY-ONE'), (7902, 'AGENT-KEY-TWO');

-- == ha6 ==
-- The popup forms of HelpdeskActions.aspx (tests/HelpdeskActionsFormsTests.cs): ticket 8601 of the Administrator in team 1 with
-- its description (notetype 3, twice edited: two former subjects/descriptions in htbloldticketdata), an attachment on the
-- description (file 8601) and a CC user (7101), to duplicate; its agent note 8602 was edited twice (two rows in htblnotehistory).
INSERT INTO htblticket (ticketid, subject, date, updated, fromuserid, agentid, tickettypeid, ticketstateid, priority, sourceid, histid, userid_lastnote, flaggeddate)
VALUES (8601, 'Scanner on floor three is slow', '2026-12-13 11:00:00', '2026-12-13 11:00:00', 1, 1, 1, 2, 2, 1, 8601, 1, '1900-01-01 00:00:00');
INSERT INTO htblticketteam (ticketid, teamid) VALUES (8601, 1);
INSERT INTO htblnotes (noteid, ticketid, userid, note, notetype, date) VALUES
    (8601, 8601, 1, 'The scanner on floor three takes a minute a page.', 3, '2026-12-13 11:00:00'),
    (8602, 8601, 1, 'Driver updated, please scan again.', 2, '2026-12-13 11:30:00');
INSERT INTO htblhistory (histid, ticketid, userid, typeid, ticketstateid, tickettypeid, priority, teamid, agentid, userid2, noteid, status, date) VALUES
    (8601, 8601, 1, 13, 2, 1, 2, 1, 1, 1, 8601, 0, '2026-12-13 11:00:00');
INSERT INTO htblfiles (fileid, uid, uploaded) VALUES (8601, 'ha6-8601.txt', '2026-12-13 11:00:00');
INSERT INTO htblattachements (attachmentid, noteid, fileid, mediatype, filename) VALUES (8601, 8601, 8601, 'text/plain', 'scanlog.txt');
INSERT INTO htblticketuserrelation (ticketid, userid, [type]) VALUES (8601, 7101, 1);
INSERT INTO htbloldticketdata (oldid, ticketid, subject, userid, description, changed) VALUES
    (8601, 8601, 'Scanner slow', 1, 'The scanner is slow.', '2026-12-13 11:10:00'),
    (8602, 8601, 'Scanner very slow', 1, 'The scanner on floor three is very slow.', '2026-12-13 11:20:00');
INSERT INTO htblnotehistory (notehistoryid, noteid, note, userid, date) VALUES
    (8601, 8602, 'Driver looked at.', 1, '2026-12-13 11:35:00'),
    (8602, 8602, 'Driver updated.', 1, '2026-12-13 11:40:00');

-- == content ==
-- The state set when a user replies (Open), and the custom field types (GARTATRO.Enums.CustomFieldType).
UPDATE htblticketstates SET clientreplies = 1 WHERE ticketstateid = 2;
INSERT INTO tsysCustomFieldTypes (typeid, typename) VALUES
    (0, 'Textbox'), (1, 'Textarea'), (2, 'Date'), (3, 'Checkbox'), (4, 'Combobox'), (5, 'Radiobuttons'), (6, 'Hyperlink'),
    (7, 'Currency'), (8, 'Numeric'), (9, 'Time'), (10, 'Color Combobox'), (11, 'DateTime'), (12, 'Multi Select');

-- == setup ==
INSERT INTO htblzones (name, timezone, country, dateformat, day1, day1time1, day1time2, day2, day2time1, day2time2, day3, day3time1, day3time2,
    day4, day4time1, day4time2, day5, day5time1, day5time2, day6, day6time1, day6time2, day7, day7time1, day7time2, [default])
VALUES ('Head office', 'UTC', 'US', 'MM/dd/yyyy', 1, '08:00', '17:00', 1, '08:00', '17:00', 1, '08:00', '17:00', 1, '08:00', '17:00',
    1, '08:00', '17:00', 0, '08:00', '17:00', 0, '08:00', '17:00', 1);
INSERT INTO htbldeadlines (image, [time], description) VALUES ('deadline1.png', 24, 'One day old');
INSERT OR IGNORE INTO tsysAssetRelationTypes (RelationTypeID, Name, ReverseName, RelationTypeIcon16) VALUES
    (1, 'Connected to', 'Connected to', 'connected.png'), (2, 'Used by', 'Uses', 'user.png'), (3, 'Located in', 'Contains', 'location.png');
INSERT INTO htblshownclientrelations (RelationTypeID) VALUES (2);

-- == users2 ==
-- Two directory users of domain EXAMPLE (tblADusers: filled by the scanning service's directory scan in the product), not yet
-- helpdesk users, for showadusers / addadclients (tests/HelpdeskUsersDirectoryTests.cs).
INSERT INTO tblADusers (ADUserID, Username, Userdomain, Name, Displayname, Email, UPN, Telephone, Company, Department, Street, Zip, City) VALUES
    (9401, 'gina', 'EXAMPLE', 'gina', 'Gina Green', 'gina@example.local', 'gina@example.local', '555-0141', 'Ralvorix', 'Sales', 'Harbour road 2', '2000', 'Antwerp'),
    (9402, 'hugo', 'EXAMPLE', 'hugo', 'Hugo Hill', 'hugo@example.local', 'hugo@example.local', '555-0142', 'Ralvorix', 'Support', 'Hill street 3', '3000', 'Leuven');

-- == assets ==
INSERT OR IGNORE INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10) VALUES (-1, 'Windows', 'windows.png'), (1, 'Linux', 'linux.png'), (6, 'Printer', 'printer.png'), (208, 'Location', 'location.png');
INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, IPAddress, Firstseen, Lastseen, Lasttried, Scanserver) VALUES
 ('ASSETS-PC01', 'ASSETS-PC01', -1, 'RALVORIX', '192.168.10.11', '2026-01-05 09:00:00', '2026-12-01 09:00:00', '2026-12-01 09:00:00', 'SCANSERVER'),
 ('ASSETS-PC02', 'ASSETS-PC02', -1, 'RALVORIX', '192.168.10.12', '2026-01-05 09:00:00', '2026-12-01 09:00:00', '2026-12-01 09:00:00', 'SCANSERVER'),
 ('assets-srv01', 'assets-srv01', 1, 'RALVORIX', '192.168.10.20', '2026-01-05 09:00:00', '2026-12-01 09:00:00', '2026-12-01 09:00:00', 'SCANSERVER'),
 ('ASSETS-PRN01', 'ASSETS-PRN01', 6, '', '192.168.10.30', '2026-01-05 09:00:00', '2026-12-01 09:00:00', '2026-12-01 09:00:00', 'SCANSERVER');
INSERT INTO tblAssetCustom (AssetID, State, Lastchanged) SELECT AssetID, 1, '2026-12-01 09:00:00' FROM tblAssets WHERE AssetUnique IN ('ASSETS-PC01', 'ASSETS-PC02', 'assets-srv01', 'ASSETS-PRN01');
-- The quick search of ~/quicksearch.aspx (@q: starts with, @qf: contains): active assets (type 1, to asset.aspx) and
-- directory users (type 4, to user.aspx; the thumbnail is domain\username for the user picture).
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50fullsearch',
'SELECT CAST(tblAssets.AssetID AS NVARCHAR(20)) AS searchfield, 1 AS type, tblAssets.AssetName AS line1, tblAssets.IPAddress AS line2, tsysAssetTypes.AssetTypeIcon10 AS thumbnail
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssetCustom.State = 1 AND (tblAssets.AssetName LIKE @qf OR tblAssets.IPAddress LIKE @q OR tblAssets.FQDN LIKE @q)
UNION ALL
SELECT tblADusers.Userdomain + ''\'' + tblADusers.Username AS searchfield, 4 AS type, COALESCE(tblADusers.Displayname, tblADusers.Username) AS line1, tblADusers.Email AS line2, tblADusers.Userdomain + ''\'' + tblADusers.Username AS thumbnail
FROM tblADusers
WHERE tblADusers.Username LIKE @qf OR tblADusers.Displayname LIKE @qf
ORDER BY type, line1');
-- == assets == (continued)
INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, IPAddress, Firstseen, Lastseen, Lasttried, Scanserver) VALUES
 ('ASSETS-OLD01', 'ASSETS-OLD01', -1, 'RALVORIX', '192.168.10.99', '2025-01-05 09:00:00', '2025-02-01 09:00:00', '2025-02-01 09:00:00', 'SCANSERVER');
INSERT INTO tblAssetCustom (AssetID, State, Lastchanged) SELECT AssetID, 2, '2025-02-01 09:00:00' FROM tblAssets WHERE AssetUnique = 'ASSETS-OLD01';
INSERT INTO tblAssetComments (AssetID, Comment, AddedBy, Added) SELECT AssetID, 'Replaced the toner.', 'admin', '2026-11-02 10:00:00' FROM tblAssets WHERE AssetUnique = 'ASSETS-PRN01';
-- == assets == (continued)
INSERT INTO tsysOS (OScode, OSname, Image, Sortorder) VALUES ('10.0.19045', 'Win 10', 'win10.png', 1);
UPDATE tblAssets SET OScode = '10.0.19045' WHERE AssetUnique IN ('ASSETS-PC01', 'ASSETS-PC02');
UPDATE tblAssetCustom SET Model = 'OptiPlex 7090', Manufacturer = 'Dell Inc.' WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetUnique IN ('ASSETS-PC01', 'ASSETS-PC02'));
UPDATE tblAssetCustom SET Model = 'LaserJet M404', Manufacturer = 'HP' WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetUnique = 'ASSETS-PRN01');
INSERT INTO tblADComputers (AssetID, OU) SELECT AssetID, 'OU=Workstations,DC=ralvorix,DC=local' FROM tblAssets WHERE AssetUnique IN ('ASSETS-PC01', 'ASSETS-PC02');
