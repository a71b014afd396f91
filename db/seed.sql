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
-- directory users (type 4, to user.aspx; the thumbnail is domain\username for the user picture), and software titles
-- (types 3, 32 and 33 by the OS of the assets that have them, to their reports of goto.aspx).
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50fullsearch',
'SELECT CAST(tblAssets.AssetID AS NVARCHAR(20)) AS searchfield, 1 AS type, tblAssets.AssetName AS line1, tblAssets.IPAddress AS line2, tsysAssetTypes.AssetTypeIcon10 AS thumbnail
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssetCustom.State = 1 AND (tblAssets.AssetName LIKE @qf OR tblAssets.IPAddress LIKE @q OR tblAssets.FQDN LIKE @q)
UNION ALL
SELECT tblADusers.Userdomain + ''\'' + tblADusers.Username AS searchfield, 4 AS type, COALESCE(tblADusers.Displayname, tblADusers.Username) AS line1, tblADusers.Email AS line2, tblADusers.Userdomain + ''\'' + tblADusers.Username AS thumbnail
FROM tblADusers
WHERE tblADusers.Username LIKE @qf OR tblADusers.Displayname LIKE @qf
UNION ALL
SELECT DISTINCT tblSoftwareUni.softwareName AS searchfield, CASE tblAssets.Assettype WHEN 13 THEN 32 WHEN 11 THEN 33 ELSE 3 END AS type,
    tblSoftwareUni.softwareName AS line1, tblSoftwareUni.SoftwarePublisher AS line2, ''software.png'' AS thumbnail
FROM tblSoftwareUni INNER JOIN tblSoftware ON tblSoftware.softID = tblSoftwareUni.SoftID
    INNER JOIN tblAssets ON tblAssets.AssetID = tblSoftware.AssetID
WHERE tblSoftwareUni.softwareName LIKE @qf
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
-- == widgets ==
-- Asset widgets: the OS a scan found on ASSETS-PC01 (ASSETS-PC02 has none yet), two IP locations, the directory OUs
-- and companies of the directory users.
INSERT INTO tblOperatingsystem (OSID, AssetID, Caption, Version) SELECT 9301, AssetID, 'Microsoft Windows 10 Pro', '10.0.19045' FROM tblAssets WHERE AssetUnique = 'ASSETS-PC01';
INSERT INTO tsysIPLocations (LocationID, IPLocation) VALUES (9301, 'Head office'), (9302, 'Server room');
UPDATE tblAssets SET LocationID = 9301 WHERE AssetUnique IN ('ASSETS-PC01', 'ASSETS-PC02');
UPDATE tblAssets SET LocationID = 9302 WHERE AssetUnique = 'assets-srv01';
UPDATE tblADusers SET OU = 'OU=Sales,OU=Staff,DC=example,DC=local', Lastchanged = '2026-12-01 09:00:00' WHERE ADUserID = 9401;
UPDATE tblADusers SET OU = 'OU=Support,OU=Staff,DC=example,DC=local', Lastchanged = '2026-12-02 09:00:00' WHERE ADUserID = 9402;
-- The widgets' named queries.
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50OSOverview',
'SELECT tblOperatingsystem.Caption AS Description, COUNT(tblAssets.AssetID) AS Total
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    INNER JOIN tblOperatingsystem ON tblAssets.AssetID = tblOperatingsystem.AssetID
WHERE tblAssetCustom.State = 1
GROUP BY tblOperatingsystem.Caption ORDER BY tblOperatingsystem.Caption');
-- The active assets with one operating system (the OS overview widget's report link: @OS).
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50getbyos',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblOperatingsystem.Caption AS OS, tblOperatingsystem.Version
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    INNER JOIN tblOperatingsystem ON tblAssets.AssetID = tblOperatingsystem.AssetID
WHERE tblAssetCustom.State = 1 AND tblOperatingsystem.Caption = @OS ORDER BY tblAssets.AssetName');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50companytotal',
'SELECT COALESCE(tblADusers.Company, '''') AS company, COUNT(tblADusers.Username) AS total
FROM tblADusers GROUP BY COALESCE(tblADusers.Company, '''') ORDER BY company');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50getdepartments',
'SELECT COALESCE(tblADusers.Department, '''') AS department, COUNT(tblADusers.Username) AS total
FROM tblADusers WHERE COALESCE(tblADusers.Company, '''') = @company
GROUP BY COALESCE(tblADusers.Department, '''') ORDER BY department');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50getuserdomains',
'SELECT tblADusers.Userdomain AS domain, COUNT(tblADusers.Username) AS Total
FROM tblADusers GROUP BY tblADusers.Userdomain ORDER BY tblADusers.Userdomain');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50GetuserOUsbydomain',
'SELECT tblADusers.Userdomain AS domain, COALESCE(tblADusers.OU, '''') AS myOU, COUNT(tblADusers.Username) AS total
FROM tblADusers WHERE tblADusers.Userdomain = @domain
GROUP BY tblADusers.Userdomain, COALESCE(tblADusers.OU, '''') ORDER BY myOU');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50getdomains',
'SELECT tblAssets.Domain AS domain, COUNT(tblAssets.AssetID) AS Total
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
WHERE tblAssets.Assettype = -1 AND tblAssetCustom.State = 1
GROUP BY tblAssets.Domain ORDER BY tblAssets.Domain');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50GetOUsbydomain',
'SELECT tblAssets.Domain AS domain, COALESCE(tblADComputers.OU, '''') AS ou, COUNT(tblAssets.AssetID) AS total
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    LEFT OUTER JOIN tblADComputers ON tblAssets.AssetID = tblADComputers.AssetID
WHERE tblAssets.Assettype = -1 AND tblAssetCustom.State = 1 AND tblAssets.Domain = @domain
GROUP BY tblAssets.Domain, COALESCE(tblADComputers.OU, '''') ORDER BY ou');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50manufactureroverview',
'SELECT COALESCE(tblAssetCustom.Manufacturer, '''') AS Vendor, COUNT(tblAssets.AssetID) AS Total
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
WHERE tblAssetCustom.State = 1
GROUP BY COALESCE(tblAssetCustom.Manufacturer, '''') ORDER BY Vendor');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('Web50LastSeenAssets',
'SELECT TOP 20 tblAssets.AssetID, tblAssets.AssetName, tblAssets.Assettype, COALESCE(tsysOS.Image, ''windows.png'') AS compimage,
    tsysAssetTypes.AssetTypeIcon10, tblAssets.Lastseen AS lasttime
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
    LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode
WHERE tblAssetCustom.State = 1 AND tblAssets.Lastseen IS NOT NULL
ORDER BY tblAssets.Lastseen DESC');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('Web50LastSeenUsers',
'SELECT TOP 20 tblAssets.Userdomain, tblAssets.Username, tblAssets.AssetID, tblAssets.AssetName, tblAssets.Lastseen AS lasttime
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
WHERE tblAssetCustom.State = 1 AND COALESCE(tblAssets.Username, '''') <> ''''
ORDER BY tblAssets.Lastseen DESC');
UPDATE tblAssets SET Username = 'gina', Userdomain = 'EXAMPLE' WHERE AssetUnique = 'ASSETS-PC01';
UPDATE tblAssets SET Username = 'hugo', Userdomain = 'EXAMPLE' WHERE AssetUnique = 'ASSETS-PC02';

-- == scanning ==
-- Scanning targets of each kind on the seed's scanning server, exclusions, a preferred domain controller,
-- credentials (passwords as the pages store them: empty here, set through the pages), custom scan items
-- and scan server log rows, for the Scanning pages.
UPDATE tsysASServers SET ActiveScanningMinRescanTime = 72000, ActiveScanningMaxRescanTime = 172800, ActiveScanningInterval = 900 WHERE Servername = 'SCANSERVER';
INSERT INTO tsysIPScanRanges (IprangeID, Servername, Ipstart, Ipend, Enabled, Description, Day1, Day1time) VALUES
 (9501, 'SCANSERVER', '10.9.5.1', '10.9.5.254', 1, 'Seed office range', 1, '12:00'),
 (9502, 'SCANSERVER', '10.9.6.1', '10.9.6.20', 0, 'Seed lab range', 1, '13:00');
INSERT INTO tsysASDomains (DomainID, Servername, Domainname, Netbiosname, Description, Enabled) VALUES
 (9501, 'SCANSERVER', 'seed.example.local', 'SEED', 'Seed domain', 1);
INSERT INTO tsysASWorkgroups (Servername, Workgroup, Description, Enabled) VALUES ('SCANSERVER', 'SEEDWORKGROUP', 'Seed workgroup', 1);
INSERT INTO tblAssetGroups (AssetGroupID, AssetGroup, Dynamic) VALUES (9501, 'Seed servers', 0), (9502, 'Seed desktops', 0);
INSERT INTO tsysAssetGroupScan (AssetGroupScanID, Servername, Type, AssetGroupID, Description, Enabled, Day1, Day1time) VALUES
 (9501, 'SCANSERVER', 1, 9501, 'Seed group scan', 1, 1, '12:00');
INSERT INTO tsysAdsischedule (ScheduleID, Servername, Scantype, Scantarget, Netbiosdomain, Description, Enabled, Day1, Day1time) VALUES
 (9501, 'SCANSERVER', 1, 'SEEDPC01', 'SEED', 'Seed computer', 1, 1, '12:00');
INSERT INTO tsysIPExclude (Servername, IPaddress, Comment) VALUES ('SCANSERVER', '10.9.5.99', 'Seed printer');
INSERT INTO tsysDomainExclude (ServerName, DomainName, Comment) VALUES ('SCANSERVER', 'excluded.example.local', 'Seed');
INSERT INTO tsysDomainControllers (DomainControllerID, DomainControllerDns, DomainNetbios, ServerName) VALUES (9501, 'dc1.seed.example.local', 'SEED', 'SCANSERVER');
INSERT INTO tsysCredentials (CredID, Credname, Username, Password, Credtype, Blank, Flags, GlobalKey) VALUES
 (9501, 'Seed domain admin', 'SEED\scanadmin', '', 1, 0, 0, 0),
 (9502, 'Seed SSH', 'root', '', 3, 0, 0, 0),
 (9503, 'Global SSH', '', '', 3, 0, 0, 1),
 (9504, 'Global VMware', '', '', 4, 0, 0, 1),
 (9505, 'Global Windows', '', '', 1, 0, 0, 1);
INSERT INTO tsysDomainCredentials (DomainName, CredID, Priority, IsWorkgroup) VALUES ('SEED', 9501, 1, 0);
INSERT INTO tsysIPRangeCredentials (IprangeID, CredID, Priority) VALUES (9501, 9502, 1);
INSERT INTO tsysUniqueIPCredentials (IPAddress, CredID, Priority) VALUES ('10.9.5.10', 9502, 1);
INSERT INTO tsyserrortype (ErrorType, Errorname) VALUES (1, 'Error'), (5, 'Information');
INSERT INTO tsyserrors (Errorid, Scanserver, Errortype, Errormsg, Added) VALUES
 (9501, 'SCANSERVER', 5, 'Seed: scanning service started', '2026-12-01 08:00:00'),
 (9502, 'SCANSERVER', 1, 'Seed: could not reach 10.9.5.77', '2026-12-01 08:05:00');
-- == software ==
-- Licence types of software licences (tsysLicenseType; 11 is the type a new licence gets) and of SQL Server
-- licences (tsysSqlLicenseTypes: 1 per server, 2 per core, 3 per processor, 4 server + CAL, 5 other).
INSERT INTO tsysLicenseType (LicenseType, LicenseTypeName) VALUES (1, 'Single license'), (2, 'Volume license'), (3, 'OEM'),
 (4, 'Site license'), (5, 'Subscription'), (11, 'Not specified');
INSERT INTO tsysSqlLicenseTypes (LicenseType, LicenseTypeName) VALUES (1, 'Per server'), (2, 'Per core'), (3, 'Per processor'),
 (4, 'Server + CAL'), (5, 'Other');
-- Assets, software titles and installations, SQL Server instances, as a scan would find them.
INSERT INTO tsysOS (OScode, OSname, Image, Sortorder) VALUES ('10.0.17763', 'Win 2019', 'win2019.png', 2);
INSERT INTO tblAssets (AssetID, AssetUnique, AssetName, Assettype, Domain, IPAddress, OScode, Firstseen, Lastseen, Lasttried, Scanserver) VALUES
 (9800, 'SW-PC01', 'SW-PC01', -1, 'RALVORIX', '192.168.20.11', '10.0.19045', '2026-02-01 09:00:00', '2026-12-01 09:00:00', '2026-12-01 09:00:00', 'SCANSERVER'),
 (9801, 'SW-PC02', 'SW-PC02', -1, 'RALVORIX', '192.168.20.12', '10.0.19045', '2026-02-01 09:00:00', '2026-12-01 09:00:00', '2026-12-01 09:00:00', 'SCANSERVER'),
 (9802, 'SW-SQL01', 'SW-SQL01', -1, 'RALVORIX', '192.168.20.21', '10.0.17763', '2026-02-01 09:00:00', '2026-12-01 09:00:00', '2026-12-01 09:00:00', 'SCANSERVER'),
 (9803, 'SW-OLD01', 'SW-OLD01', -1, 'RALVORIX', '192.168.20.99', '10.0.19045', '2025-02-01 09:00:00', '2025-03-01 09:00:00', '2025-03-01 09:00:00', 'SCANSERVER');
INSERT INTO tblAssetCustom (AssetID, State, Lastchanged) VALUES (9800, 1, '2026-12-01 09:00:00'), (9801, 1, '2026-12-01 09:00:00'),
 (9802, 1, '2026-12-01 09:00:00'), (9803, 2, '2025-03-01 09:00:00');
INSERT INTO tblSoftwareUni (SoftID, softwareName, SoftwarePublisher, Approved, OSType, Added) VALUES
 (9800, 'Microsoft Office Professional Plus 2019', 'Microsoft Corporation', 1, 1, '2026-02-01 09:00:00'),
 (9801, 'Adobe Acrobat Reader DC', 'Adobe Systems Incorporated', 0, 1, '2026-02-01 09:00:00'),
 (9802, '7-Zip 19.00', 'Igor Pavlov', 2, 1, '2026-02-01 09:00:00'),
 (9803, 'Mozilla Firefox', 'Mozilla', 0, 1, '2026-02-01 09:00:00');
INSERT INTO tblSoftware (SoftwareID, AssetID, softID, softwareVersion) VALUES
 (9800, 9800, 9800, '16.0.10730'), (9801, 9801, 9800, '16.0.10730'), (9802, 9802, 9800, '16.0.10730'),
 (9803, 9800, 9801, '21.001'), (9804, 9801, 9801, '21.001'), (9805, 9800, 9802, '19.00'),
 (9806, 9801, 9803, '115.0'), (9807, 9803, 9803, '115.0');
INSERT INTO tblSqlServers (sqlServerId, AssetID, displayVersion, skuName, serviceName) VALUES
 (9800, 9802, '2019', 'Standard Edition', 'MSSQLSERVER'), (9801, 9801, '2017', 'Express Edition', 'SQLEXPRESS');
-- Licences already entered: Office (2 bought for its 3 installations), Windows 10 (1 bought), one SQL server group.
INSERT INTO tblLicenses (LicenseidID, softwareName, LicenseType, Priceperlicense) VALUES (9800, 'Microsoft Office Professional Plus 2019', 2, 300);
INSERT INTO tblSublicenses (LicensesubID, LicenseidID, softwareName, softwareVersion) VALUES (9800, 9800, 'Microsoft Office Professional Plus 2019', '16.0.10730');
INSERT INTO tblSublicensesOrders (LicensesuborderID, LicenseidID, Orderdate, Nrlicenses, Priceperlicense, Ordernumber, Comments, Licensekey) VALUES
 (9800, 9800, '2026-01-15 00:00:00', 2, 300, 'PO-9800', 'First order', 'XXXXX-OFFICE-9800');
INSERT INTO tblOsLicenses (OSLicenseidID, OS, Priceperlicense) VALUES (9800, 'Windows 10 volume', 150);
INSERT INTO tblOssubLicenses (OSLicensesubid, OSLicenseidID, OS) VALUES (9800, 9800, 'Win 10');
INSERT INTO tblOSSublicensesOrders (OSLicensesuborderid, OSLicenseidID, Orderdate, Nrlicenses, Priceperlicense, Ordernumber, Comments, Licensekey) VALUES
 (9800, 9800, '2026-01-20 00:00:00', 1, 150, 'PO-9801', 'Windows order', 'XXXXX-WIN10-9800');
INSERT INTO tblSqlLicenses (LicenseID, Name, LicenseType, PricePerServer, NrOfTerms, PricePerTerm, SharedCAL, LicenseExpiration) VALUES
 (9800, 'Production SQL', 2, 0, 4, 900, 0, '2027-12-31 00:00:00');
INSERT INTO tblSqlSubServers (SubServerID, LicenseID, Name, AssetName) VALUES (9800, 9800, '2019 Standard Edition', 'SW-SQL01');
INSERT INTO tblSqlLicensesOrders (Licenseorderid, LicenseID, Orderdate, Nrlicenses, Priceperlicense, Ordernumber, Comments) VALUES
 (9800, 9800, '2026-01-25 00:00:00', 2, 900, 'PO-9802', 'Two core packs');
-- Compliance of software, OS and SQL Server licences (licensecalc.aspx, licensecalcSQL.aspx, exportlicenses.aspx):
-- installations on active assets against the licences bought.
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50softwarelicenses',
'SELECT t.LicenseidID, t.Software, t.Licensetype, t.Installations, t.Licenses, t.Licenses - t.Installations AS Available
FROM (SELECT tblLicenses.LicenseidID, tblLicenses.softwareName AS Software, tsysLicenseType.LicenseTypeName AS Licensetype,
    (SELECT COUNT(tblSoftware.SoftwareID) FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID
        INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblSoftware.AssetID
        INNER JOIN tblSublicenses ON tblSublicenses.softwareName = tblSoftwareUni.softwareName AND tblSublicenses.softwareVersion = tblSoftware.softwareVersion
     WHERE tblAssetCustom.State = 1 AND tblSublicenses.LicenseidID = tblLicenses.LicenseidID) AS Installations,
    (SELECT ISNULL(SUM(tblSublicensesOrders.Nrlicenses), 0) FROM tblSublicensesOrders WHERE tblSublicensesOrders.LicenseidID = tblLicenses.LicenseidID) AS Licenses
  FROM tblLicenses LEFT OUTER JOIN tsysLicenseType ON tsysLicenseType.LicenseType = tblLicenses.LicenseType) t
ORDER BY t.Software');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50OSlicenses',
'SELECT t.OSLicenseidID, t.License, t.Installations, t.Licenses, t.Licenses - t.Installations AS Available
FROM (SELECT tblOsLicenses.OSLicenseidID, tblOsLicenses.OS AS License,
    (SELECT COUNT(tblAssets.AssetID) FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
        INNER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode INNER JOIN tblOssubLicenses ON tblOssubLicenses.OS = tsysOS.OSname
     WHERE tblAssetCustom.State = 1 AND tblOssubLicenses.OSLicenseidID = tblOsLicenses.OSLicenseidID) AS Installations,
    (SELECT ISNULL(SUM(tblOSSublicensesOrders.Nrlicenses), 0) FROM tblOSSublicensesOrders WHERE tblOSSublicensesOrders.OSLicenseidID = tblOsLicenses.OSLicenseidID) AS Licenses
  FROM tblOsLicenses) t
ORDER BY t.License');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50SQLlicenses',
'SELECT t.LicenseID, t.Name, t.SubName, t.Type, t.TypeID, t.Servers, t.NrOfTerms, t.Servers * t.NrOfTerms AS Terms, t.Licensed,
    CASE WHEN t.Servers * t.NrOfTerms > t.Licensed THEN t.Servers * t.NrOfTerms - t.Licensed ELSE 0 END AS Missing,
    t.ServerLicenses, CASE WHEN t.Servers > t.ServerLicenses THEN t.Servers - t.ServerLicenses ELSE 0 END AS ServersMissing,
    t.PricePerServer, t.PricePerTerm
FROM (SELECT tblSqlLicenses.LicenseID, tblSqlLicenses.Name, tsysSqlLicenseTypes.LicenseTypeName AS Type, tblSqlLicenses.LicenseType AS TypeID,
    ISNULL(tblSqlLicenses.NrOfTerms, 0) AS NrOfTerms, tblSqlLicenses.PricePerServer, tblSqlLicenses.PricePerTerm,
    (SELECT MIN(tblSqlSubServers.Name) FROM tblSqlSubServers WHERE tblSqlSubServers.LicenseID = tblSqlLicenses.LicenseID) AS SubName,
    (SELECT COUNT(tblSqlServers.sqlServerId) FROM tblSqlServers INNER JOIN tblAssets ON tblAssets.AssetID = tblSqlServers.AssetID
        INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
     WHERE tblAssetCustom.State = 1 AND EXISTS (SELECT tblSqlSubServers.SubServerID FROM tblSqlSubServers WHERE tblSqlSubServers.LicenseID = tblSqlLicenses.LicenseID
        AND tblSqlServers.displayVersion + '' '' + tblSqlServers.skuName LIKE tblSqlSubServers.Name AND tblAssets.AssetName LIKE tblSqlSubServers.AssetName)) AS Servers,
    (SELECT ISNULL(SUM(tblSqlLicensesOrders.Nrlicenses), 0) FROM tblSqlLicensesOrders WHERE tblSqlLicensesOrders.LicenseID = tblSqlLicenses.LicenseID) AS Licensed,
    (SELECT ISNULL(SUM(tblSqlLicensesServerOrders.Nrlicenses), 0) FROM tblSqlLicensesServerOrders WHERE tblSqlLicensesServerOrders.LicenseID = tblSqlLicenses.LicenseID) AS ServerLicenses
  FROM tblSqlLicenses LEFT OUTER JOIN tsysSqlLicenseTypes ON tsysSqlLicenseTypes.LicenseType = tblSqlLicenses.LicenseType) t
ORDER BY t.Name');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50SQLLicensesMissing',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSqlServers.displayVersion AS Version, tblSqlServers.skuName AS Edition
FROM tblSqlServers INNER JOIN tblAssets ON tblAssets.AssetID = tblSqlServers.AssetID INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
WHERE tblAssetCustom.State = 1 AND NOT EXISTS (SELECT tblSqlSubServers.SubServerID FROM tblSqlSubServers
    WHERE tblSqlServers.displayVersion + '' '' + tblSqlServers.skuName LIKE tblSqlSubServers.Name AND tblAssets.AssetName LIKE tblSqlSubServers.AssetName)
ORDER BY tblAssets.AssetName');
-- == deploy ==
-- Deployment packages and schedules, a share for the 'Server room' location (the default share, LocationID 0,
-- stays unset: asset.master then warns), and replication schedules with one remote database.
INSERT INTO tsysPackages (PackageID, PackageName, Description) VALUES (9600, 'Install 7-Zip', 'Silent 7-Zip install'), (9601, 'Update Chrome', 'Chrome update');
INSERT INTO tsysPackageSchedules (ScheduleID, ScheduleName, PackageID, ScheduleType, StartDate, Enabled) VALUES
    (9600, 'Nightly 7-Zip', 9600, 'Daily', '2026-01-05 02:00:00', 1), (9601, 'Weekly Chrome', 9601, 'Weekly', '2026-01-04 03:30:00', 0);
INSERT INTO tsysPackageShares (LocationID, Share) VALUES (9302, '\\fileserver\packages$');
INSERT INTO tsysReplicationSchedules (ScheduleID, ScheduleName, Starttime) VALUES (9600, 'Every night', '01:00'), (9601, 'Sunday noon', '12:00');
INSERT INTO tsysRemoteDatabases (RemoteID, IPDNS, Port, Description, ScheduleID, Enabled) VALUES (9600, 'dbcopy.local', 1433, 'Branch copy', 9600, 1);
-- == dashboard ==
-- Dashboard tabs: a helpdesk tab of two widgets for the admin (the first one Default.aspx shows) and for agent1, and a
-- reports tab for the admin; the widgets they hold (loaded by script: Preload 0).
-- The widget catalogue: one row for each widget page the site serves under ~/Widgets/ (CanEdit: the page has a settings
-- form; NoHelpdesk: the page refuses users without asset management, so the helpdesk list leaves it out).
INSERT INTO tsysWebControls (ControlID, ControlName, Path, Icon, CanEdit, Preload, NoHelpdesk) VALUES
 (9400, 'Report dashboard', 'Widgets/DashBoard.aspx', 'images/dashboardsm.gif', 1, 0, 1),
 (9401, 'Unresolved tickets', 'Widgets/Unresolved.aspx', 'images/report.png', 1, 0, 0),
 (9402, 'OS overview', 'Widgets/OSOverview.aspx', 'images/Windows16.png', 0, 0, 1),
 (9403, 'Windows OS', 'Widgets/WindowsOS.aspx', 'images/Windows16.png', 0, 0, 1),
 (9404, 'Domain overview', 'Widgets/DomainOverview.aspx', 'images/domain.gif', 0, 0, 1),
 (9405, 'IP locations', 'Widgets/IPLocations.aspx', 'images/network16.png', 0, 0, 0),
 (9406, 'Group overview', 'Widgets/GroupOverview.aspx', 'images/groups.png', 0, 0, 1),
 (9407, 'Computer OU overview', 'Widgets/CompOUOverview.aspx', 'images/ou.gif', 0, 0, 1),
 (9408, 'User OU overview', 'Widgets/UserOUOverview.aspx', 'images/ou.gif', 0, 0, 1),
 (9409, 'User departments', 'Widgets/UserDepartments.aspx', 'images/group.png', 0, 0, 1),
 (9410, 'Last assets', 'Widgets/LastAssets.aspx', 'images/monitor.png', 0, 0, 1),
 (9411, 'Last users', 'Widgets/lastusers.aspx', 'images/user.png', 0, 0, 1),
 (9412, 'Manufacturer overview', 'Widgets/manufactureroverview.aspx', 'images/systemproduct.png', 0, 0, 1),
 (9413, 'Scan server assets overview', 'Widgets/scanserverassetsoverview.aspx', 'images/scanning.gif', 0, 0, 1),
 (9414, 'Scan status', 'Widgets/ScanStatus.aspx', 'images/scannow.png', 0, 0, 1),
 (9415, 'Event filter', 'Widgets/EventFilter.aspx', 'images/event.png', 1, 0, 1),
 (9416, 'Security advisory', 'Widgets/securityadvisory.aspx', 'images/warning.png', 0, 0, 1),
 (9417, 'All reports', 'Widgets/AllReports.aspx', 'images/rep.png', 1, 0, 0),
 (9418, 'Report', 'Widgets/onereport.aspx', 'images/report.png', 1, 0, 0),
 (9419, 'Chart', 'Widgets/Chart.aspx', 'images/management-reports.png', 1, 0, 0),
 (9420, 'Time chart', 'Widgets/TimeChart.aspx', 'images/timer.png', 1, 0, 0),
 (9421, 'My tickets', 'Widgets/tickets.aspx', 'images/tabl.png', 1, 0, 0),
 (9422, 'New ticket', 'Widgets/NewTicket.aspx', 'images/add.png', 0, 0, 0),
 (9423, 'Follow ups', 'Widgets/FollowUp.aspx', 'images/history.png', 1, 0, 0),
 (9424, 'Ticket updates', 'Widgets/TicketUpdates.aspx', 'images/history10.png', 1, 0, 0),
 (9425, 'State summary', 'Widgets/StateSummary.aspx', 'images/layout.png', 1, 0, 0),
 (9426, 'Helpdesk report', 'Widgets/HelpdeskReport.aspx', 'images/inventory-reports.png', 1, 0, 0),
 (9427, 'Tasks', 'Widgets/Tasks.aspx', 'images/tick.png', 1, 0, 0),
 (9428, 'Agent tracker', 'Widgets/AgentTracker.aspx', 'images/agent.png', 1, 0, 0),
 (9429, 'Active agents', 'Widgets/activeagents.aspx', 'images/online.png', 0, 0, 0),
 (9430, 'Active clients', 'Widgets/ActiveClients.aspx', 'images/user--arrow.png', 0, 0, 0),
 (9431, 'Bookmarks', 'Widgets/bookmarks.aspx', 'images/star.png', 1, 0, 0),
 (9432, 'Note', 'Widgets/note.aspx', 'images/note.gif', 0, 0, 0),
 (9433, 'Iframe', 'Widgets/Iframe.aspx', 'images/linkext.png', 1, 0, 0),
 (9434, 'RSS feed', 'Widgets/RSS.aspx', 'images/document.png', 1, 0, 0),
 (9435, 'Ralvorix news', 'Widgets/ralvorixnews.aspx', 'images/ralvorix.png', 0, 0, 0);
INSERT INTO tsysWebTabs (TabID, TabName, PageID, TemplateID, Sortorder, GlobalTabs, Helpdesk) VALUES
 (9400, 'Helpdesk', 1, 2, 0, 0, 1), (9401, 'Helpdesk', 2, 2, 0, 0, 1), (9402, 'Reports', 1, 1, 2, 0, 0);
INSERT INTO tsysWebTabControls (TabControlID, TabID, ControlID, RowID, ColumnID) VALUES
 (9400, 9400, 9400, 1, 1), (9401, 9400, 9401, 1, 2), (9402, 9401, 9401, 1, 1);
-- The helpdesk home (~/helpdesk/Default.aspx, CF.HelpdeskDefault) opens the first Helpdesk tab of the user's page: one
-- for agent2 (page 3) with the unresolved tickets (a page made at a user's first sign-in gets one of its own).
INSERT INTO tsysWebTabs (TabID, TabName, PageID, TemplateID, Sortorder, GlobalTabs, Helpdesk) VALUES
 (9403, 'Helpdesk', 3, 1, 0, 0, 1);
INSERT INTO tsysWebTabControls (TabControlID, TabID, ControlID, RowID, ColumnID) VALUES (9403, 9403, 9401, 1, 1);
-- Reports: their titles (tsysreports) and their SQL (tsysDBObjects, the SQL CE path of DB.GetReportQuery); the third
-- reads tsysconfig, which DB.CheckIfReportIsAllowed refuses.
INSERT INTO tsysreports (Reportquery, Reporttitle, Total, Created, CreatedBy, LastChanged, ChangedBy) VALUES
 ('web50repAssetsByDomain', 'Assets: by domain', 0, '2026-12-01 09:00:00', 'admin\admin', '2026-12-01 09:00:00', 'admin\admin'),
 ('web50repTicketsByState', 'Helpdesk: tickets by state', 0, '2026-12-01 09:00:00', 'admin\admin', '2026-12-02 10:00:00', 'RALVORIX\agent1'),
 ('web50repConfiguration', 'Settings of the program', 0, '2026-12-01 09:00:00', 'admin\admin', '2026-12-01 09:00:00', 'admin\admin');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES
 ('web50repAssetsByDomain', 'SELECT tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress FROM tblAssets ORDER BY tblAssets.AssetName'),
 ('web50repTicketsByState', 'SELECT htblticketstates.statename AS State, COUNT(htblticket.ticketid) AS Tickets FROM htblticket INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid GROUP BY htblticketstates.statename ORDER BY htblticketstates.statename'),
 ('web50repConfiguration', 'SELECT * FROM tsysconfig');
-- A dashboard page with two of the reports (priority = its column, 1-3).
INSERT INTO tsyspages (PageID, Pagename, Pageimage) VALUES (9400, 'Overview', 'dashboardsm.gif');
INSERT INTO tsysreportpages (HomepageID, PageID, HomepageQuery, Priority, Sortorder, Showcolor) VALUES
 (9400, 9400, 'web50repAssetsByDomain', 1, 1, 1), (9401, 9400, 'web50repTicketsByState', 2, 1, 0);
-- == assetlists ==
-- Asset groups: a static group with ASSETS-PC01, a built-in one and a dynamic one; two label sheets; a serial number.
INSERT INTO tblAssetGroups (AssetGroupID, AssetGroup, Dynamic, Builtin) VALUES (9200, 'Workstations', 0, 0), (9201, 'All servers', 0, 1), (9202, 'Recently seen', 1, 0);
INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) SELECT 9200, AssetID FROM tblAssets WHERE AssetUnique = 'ASSETS-PC01';
INSERT INTO tsysLabelDocs (type) VALUES ('7 x 3'), ('4 x 2');
UPDATE tblAssetCustom SET Serialnumber = 'SN-PC01-4411' WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE AssetUnique = 'ASSETS-PC01');
-- == widgets == (continued)
-- A dynamic asset group of two assets (GroupOverview counts it through DynamicGroup.Querybuilder), one member of the
-- static group 'Seed desktops', and the static groups' totals as the widget reads them.
INSERT INTO tblAssetGroups (AssetGroupID, AssetGroup, Dynamic) VALUES (9301, 'Widget dynamic PCs', 1);
INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) SELECT 9301, AssetID FROM tblAssets WHERE AssetUnique IN ('ASSETS-PC01', 'ASSETS-PC02');
INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) SELECT 9502, AssetID FROM tblAssets WHERE AssetUnique = 'ASSETS-PC01';
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50assetgroupoverview',
'SELECT tblAssetGroups.AssetGroupID AS AssetGroupid, tblAssetGroups.AssetGroup, COUNT(tblAssetGroupLink.AssetID) AS Total
FROM tblAssetGroups LEFT OUTER JOIN tblAssetGroupLink ON tblAssetGroupLink.AssetGroupID = tblAssetGroups.AssetGroupID
WHERE tblAssetGroups.Dynamic = 0
GROUP BY tblAssetGroups.AssetGroupID, tblAssetGroups.AssetGroup ORDER BY tblAssetGroups.AssetGroup');
-- Two computer scans queued on SCANSERVER, one of them in process, and one IP range scan waiting.
INSERT INTO tsysscanqueue (Servername, Type, Scantarget, Inprocess) VALUES ('SCANSERVER', 0, 'ASSETS-PC01', 1), ('SCANSERVER', 0, 'ASSETS-PC02', 0), ('SCANSERVER', 1, '10.9.5.1', 0);

-- == config ==
-- Configuration pages (tests/ConfigurationTests.cs): asset actions, custom field names and manufacturer links
-- (asset pages), user actions and allowed admins (user pages), a device mapping, two API keys, the built-in relation types.
INSERT INTO tsysactions (Description, Action, Icon, sortorder, enabled, confirmation, Advanced, ishyperlink) VALUES
    ('Remote desktop', 'mstsc.exe /v:{computer}', 'remote.png', 10, 1, 0, 0, 0),
    ('Ping', 'ping {ipaddress} -t', 'action.gif', 20, 1, 0, 1, 0);
INSERT INTO tsysCustomNames (CustomName, DisplayName, [Type], [Values], [Info]) VALUES
    ('Custom1', 'Cost center', 0, '', ''), ('Custom2', 'Warranty date', 2, '', '');
INSERT INTO tsysassetlinks (Vendor, Assetlink) VALUES
    ('Dell', 'https://www.dell.example/support/{serialnumber}'), ('HP', 'https://support.hp.example/{serialnumber}');
INSERT INTO tsysuseractions (ActionID, Description, Action, Icon, Sortorder, enabled, confirmation, advanced) VALUES
    (9700, 'Send message', 'msg {username} Hello', 'action.gif', 10, 1, 0, 0),
    (9701, 'Reset password', 'net user {username} /domain', 'remote.png', 20, 1, 1, 1);
INSERT INTO tsysadmins (ID, Domain, AdminName) VALUES (9700, 'RALVORIX', 'Domain Admins'), (9701, 'RALVORIX', 'Enterprise Admins');
INSERT INTO tsysOIDLookup (OID, AssetType, Model) VALUES ('1.3.6.1.4.1.11.2.3.9.1', 6, 'LaserJet 4250');
INSERT INTO tsysApiKeys (keyid, description, [key]) VALUES (9700, 'Service desk import', 'key-9700-import'), (9701, 'Monitoring', 'key-9701-monitor');
UPDATE tsysAssetRelationTypes SET Standard = 1, RelationTypeIcon10 = 'network10.png' WHERE RelationTypeID IN (1, 2, 3);
UPDATE tsysconfig SET Actionpath = '\\server\actions', wolport = 9, Qrcodehostname = 'ralvorix.example';
-- == assetlists == (continued)
-- Three helpdesk keyboard shortcuts (keyid = GARTATRO.Enums.HDShortcuts) for GlobalActions.aspx?action=shortcutinfo.
INSERT OR IGNORE INTO htblshortcuts (keyid, code, [key], effect) VALUES (1, 68, 'Alt + D', 'Go to the dashboard'), (2, 84, 'Alt + T', 'Open tickets'), (13, 70, 'Alt + F', 'Add a file');
-- The search suggestions of ~/autosuggest.aspx (General.GetXML; @q: starts with, @qf: contains): the first ten
-- active assets and directory users, as in the quick search.
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('Web50quicksearch',
'SELECT searchfield, type, line1, line2, thumbnail FROM (
SELECT CAST(tblAssets.AssetID AS NVARCHAR(20)) AS searchfield, 1 AS type, tblAssets.AssetName AS line1, tblAssets.IPAddress AS line2, tsysAssetTypes.AssetTypeIcon10 AS thumbnail
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssetCustom.State = 1 AND (tblAssets.AssetName LIKE @qf OR tblAssets.IPAddress LIKE @q)
UNION ALL
SELECT tblADusers.Userdomain + ''\'' + tblADusers.Username AS searchfield, 4 AS type, COALESCE(tblADusers.Displayname, tblADusers.Username) AS line1, tblADusers.Email AS line2, tblADusers.Userdomain + ''\'' + tblADusers.Username AS thumbnail
FROM tblADusers
WHERE tblADusers.Username LIKE @qf OR tblADusers.Displayname LIKE @qf) s
ORDER BY type, line1 LIMIT 10');
-- == assetlists == (continued)
UPDATE tsysactions SET ActionID = 9200 WHERE Description = 'Remote desktop';
UPDATE tsysactions SET ActionID = 9201 WHERE Description = 'Ping';
-- == widgets == (continued)
-- A tab of no user's page (PageID 9301) holding one box of each widget the widget tests save settings for
-- (BaseControl keeps a box's settings in tsysWebTabControls.State by ?TabControlID=).
INSERT INTO tsysWebTabs (TabID, TabName, PageID, TemplateID, Sortorder, GlobalTabs, Helpdesk) VALUES (9301, 'Widget boxes', 9301, 1, 1, 0, 0);
INSERT INTO tsysWebTabControls (TabControlID, TabID, ControlID, RowID, ColumnID, State) VALUES
    (9301, 9301, 0, 1, 1, ''), (9302, 9301, 0, 2, 1, ''), (9303, 9301, 0, 3, 1, ''), (9304, 9301, 0, 4, 1, ''),
    (9305, 9301, 0, 5, 1, ''), (9306, 9301, 0, 6, 1, ''), (9307, 9301, 0, 7, 1, ''), (9308, 9301, 0, 8, 1, ''),
    (9309, 9301, 0, 9, 1, ''), (9310, 9301, 0, 10, 1, ''), (9311, 9301, 0, 11, 1, ''), (9312, 9301, 0, 12, 1, ''),
    (9313, 9301, 0, 13, 1, ''), (9314, 9301, 0, 14, 1, ''), (9315, 9301, 0, 15, 1, ''), (9316, 9301, 0, 16, 1, ''),
    (9317, 9301, 0, 17, 1, ''), (9318, 9301, 0, 18, 1, ''), (9319, 9301, 0, 19, 1, ''), (9320, 9301, 0, 20, 1, '');
-- == assetpages ==
-- Three assets of the asset pages (Windows, Linux = type 11, Mac = type 13 as the code's queries number them),
-- with what a scan wrote for them: the Windows asset's operating system and a group.
INSERT OR IGNORE INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16) VALUES (11, 'Linux server', 'linux.png', 'linux.png'), (13, 'Apple Mac', 'mac.png', 'mac.png');
INSERT INTO tblAssets (AssetID, AssetUnique, AssetName, Assettype, Domain, IPAddress, FQDN, Mac, Description, Username, Userdomain, Firstseen, Lastseen, Lasttried, Scanserver, Memory, NrProcessors, Processor) VALUES
 (9110, 'RALVORIX\AP-WIN01\1', 'AP-WIN01', -1, 'RALVORIX', '192.168.20.11', 'ap-win01.ralvorix.local', '00:1A:2B:3C:4D:01', 'Front desk PC', 'dana', 'RALVORIX', '2026-02-01 08:00:00', '2026-12-10 08:00:00', '2026-12-10 08:00:00', 'SCANSERVER', 16384, 4, 'Intel Core i5-10500'),
 (9111, '00:1A:2B:3C:4D:02', 'ap-lnx01', 11, 'RALVORIX', '192.168.20.12', 'ap-lnx01.ralvorix.local', '00:1A:2B:3C:4D:02', 'Web server', '', '', '2026-02-01 08:00:00', '2026-12-10 08:00:00', '2026-12-10 08:00:00', 'SCANSERVER', 8192, 2, 'AMD EPYC 7302'),
 (9112, '00:1A:2B:3C:4D:03', 'AP-MAC01', 13, '', '192.168.20.13', '', '00:1A:2B:3C:4D:03', 'Design Mac', '', '', '2026-02-01 08:00:00', '2026-12-10 08:00:00', '2026-12-10 08:00:00', 'SCANSERVER', 32768, 8, 'Apple M2');
INSERT INTO tblAssetCustom (AssetID, State, Lastchanged, Model, Manufacturer, Serialnumber) VALUES
 (9110, 1, '2026-12-10 08:00:00', 'OptiPlex 3080', 'Dell Inc.', 'SN-AP-9110'),
 (9111, 1, '2026-12-10 08:00:00', 'PowerEdge R640', 'Dell Inc.', 'SN-AP-9111'),
 (9112, 1, '2026-12-10 08:00:00', 'MacBook Pro', 'Apple Inc.', 'SN-AP-9112');
INSERT INTO tblOperatingsystem (OSID, AssetID, Caption, Version) VALUES (9110, 9110, 'Microsoft Windows 11 Pro', '10.0.22631');
INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) VALUES (9200, 9110);
-- == widgets == (continued)
-- A chart report (Chart widget: the titles with "chart:"), counting the active assets by type.
INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('web50repchartAssetsByType', 'Chart: assets by type', 3);
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50repchartAssetsByType',
'SELECT tsysAssetTypes.AssetTypename AS Type, COUNT(tblAssets.AssetID) AS Total
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssetCustom.State = 1
GROUP BY tsysAssetTypes.AssetTypename ORDER BY tsysAssetTypes.AssetTypename');

-- == scanning == (continued)
INSERT INTO tsysFiles (FileID, Searchfile, Enabled) VALUES (9501, '%windir%\system32\seedagent.exe', 1), (9502, '%programfiles%\Seed\seed.dll', 0);
INSERT INTO tsysRegistry (RegID, Rootkey, Regpath, Regvalue, Enabled) VALUES (9501, 'HKEY_LOCAL_MACHINE', 'SOFTWARE\Seed', 'Version', 1);
INSERT INTO tsyseventignore (IgnoreID, Sourcename, Eventcode, Comment) VALUES (9501, 'Seed source', 1000, 'Seed');
-- == deploy == (continued)
-- Email alerts: two mail groups, an event-log alert with a filter, a mailed report, two send schedules, the mail settings.
INSERT INTO tsysMailgroups (Mailgroup, Members) VALUES ('Admins', 'admin@ralvorix.local'), ('Helpdesk', 'hd@ralvorix.local;agent1@ralvorix.local');
INSERT INTO tsysEventAlerts (AlertID, Alertname, Mailgroup, Eventtype, Enabled) VALUES (9600, 'Server errors', 'Admins', 1, 1);
INSERT INTO tsysEventfilter (FilterID, AlertID, Filter) VALUES (9600, 9600, 'The print spooler');
INSERT INTO tsysReportMails (ReportMailID, Reportquery, Mailgroup) VALUES (9600, 'web50repAssetsByDomain', 'Admins');
INSERT INTO tsysReportSchedules (ScheduleID, Weekday, Sendtime, Enabled) VALUES (9600, 'Monday', '08:00', 1), (9601, 'Friday', '16:30', 0);
INSERT INTO tsysMailConfig (Servername, SMTPServer, SMTPPort, Fromaddress) VALUES ('SCANSERVER', '127.0.0.1', 25, 'alerts@ralvorix.local');
-- == ticketcontent ==
INSERT INTO htblhtmlemails (name, content, appendtohead, additionalhtmlheaders, restfieldnames, allowedreporttypes, completed) VALUES
 ('Open', '<p>Your ticket has been received. We will answer it soon.</p>', '<style>p { font-family: Arial; }</style>', 'X-Helpdesk: ticket-open', 'Building,Floor', '10100101', NULL),
 ('Solved', '<p>Your ticket has been solved.</p>', NULL, NULL, NULL, NULL, NULL),
 ('Update', '<p>Your ticket has been updated.</p>', NULL, NULL, NULL, NULL, NULL),
 ('UpdateExternal', '<p>A ticket you follow has been updated.</p>', NULL, NULL, NULL, NULL, NULL),
 ('UsernameCreateAccountConfirmation', '<p>Your helpdesk account has been created.</p>', NULL, NULL, NULL, NULL, NULL),
 ('UsernameForgotPassword', '<p>Follow the link to choose a new password.</p>', NULL, NULL, NULL, NULL, NULL),
 ('UsernameConfirmResetRequest', '<p>Confirm that you asked for a new password.</p>', NULL, NULL, NULL, NULL, NULL),
 ('PasswordReset', '<p>Your password has been reset.</p>', NULL, NULL, NULL, NULL, NULL),
 ('HDClientSurvey', '<p>Please tell us how we did.</p>', NULL, NULL, NULL, NULL, 'Thank you for filling in the survey.'),
 ('HDClientSurveyReminder', '<p>You have not filled in our survey yet.</p>', NULL, NULL, NULL, NULL, 'Thank you, the survey is complete.');
-- == assetpages == (continued)
-- The asset tabs' named queries and what a scan wrote for the three assets: scan items and times, a scanning error,
-- a logon, software (Windows and Mac), a software change, product key, events, Linux and Mac hardware.
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50errors',
'SELECT COALESCE(tsyserrortype.Errorname, ''Error'') AS ErrorMsg, COALESCE(tsysCFG.CFGname, '''') AS CFGname, tblErrors.ErrorText AS Errortext, tblErrors.Lasttime AS Lastchanged
FROM tblErrors LEFT OUTER JOIN tsyserrortype ON tsyserrortype.ErrorType = tblErrors.ErrorType LEFT OUTER JOIN tsysCFG ON tsysCFG.CFGcode = tblErrors.CFGcode
WHERE tblErrors.AssetID = @AssetID ORDER BY tblErrors.Lasttime DESC'),
('web50scantime',
'SELECT tsysCFG.CFGname, tsysCFG.Waitdays, tblAssetScanTime.Lasttime AS lasttime, COALESCE(tblAssetScanTime.Scantime, 0) AS Scantime
FROM tsysCFG LEFT OUTER JOIN tblAssetScanTime ON tblAssetScanTime.CFGcode = tsysCFG.CFGcode AND tblAssetScanTime.AssetID = @assetid ORDER BY tsysCFG.CFGname'),
('web50lastscancomp',
'SELECT tsysCFG.CFGname, tsysCFG.Waitdays, tblAssetScanTime.Lasttime, tblAssetScanTime.Scantime
FROM tblAssetScanTime INNER JOIN tsysCFG ON tsysCFG.CFGcode = tblAssetScanTime.CFGcode WHERE tblAssetScanTime.AssetID = @comp ORDER BY tblAssetScanTime.Lasttime DESC'),
('Web50hw',
'SELECT tblAssets.Processor, tblAssets.NrProcessors AS Processors, tblAssets.Memory, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssetCustom.Serialnumber
FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssets.AssetID = @assetid'),
('Web50hwusers',
'SELECT Domain, Username, logontime AS Logontime FROM tblCPlogoninfo WHERE AssetID = @assetid ORDER BY logontime DESC'),
('Web50hwlinux',
'SELECT OSRelease AS Release, KernelRelease AS Kernel FROM tblLinuxSystem WHERE AssetID = @AssetID'),
('Web50hwlinuxProcessor',
'SELECT Name, Cores, Speed FROM tblLinuxProcessors WHERE AssetID = @AssetID'),
('Web50hwlinuxSystem',
'SELECT OSRelease AS Release, KernelRelease AS Kernel FROM tblLinuxSystem WHERE AssetID = @AssetID'),
('Web50hwlinuxVideo',
'SELECT Name, Manufacturer FROM tblLinuxVideoCards WHERE AssetID = @AssetID'),
('Web50hwlinuxDiskpartition',
'SELECT Name, MountPoint, Size, Used, Available FROM tblLinuxDiskPartitions WHERE AssetID = @AssetID ORDER BY Name'),
('Web50hwlinuxNetwork',
'SELECT Name, IPAddress, MACAddress FROM tblLinuxNetworkAdapters WHERE AssetID = @AssetID ORDER BY Name'),
('Web50hwlinuxMemorydevices',
'SELECT Locator, Size, Type, Speed FROM tblLinuxMemoryDevices WHERE AssetID = @AssetID ORDER BY Locator'),
('Web50hwlinuxMemorycontroller',
'SELECT MaximumTotalMemorySize, MemorySlots FROM tblLinuxMemoryControllers WHERE AssetID = @AssetID'),
('Web50hwlinuxBios',
'SELECT Vendor, Version, ReleaseDate FROM tblLinuxBios WHERE AssetID = @AssetID'),
('Web50hwlinuxBaseboard',
'SELECT Manufacturer, ProductName, SerialNumber FROM tblLinuxBaseBoards WHERE AssetID = @AssetID'),
('Web50hwlinuxSound',
'SELECT Name, Manufacturer FROM tblLinuxSoundDevices WHERE AssetID = @AssetID'),
('Web50hwlinuxVolumes',
'SELECT Name, Filesystem, Size FROM tblLinuxVolumes WHERE AssetID = @AssetID ORDER BY Name'),
('Web50hwlinuxCdrom',
'SELECT Name, Manufacturer FROM tblLinuxCdromDrives WHERE AssetID = @AssetID'),
('Web50hwlinuxMemorymodules',
'SELECT SocketDesignation, InstalledSize, Type FROM tblLinuxMemoryModules WHERE AssetID = @AssetID ORDER BY SocketDesignation'),
('Web50hwlinuxpcicards',
'SELECT Name, Manufacturer FROM tblLinuxPciCards WHERE AssetID = @AssetID ORDER BY Name'),
('Web50hwlinuxEnclosure',
'SELECT Manufacturer, Type, SerialNumber FROM tblLinuxEnclosures WHERE AssetID = @AssetID'),
('Web50hwmac',
'SELECT tblMacOSInfo.SystemVersion AS System, tblMacOSInfo.KernelVersion AS Kernel, tblMacHardware.MachineModel AS Model, tblMacHardware.CPUType AS Processor,
    tblMacHardware.CPUSpeed AS Speed, tblMacHardware.Memory, tblMacHardware.SerialNumber AS Serial
FROM tblMacHardware LEFT OUTER JOIN tblMacOSInfo ON tblMacOSInfo.AssetID = tblMacHardware.AssetID WHERE tblMacHardware.AssetID = @assetid'),
('Web50hwmacSystem',
'SELECT MachineModel AS Model, CPUType AS Processor, CPUSpeed AS Speed, Memory, SerialNumber AS Serial FROM tblMacHardware WHERE AssetID = @assetid'),
('Web50hwmacMacOS',
'SELECT SystemVersion AS System, KernelVersion AS Kernel FROM tblMacOSInfo WHERE AssetID = @assetid'),
('Web50hwmacDisplay',
'SELECT Name, Resolution FROM tblMacDisplays WHERE AssetID = @assetid'),
('Web50hwmacDiskpartition',
'SELECT Name, MountPoint, Capacity, Free FROM tblMacDiskPartitions WHERE AssetID = @assetid ORDER BY Name'),
('Web50hwmacNetwork',
'SELECT Name, IPAddress, MACAddress FROM tblMacNetworkAdapters WHERE AssetID = @assetid ORDER BY Name'),
('Web50hwmacNetworkVolumes',
'SELECT Name, MountPoint, Type FROM tblMacNetworkVolumes WHERE AssetID = @assetid ORDER BY Name'),
('Web50hwmacMemorydevices',
'SELECT Name, Size, Type, Speed FROM tblMacMemoryDevices WHERE AssetID = @assetid ORDER BY Name'),
('Web50hwmacCdrom',
'SELECT Name, Manufacturer FROM tblMacCdromDrives WHERE AssetID = @assetid'),
('Web50hwmacFirewire',
'SELECT Name, Manufacturer FROM tblMacFirewireDevices WHERE AssetID = @assetid'),
('Web50hwmacModem',
'SELECT Name, Manufacturer FROM tblMacModems WHERE AssetID = @assetid'),
('web50softwaremac',
'SELECT tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher, tblSoftwareUni.Approved AS approved, tblSoftware.Installdate AS installdate
FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftware.AssetID = @assetid ORDER BY tblSoftwareUni.softwareName'),
('web50comphistory',
'SELECT ''software'' AS item, Trackercode AS trackercode, Lastchanged AS lastchanged, strftime(''%Y-%m-%d %H:00:00'', Lastchanged) AS byhour
FROM tblSoftwareHist WHERE AssetID = @comp ORDER BY Lastchanged DESC'),
('web50getEvents',
'SELECT tblNtlog.EventlogID, tblNtlogSource.Sourcename, tblNtlog.Eventcode, tblNtlog.Eventtype, tblNtlog.TimeGenerated, tblNtlog.Message
FROM tblNtlog INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID
WHERE tblNtlog.AssetID = @comp AND tblNtlogSource.Sourcename LIKE @source ORDER BY tblNtlog.TimeGenerated DESC'),
('web50getsources',
'SELECT DISTINCT tblNtlogSource.Sourcename FROM tblNtlog INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID
WHERE tblNtlog.AssetID = @comp ORDER BY tblNtlogSource.Sourcename');
INSERT INTO tsysCFG (CFGcode, CFGname, Waitdays) VALUES (9110, 'Software', 1), (9111, 'Hardware', 0), (9112, 'Eventlog', -1);
INSERT INTO tblAssetScanTime (AssetID, CFGcode, Lasttime, Scantime) VALUES (9110, 9110, '2026-12-10 08:00:00', 2.5), (9110, 9111, '2026-12-10 08:01:00', 1.25);
INSERT INTO tblErrors (AssetID, ErrorType, ErrorText, Lasttime, CFGcode) VALUES (9110, 1, 'Access denied reading the event log', '2026-12-10 08:02:00', 9112);
INSERT INTO tblCPlogoninfo (AssetID, Domain, Username, logontime) VALUES (9110, 'RALVORIX', 'dana', '2026-12-10 07:55:00');
INSERT INTO tblSoftwareUni (SoftID, softwareName, SoftwarePublisher, Approved, OSType) VALUES (9110, 'Notepad++ 8.6', 'Notepad++ Team', 1, 1), (9111, 'Affinity Designer', 'Serif', 0, 3);
INSERT INTO tblSoftware (AssetID, softID, softwareVersion, Installdate) VALUES (9110, 9110, '8.6.0', '2026-03-01 10:00:00'), (9112, 9111, '2.4.1', '2026-04-01 10:00:00');
INSERT INTO tblSoftwareHist (AssetID, softID, softwareVersion, Installdate, Action, Trackercode, Lastchanged) VALUES (9110, 9110, '8.6.0', '2026-03-01 10:00:00', 1, 9110, '2026-03-01 11:00:00');
INSERT INTO tblSerialnumber (AssetID, Product, ProductKey, ProductID) VALUES (9110, 'Microsoft Windows 11 Pro', 'XXXXX-XXXXX-XXXXX-XXXXX-3V66T', '00330-80000-00000-AA110');
INSERT INTO tblNtlogSource (SourcenameID, Sourcename) VALUES (9110, 'Service Control Manager'), (9111, 'Disk');
INSERT INTO tblNtlog (AssetID, SourcenameID, Eventcode, Eventtype, TimeGenerated, Message) VALUES
 (9110, 9110, 7036, 3, '2026-12-09 10:00:00', 'The Print Spooler service entered the running state.'),
 (9110, 9111, 51, 2, '2026-12-09 11:00:00', 'An error was detected on device \Device\Harddisk0 during a paging operation.');
INSERT INTO tblLinuxSystem (AssetID, OSRelease, KernelRelease) VALUES (9111, 'Ubuntu 22.04.4 LTS', '5.15.0-105-generic');
INSERT INTO tblLinuxProcessors (AssetID, Name, Cores, Speed) VALUES (9111, 'AMD EPYC 7302 16-Core Processor', 16, 3000);
INSERT INTO tblMacOSInfo (AssetID, SystemVersion, KernelVersion) VALUES (9112, 'macOS 14.4 (23E214)', 'Darwin 23.4.0');
INSERT INTO tblMacHardware (AssetID, MachineModel, CPUType, CPUSpeed, Memory, SerialNumber) VALUES (9112, 'MacBook Pro (14-inch, 2023)', 'Apple M2 Pro', '3.5 GHz', '32 GB', 'C02AP9112');
-- A few more sections of the Linux and Mac hardware tabs (partition sizes in KB).
INSERT INTO tblLinuxBios (AssetID, Vendor, Version, ReleaseDate) VALUES (9111, 'Dell Inc.', '2.19.1', '2023-06-27');
INSERT INTO tblLinuxDiskPartitions (AssetID, Name, MountPoint, Size, Used, Available) VALUES
 (9111, '/dev/sda1', '/boot', 1048576, 262144, 786432), (9111, '/dev/sda2', '/', 41943040, 10485760, 31457280);
INSERT INTO tblLinuxNetworkAdapters (AssetID, Name, IPAddress, MACAddress) VALUES (9111, 'eno1', '192.168.20.12', '00:1A:2B:3C:4D:02');
INSERT INTO tblMacDisplays (AssetID, Name, Resolution) VALUES (9112, 'Color LCD', '3024 x 1964 Retina');
INSERT INTO tblMacMemoryDevices (AssetID, Name, Size, Type, Speed) VALUES (9112, 'BANK 0/ChannelA-DIMM0', '16 GB', 'LPDDR5', '6400 MHz'), (9112, 'BANK 1/ChannelB-DIMM0', '16 GB', 'LPDDR5', '6400 MHz');
INSERT INTO tblMacNetworkAdapters (AssetID, Name, IPAddress, MACAddress) VALUES (9112, 'en0', '192.168.20.13', '00:1A:2B:3C:4D:03');
-- == assetpages == (continued)
-- A location (type 66, the type asset.master and WS.Asset.LoadLocation treat as a location map) with AP-WIN01 placed on
-- it (relation type 14, as AssetActions addtolocation makes it), and AP-WIN01's user relation to dana (type 12).
INSERT OR IGNORE INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16) VALUES (66, 'Location', 'location.png', 'location.png');
INSERT INTO tblAssets (AssetID, AssetUnique, AssetName, Assettype, Description, Firstseen, Lastseen) VALUES (9113, 'AP-LOC01', 'AP-LOC01', 66, 'Second floor', '2026-02-01 08:00:00', '2026-12-10 08:00:00');
INSERT INTO tblAssetCustom (AssetID, State, Lastchanged) VALUES (9113, 1, '2026-12-10 08:00:00');
INSERT INTO tblAssetRelations (RelationID, ParentAssetID, ChildAssetID, Type, posX, posY, StartDate, Lastchanged) VALUES (9110, 9113, 9110, 14, 40, 60, '2026-06-01 08:00:00', '2026-06-01 08:00:00');
INSERT INTO tblAssetUserRelations (Username, Userdomain, AssetID, Type, StartDate) VALUES ('dana', 'RALVORIX', 9110, 12, '2026-06-01 08:00:00');
-- == widgets == (continued)
-- The event filter widget's lists: two log files, the domain roles, and the role of one scanned computer.
INSERT INTO tblNtlogFile (LogfileID, Logfile) VALUES (9301, 'System'), (9302, 'Application');
INSERT INTO tblDomainroles (Domainrole, Domainrolename) VALUES (0, 'Standalone workstation'), (1, 'Member workstation'), (2, 'Standalone server'), (3, 'Member server'), (4, 'Backup domain controller'), (5, 'Primary domain controller');
INSERT INTO tblComputersystem (AssetID, Domainrole) SELECT AssetID, 1 FROM tblAssets WHERE AssetUnique = 'ASSETS-PC01';
-- == assetpages == (continued)
-- Two deployments run on AP-WIN01 (AssetDeployments.aspx): one that went well, one that failed.
INSERT INTO tsysPackageLogs (PackageID, AssetID, Date, Success, Executor, Errormessage, LastStep, Errorcode, ServerName, Version) VALUES
 (9600, 9110, '2026-12-01 09:00:00', 1, 'RALVORIX\agent1', '', 'Step 1', 0, 'SCANSERVER', '6.0.0.0'),
 (9601, 9110, '2026-12-02 09:00:00', 0, 'RALVORIX\agent1', 'The installer returned 1603', 'Step 2', 1603, 'SCANSERVER', '6.0.0.0');
-- == assetpages == (continued)
-- The hover card's asset (web50hover), the computers a user logged on to (Web50searchuserlogon), the user actions of
-- the user page (Web50userActionsB: basic, Web50userActionsA: advanced), and dana's directory object, group and manager.
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50hover',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.IPAddress, tblAssets.Domain, tblAssets.Description, tblAssets.Lastseen, tblAssets.Username, tblAssets.Userdomain,
    tsysAssetTypes.AssetTypename, COALESCE(tsysAssetTypes.AssetTypeIcon16, tsysAssetTypes.AssetTypeIcon10) AS icon, tblAssetCustom.Model, tblState.Statename
FROM tblAssets LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    LEFT OUTER JOIN tblState ON tblState.State = tblAssetCustom.State WHERE tblAssets.AssetID = @assetid'),
('Web50searchuserlogon',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.IPAddress, MAX(tblCPlogoninfo.logontime) AS logontime, COUNT(tblCPlogoninfo.CPlogoninfoID) AS logons
FROM tblCPlogoninfo INNER JOIN tblAssets ON tblAssets.AssetID = tblCPlogoninfo.AssetID
WHERE tblCPlogoninfo.Username = @username AND tblCPlogoninfo.Domain = @userdomain GROUP BY tblAssets.AssetID, tblAssets.AssetName, tblAssets.IPAddress ORDER BY logontime DESC'),
('Web50userActionsB', 'SELECT ActionID, Description, Action, Icon, confirmation FROM tsysuseractions WHERE enabled = 1 AND advanced = 0 ORDER BY Sortorder'),
('Web50userActionsA', 'SELECT ActionID, Description, Action, Icon, confirmation FROM tsysuseractions WHERE enabled = 1 AND advanced = 1 ORDER BY Sortorder');
INSERT INTO tblADObjects (ADObjectID, sAMAccountName, LastScanned) VALUES (9110, 'dana', '2026-12-10 06:00:00'), (9111, 'Accounting', '2026-12-10 06:00:00'), (9112, 'erik', '2026-12-10 06:00:00');
INSERT INTO tblADGroups (ADObjectID, Name, Description) VALUES (9111, 'Accounting', 'The accounting department');
INSERT INTO tblADMembership (ParentAdObjectID, ChildAdObjectID) VALUES (9111, 9110);
UPDATE tblADusers SET ADObjectID = 9110, ManagerADObjectId = 9112, whenCreated = '2025-01-10 09:00:00' WHERE Username = 'dana' AND Userdomain = 'RALVORIX';
UPDATE tblADusers SET ADObjectID = 9112 WHERE Username = 'erik' AND Userdomain = 'RALVORIX';
UPDATE tsysAssetGroupScan SET Day2time = '12:00', Day3time = '12:00', Day4time = '12:00', Day5time = '12:00', Day6time = '12:00', Day7time = '12:00' WHERE AssetGroupScanID = 9501;
UPDATE tsysAdsischedule SET Day2time = '12:00', Day3time = '12:00', Day4time = '12:00', Day5time = '12:00', Day6time = '12:00', Day7time = '12:00' WHERE ScheduleID = 9501;
-- The relation type of a user and an asset (12, as ~/PrintPreview.aspx lists a location's users by it).
INSERT OR IGNORE INTO tsysAssetRelationTypes (RelationTypeID, Name, ReverseName, RelationTypeIcon16) VALUES (12, 'Used by', 'Uses', 'user.png');
-- == widgets == (continued)
-- A time chart of the helpdesk (TimeChart widget): the minutes each agent noted as worked on tickets, by the day of the work.
INSERT INTO tsysDBObjects (DBobjName, query, Displayname) VALUES ('web50repchartHDtimechartTimeWorked',
'SELECT htblusers.name AS Series, htblnotes.timeworkeddate AS Date, htblnotes.timeworked AS Minutes
FROM htblnotes INNER JOIN htblusers ON htblusers.userid = htblnotes.timeworkeduserid
WHERE htblnotes.timeworked > 0 AND htblnotes.timeworkeddate BETWEEN @startdate AND @enddate', 'Time worked per agent');
-- == assetpages == (continued)
-- The configuration history of all assets (~/history.aspx): the changes a scan found, by asset and hour.
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50history',
'SELECT ''software'' AS item, tblSoftwareHist.Trackercode AS trackercode, tblSoftwareHist.Lastchanged AS lastchanged,
    strftime(''%Y-%m-%d %H:00:00'', tblSoftwareHist.Lastchanged) AS byhour, tblAssets.AssetID AS assetid, tblAssets.AssetName AS Assetname,
    COALESCE(tblAssets.FQDN, '''') AS fqdn, COALESCE(tsysAssetTypes.AssetTypeIcon16, tsysAssetTypes.AssetTypeIcon10) AS compimage
FROM tblSoftwareHist INNER JOIN tblAssets ON tblAssets.AssetID = tblSoftwareHist.AssetID
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
ORDER BY tblAssets.AssetID, tblSoftwareHist.Lastchanged DESC');
-- == assetlists2 ==
-- The twenty custom fields the mass-edit grid (AssetActions getallassets) reads
-- (Custom1 and Custom2 are named above; an unnamed field has an empty DisplayName), the grid's fields of two assets,
-- and what an SNMP scan of the printer found: two ports and the MAC addresses seen on them, one no longer there.
INSERT INTO tsysCustomNames (CustomName, DisplayName, [Type], [Values], [Info]) VALUES
    ('Custom3', '', 0, '', ''), ('Custom4', '', 0, '', ''), ('Custom5', '', 0, '', ''), ('Custom6', '', 0, '', ''),
    ('Custom7', '', 0, '', ''), ('Custom8', '', 0, '', ''), ('Custom9', '', 0, '', ''), ('Custom10', '', 0, '', ''),
    ('Custom11', '', 0, '', ''), ('Custom12', '', 0, '', ''), ('Custom13', '', 0, '', ''), ('Custom14', '', 0, '', ''),
    ('Custom15', '', 0, '', ''), ('Custom16', '', 0, '', ''), ('Custom17', '', 0, '', ''), ('Custom18', '', 0, '', ''),
    ('Custom19', '', 0, '', ''), ('Custom20', '', 0, '', '');
UPDATE tblAssetCustom SET PurchaseDate = '2025-03-01 00:00:00', Building = 'North', Barcode = 'BC-9103', Custom1 = 'CC-100', PreventCleanup = 1 WHERE AssetID = 9103;
UPDATE tblAssetCustom SET PurchaseDate = '2025-04-15 00:00:00', Building = 'South', Barcode = 'BC-9104', Custom1 = 'CC-200' WHERE AssetID = 9104;
INSERT INTO tblSNMPInfo (InfoID, AssetID, IfIndex, IfDescription, ifName, ifAlias, Portname) VALUES
    (9250, 9106, 1, 'Ethernet port 1', 'eth0', '', ''), (9251, 9106, 2, 'Ethernet port 2', 'eth1', '', '');
INSERT INTO tblSNMPAssetMac (ID, AssetID, IfIndex, AssetMacAddress, LastSeen, Online) VALUES
    (9250, 9106, 1, '00:1A:2B:3C:4D:01', '2026-12-01 08:00:00', 1),
    (9251, 9106, 2, '00:1A:2B:3C:4D:02', '2026-11-01 08:00:00', 0),
    (9252, 9106, 2, '00:1A:2B:3C:4D:09', '2026-10-01 08:00:00', 0);
-- == export ==
-- The title of a report by its query name (General.Export, ~/export.aspx).
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50GetReportTitle', 'SELECT Reporttitle FROM tsysreports WHERE Reportquery = @p1');
-- == report links: widgets ==
-- The named queries that the report links of the asset widgets run (report.aspx?det=...).
-- The Manufacturer overview (@manufacturer, the vendor as web50manufactureroverview groups it: '' for "Unknown"),
-- Windows OS (@OS the tsysOS name, @SP the service pack, 0 where none), Group overview (@assetgroupid, a static group's
-- members), Scan server assets (@scanserver) and IP locations (@iplocation) widgets: the active assets that each count
-- holds (a group's members, active or not, as its count). Values arrive decoded (the link URL-encodes them once).
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50getbymanufacturer',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tsysAssetTypes.AssetTypename
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssetCustom.State = 1 AND COALESCE(tblAssetCustom.Manufacturer, '''') = @manufacturer ORDER BY tblAssets.AssetName');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('Web50GetOSSP',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysOS.OSname AS OS, COALESCE(tblAssets.SP, 0) AS SP, tblAssets.OScode AS Version
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    INNER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode
WHERE tblAssets.Assettype = -1 AND tblAssetCustom.State = 1 AND tsysOS.OSname = @OS AND COALESCE(tblAssets.SP, 0) = CAST(@SP AS int)
ORDER BY tblAssets.AssetName');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50getassetgroups',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetGroups.AssetGroup, tsysAssetTypes.AssetTypename, tblAssets.IPAddress
FROM tblAssetGroupLink INNER JOIN tblAssets ON tblAssets.AssetID = tblAssetGroupLink.AssetID
    INNER JOIN tblAssetGroups ON tblAssetGroups.AssetGroupID = tblAssetGroupLink.AssetGroupID
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssetGroupLink.AssetGroupID = @assetgroupid ORDER BY tblAssets.AssetName');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50serverassets',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Scanserver, tsysAssetTypes.AssetTypename, tblAssets.IPAddress
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssetCustom.State = 1 AND tblAssets.Scanserver = @scanserver ORDER BY tblAssets.AssetName');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50iplocation',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysIPLocations.IPLocation, tblAssets.IPAddress
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tsysIPLocations ON tblAssets.LocationID = tsysIPLocations.LocationID
WHERE tblAssetCustom.State = 1 AND tblAssets.IPAddress <> '''' AND tsysIPLocations.IPLocation = @iplocation
ORDER BY tblAssets.AssetName');
-- An asset type's scanning target writes "All <type> assets" (Web50getdevicebytype, @devicetype the tsysAssetTypes
-- number) and an asset group's writes its group (web50getassetgroups) when they are saved (ScanningServerActions
-- actEditScanTarget): the assets of that type. One such target on SCANSERVER: the Apple Macs.
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('Web50getdevicebytype',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename, tblAssets.IPAddress, tblAssets.Scanserver
FROM tblAssets LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssets.Assettype = @devicetype ORDER BY tblAssets.AssetName');
INSERT INTO tsysAssetGroupScan (AssetGroupScanID, Servername, Type, AssetGroupID, AssetType, Description, Enabled, Day1,
    Day1time, Day2time, Day3time, Day4time, Day5time, Day6time, Day7time) VALUES
 (9381, 'SCANSERVER', 2, NULL, 13, 'Apple Macs each Monday', 1, 1, '08:00', '08:00', '08:00', '08:00', '08:00', '08:00', '08:00');

-- == report links: users and OUs ==
-- The named queries that the report links of the user widgets and the OU tree run.
-- Users (tblADusers): web50findbycompany (@company) and web50findbycompanyanddepartment (@company, @department) of the
-- user departments widget, web50findusersbydomain (@domain) of the user OU overview widget, web50findusersbyOU (@OU) of
-- its OU tree (which also passes @domain) and of the search (goto.aspx?t=11, @OU only). A blank company, department or
-- domain is listed by the widgets from NULL as well as '' and linked with an empty value, so both match it.
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50findbycompany',
'SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname, tblADusers.Company, tblADusers.Department, tblADusers.Email
FROM tblADusers WHERE COALESCE(tblADusers.Company, '''') = @company
ORDER BY tblADusers.Userdomain, tblADusers.Username');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50findbycompanyanddepartment',
'SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname, tblADusers.Company, tblADusers.Department, tblADusers.Email
FROM tblADusers WHERE COALESCE(tblADusers.Company, '''') = @company AND COALESCE(tblADusers.Department, '''') = @department
ORDER BY tblADusers.Userdomain, tblADusers.Username');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50findusersbydomain',
'SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname, tblADusers.OU, tblADusers.Email
FROM tblADusers WHERE COALESCE(tblADusers.Userdomain, '''') = @domain
ORDER BY tblADusers.Username');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50findusersbyOU',
'SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname, tblADusers.OU, tblADusers.Email
FROM tblADusers WHERE tblADusers.OU = @OU
ORDER BY tblADusers.Userdomain, tblADusers.Username');
-- Assets: Web50getdomain (@domain) of the computer OU overview widget, an asset group's domain column and the search
-- (goto.aspx?t=2): the active assets of that domain; web50FindbyDomainandOU (@domain, @ou) of the computer OU tree and
-- web50FindComputersByOU (@OU) of the search (goto.aspx?t=10): the active assets in that directory OU (tblADComputers).
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('Web50getdomain',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type, tblAssets.Domain, tblAssets.IPAddress
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssetCustom.State = 1 AND COALESCE(tblAssets.Domain, '''') = @domain ORDER BY tblAssets.AssetName');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50FindbyDomainandOU',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblADComputers.OU, tblAssets.IPAddress
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    INNER JOIN tblADComputers ON tblAssets.AssetID = tblADComputers.AssetID
WHERE tblAssetCustom.State = 1 AND tblAssets.Domain = @domain AND tblADComputers.OU = @ou ORDER BY tblAssets.AssetName');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50FindComputersByOU',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblADComputers.OU, tblAssets.IPAddress
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    INNER JOIN tblADComputers ON tblAssets.AssetID = tblADComputers.AssetID
WHERE tblAssetCustom.State = 1 AND tblADComputers.OU = @OU ORDER BY tblAssets.AssetName');

-- == report links: software ==
-- The named queries that the software pages and the search link to.
-- The active assets on which a software title is installed, with the installation's version:
--   web50findsoftware (a Windows asset's software tab, ~/softcomp.aspx): @soft is the title's SoftID;
--   Web50FindsoftwareFull (the search's software hits, goto.aspx?t=3, and the software authorization list, which
--   links every title whatever its OS): @soft is the title's name, on any asset;
--   Web50FindsoftwareFullMac / Web50FindsoftwareFullLinux (a Mac asset's software tab ~/softmac.aspx, and the search's
--   hits of types 32 and 33): @soft is the name, on Mac (type 13) or Linux (type 11) assets;
--   Web50FindsoftwareFullMacVersion (the version column of ~/softmac.aspx): @soft the name and @v the version, on Macs.
-- The links URL-encode the name once and the report passes it on decoded, so the name is compared as it is stored.
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50findsoftware',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblSoftwareUni.softwareName AS Software,
    tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID
    INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID
WHERE tblAssetCustom.State = 1 AND tblSoftware.softID = @soft
ORDER BY tblAssets.AssetName, tblSoftware.softwareVersion'),
('Web50FindsoftwareFull',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblSoftwareUni.softwareName AS Software,
    tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID
    INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID
WHERE tblAssetCustom.State = 1 AND tblSoftwareUni.softwareName = @soft
ORDER BY tblAssets.AssetName, tblSoftware.softwareVersion'),
('Web50FindsoftwareFullMac',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblSoftwareUni.softwareName AS Software,
    tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID
    INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID
WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = 13 AND tblSoftwareUni.softwareName = @soft
ORDER BY tblAssets.AssetName, tblSoftware.softwareVersion'),
('Web50FindsoftwareFullMacVersion',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblSoftwareUni.softwareName AS Software,
    tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID
    INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID
WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = 13 AND tblSoftwareUni.softwareName = @soft AND tblSoftware.softwareVersion = @v
ORDER BY tblAssets.AssetName'),
('Web50FindsoftwareFullLinux',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblSoftwareUni.softwareName AS Software,
    tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID
    INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID
WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = 11 AND tblSoftwareUni.softwareName = @soft
ORDER BY tblAssets.AssetName, tblSoftware.softwareVersion');
-- The Linux asset ap-lnx01 had no software: one package, for the search's Linux hits (goto.aspx?t=33).
INSERT INTO tblSoftwareUni (SoftID, softwareName, SoftwarePublisher, Approved, OSType, Added) VALUES
 (9780, 'nginx', 'Ubuntu Developers', 0, 3, '2026-02-01 08:00:00');
INSERT INTO tblSoftware (SoftwareID, AssetID, softID, softwareVersion, Installdate) VALUES (9780, 9111, 9780, '1.18.0-6ubuntu14.4', '2026-02-01 08:00:00');

-- == report links: asset groups ==
-- The named queries that an asset group's report columns link to.
-- GetGroupCurrent.aspx (022 FormatCell) writes them for a result column vendor or model (with the Manufacturer column:
-- @vendor, @model), iplocation (@iplocation: the IP location's name, tsysIPLocations.IPLocation) and publisher
-- (@publisher: tblSoftwareUni.SoftwarePublisher). The group loader (CF.GetGroup) selects none of these columns, so the
-- page writes no such link today. The active assets (State 1), asset's ID and name first.
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('Web50findbyvendor',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssets.Domain, tblAssets.IPAddress
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
WHERE tblAssetCustom.State = 1 AND tblAssetCustom.Manufacturer = @vendor ORDER BY tblAssets.AssetName');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('Web50findbyvendorandmodel',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssets.Domain, tblAssets.IPAddress
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
WHERE tblAssetCustom.State = 1 AND tblAssetCustom.Manufacturer = @vendor AND tblAssetCustom.Model = @model
ORDER BY tblAssets.AssetName');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('web50get1iplocation',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysIPLocations.IPLocation, tblAssets.Domain, tblAssets.IPAddress
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    INNER JOIN tsysIPLocations ON tsysIPLocations.LocationID = tblAssets.LocationID
WHERE tblAssetCustom.State = 1 AND tsysIPLocations.IPLocation = @iplocation ORDER BY tblAssets.AssetName');
INSERT INTO tsysDBObjects (DBobjName, query) VALUES ('Web50FindSoftwareByPublisher',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version,
    tblSoftwareUni.SoftwarePublisher AS Publisher
FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
    INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID
    INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID
WHERE tblAssetCustom.State = 1 AND tblSoftwareUni.SoftwarePublisher = @publisher
ORDER BY tblAssets.AssetName, tblSoftwareUni.softwareName');
