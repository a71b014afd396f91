-- The database of the site (SQLite behind the SQL CE stand-in), made by start.sh when absent.
-- SQL Server-like types: INT reads back as Int32, BIGINT as Int64, BIT as Boolean, DATETIME as
-- DateTime; every text column compares without case (COLLATE NOCASE) as SQL Server does.
-- The tables and columns that the start (global.asax, GARTATRO.WS.Global, CacheController) and
-- the sign-in (login.aspx, WebUser, main.master) read and write.

-- Settings (one row each)
CREATE TABLE tsysconfig (
    schemaversion INT,
    Firstrun BIT NOT NULL DEFAULT 0,
    adminlogin BIT NOT NULL DEFAULT 0,
    DefaultLanguage INT,
    LanguageUpdate INT DEFAULT 0,
    showbanner BIT NOT NULL DEFAULT 0,
    banner NTEXT COLLATE NOCASE,
    showrolechanges BIT NOT NULL DEFAULT 0,
    rebuildTicketIndex BIT NOT NULL DEFAULT 0,
    rebuildKBIndex BIT NOT NULL DEFAULT 0,
    ForceHttps BIT NOT NULL DEFAULT 0,
    UpdateCheck BIT NOT NULL DEFAULT 0,
    LastUpdateCheck DATETIME,
    MassEditInfo BIT NOT NULL DEFAULT 1
);

CREATE TABLE tsysASServers (
    Servername NVARCHAR(150) COLLATE NOCASE PRIMARY KEY,
    version NVARCHAR(50) COLLATE NOCASE,
    mailserver BIT NOT NULL DEFAULT 0,
    EncryptionKeyHash INT,
    Servicestarted DATETIME,
    Servicelastpolled DATETIME
);

-- The product's named queries (DB.GetObjectQuery, DB.ExecuteObject)
CREATE TABLE tsysDBObjects (
    DBobjName NVARCHAR(150) COLLATE NOCASE PRIMARY KEY,
    query NTEXT COLLATE NOCASE
);

CREATE TABLE tsysLanguages (
    LanguageId INT PRIMARY KEY,
    Name NVARCHAR(100) COLLATE NOCASE,
    EnglishName NVARCHAR(100) COLLATE NOCASE,
    LanguageCode NVARCHAR(10) COLLATE NOCASE,
    Supported BIT NOT NULL DEFAULT 0,
    Enabled BIT NOT NULL DEFAULT 0
);

CREATE TABLE TsysCustomLayout (
    LayoutID INTEGER PRIMARY KEY AUTOINCREMENT
);

-- Web users, their dashboard tabs and the web roles
CREATE TABLE tsysWebUsers (
    PageID INTEGER PRIMARY KEY AUTOINCREMENT,
    Username NVARCHAR(150) COLLATE NOCASE,
    DateFormat NVARCHAR(50) COLLATE NOCASE,
    sortascending BIT NOT NULL DEFAULT 0
);

CREATE TABLE tsysWebTabs (
    TabID INTEGER PRIMARY KEY AUTOINCREMENT,
    TabName NVARCHAR(150) COLLATE NOCASE,
    PageID INT,
    TemplateID INT,
    Sortorder INT,
    GlobalTabs BIT NOT NULL DEFAULT 0,
    Helpdesk BIT NOT NULL DEFAULT 0
);

CREATE TABLE tsysWebTabControls (
    TabControlID INTEGER PRIMARY KEY AUTOINCREMENT,
    TabID INT,
    ControlID INT,
    RowID INT,
    ColumnID INT,
    State INT
);

CREATE TABLE tsysRoles (
    RoleID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name NVARCHAR(150) COLLATE NOCASE,
    [Default] BIT NOT NULL DEFAULT 0
);

CREATE TABLE tsysRolePermissions (
    RoleID INT,
    PermissionID INT
);

CREATE TABLE tsysRoleMembers (
    MemberID INTEGER PRIMARY KEY AUTOINCREMENT,
    RoleID INT,
    Member NVARCHAR(300) COLLATE NOCASE
);

-- Helpdesk settings (one row each)
CREATE TABLE htblsetup (
    firstrun BIT NOT NULL DEFAULT 0,
    disablehelpdesk BIT NOT NULL DEFAULT 0,
    emailtickets BIT NOT NULL DEFAULT 0,
    kbenabled BIT NOT NULL DEFAULT 0,
    kbagentonly BIT NOT NULL DEFAULT 0,
    maxkbarticles INT,
    showkbembeddedimages BIT NOT NULL DEFAULT 0,
    shortcuts BIT NOT NULL DEFAULT 0,
    showpriority BIT NOT NULL DEFAULT 0,
    clientclose BIT NOT NULL DEFAULT 0,
    clientsaddemail BIT NOT NULL DEFAULT 0,
    allowselectotheruser BIT NOT NULL DEFAULT 0,
    selectsamelocation BIT NOT NULL DEFAULT 0,
    selectunrelated BIT NOT NULL DEFAULT 0,
    defaulttickettype INT,
    defaultpriority INT,
    defaultsourceid INT,
    autoassign BIT NOT NULL DEFAULT 0,
    assigntype INT,
    assigntocreator BIT NOT NULL DEFAULT 0,
    assigntoeditor BIT NOT NULL DEFAULT 0,
    usedeadlines BIT NOT NULL DEFAULT 0,
    standarddeadline INT,
    pasteventsdeletion INT,
    usecustomfolder BIT NOT NULL DEFAULT 0,
    attachmentsfolder NVARCHAR(500) COLLATE NOCASE,
    attfolderpass NVARCHAR(500) COLLATE NOCASE,
    attfolderkeyhash INT,
    editwarning INT,
    showagentnotes BIT NOT NULL DEFAULT 0,
    ticketshover INT,
    allowattachments BIT NOT NULL DEFAULT 1,
    kbattachmentstop BIT NOT NULL DEFAULT 0
);

CREATE TABLE htblemailsetup (
    allowkblinks BIT NOT NULL DEFAULT 0,
    footertype INT,
    emailprefix NVARCHAR(50) COLLATE NOCASE,
    interfacelinkhostname NVARCHAR(250) COLLATE NOCASE,
    rejectunknownid INT NOT NULL DEFAULT 0,
    addnewclient INT NOT NULL DEFAULT 0,
    timeout INT NOT NULL DEFAULT 30,
    accepteddomains NTEXT COLLATE NOCASE,
    cannotaddclient BIT NOT NULL DEFAULT 0,
    cannotaddclienttext NTEXT COLLATE NOCASE,
    footer NTEXT COLLATE NOCASE
);

CREATE TABLE htbllook (
    name NVARCHAR(150) COLLATE NOCASE,
    showname BIT NOT NULL DEFAULT 0,
    nameshadow BIT NOT NULL DEFAULT 0,
    customheader BIT NOT NULL DEFAULT 0,
    singlebg BIT NOT NULL DEFAULT 0,
    font NVARCHAR(100) COLLATE NOCASE,
    colorbg NVARCHAR(20) COLLATE NOCASE,
    colorgradient1 NVARCHAR(20) COLLATE NOCASE,
    colorgradient2 NVARCHAR(20) COLLATE NOCASE,
    colortext NVARCHAR(20) COLLATE NOCASE,
    tabcolor NVARCHAR(20) COLLATE NOCASE,
    tabtext NVARCHAR(20) COLLATE NOCASE,
    selectedtabcolor NVARCHAR(20) COLLATE NOCASE,
    selectedtabtext NVARCHAR(20) COLLATE NOCASE
);

-- The day's start and end are times on 1900-01-01; a "not a workday" flag is read with
-- bool.Parse, so the seed stores it as 'True'/'False' (see seed.sql).
CREATE TABLE htblbusinesshours (
    mon DATETIME, mon2 DATETIME, monnot BIT,
    tue DATETIME, tue2 DATETIME, tuenot BIT,
    wed DATETIME, wed2 DATETIME, wednot BIT,
    thu DATETIME, thu2 DATETIME, thunot BIT,
    fri DATETIME, fri2 DATETIME, frinot BIT,
    sat DATETIME, sat2 DATETIME, satnot BIT,
    sun DATETIME, sun2 DATETIME, sunnot BIT
);

-- Users, agents and teams
CREATE TABLE htblusers (
    userid INTEGER PRIMARY KEY AUTOINCREMENT,
    username NVARCHAR(150) COLLATE NOCASE,
    userdomain NVARCHAR(150) COLLATE NOCASE,
    name NVARCHAR(250) COLLATE NOCASE,
    email NVARCHAR(250) COLLATE NOCASE,
    img NVARCHAR(500) COLLATE NOCASE,
    upn NVARCHAR(250) COLLATE NOCASE,
    description NVARCHAR(500) COLLATE NOCASE,
    address NVARCHAR(500) COLLATE NOCASE,
    telephone NVARCHAR(100) COLLATE NOCASE,
    mobile NVARCHAR(100) COLLATE NOCASE,
    fax NVARCHAR(100) COLLATE NOCASE,
    company NVARCHAR(250) COLLATE NOCASE,
    department NVARCHAR(250) COLLATE NOCASE,
    info NTEXT COLLATE NOCASE,
    language INT,
    firstdayofweek INT,
    calendarview INT,
    ticketssort INT NOT NULL DEFAULT 11,     -- sort column, then direction digit (11 = column 1, descending)
    NoMailAsUser BIT NOT NULL DEFAULT 0,
    roleid INT,
    calendartypefilter NVARCHAR(500) COLLATE NOCASE,
    calendaragentfilter NVARCHAR(500) COLLATE NOCASE,
    calendarteamfilter NVARCHAR(500) COLLATE NOCASE,
    calendarmyevents BIT NOT NULL DEFAULT 0,
    metrocolor NVARCHAR(20) COLLATE NOCASE,
    nameLock BIT NOT NULL DEFAULT 0,
    descriptionLock BIT NOT NULL DEFAULT 0,
    addressLock BIT NOT NULL DEFAULT 0,
    telephoneLock BIT NOT NULL DEFAULT 0,
    mobileLock BIT NOT NULL DEFAULT 0,
    faxLock BIT NOT NULL DEFAULT 0,
    companyLock BIT NOT NULL DEFAULT 0,
    departmentLock BIT NOT NULL DEFAULT 0,
    emailLock BIT NOT NULL DEFAULT 0,
    password NVARCHAR(250) COLLATE NOCASE
);

CREATE TABLE tblADusers (
    Username NVARCHAR(150) COLLATE NOCASE,
    Userdomain NVARCHAR(150) COLLATE NOCASE,
    Displayname NVARCHAR(250) COLLATE NOCASE,
    Email NVARCHAR(250) COLLATE NOCASE,
    UPN NVARCHAR(250) COLLATE NOCASE,
    Description NVARCHAR(500) COLLATE NOCASE,
    Street NVARCHAR(250) COLLATE NOCASE,
    City NVARCHAR(150) COLLATE NOCASE,
    Zip NVARCHAR(50) COLLATE NOCASE,
    Country NVARCHAR(150) COLLATE NOCASE,
    Telephone NVARCHAR(100) COLLATE NOCASE,
    Mobile NVARCHAR(100) COLLATE NOCASE,
    Fax NVARCHAR(100) COLLATE NOCASE,
    Company NVARCHAR(250) COLLATE NOCASE,
    Department NVARCHAR(250) COLLATE NOCASE,
    ADUserID INTEGER,
    Name NVARCHAR(250) COLLATE NOCASE
);

CREATE TABLE htblagents (
    agentid INTEGER PRIMARY KEY AUTOINCREMENT,
    userid INT,
    active BIT NOT NULL DEFAULT 0,
    disabledbysystem BIT NOT NULL DEFAULT 0,
    notificationschecked DATETIME,
    footer NTEXT COLLATE NOCASE
);

CREATE TABLE htblagentconfig (
    agentid INT PRIMARY KEY,
    emailonassigned BIT NOT NULL DEFAULT 0,
    emailonagentupdate BIT NOT NULL DEFAULT 0,
    emailonclientupdate BIT NOT NULL DEFAULT 0,
    emailonstatechange BIT NOT NULL DEFAULT 0,
    emailonmyupdate BIT NOT NULL DEFAULT 0,
    emailoncreation BIT NOT NULL DEFAULT 0,
    emailonteamchange BIT NOT NULL DEFAULT 0,
    shortcuts BIT NOT NULL DEFAULT 1
);

CREATE TABLE htblagentlicenses (
    licenseid INTEGER PRIMARY KEY AUTOINCREMENT,
    [key] NTEXT COLLATE NOCASE
);

CREATE TABLE htblteams (
    teamid INTEGER PRIMARY KEY AUTOINCREMENT,
    teamname NVARCHAR(150) COLLATE NOCASE,
    color NVARCHAR(20) COLLATE NOCASE,
    img NVARCHAR(500) COLLATE NOCASE
);

CREATE TABLE htblteamsLang (
    teamid INT,
    language INT,
    teamname NVARCHAR(150) COLLATE NOCASE
);

-- webroleid 2 makes the agent a supervisor of the team
CREATE TABLE htblagentteam (
    agentid INT,
    teamid INT,
    webroleid INT
);

-- Ticket types, states, priorities and sources
CREATE TABLE htbltickettypes (
    tickettypeid INTEGER PRIMARY KEY AUTOINCREMENT,
    typename NVARCHAR(150) COLLATE NOCASE,
    icon NVARCHAR(250) COLLATE NOCASE,
    agentid INT,
    replacementid INT,
    enabled BIT NOT NULL DEFAULT 1,
    ignoredefaultstate BIT NOT NULL DEFAULT 0,
    timeworked BIT NOT NULL DEFAULT 0,
    initialdescription INT,
    extraticketoptions INT,
    initialpriority BIT NOT NULL DEFAULT 0,
    addccusers BIT NOT NULL DEFAULT 0,
    notetype INT NOT NULL DEFAULT 1
);

CREATE TABLE htbltickettypesLang (
    tickettypeid INT,
    language INT,
    typename NVARCHAR(150) COLLATE NOCASE
);

CREATE TABLE htbltickettypeteams (
    tickettypeid INT,
    teamid INT
);

CREATE TABLE htblticketstates (
    ticketstateid INTEGER PRIMARY KEY AUTOINCREMENT,
    statename NVARCHAR(150) COLLATE NOCASE,
    color NVARCHAR(20) COLLATE NOCASE,
    description NVARCHAR(500) COLLATE NOCASE,
    sortorder INT,
    [default] BIT NOT NULL DEFAULT 0,
    trackaswork BIT NOT NULL DEFAULT 0,
    replacementid INT,
    taskstate BIT NOT NULL DEFAULT 0,
    clientreplies BIT NOT NULL DEFAULT 0
);

CREATE TABLE htblticketstatesLang (
    ticketstateid INT,
    language INT,
    statename NVARCHAR(150) COLLATE NOCASE
);

CREATE TABLE htblpriorities (
    priority INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(150) COLLATE NOCASE,
    color NVARCHAR(20) COLLATE NOCASE,
    sortorder INT
);

CREATE TABLE htblprioritiesLang (
    priority INT,
    language INT,
    name NVARCHAR(150) COLLATE NOCASE
);

CREATE TABLE htblsource (
    sourceid INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(150) COLLATE NOCASE,
    icon NVARCHAR(250) COLLATE NOCASE,
    description NVARCHAR(500) COLLATE NOCASE
);

CREATE TABLE htblsourcelang (
    sourceid INT,
    language INT,
    name NVARCHAR(150) COLLATE NOCASE,
    description NVARCHAR(500) COLLATE NOCASE
);

-- Custom fields
CREATE TABLE htblcustomfields (
    fieldid INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(150) COLLATE NOCASE,
    labeltext NVARCHAR(500) COLLATE NOCASE,
    type INT,
    editable BIT NOT NULL DEFAULT 0,
    showinoverview BIT NOT NULL DEFAULT 0,
    showinsummary BIT NOT NULL DEFAULT 0,
    defvalue NVARCHAR(500) COLLATE NOCASE
);

CREATE TABLE htblcustomfieldsLang (
    fieldid INT,
    language INT,
    name NVARCHAR(150) COLLATE NOCASE,
    labeltext NVARCHAR(500) COLLATE NOCASE
);

CREATE TABLE htbltickettypecustomfield (
    tickettypecustomfieldid INTEGER PRIMARY KEY AUTOINCREMENT,
    tickettypeid INT,
    fieldid INT,
    orderindex INT,
    linked BIT NOT NULL DEFAULT 0,
    agentonly BIT NOT NULL DEFAULT 0,
    requiredonclosing BIT NOT NULL DEFAULT 0,
    requiredoncreation BIT NOT NULL DEFAULT 0,
    collapsed BIT NOT NULL DEFAULT 0
);

-- Calendar
CREATE TABLE htblscheduletypes (
    typeid INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(150) COLLATE NOCASE,
    color NVARCHAR(20) COLLATE NOCASE,
    agentavailable BIT NOT NULL DEFAULT 0,
    [default] BIT NOT NULL DEFAULT 0
);

CREATE TABLE htblscheduletypesLang (
    typeid INT,
    language INT,
    name NVARCHAR(150) COLLATE NOCASE
);

CREATE TABLE htblschedule (
    scheduleid INTEGER PRIMARY KEY AUTOINCREMENT,
    date DATETIME,
    enddate DATETIME,
    title NVARCHAR(250) COLLATE NOCASE,
    description NTEXT COLLATE NOCASE,
    ticketid INT,
    createdby INT,
    typeid INT,
    allday BIT NOT NULL DEFAULT 0,
    status INT,
    [public] BIT NOT NULL DEFAULT 0,
    reminder INT,
    deleted BIT NOT NULL DEFAULT 0,
    Processed BIT NOT NULL DEFAULT 0
);

CREATE TABLE htblschedulerepeat (
    scheduleid INT,
    repeattype INT,
    amount INT,
    dayofmonth INT,
    ends INT,
    occurrences INT,
    weekdays NVARCHAR(50) COLLATE NOCASE,
    day INT,
    enddate DATETIME,
    repeatid INT
);

-- Tickets: only what the start and an agent's first minute read (events, notifications,
-- unassigned tickets, the search index thread)
CREATE TABLE htblticket (
    ticketid INTEGER PRIMARY KEY AUTOINCREMENT,
    subject NVARCHAR(500) COLLATE NOCASE,
    date DATETIME,
    fromuserid INT,
    agentid INT,
    tickettypeid INT,
    ticketstateid INT,
    priority INT,
    sourceid INT,
    histid INT,
    userid_lastnote INT,
    spam BIT NOT NULL DEFAULT 0,
    agentinitiated BIT NOT NULL DEFAULT 0,
    flagged BIT NOT NULL DEFAULT 0,
    flaggeddate DATETIME,
    slaname NVARCHAR(250) COLLATE NOCASE,
    slainitial DATETIME,
    slaresolved DATETIME,
    slabusiness BIT NOT NULL DEFAULT 0,
    resolvecalc BIT NOT NULL DEFAULT 0,
    updated DATETIME,
    deadline DATETIME,
    ispersonal BIT NOT NULL DEFAULT 0,
    autoclose BIT NOT NULL DEFAULT 0,
    extradata NTEXT COLLATE NOCASE,
    ipaddress NVARCHAR(100) COLLATE NOCASE,
    lastuserreply DATETIME,
    accountid INT,
    assetid INT,
    clientconcerning INT,
    replyaddress NVARCHAR(250) COLLATE NOCASE,
    alias NVARCHAR(250) COLLATE NOCASE,
    duplicateid INT,
    websitechange BIT NOT NULL DEFAULT 0
);

CREATE TABLE htblnotes (
    noteid INTEGER PRIMARY KEY AUTOINCREMENT,
    ticketid INT,
    userid INT,
    note NTEXT COLLATE NOCASE,
    notetype INT,
    date DATETIME,
    timeworked INT,
    timeworkeddate DATETIME,
    timeworkeduserid INT,
    emailmessageid NVARCHAR(500) COLLATE NOCASE,
    servicechange BIT NOT NULL DEFAULT 0
);

CREATE TABLE htblticketcustomfield (
    ticketcustomfieldid INTEGER PRIMARY KEY AUTOINCREMENT,
    ticketid INT,
    fieldid INT,
    tickettypefieldid INT,
    data NTEXT COLLATE NOCASE
);

CREATE TABLE htblticketuserrelation (
    ticketid INT,
    userid INT,
    [type] INT
);

CREATE TABLE htblticketteam (
    ticketid INT,
    teamid INT
);

CREATE TABLE htblhistory (
    histid INTEGER PRIMARY KEY AUTOINCREMENT,
    ticketid INT,
    userid INT,
    typeid INT,
    ticketstateid INT,
    date DATETIME,
    luceneadded BIT NOT NULL DEFAULT 0,
    action NTEXT COLLATE NOCASE,
    tickettypeid INT,
    priority INT,
    teamid INT,
    agentid INT,
    agentid2 INT,
    userid2 INT,
    userid3 INT,
    status INT NOT NULL DEFAULT 0,
    noteid INT,
    assetid INT,
    fieldid INT,
    newvalue NTEXT COLLATE NOCASE,
    reason NTEXT COLLATE NOCASE,
    ruleid INT,
    scheduleid INT,
    [type] INT
);

CREATE TABLE htblnotificationschecked (
    histid INT,
    userid INT
);

-- Knowledgebase and news
CREATE TABLE htblknowledgebasecategories (
    categoryid INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(150) COLLATE NOCASE,
    sortorder INT,
    color NVARCHAR(20) COLLATE NOCASE,
    useraccess BIT NOT NULL DEFAULT 0
);

CREATE TABLE htblknowledgebasecategoriesLang (
    categoryid INT,
    language INT,
    name NVARCHAR(150) COLLATE NOCASE
);

CREATE TABLE htblknowledgebasecategoriesteams (
    categoryid INT,
    teamid INT,
    editaccess BIT NOT NULL DEFAULT 0
);

CREATE TABLE htblknowledgebase (
    kbid INTEGER PRIMARY KEY AUTOINCREMENT,
    categoryid INT,
    name NVARCHAR(250) COLLATE NOCASE,
    message NTEXT COLLATE NOCASE,
    type INT,
    attachementid INT,
    sortorder INT,
    added DATETIME,
    altered DATETIME,
    createdby INT,
    alteredby INT,
    expirydate DATETIME
);

CREATE TABLE htblknowledgebaseLang (
    kbid INT,
    language INT,
    name NVARCHAR(250) COLLATE NOCASE,
    message NTEXT COLLATE NOCASE
);

CREATE TABLE htblnews (
    newsid INTEGER PRIMARY KEY AUTOINCREMENT,
    type INT,
    description NVARCHAR(500) COLLATE NOCASE,
    text NTEXT COLLATE NOCASE,
    enabled BIT NOT NULL DEFAULT 0,
    sort INT
);

CREATE TABLE htblnewsLang (
    newsid INT,
    language INT,
    description NVARCHAR(500) COLLATE NOCASE,
    text NTEXT COLLATE NOCASE
);

-- Reports, shortcuts and templates of the helpdesk
CREATE TABLE htblreports (
    reportid INTEGER PRIMARY KEY AUTOINCREMENT,
    title NVARCHAR(250) COLLATE NOCASE
);

CREATE TABLE htblreportsLang (
    reportid INT,
    language INT,
    title NVARCHAR(250) COLLATE NOCASE
);

CREATE TABLE htblshortcuts (
    keyid INTEGER PRIMARY KEY AUTOINCREMENT,
    code INT,
    [key] NVARCHAR(20) COLLATE NOCASE,
    effect NVARCHAR(250) COLLATE NOCASE
);

CREATE TABLE htblshortcutsLang (
    keyid INT,
    language INT,
    effect NVARCHAR(250) COLLATE NOCASE
);

CREATE TABLE htbltemplatecategories (
    categoryid INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(150) COLLATE NOCASE
);

CREATE TABLE htbltemplates (
    templateid INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(150) COLLATE NOCASE,
    text NTEXT COLLATE NOCASE,
    categoryid INT
);

CREATE TABLE htbltemplatesLang (
    templateid INT,
    language INT,
    name NVARCHAR(150) COLLATE NOCASE,
    text NTEXT COLLATE NOCASE
);

-- Mail accounts (the agents' mail check reads them every minute)
CREATE TABLE htblemailaccounts (
    accountid INTEGER PRIMARY KEY AUTOINCREMENT,
    address NVARCHAR(250) COLLATE NOCASE,
    displayname NVARCHAR(250) COLLATE NOCASE,
    lasttried DATETIME,
    errorincoming INT NOT NULL DEFAULT 0,
    erroroutgoing INT NOT NULL DEFAULT 0,
    SMTPserver NVARCHAR(250) COLLATE NOCASE,
    incomingmailserver NVARCHAR(250) COLLATE NOCASE,
    ssl BIT NOT NULL DEFAULT 0,
    authentication BIT NOT NULL DEFAULT 0,
    username NVARCHAR(250) COLLATE NOCASE,
    password NVARCHAR(500) COLLATE NOCASE,
    SMTPport INT,
    serverport INT,
    [default] BIT NOT NULL DEFAULT 0,
    protocol INT,
    inboxfolders NVARCHAR(500) COLLATE NOCASE,
    archivefolder NVARCHAR(250) COLLATE NOCASE,
    trashfolder NVARCHAR(250) COLLATE NOCASE,
    aliases NTEXT COLLATE NOCASE,
    PasswordKeyHash INT,
    sslincoming INT NOT NULL DEFAULT 0,
    authenticationincoming BIT NOT NULL DEFAULT 0,
    usernameincoming NVARCHAR(250) COLLATE NOCASE,
    passwordincoming NVARCHAR(500) COLLATE NOCASE,
    ssloutgoing INT NOT NULL DEFAULT 0,
    authenticationoutgoing BIT NOT NULL DEFAULT 0,
    usernameoutgoing NVARCHAR(250) COLLATE NOCASE,
    passwordoutgoing NVARCHAR(500) COLLATE NOCASE,
    noincoming BIT NOT NULL DEFAULT 0,
    nooutgoing BIT NOT NULL DEFAULT 0,
    protocoloutgoing INT,
    lastchanged DATETIME
);

-- An agent's ticket filter tabs (made at the first sign-in) and ticket summary
CREATE TABLE htblcustomticketfilters (
    filterid INTEGER PRIMARY KEY AUTOINCREMENT,
    title NVARCHAR(250) COLLATE NOCASE,
    userid INT,
    agents NVARCHAR(500) COLLATE NOCASE,
    clients NVARCHAR(500) COLLATE NOCASE,
    flagged INT NOT NULL DEFAULT 0,         -- 0 any, 1 flagged, 2 flag date passed, 3 not flagged
    datefrom DATETIME,
    dateto DATETIME,
    spam BIT NOT NULL DEFAULT 0,
    assigned BIT NOT NULL DEFAULT 0,
    unassigned BIT NOT NULL DEFAULT 0,
    related BIT NOT NULL DEFAULT 0,
    slaovertime BIT NOT NULL DEFAULT 0,
    subscribed BIT NOT NULL DEFAULT 0,
    agentinit BIT NOT NULL DEFAULT 0,
    unanswered BIT NOT NULL DEFAULT 0,
    [search] NVARCHAR(500) COLLATE NOCASE,
    [sort] INT,
    [order] NVARCHAR(10) COLLATE NOCASE,
    [top] INT
);

CREATE TABLE htblcustomticketfilteritems (
    filteritemid INTEGER PRIMARY KEY AUTOINCREMENT,
    filterid INT,
    [type] INT,
    itemid INT,
    [value] NVARCHAR(500) COLLATE NOCASE
);

CREATE TABLE htblsavedcustomfilters (
    saveid INTEGER PRIMARY KEY AUTOINCREMENT,
    userid INT,
    filterdata NTEXT COLLATE NOCASE,
    sortorder INT
);

CREATE TABLE htblticketssummary (
    summaryid INTEGER PRIMARY KEY AUTOINCREMENT,
    userid INT,
    customtime BIT NOT NULL DEFAULT 0,
    standardtime INT,
    time1 DATETIME,
    time2 DATETIME,
    endtoday BIT NOT NULL DEFAULT 0,
    agents NVARCHAR(500) COLLATE NOCASE,
    tickettypes NVARCHAR(500) COLLATE NOCASE,
    [sort] INT,
    [order] INT,
    amount INT,
    s3 NVARCHAR(250) COLLATE NOCASE
);

-- Assets (the main page's counts and the "Default location" asset made at the start)
CREATE TABLE tblAssets (
    AssetID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetUnique NVARCHAR(300) COLLATE NOCASE,
    AssetName NVARCHAR(300) COLLATE NOCASE,
    Assettype INT,
    Domain NVARCHAR(150) COLLATE NOCASE,
    IPAddress NVARCHAR(50) COLLATE NOCASE,
    LocationID INT,
    Firstseen DATETIME,
    Lastseen DATETIME,
    Lasttried DATETIME,
    FQDN NVARCHAR(300) COLLATE NOCASE,
    Username NVARCHAR(150) COLLATE NOCASE,
    Userdomain NVARCHAR(150) COLLATE NOCASE,
    IPNumeric BIGINT,
    SiteID INT,
    Scanserver NVARCHAR(150) COLLATE NOCASE,
    OScode NVARCHAR(100) COLLATE NOCASE,
    SP INT,
    Description NVARCHAR(500) COLLATE NOCASE,
    Descriptionlock BIT NOT NULL DEFAULT 0,
    AssetTypeLock BIT NOT NULL DEFAULT 0,
    AssetNameLock BIT NOT NULL DEFAULT 0,
    Mac NVARCHAR(100) COLLATE NOCASE,
    Lasttriggered DATETIME,
    LastScheduled DATETIME,
    LastActiveScan DATETIME,
    LastIPScan DATETIME,
    LastLsPush DATETIME,
    LastSaved DATETIME,
    Uptime NUMERIC,
    Memory INT,
    NrProcessors INT,
    Processor NVARCHAR(250) COLLATE NOCASE,
    ServiceVersion NVARCHAR(50) COLLATE NOCASE,
    LsPushVersion NVARCHAR(50) COLLATE NOCASE,
    lastWorkgroupScan DATETIME
);

CREATE TABLE tblAssetCustom (
    AssetID INT PRIMARY KEY,
    State INT,
    Lastchanged DATETIME,
    Model NVARCHAR(150) COLLATE NOCASE,
    Manufacturer NVARCHAR(150) COLLATE NOCASE
);

CREATE TABLE tblState (
    State INT PRIMARY KEY,
    Statename NVARCHAR(150) COLLATE NOCASE
);

CREATE TABLE tblAssetGroups (
    AssetGroupID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetGroup NVARCHAR(250) COLLATE NOCASE,
    Dynamic BIT NOT NULL DEFAULT 0
);

CREATE TABLE tblAssetGroupLink (
    AssetGroupID INT,
    AssetID INT
);

CREATE TABLE tsysAssetTypes (
    AssetType INT PRIMARY KEY,
    AssetTypename NVARCHAR(150) COLLATE NOCASE,
    AssetTypeIcon10 NVARCHAR(150) COLLATE NOCASE,
    AssetTypeIcon16 NVARCHAR(150) COLLATE NOCASE,
    AssetTypeIcon48 NVARCHAR(150) COLLATE NOCASE
);

CREATE TABLE tsysIPLocations (
    LocationID INTEGER PRIMARY KEY AUTOINCREMENT,
    IPLocation NVARCHAR(250) COLLATE NOCASE
);

-- The last scanning error of an asset; ErrorType is a GARTATRO.ScanError value
-- (1 access denied, 2 RPC unavailable, 3 IP unresolvable, 4 ping failed ...).
CREATE TABLE tblErrors (
    ErrorID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID INT,
    ErrorType INT,
    ErrorText NVARCHAR(500) COLLATE NOCASE,
    Lasttime DATETIME
);

CREATE TABLE tsysreports (
    Reportquery NVARCHAR(150) COLLATE NOCASE PRIMARY KEY,
    Reporttitle NVARCHAR(250) COLLATE NOCASE,
    Total INT
);

-- == firstrun ==
-- The scanning targets the first-run wizard sets (firstrun.aspx: WS.FirstRun).
CREATE TABLE tsysIPScanRanges (
    IprangeID INTEGER PRIMARY KEY AUTOINCREMENT,
    Servername NVARCHAR(150) COLLATE NOCASE,
    Ipstart NVARCHAR(50) COLLATE NOCASE,
    Ipend NVARCHAR(50) COLLATE NOCASE,
    Enabled BIT NOT NULL DEFAULT 1,
    Description NVARCHAR(250) COLLATE NOCASE
);

CREATE TABLE tsysASDomains (
    DomainID INTEGER PRIMARY KEY AUTOINCREMENT,
    Servername NVARCHAR(150) COLLATE NOCASE,
    Domainname NVARCHAR(150) COLLATE NOCASE,
    Netbiosname NVARCHAR(150) COLLATE NOCASE,
    Description NVARCHAR(250) COLLATE NOCASE,
    Enabled BIT NOT NULL DEFAULT 1
);

-- == small ==
-- The change times that UpdateController.Update stamps (one column per GARTATRO.Enums.UpdateItem) in
-- the single row Config=1, and the e-mail templates whose enabled reply types the user settings
-- page counts (UserSettings.aspx: WS.Usersettings).
CREATE TABLE tsysUpdate (
    Config INT PRIMARY KEY,
    TsysConfig DATETIME, HelpDeskConfig DATETIME, HelpDeskMailConfig DATETIME, OutgoingEmailTemplates DATETIME,
    AgentOptions DATETIME, Forms DATETIME, AssetGroupScan DATETIME, DomainUserScanning DATETIME,
    ScheduledComputerScanning DATETIME, IpScanRanges DATETIME, IpExcluxions DATETIME, LogSchedule DATETIME,
    AsDomains DATETIME, AsWorkgroups DATETIME, AsServers DATETIME, AsOU DATETIME, ASSites DATETIME,
    DoNotScan DATETIME, DomainExclusions DATETIME, EventsIgnore DATETIME, AssetTypeExclusions DATETIME
);

CREATE TABLE htblemailtemplates (
    templateid INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(250) COLLATE NOCASE,
    text NTEXT COLLATE NOCASE,
    replytype INT,
    addnotehistory BIT NOT NULL DEFAULT 0,
    enabled BIT NOT NULL DEFAULT 1,
    outgoing BIT NOT NULL DEFAULT 0,
    subject NVARCHAR(500) COLLATE NOCASE
);
-- == ha1 ==
-- Helpdesk actions (list, search, saved filters, create, import): the ticket, history and note columns the
-- queries of WS.HelpdeskActions read and write (AllTickets, newticket, cmi, Ticketssummary, GetUpdatedTickets ...).
-- The audit log that ConfigLog.Write writes (import, duplicate ...).
CREATE TABLE tblConfigLog (
    ConfigLogID INTEGER PRIMARY KEY AUTOINCREMENT,
    Type INT,
    Description NTEXT COLLATE NOCASE,
    OldValue NTEXT COLLATE NOCASE,
    NewValue NTEXT COLLATE NOCASE,
    Username NVARCHAR(150) COLLATE NOCASE,
    Userdomain NVARCHAR(150) COLLATE NOCASE,
    Date DATETIME,
    actionid INT
);
-- The mail server's name that a new note's e-mail message id takes (GetNewEmailMessageID).
-- The asset icon of a history row (GetRecentActivity).
CREATE TABLE htblassignexclusions (assignexclusionid INTEGER PRIMARY KEY AUTOINCREMENT, [type] INT, typeid INT);
-- The ticket's creation and change dates and the note date, which SQL Server fills with its default getdate() where an
-- INSERT leaves them out (newticket, cmi).
CREATE TRIGGER ha1_htblticket_date AFTER INSERT ON htblticket WHEN NEW.date IS NULL OR NEW.updated IS NULL
BEGIN UPDATE htblticket SET date = IFNULL(date, datetime('now', 'localtime')), updated = IFNULL(updated, datetime('now', 'localtime')) WHERE ticketid = NEW.ticketid; END;
CREATE TRIGGER ha1_htblnotes_date AFTER INSERT ON htblnotes WHEN NEW.date IS NULL
BEGIN UPDATE htblnotes SET date = datetime('now', 'localtime') WHERE noteid = NEW.noteid; END;
-- s3: the summary's client-name filter (Ticketssummary); notificationschecked: when the agent last read the recent changes.
CREATE TABLE htblcustomfieldvalues (
    fieldvalueid INTEGER PRIMARY KEY AUTOINCREMENT,
    fieldid INT,
    value NVARCHAR(500) COLLATE NOCASE,
    color NVARCHAR(20) COLLATE NOCASE,
    color2 NVARCHAR(20) COLLATE NOCASE,
    visible BIT NOT NULL DEFAULT 1
);
CREATE TABLE htblticketasset (ticketid INT, assetid INT);
CREATE TABLE htblticketmerges (oldtid INT, newtid INT);
CREATE TABLE htblspecialrules (
    ruleid INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(250) COLLATE NOCASE,
    description NVARCHAR(500) COLLATE NOCASE,
    sortorder INT,
    stopdispatching BIT NOT NULL DEFAULT 0,
    enabled BIT NOT NULL DEFAULT 1
);
CREATE TABLE htblsla (
    slaid INTEGER PRIMARY KEY AUTOINCREMENT,
    [name] NVARCHAR(250) COLLATE NOCASE,
    [initial] DATETIME,
    [resolved] DATETIME,
    [sortorder] INT,
    [hours] INT,
    [enabled] BIT NOT NULL DEFAULT 1
);
-- The conditions of an SLA (HelpdeskActions.CalculateSla).
CREATE TABLE htblslatickettypes (slaid INT, tickettypeid INT);
CREATE TABLE htblslapriorities (slaid INT, priority INT);
CREATE TABLE htblslasource (slaid INT, sourceid INT);
CREATE TABLE htblslausers (slaid INT, userid INT);
CREATE TABLE htblslacompanies (slaid INT, company NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE htblsladepartments (slaid INT, department NVARCHAR(250) COLLATE NOCASE);
-- The tickets summary's filters (HelpdeskActions.Ticketssummary).
CREATE TABLE htblticketsfilter (
    filterid INTEGER PRIMARY KEY AUTOINCREMENT,
    tablefilter NVARCHAR(100) COLLATE NOCASE,
    field NVARCHAR(100) COLLATE NOCASE,
    filtervalue NVARCHAR(500) COLLATE NOCASE,
    operator NVARCHAR(20) COLLATE NOCASE,
    comparator NVARCHAR(20) COLLATE NOCASE,
    grouped INT
);
CREATE TABLE htblticketssummaryfilter (summaryid INT, filterid INT, filterorder INT);
CREATE TABLE htblfiles (
    fileid INTEGER PRIMARY KEY AUTOINCREMENT,
    uid NVARCHAR(100) COLLATE NOCASE,
    bithash NVARCHAR(100) COLLATE NOCASE,
    uploaded DATETIME
);
CREATE TABLE htblattachements (
    attachmentid INTEGER PRIMARY KEY AUTOINCREMENT,
    noteid INT,
    fileid INT,
    mediatype NVARCHAR(250) COLLATE NOCASE,
    contentid NVARCHAR(250) COLLATE NOCASE,
    filename NVARCHAR(500) COLLATE NOCASE,
    deleted BIT NOT NULL DEFAULT 0
);
-- == kb ==
-- Knowledgebase and calendar. A user's calendar filters (CalendarController), the agents
-- and teams of an event, its reminders and the "event changed" notices with their read marks.

CREATE TABLE htblscheduleagents (
    scheduleagentid INTEGER PRIMARY KEY AUTOINCREMENT,
    scheduleid INT,
    agentid INT,
    nextreminder DATETIME,
    status INT NOT NULL DEFAULT 0,
    editAllowed BIT NOT NULL DEFAULT 0
);

CREATE TABLE htblscheduleteams (
    scheduleid INT,
    TeamID INT,
    EditAllowed BIT NOT NULL DEFAULT 0
);

CREATE TABLE htbleventreminders (
    EventReminderID INTEGER PRIMARY KEY AUTOINCREMENT,
    AgentID INT,
    EventID INT,
    Checked BIT NOT NULL DEFAULT 0,
    NextReminder DATETIME
);

CREATE TABLE htblscheduleinfo (
    infoid INTEGER PRIMARY KEY AUTOINCREMENT,
    infotype INT,
    scheduleid INT,
    userid INT,
    agentid INT,
    title NVARCHAR(250) COLLATE NOCASE,
    datechanged DATETIME DEFAULT (datetime('now', 'localtime'))
);

CREATE TABLE htbleventinfochecks (
    AgentID INT,
    InfoID INT
);
-- == ha2 ==
-- Helpdesk actions (notes and description, state/type/priority/team, assignment, subscribers): what the
-- queries of WS.HelpdeskActions EditNote, PollTicket, LoadLatestNote, SetUnviewed, UpdateTicketProperties, ChangeTicketType,
-- HasHelpdeskTicketRequiredCustomFields, AssignTickets, AddSubscribers, UpdateSubscriber ... read and write beyond the blocks above.
-- htblticketsubscribers: the subscriptions with their key subscriberid and the subscription type.
CREATE TABLE htblticketsubscribers (
    subscriberid INTEGER PRIMARY KEY AUTOINCREMENT,
    ticketid INT,
    agentid INT,
    [type] INT
);
-- The history date, which SQL Server fills with its default getdate() where an INSERT leaves it out.
CREATE TRIGGER ha2_htblhistory_date AFTER INSERT ON htblhistory WHEN NEW.date IS NULL
BEGIN UPDATE htblhistory SET date = datetime('now', 'localtime') WHERE histid = NEW.histid; END;
CREATE TABLE htblnotehistory (
    notehistoryid INTEGER PRIMARY KEY AUTOINCREMENT,
    noteid INT,
    note NTEXT COLLATE NOCASE,
    userid INT,
    date DATETIME DEFAULT (datetime('now', 'localtime'))
);
CREATE TABLE htbloldticketdata (
    oldid INTEGER PRIMARY KEY AUTOINCREMENT,
    ticketid INT,
    subject NVARCHAR(500) COLLATE NOCASE,
    userid INT,
    description NTEXT COLLATE NOCASE,
    changed DATETIME DEFAULT (datetime('now', 'localtime'))
);
CREATE TABLE htblfooterattachements (
    fileid INT,
    userid INT,
    contentid NVARCHAR(250) COLLATE NOCASE,
    mediatype NVARCHAR(250) COLLATE NOCASE,
    filename NVARCHAR(256) COLLATE NOCASE
);

-- == kb == (continued)
-- The date an article is added (SQL Server: the column's default GETDATE()); the inserts name no date.
CREATE TRIGGER htblknowledgebase_added AFTER INSERT ON htblknowledgebase WHEN NEW.added IS NULL
BEGIN
    UPDATE htblknowledgebase SET added = datetime('now', 'localtime') WHERE kbid = NEW.kbid;
END;
-- == tix ==
-- The ticket page (WS.Ticket.Load) and the print preview read these: the type's default note type, the user's tile
-- colour, and the asset columns and icons of the assets of a ticket.
-- The ticket page asks the audit log whether an unknown ticket was deleted (SELECT actionid ... 'Deleted ticket').
-- == ha4 ==
-- The default value of a custom field (addcustom returns it with the added field), the agent's mail footer
-- (changefooter) and the footer's inline images (htblfooterattachements: the row of each image of an agent's footer).
-- The host name the links to the interface are made with (selectknowledge; empty: the request's own host).
-- == ha3 ==
-- Ticket user (SaveTicketUser): the locks that keep a user's edited fields from being overwritten by the AD data.
-- AD users offered in the client lists (GetAllUsers, AddUserToTicketCcOrBcc read their id).

-- == ha5 ==
-- The e-mail address a user asks to verify (asksubmitemail; read by the helpdesk users pages).
CREATE TABLE htblemailverification (
    verificationid INTEGER PRIMARY KEY AUTOINCREMENT,
    userid INT,
    email NVARCHAR(250) COLLATE NOCASE
);
-- The mail account the helpdesk first run saves (hdfirstrun: completeconfig2) and the teams it serves.
CREATE TABLE htblemailaccountsteams (teamid INT, accountid INT);
-- == users ==
-- Helpdesk users, teams, agents and web roles: what CF.HelpdeskUsersActions, WS.HelpdeskUsers and the permission
-- forms of HelpdeskUsersActions.aspx read beyond the blocks above: the agents' password column (the users page's agent list),
-- the old web roles (oldwebroles), the permissions a role can be given (AddRole / ChangeRoleName, the permission forms) and
-- the rule actions naming an agent (agentactivity: UpdateActive lists the rules an agent is used by).
CREATE TABLE tsysWebRoles (AuthID NVARCHAR(300) COLLATE NOCASE);
CREATE TABLE tsysPermissions (PermissionID INT PRIMARY KEY, Name NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE htblspecialrulesactions (ruleid INT, type INT, typeid INT);
-- == ha5 == (continued)
-- The state a ticket gets when a task is added to it (the addtask form preselects it).

-- == content ==
-- Ticket content (CF.TicketContentActions): the state set when a user replies, and the custom field types.
CREATE TABLE tsysCustomFieldTypes (
    typeid INT PRIMARY KEY,
    typename NVARCHAR(150) COLLATE NOCASE
);

-- == setup ==
-- Helpdesk setup (CF.HelpdeskSetupActions / WS.HelpdeskSetup): time zones with their
-- business days (day1 = Monday .. day7, each a flag and a start and end time), ticket deadlines (an icon
-- shown once a ticket is [time] hours old), and the asset relation types shown to clients.
CREATE TABLE htblzones (
    zoneid INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(150) COLLATE NOCASE,
    timezone NVARCHAR(150) COLLATE NOCASE,
    country NVARCHAR(20) COLLATE NOCASE,
    dateformat NVARCHAR(20) COLLATE NOCASE,
    day1 BIT, day1time1 DATETIME, day1time2 DATETIME,
    day2 BIT, day2time1 DATETIME, day2time2 DATETIME,
    day3 BIT, day3time1 DATETIME, day3time2 DATETIME,
    day4 BIT, day4time1 DATETIME, day4time2 DATETIME,
    day5 BIT, day5time1 DATETIME, day5time2 DATETIME,
    day6 BIT, day6time1 DATETIME, day6time2 DATETIME,
    day7 BIT, day7time1 DATETIME, day7time2 DATETIME,
    [default] BIT NOT NULL DEFAULT 0
);
CREATE TABLE htbldeadlines (
    deadlineid INTEGER PRIMARY KEY AUTOINCREMENT,
    image NVARCHAR(150) COLLATE NOCASE,
    [time] INT,
    description NVARCHAR(250) COLLATE NOCASE
);
CREATE TABLE tsysAssetRelationTypes (
    RelationTypeID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name NVARCHAR(150) COLLATE NOCASE,
    ReverseName NVARCHAR(150) COLLATE NOCASE,
    RelationTypeIcon16 NVARCHAR(150) COLLATE NOCASE
);
CREATE TABLE htblshownclientrelations (RelationTypeID INT);
-- == content ==
-- The value links are addressed by their own id (CF.TicketContentActions: removefieldlink, fieldlinkup/down, reordervaluelinks).
CREATE TABLE htblcustomfieldvaluelinks (linkid INTEGER PRIMARY KEY AUTOINCREMENT, fieldvalueid INT, fieldid INT, parentfieldid INT, sortorder INT);
-- == setup ==
-- The knowledgebase attachments location (CF.HelpdeskSetupActions editsetting, read back as a bit).
-- == email ==
-- Helpdesk email (CF.HelpdeskEmailActions): the incoming/outgoing account columns that add/edit write,
-- the email settings that editsetting reads and writes, and the ignore filters (type 1 subject, 2 attachment, 3 content, 4 senders).
CREATE TABLE htblemailfilters (
    filterid INTEGER PRIMARY KEY AUTOINCREMENT,
    type INT,
    filter NVARCHAR(500) COLLATE NOCASE
);
-- == assets ==
-- The mass edit notice of ~/Assets.aspx (AssetActions masseditinfo sets it to 0 once seen).
-- == email == (continued)
-- Ticket dispatching rules: their conditions, and the tasks (action type 6) with the agents and teams they go to.
CREATE TABLE htblspecialrulesconditions (
    conditionid INTEGER PRIMARY KEY AUTOINCREMENT,
    ruleid INT,
    type INT,
    condition INT,
    text NVARCHAR(500) COLLATE NOCASE
);
CREATE TABLE htblspecialrulestasks (
    ruletaskid INTEGER PRIMARY KEY AUTOINCREMENT,
    ruleid INT,
    typeid INT,
    minutesdelay INT,
    minutesrequired INT,
    title NVARCHAR(250) COLLATE NOCASE,
    description NTEXT COLLATE NOCASE,
    allday BIT NOT NULL DEFAULT 0,
    showtoteam BIT NOT NULL DEFAULT 0
);
CREATE TABLE htblspecialrulestaskagents (ruletaskid INT, agentid INT, editallowed BIT NOT NULL DEFAULT 0);
CREATE TABLE htblspecialrulestaskteams (ruletaskid INT, teamid INT, editallowed BIT NOT NULL DEFAULT 0);
-- Email templates (outgoing = 1 for the templates of replies sent, 0 for incoming) with the types, states and priorities
-- they are shown for, and their inline images.
CREATE TABLE htblemailtemplatestickettypes (templateid INT, tickettypeid INT);
CREATE TABLE htblemailtemplatesticketstates (templateid INT, ticketstateid INT);
CREATE TABLE htblemailtemplatespriorities (templateid INT, priority INT);
CREATE TABLE htblemailtemplatesattachements (
    templateid INT,
    fileid INT,
    contentid NVARCHAR(500) COLLATE NOCASE,
    mediatype NVARCHAR(250) COLLATE NOCASE,
    filename NVARCHAR(256) COLLATE NOCASE
);
-- Automatic close rules: the three reminder times (time in days or hours: dayN = 1 for days), the two mails and their
-- messages, and the ticket types and states they act on.
CREATE TABLE htblautomaticclose (
    autocloseid INTEGER PRIMARY KEY AUTOINCREMENT,
    time1 INT,
    time2 INT,
    time3 INT,
    day1 BIT NOT NULL DEFAULT 0,
    day2 BIT NOT NULL DEFAULT 0,
    day3 BIT NOT NULL DEFAULT 0,
    mail1 BIT NOT NULL DEFAULT 0,
    mail2 BIT NOT NULL DEFAULT 0,
    message1 NTEXT COLLATE NOCASE,
    message2 NTEXT COLLATE NOCASE,
    lastedited DATETIME
);
CREATE TABLE htblautomaticclosetickettypes (autocloseid INT, tickettypeid INT);
CREATE TABLE htblautomaticcloseticketstates (autocloseid INT, ticketstateid INT);
-- == email == (continued)
-- The deletes of a rule, template or automatic close rule remove only their own row: their links go with them, as the
-- cascading keys of the original database did.
CREATE TRIGGER htblautomaticclose_delete AFTER DELETE ON htblautomaticclose BEGIN
    DELETE FROM htblautomaticclosetickettypes WHERE autocloseid = OLD.autocloseid;
    DELETE FROM htblautomaticcloseticketstates WHERE autocloseid = OLD.autocloseid;
END;
CREATE TRIGGER htblemailtemplates_delete AFTER DELETE ON htblemailtemplates BEGIN
    DELETE FROM htblemailtemplatestickettypes WHERE templateid = OLD.templateid;
    DELETE FROM htblemailtemplatesticketstates WHERE templateid = OLD.templateid;
    DELETE FROM htblemailtemplatespriorities WHERE templateid = OLD.templateid;
    DELETE FROM htblemailtemplatesattachements WHERE templateid = OLD.templateid;
END;
CREATE TRIGGER htblspecialrules_delete AFTER DELETE ON htblspecialrules BEGIN
    DELETE FROM htblspecialrulesconditions WHERE ruleid = OLD.ruleid;
    DELETE FROM htblspecialrulesactions WHERE ruleid = OLD.ruleid;
    DELETE FROM htblspecialrulestasks WHERE ruleid = OLD.ruleid;
END;
-- == assets == (continued)
-- The comments of an asset (AssetActions addcomment / editcomment / delcomment).
CREATE TABLE tblAssetComments (
    CommentID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID INT,
    Comment NTEXT COLLATE NOCASE,
    AddedBy NVARCHAR(150) COLLATE NOCASE,
    Added DATETIME DEFAULT CURRENT_TIMESTAMP
);
-- == assets == (continued)
-- The asset list's columns (AssetActions getassets): model, manufacturer, directory OU and operating system.
CREATE TABLE tblADComputers (
    AssetID INT PRIMARY KEY,
    OU NVARCHAR(500) COLLATE NOCASE
);
CREATE TABLE tsysOS (
    OScode NVARCHAR(100) COLLATE NOCASE PRIMARY KEY,
    OSname NVARCHAR(150) COLLATE NOCASE,
    Image NVARCHAR(150) COLLATE NOCASE,
    Sortorder INT
);
CREATE TABLE tblAssetRelations (
    RelationID INTEGER PRIMARY KEY AUTOINCREMENT,
    ParentAssetID INT,
    ChildAssetID INT,
    Type INT,
    Comments NVARCHAR(500) COLLATE NOCASE,
    StartDate DATETIME,
    posX INT,
    posY INT,
    Lastchanged DATETIME
);
-- == deploy ==
-- Package shares of deployment (CF.PackageShares, CF.DeploymentActions.IsShareFilledIn): the row with
-- LocationID 0 is the default share, every other row the share of one IP location (tsysIPLocations).
CREATE TABLE IF NOT EXISTS tsysPackageShares (
    LocationID INTEGER PRIMARY KEY,
    Share NVARCHAR(500) COLLATE NOCASE,
    Username NVARCHAR(250) COLLATE NOCASE,
    Password NVARCHAR(500),
    KeyHash INTEGER
);
-- PackageShares "Settings": 1 = an asset uses the share of its IP location when that has one.
ALTER TABLE tsysconfig ADD COLUMN PackageShareByLocation BIT NOT NULL DEFAULT 0;
-- Deployment packages (also counted by WS.HoverAsset with tsysPackageLogs) and their schedules
-- (~/deployment/ScheduleActions.aspx?action=loadSchedules).
CREATE TABLE IF NOT EXISTS tsysPackages (
    PackageID INTEGER PRIMARY KEY AUTOINCREMENT,
    PackageName NVARCHAR(250) COLLATE NOCASE,
    Description NVARCHAR(500) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tsysPackageLogs (
    PackageLogID INTEGER PRIMARY KEY AUTOINCREMENT,
    PackageID INTEGER,
    AssetID INTEGER,
    Date DATETIME
);
CREATE TABLE IF NOT EXISTS tsysPackageSchedules (
    ScheduleID INTEGER PRIMARY KEY AUTOINCREMENT,
    ScheduleName NVARCHAR(250) COLLATE NOCASE,
    PackageID INTEGER,
    ScheduleType NVARCHAR(50) COLLATE NOCASE,
    StartDate DATETIME,
    Enabled BIT NOT NULL DEFAULT 1
);
-- Deployments a scanning server runs at once (?action=loadConfigServers).
ALTER TABLE tsysASServers ADD COLUMN MaxDeployments INTEGER NOT NULL DEFAULT 10;
-- Database replication (CF.DatabaseReplication, CF.DatabaseReplicationActions): remote databases
-- and the time schedules they replicate on.
CREATE TABLE IF NOT EXISTS tsysReplicationSchedules (
    ScheduleID INTEGER PRIMARY KEY AUTOINCREMENT,
    ScheduleName NVARCHAR(250) COLLATE NOCASE,
    Starttime NVARCHAR(5) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tsysRemoteDatabases (
    RemoteID INTEGER PRIMARY KEY AUTOINCREMENT,
    IPDNS NVARCHAR(250) COLLATE NOCASE,
    Port INTEGER,
    Password NVARCHAR(500),
    KeyHash INTEGER,
    Description NVARCHAR(500) COLLATE NOCASE,
    ScheduleID INTEGER,
    Enabled BIT NOT NULL DEFAULT 1,
    Lastreplicated DATETIME
);
-- == software ==
-- Software found on assets by the scan (tblSoftwareUni: one row a title, with its authorization state Approved
-- 0 new / 1 approved / 2 denied; tblSoftware: one row an installation) and SQL Server instances (tblSqlServers).
CREATE TABLE IF NOT EXISTS tblSoftwareUni (
    SoftID INTEGER PRIMARY KEY AUTOINCREMENT,
    softwareName NVARCHAR(300) COLLATE NOCASE,
    SoftwarePublisher NVARCHAR(300) COLLATE NOCASE,
    Approved INT NOT NULL DEFAULT 0,
    OSType INT NOT NULL DEFAULT 1,
    Added DATETIME DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS tblSoftware (
    SoftwareID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID INT,
    softID INT,
    softwareVersion NVARCHAR(150) COLLATE NOCASE,
    Installdate DATETIME,
    Lastchanged DATETIME DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS tblSqlServers (
    sqlServerId INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID INT,
    displayVersion NVARCHAR(150) COLLATE NOCASE,
    skuName NVARCHAR(150) COLLATE NOCASE,
    serviceName NVARCHAR(150) COLLATE NOCASE
);
-- Software licences (CF.LicenseActions): a licence, the titles/versions it covers, its orders and documents.
CREATE TABLE IF NOT EXISTS tsysLicenseType (
    LicenseType INT PRIMARY KEY,
    LicenseTypeName NVARCHAR(150) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tblLicenses (
    LicenseidID INTEGER PRIMARY KEY AUTOINCREMENT,
    softwareName NVARCHAR(300) COLLATE NOCASE UNIQUE,
    LicenseType INT,
    LicenseTypeComments NVARCHAR(500) COLLATE NOCASE,
    Priceperlicense NUMERIC,
    LicenseContract BIT NOT NULL DEFAULT 0,
    LicenseExpiration DATETIME,
    LicenseContact NVARCHAR(250) COLLATE NOCASE,
    LicenseOwner NVARCHAR(250) COLLATE NOCASE,
    Comments NVARCHAR(1000) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tblSublicenses (
    LicensesubID INTEGER PRIMARY KEY AUTOINCREMENT,
    LicenseidID INT,
    softwareName NVARCHAR(300) COLLATE NOCASE,
    softwareVersion NVARCHAR(150) COLLATE NOCASE,
    UNIQUE (softwareName, softwareVersion)
);
CREATE TABLE IF NOT EXISTS tblSublicensesOrders (
    LicensesuborderID INTEGER PRIMARY KEY AUTOINCREMENT,
    LicenseidID INT,
    Orderdate DATETIME,
    Nrlicenses INT,
    Priceperlicense NUMERIC,
    Ordernumber NVARCHAR(150) COLLATE NOCASE,
    Comments NVARCHAR(1000) COLLATE NOCASE,
    Licensekey NVARCHAR(500) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tblSublicenseDocs (
    LicensesubdocID INTEGER PRIMARY KEY AUTOINCREMENT,
    LicenseidID INT,
    Docname NVARCHAR(300) COLLATE NOCASE,
    Doclink NVARCHAR(100) COLLATE NOCASE,
    Comments NVARCHAR(1000) COLLATE NOCASE
);
-- OS licences: a licence, the operating systems (tsysOS.OSname) it covers, its orders and documents.
CREATE TABLE IF NOT EXISTS tblOsLicenses (
    OSLicenseidID INTEGER PRIMARY KEY AUTOINCREMENT,
    OS NVARCHAR(300) COLLATE NOCASE UNIQUE,
    Priceperlicense NUMERIC,
    LicenseContact NVARCHAR(250) COLLATE NOCASE,
    LicenseOwner NVARCHAR(250) COLLATE NOCASE,
    Comments NVARCHAR(1000) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tblOssubLicenses (
    OSLicensesubid INTEGER PRIMARY KEY AUTOINCREMENT,
    OSLicenseidID INT,
    OS NVARCHAR(300) COLLATE NOCASE UNIQUE
);
CREATE TABLE IF NOT EXISTS tblOSSublicensesOrders (
    OSLicensesuborderid INTEGER PRIMARY KEY AUTOINCREMENT,
    OSLicenseidID INT,
    Orderdate DATETIME,
    Nrlicenses INT,
    Priceperlicense NUMERIC,
    Ordernumber NVARCHAR(150) COLLATE NOCASE,
    Comments NVARCHAR(1000) COLLATE NOCASE,
    Licensekey NVARCHAR(500) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tblOSSublicenseDocs (
    OSLicensesubdocID INTEGER PRIMARY KEY AUTOINCREMENT,
    OSLicenseidID INT,
    Docname NVARCHAR(300) COLLATE NOCASE,
    Doclink NVARCHAR(100) COLLATE NOCASE,
    Comments NVARCHAR(1000) COLLATE NOCASE
);
-- SQL Server licences: a server group, its servers (Name = "displayVersion skuName" and AssetName, both LIKE
-- patterns), its per-core/CAL orders and per-server orders, and documents.
CREATE TABLE IF NOT EXISTS tsysSqlLicenseTypes (
    LicenseType INT PRIMARY KEY,
    LicenseTypeName NVARCHAR(150) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tblSqlLicenses (
    LicenseID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name NVARCHAR(300) COLLATE NOCASE,
    LicenseType INT,
    LicenseTypeComments NVARCHAR(500) COLLATE NOCASE,
    PricePerServer NUMERIC,
    NrOfTerms INT,
    PricePerTerm NUMERIC,
    SharedCAL BIT NOT NULL DEFAULT 0,
    LicenseExpiration DATETIME,
    LicenseContact NVARCHAR(250) COLLATE NOCASE,
    LicenseOwner NVARCHAR(250) COLLATE NOCASE,
    Comments NVARCHAR(1000) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tblSqlSubServers (
    SubServerID INTEGER PRIMARY KEY AUTOINCREMENT,
    LicenseID INT,
    Name NVARCHAR(300) COLLATE NOCASE,
    AssetName NVARCHAR(300) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tblSqlLicensesOrders (
    Licenseorderid INTEGER PRIMARY KEY AUTOINCREMENT,
    LicenseID INT,
    Orderdate DATETIME,
    Nrlicenses INT,
    Priceperlicense NUMERIC,
    Ordernumber NVARCHAR(150) COLLATE NOCASE,
    Comments NVARCHAR(1000) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tblSqlLicensesServerOrders (
    Licenseorderid INTEGER PRIMARY KEY AUTOINCREMENT,
    LicenseID INT,
    Orderdate DATETIME,
    Nrlicenses INT,
    Priceperlicense NUMERIC,
    Ordernumber NVARCHAR(150) COLLATE NOCASE,
    Comments NVARCHAR(1000) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tblSqlLicenseDocs (
    LicensedocID INTEGER PRIMARY KEY AUTOINCREMENT,
    LicenseID INT,
    Docname NVARCHAR(300) COLLATE NOCASE,
    Doclink NVARCHAR(100) COLLATE NOCASE,
    Comments NVARCHAR(1000) COLLATE NOCASE
);
-- Product keys read from the registry of scanned assets (~/Software/ProductKeys/ProductKeysActions.aspx):
-- Serialtype 1 Microsoft, 2 Adobe (encoded keys), 3 plain text.
CREATE TABLE IF NOT EXISTS TsysSerials (
    SerialID INTEGER PRIMARY KEY AUTOINCREMENT,
    Serialname NVARCHAR(300) COLLATE NOCASE,
    Registrypath NVARCHAR(500) COLLATE NOCASE,
    Registryvalue NVARCHAR(150) COLLATE NOCASE,
    Serialtype INT,
    Variations BIT NOT NULL DEFAULT 0,
    Enabled BIT NOT NULL DEFAULT 1
);

-- == scanning ==
-- Scanning configuration: the scanning targets, schedules, exclusions, credentials and queue
-- rows that the Scanning pages (CF.ScanningServerActions, ScanningTargets, ScanningMethods, Credentials,
-- Credentialsactions, CustomScanningActions, ServerLog, ServerOptionsActions) write for the scanning service.
ALTER TABLE tsysASServers ADD COLUMN activescanning BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysASServers ADD COLUMN ActiveScanningMinRescanTime INT;
ALTER TABLE tsysASServers ADD COLUMN ActiveScanningMaxRescanTime INT;
ALTER TABLE tsysASServers ADD COLUMN ActiveScanningInterval INT;
ALTER TABLE tsysASServers ADD COLUMN AssetGroupsScannow BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysASServers ADD COLUMN IPscanThreads INT NOT NULL DEFAULT 30;
ALTER TABLE tsysASServers ADD COLUMN enableProxy BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysASServers ADD COLUMN proxyPassword NVARCHAR(500) COLLATE NOCASE;
ALTER TABLE tsysASServers ADD COLUMN ProxyPasswordKeyHash NVARCHAR(100) COLLATE NOCASE;
ALTER TABLE tsysIPScanRanges ADD COLUMN ScanNow BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN LastIPscan DATETIME;
ALTER TABLE tsysIPScanRanges ADD COLUMN PingTimeout INT NOT NULL DEFAULT 2000;
ALTER TABLE tsysIPScanRanges ADD COLUMN IPIgnoreWindows BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN IPIgnoreKnownWindows BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN DontPing BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN NoSSH BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN SavePingedIP BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN SSHport INT NOT NULL DEFAULT 22;
ALTER TABLE tsysIPScanRanges ADD COLUMN SIPport INT NOT NULL DEFAULT 5060;
ALTER TABLE tsysIPScanRanges ADD COLUMN Day1 BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN Day2 BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN Day3 BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN Day4 BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN Day5 BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN Day6 BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN Day7 BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN Day1time NVARCHAR(20) DEFAULT '12:00';
ALTER TABLE tsysIPScanRanges ADD COLUMN Day2time NVARCHAR(20) DEFAULT '12:00';
ALTER TABLE tsysIPScanRanges ADD COLUMN Day3time NVARCHAR(20) DEFAULT '12:00';
ALTER TABLE tsysIPScanRanges ADD COLUMN Day4time NVARCHAR(20) DEFAULT '12:00';
ALTER TABLE tsysIPScanRanges ADD COLUMN Day5time NVARCHAR(20) DEFAULT '12:00';
ALTER TABLE tsysIPScanRanges ADD COLUMN Day6time NVARCHAR(20) DEFAULT '12:00';
ALTER TABLE tsysIPScanRanges ADD COLUMN Day7time NVARCHAR(20) DEFAULT '12:00';
ALTER TABLE tsysIPScanRanges ADD COLUMN Recurring BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN Minutes BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysIPScanRanges ADD COLUMN Waittime INT;
CREATE UNIQUE INDEX IF NOT EXISTS ixIPScanRanges ON tsysIPScanRanges (Servername, Ipstart, Ipend);
ALTER TABLE tsysASDomains ADD COLUMN ScanNow BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysASDomains ADD COLUMN LastScanned DATETIME;
ALTER TABLE tsysASDomains ADD COLUMN ErrorText NVARCHAR(500) COLLATE NOCASE;
CREATE UNIQUE INDEX IF NOT EXISTS ixASDomains ON tsysASDomains (Servername, Domainname);
CREATE TABLE IF NOT EXISTS tsysASWorkgroups (
    Servername NVARCHAR(150) COLLATE NOCASE, Workgroup NVARCHAR(150) COLLATE NOCASE, Description NVARCHAR(250) COLLATE NOCASE,
    Enabled BIT NOT NULL DEFAULT 1, ScanNow BIT NOT NULL DEFAULT 0, LastScanned DATETIME, ErrorText NVARCHAR(500) COLLATE NOCASE,
    PRIMARY KEY (Servername, Workgroup));
CREATE TABLE IF NOT EXISTS tsysAssetGroupScan (
    AssetGroupScanID INTEGER PRIMARY KEY AUTOINCREMENT, Servername NVARCHAR(150) COLLATE NOCASE, Type INT,
    AssetGroupID INT, AssetType INT, Report NVARCHAR(150) COLLATE NOCASE, Description NVARCHAR(250) COLLATE NOCASE,
    Enabled BIT NOT NULL DEFAULT 1, ScanNow BIT NOT NULL DEFAULT 0, LastAssetTypescan DATETIME, DNS BIT NOT NULL DEFAULT 0,
    Day1 BIT NOT NULL DEFAULT 0, Day2 BIT NOT NULL DEFAULT 0, Day3 BIT NOT NULL DEFAULT 0, Day4 BIT NOT NULL DEFAULT 0,
    Day5 BIT NOT NULL DEFAULT 0, Day6 BIT NOT NULL DEFAULT 0, Day7 BIT NOT NULL DEFAULT 0,
    Day1time NVARCHAR(20), Day2time NVARCHAR(20), Day3time NVARCHAR(20), Day4time NVARCHAR(20), Day5time NVARCHAR(20),
    Day6time NVARCHAR(20), Day7time NVARCHAR(20), Recurring BIT NOT NULL DEFAULT 0, Minutes BIT NOT NULL DEFAULT 0, Waittime INT);
CREATE TABLE IF NOT EXISTS tsysAdsischedule (
    ScheduleID INTEGER PRIMARY KEY AUTOINCREMENT, Servername NVARCHAR(150) COLLATE NOCASE, Scantype INT,
    Scantarget NVARCHAR(500) COLLATE NOCASE, Netbiosdomain NVARCHAR(150) COLLATE NOCASE, Description NVARCHAR(250) COLLATE NOCASE,
    Enabled BIT NOT NULL DEFAULT 1, ScanNow BIT NOT NULL DEFAULT 0, LastScanned DATETIME, ErrorText NVARCHAR(500) COLLATE NOCASE,
    Day1 BIT NOT NULL DEFAULT 0, Day2 BIT NOT NULL DEFAULT 0, Day3 BIT NOT NULL DEFAULT 0, Day4 BIT NOT NULL DEFAULT 0,
    Day5 BIT NOT NULL DEFAULT 0, Day6 BIT NOT NULL DEFAULT 0, Day7 BIT NOT NULL DEFAULT 0,
    Day1time NVARCHAR(20), Day2time NVARCHAR(20), Day3time NVARCHAR(20), Day4time NVARCHAR(20), Day5time NVARCHAR(20),
    Day6time NVARCHAR(20), Day7time NVARCHAR(20));
CREATE TABLE IF NOT EXISTS tsysUserSchedule (
    ScheduleID INTEGER PRIMARY KEY AUTOINCREMENT, Servername NVARCHAR(150) COLLATE NOCASE,
    Scantarget NVARCHAR(500) COLLATE NOCASE, Netbiosdomain NVARCHAR(150) COLLATE NOCASE, Description NVARCHAR(250) COLLATE NOCASE,
    Enabled BIT NOT NULL DEFAULT 1, ScanNow BIT NOT NULL DEFAULT 0, LastScanned DATETIME, ErrorText NVARCHAR(500) COLLATE NOCASE,
    Day1 BIT NOT NULL DEFAULT 0, Day2 BIT NOT NULL DEFAULT 0, Day3 BIT NOT NULL DEFAULT 0, Day4 BIT NOT NULL DEFAULT 0,
    Day5 BIT NOT NULL DEFAULT 0, Day6 BIT NOT NULL DEFAULT 0, Day7 BIT NOT NULL DEFAULT 0,
    Day1time NVARCHAR(20), Day2time NVARCHAR(20), Day3time NVARCHAR(20), Day4time NVARCHAR(20), Day5time NVARCHAR(20),
    Day6time NVARCHAR(20), Day7time NVARCHAR(20));
CREATE TABLE IF NOT EXISTS tsyslogschedule (
    ScheduleID INTEGER PRIMARY KEY AUTOINCREMENT, Servername NVARCHAR(150) COLLATE NOCASE, Scantype INT,
    Scantarget NVARCHAR(500) COLLATE NOCASE, Netbiosdomain NVARCHAR(150) COLLATE NOCASE, Description NVARCHAR(250) COLLATE NOCASE,
    EveryX NVARCHAR(10) COLLATE NOCASE, EveryXvalue INT, Enabled BIT NOT NULL DEFAULT 1, ScanNow BIT NOT NULL DEFAULT 0, LastScanned DATETIME);
CREATE TABLE IF NOT EXISTS tsysIPExclude (
    Servername NVARCHAR(150) COLLATE NOCASE, IPaddress NVARCHAR(100) COLLATE NOCASE, Comment NVARCHAR(250) COLLATE NOCASE,
    PRIMARY KEY (Servername, IPaddress));
CREATE TABLE IF NOT EXISTS TsysDonotscan (
    ServerName NVARCHAR(150) COLLATE NOCASE, AssetName NVARCHAR(150) COLLATE NOCASE, Comment NVARCHAR(250) COLLATE NOCASE,
    PRIMARY KEY (ServerName, AssetName));
CREATE TABLE IF NOT EXISTS tsysDomainExclude (
    ServerName NVARCHAR(150) COLLATE NOCASE, DomainName NVARCHAR(150) COLLATE NOCASE, Comment NVARCHAR(250) COLLATE NOCASE,
    PRIMARY KEY (ServerName, DomainName));
CREATE TABLE IF NOT EXISTS tsysAssetTypeExclude (
    ServerName NVARCHAR(150) COLLATE NOCASE, AssetType INT, Comment NVARCHAR(250) COLLATE NOCASE, PRIMARY KEY (ServerName, AssetType));
CREATE TABLE IF NOT EXISTS tsysDomainControllers (
    DomainControllerID INTEGER PRIMARY KEY AUTOINCREMENT, DomainControllerDns NVARCHAR(250) COLLATE NOCASE,
    DomainNetbios NVARCHAR(150) COLLATE NOCASE, ServerName NVARCHAR(150) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tsysASOU (OUID INTEGER PRIMARY KEY AUTOINCREMENT, OU NVARCHAR(500) COLLATE NOCASE, Servername NVARCHAR(150) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tsysASSites (SiteID INTEGER PRIMARY KEY AUTOINCREMENT, Servername NVARCHAR(150) COLLATE NOCASE,
    Sitename NVARCHAR(250) COLLATE NOCASE, NetbiosName NVARCHAR(150) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tsysscanqueue (QueueID INTEGER PRIMARY KEY AUTOINCREMENT, Servername NVARCHAR(150) COLLATE NOCASE,
    Type INT, Scantarget NVARCHAR(500) COLLATE NOCASE, Added DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE IF NOT EXISTS tsysWarrantyQueue (AssetID INT PRIMARY KEY, Added DATETIME);
CREATE TABLE IF NOT EXISTS tblWarranty (AssetId INT PRIMARY KEY, LastWarrantySuccess DATETIME);
CREATE TABLE IF NOT EXISTS tsyseventignore (IgnoreID INTEGER PRIMARY KEY AUTOINCREMENT, Sourcename NVARCHAR(250) COLLATE NOCASE,
    Eventcode INT, Comment NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblNtlogSource (SourcenameID INTEGER PRIMARY KEY AUTOINCREMENT, Sourcename NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblNtlog (EventlogID INTEGER PRIMARY KEY AUTOINCREMENT, AssetID INT, SourcenameID INT, Eventcode INT, Eventtype INT);
CREATE TABLE IF NOT EXISTS tsyserrortype (ErrorType INT PRIMARY KEY, Errorname NVARCHAR(150) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tsyserrors (Errorid INTEGER PRIMARY KEY AUTOINCREMENT, Scanserver NVARCHAR(150) COLLATE NOCASE,
    Errortype INT, Errormsg NVARCHAR(1000) COLLATE NOCASE, Added DATETIME);
CREATE TABLE IF NOT EXISTS tsysCredentials (CredID INTEGER PRIMARY KEY AUTOINCREMENT, Credname NVARCHAR(150) COLLATE NOCASE,
    Username NVARCHAR(250) COLLATE NOCASE, Password NVARCHAR(1000) COLLATE NOCASE, Password2 NVARCHAR(1000) COLLATE NOCASE,
    SSHKey NTEXT COLLATE NOCASE, Credtype INT, Blank BIT NOT NULL DEFAULT 0, Flags INT NOT NULL DEFAULT 0,
    KeyHash NVARCHAR(100) COLLATE NOCASE, GlobalKey BIT NOT NULL DEFAULT 0);
CREATE TABLE IF NOT EXISTS tsysDomainCredentials (DomainName NVARCHAR(150) COLLATE NOCASE, CredID INT, Priority INT,
    IsWorkgroup BIT NOT NULL DEFAULT 0, PRIMARY KEY (DomainName, CredID));
CREATE TABLE IF NOT EXISTS tsysIPRangeCredentials (IprangeID INT, CredID INT, Priority INT, PRIMARY KEY (IprangeID, CredID));
CREATE TABLE IF NOT EXISTS tsysUniqueIPCredentials (IPAddress NVARCHAR(100) COLLATE NOCASE, CredID INT, Priority INT, PRIMARY KEY (IPAddress, CredID));
CREATE TABLE IF NOT EXISTS tsysUniqueWindowsCredentials (AssetUnique NVARCHAR(250) COLLATE NOCASE, CredID INT, PRIMARY KEY (AssetUnique, CredID));
CREATE TABLE IF NOT EXISTS tsysFiles (FileID INTEGER PRIMARY KEY AUTOINCREMENT, Searchfile NVARCHAR(500) COLLATE NOCASE UNIQUE, Enabled BIT NOT NULL DEFAULT 1);
CREATE TABLE IF NOT EXISTS tsysRegistry (RegID INTEGER PRIMARY KEY AUTOINCREMENT, Rootkey NVARCHAR(50) COLLATE NOCASE, Regpath NVARCHAR(500) COLLATE NOCASE,
    Regvalue NVARCHAR(250) COLLATE NOCASE, Enabled BIT NOT NULL DEFAULT 1);
-- == widgets ==
-- The dashboard widgets: the operating system a scan found on a Windows asset (DomainOverview counts
-- the assets that have one), and the directory OU of a directory user (UserOUOverview).
CREATE TABLE IF NOT EXISTS tblOperatingsystem (
    OSID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID INT,
    Caption NVARCHAR(250) COLLATE NOCASE,
    Version NVARCHAR(100) COLLATE NOCASE
);
ALTER TABLE tblADusers ADD COLUMN OU NVARCHAR(500) COLLATE NOCASE;
ALTER TABLE tblADusers ADD COLUMN Lastchanged DATETIME;
-- == config ==
-- Configuration pages: the asset pages' actions, custom field names and manufacturer links (CF.AssetpagesActions),
-- the user pages' actions and allowed admins (CF.UserpagesActions), SNMP device mappings (CF.AssetmappingActions), API keys
-- (WS.ApiKeys, WS/Api.asmx.cs), the built-in relation types and their 10px icons (CF.RelationalMapping), report authors (CF.UpdateConfig).
CREATE TABLE IF NOT EXISTS tsysactions (
    Description NVARCHAR(150) COLLATE NOCASE PRIMARY KEY,
    Action NVARCHAR(500) COLLATE NOCASE,
    Icon NVARCHAR(150) COLLATE NOCASE,
    sortorder INT,
    enabled BIT NOT NULL DEFAULT 1,
    confirmation BIT NOT NULL DEFAULT 0,
    Advanced BIT,
    ishyperlink BIT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS tsysCustomNames (
    CustomName NVARCHAR(50) COLLATE NOCASE PRIMARY KEY,
    DisplayName NVARCHAR(150) COLLATE NOCASE,
    [Type] INT DEFAULT 0,
    [Values] NVARCHAR(500) COLLATE NOCASE,
    [Info] NVARCHAR(500) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tsysassetlinks (
    Vendor NVARCHAR(150) COLLATE NOCASE PRIMARY KEY,
    Assetlink NVARCHAR(500) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tsysuseractions (
    ActionID INTEGER PRIMARY KEY AUTOINCREMENT,
    Description NVARCHAR(150) COLLATE NOCASE UNIQUE,
    Action NVARCHAR(500) COLLATE NOCASE,
    Icon NVARCHAR(150) COLLATE NOCASE,
    Sortorder INT,
    enabled BIT NOT NULL DEFAULT 1,
    confirmation BIT NOT NULL DEFAULT 0,
    advanced BIT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS tsysadmins (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Domain NVARCHAR(150) COLLATE NOCASE,
    AdminName NVARCHAR(150) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tsysOIDLookup (
    OID NVARCHAR(250) COLLATE NOCASE PRIMARY KEY,
    AssetType INT,
    Model NVARCHAR(150) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tsysApiKeys (
    keyid INTEGER PRIMARY KEY AUTOINCREMENT,
    description NVARCHAR(250) COLLATE NOCASE,
    [key] NVARCHAR(250) COLLATE NOCASE UNIQUE
);
ALTER TABLE tsysconfig ADD COLUMN Config NVARCHAR(10) COLLATE NOCASE DEFAULT 'LSW';
ALTER TABLE tsysconfig ADD COLUMN Actionpath NVARCHAR(500) COLLATE NOCASE;
ALTER TABLE tsysconfig ADD COLUMN wolport INT DEFAULT 9;
ALTER TABLE tsysconfig ADD COLUMN Qrcodehostname NVARCHAR(250) COLLATE NOCASE;
ALTER TABLE tsysAssetRelationTypes ADD COLUMN RelationTypeIcon10 NVARCHAR(150) COLLATE NOCASE;
ALTER TABLE tsysAssetRelationTypes ADD COLUMN Standard BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysreports ADD COLUMN CreatedBy NVARCHAR(150) COLLATE NOCASE;
-- == dashboard ==
-- The dashboard: the widgets a tab can hold (WS.WidgetHandler, CF.HelpdeskDefault), the user's order of the
-- global tabs, the reports' history columns (WS.EditReport, DB.UpdateReportTotal), the dashboard pages and their reports
-- (configuration/Dashboard/Dashboardactions.aspx, Widgets.DashBoard, Widgets.WidgetActions).
CREATE TABLE IF NOT EXISTS tsysWebControls (
    ControlID INTEGER PRIMARY KEY AUTOINCREMENT,
    ControlName NVARCHAR(150) COLLATE NOCASE,
    Path NVARCHAR(250) COLLATE NOCASE,
    Icon NVARCHAR(250) COLLATE NOCASE,
    CanEdit BIT NOT NULL DEFAULT 0,
    Preload BIT NOT NULL DEFAULT 0,
    NoHelpdesk BIT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS tsysWebUsersGlobalTabs (
    TabID INT,
    PageID INT,
    Sortorder INT
);
ALTER TABLE tsysreports ADD COLUMN Created DATETIME;
ALTER TABLE tsysreports ADD COLUMN LastChanged DATETIME;
ALTER TABLE tsysreports ADD COLUMN ChangedBy NVARCHAR(150) COLLATE NOCASE;
ALTER TABLE tsysreports ADD COLUMN Lastrun DATETIME;
CREATE TABLE IF NOT EXISTS tsyspages (
    PageID INTEGER PRIMARY KEY AUTOINCREMENT,
    Pagename NVARCHAR(150) COLLATE NOCASE,
    Pageimage NVARCHAR(250) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tsysreportpages (
    HomepageID INTEGER PRIMARY KEY AUTOINCREMENT,
    PageID INT,
    HomepageQuery NVARCHAR(150) COLLATE NOCASE,
    Priority INT,
    Sortorder INT,
    Showcolor BIT NOT NULL DEFAULT 0
);
-- == assetlists ==
-- Asset actions, rescans, scan status and asset groups. A queued rescan (tsysscanqueue) is taken by a
-- scanning service, which marks it Inprocess while it scans (~/scanstatus.aspx shows it).
ALTER TABLE tsysscanqueue ADD COLUMN Inprocess BIT NOT NULL DEFAULT 0;
-- Built-in groups can't be picked in AssetActions addtogroup (nor exported).
ALTER TABLE tblAssetGroups ADD COLUMN Builtin BIT NOT NULL DEFAULT 0;
-- The documents of an asset (AssetActions addDoc / getDoc / delDoc; the file is DOCS/<Docguid>_<Docname>).
CREATE TABLE IF NOT EXISTS tblAssetDocs (
    DocID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID INT,
    Docname NVARCHAR(250) COLLATE NOCASE,
    Docguid NVARCHAR(50) COLLATE NOCASE,
    AddedBy NVARCHAR(250) COLLATE NOCASE,
    Added DATETIME DEFAULT CURRENT_TIMESTAMP
);
-- The label sheet layouts of AssetActions labeldocs (e.g. '3 x 7': columns x rows).
CREATE TABLE IF NOT EXISTS tsysLabelDocs (type NVARCHAR(50) COLLATE NOCASE PRIMARY KEY);
-- Relations between an asset and a directory user (AssetActions addrelation, selectasset type=location).
CREATE TABLE IF NOT EXISTS tblAssetUserRelations (
    RelationID INTEGER PRIMARY KEY AUTOINCREMENT,
    Username NVARCHAR(150) COLLATE NOCASE,
    Userdomain NVARCHAR(150) COLLATE NOCASE,
    AssetID INT,
    Type INT,
    Comments NVARCHAR(500) COLLATE NOCASE,
    StartDate DATETIME,
    EndDate DATETIME,
    Lastchanged DATETIME DEFAULT CURRENT_TIMESTAMP
);
-- The users a scan found logged on to an asset (AssetActions addrelation with the last logged on user).
CREATE TABLE IF NOT EXISTS tblCPlogoninfo (
    CPlogoninfoID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID INT,
    Domain NVARCHAR(150) COLLATE NOCASE,
    Username NVARCHAR(150) COLLATE NOCASE,
    logontime DATETIME
);
-- The serial number of an asset (QR codes by serial) and the locks AssetActions assetfieldschange sets.
ALTER TABLE tblAssetCustom ADD COLUMN Serialnumber NVARCHAR(150) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN SerialnumberLock BIT NOT NULL DEFAULT 0;
ALTER TABLE tblAssetCustom ADD COLUMN ModelLock BIT NOT NULL DEFAULT 0;
ALTER TABLE tblAssetCustom ADD COLUMN ManufacturerLock BIT NOT NULL DEFAULT 0;
-- == assetlists == (continued)
-- GlobalActions getaction finds an asset action by its id (tsysactions.ActionID, as tsysuseractions has it).
ALTER TABLE tsysactions ADD COLUMN ActionID INT;

-- == scanning == (continued)
ALTER TABLE tsysASServers ADD COLUMN workgroupscanning BIT NOT NULL DEFAULT 0;
ALTER TABLE tblAssetCustom ADD COLUMN DNSName NVARCHAR(250) COLLATE NOCASE;
CREATE UNIQUE INDEX IF NOT EXISTS ixCredentialsName ON tsysCredentials (Credname);
-- == deploy == (continued)
-- The database server page's "Shrink database log" setting (SQL Server only).
ALTER TABLE tsysconfig ADD COLUMN ShrinkLog BIT NOT NULL DEFAULT 0;
-- == assetpages ==
-- The MAC addresses of an asset besides tblAssets.Mac (AssetController.ValidateAssetMac / SaveAssetMac, read by
-- the asset edit ~/editasset.aspx).
CREATE TABLE IF NOT EXISTS tblAssetMacAddress (
    AssetMacAddressID INTEGER PRIMARY KEY AUTOINCREMENT,
    Mac NVARCHAR(100) COLLATE NOCASE,
    AssetID INT
);
-- == widgets == (continued)
-- The helpdesk chart queries (chartHD) are named in tsysDBObjects with a display name (Chart widget).
ALTER TABLE tsysDBObjects ADD COLUMN Displayname NVARCHAR(250) COLLATE NOCASE;
-- == deploy == (continued)
-- Email alerts (CF.EmailAlerts, CF.Emailactions; ~/configuration/Emailalerts/): mail groups (Members: addresses
-- separated by ;), event-log alerts with their filters (event messages containing a filter are not mailed),
-- the reports mailed to a group, the schedules on which the mail reports go out, and the mail settings
-- (the scanning server that sends the mails and its SMTP server).
CREATE TABLE IF NOT EXISTS tsysMailgroups (
    Mailgroup NVARCHAR(150) COLLATE NOCASE PRIMARY KEY,
    Members NVARCHAR(2000) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tsysEventAlerts (
    AlertID INTEGER PRIMARY KEY AUTOINCREMENT,
    Alertname NVARCHAR(250) COLLATE NOCASE,
    Mailgroup NVARCHAR(150) COLLATE NOCASE,
    Eventtype INTEGER,
    Enabled BIT NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS tsysEventfilter (
    FilterID INTEGER PRIMARY KEY AUTOINCREMENT,
    AlertID INTEGER,
    Filter NVARCHAR(500) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tsysReportMails (
    ReportMailID INTEGER PRIMARY KEY AUTOINCREMENT,
    Reportquery NVARCHAR(150) COLLATE NOCASE,
    Mailgroup NVARCHAR(150) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tsysReportSchedules (
    ScheduleID INTEGER PRIMARY KEY AUTOINCREMENT,
    Weekday NVARCHAR(20) COLLATE NOCASE,
    Sendtime NVARCHAR(5) COLLATE NOCASE,
    Enabled BIT NOT NULL DEFAULT 1
);
CREATE TABLE IF NOT EXISTS tsysMailConfig (
    Servername NVARCHAR(150) COLLATE NOCASE,
    SMTPServer NVARCHAR(250) COLLATE NOCASE,
    SMTPPort INTEGER NOT NULL DEFAULT 25,
    Fromaddress NVARCHAR(250) COLLATE NOCASE
);
-- == ticketcontent ==
-- The HTML e-mails that ~/configuration/TicketContent/Default.aspx shows (GARTATRO.Models.<Name>.HTMLEmail.Load): one row a
-- mail, by the model's name; allowedreporttypes = eight 0/1 flags in the page's order.
CREATE TABLE IF NOT EXISTS htblhtmlemails (
    name NVARCHAR(100) COLLATE NOCASE PRIMARY KEY,
    content NTEXT COLLATE NOCASE,
    appendtohead NTEXT COLLATE NOCASE,
    additionalhtmlheaders NTEXT COLLATE NOCASE,
    restfieldnames NTEXT COLLATE NOCASE,
    allowedreporttypes NVARCHAR(8),
    completed NTEXT COLLATE NOCASE
);
-- == widgets == (continued)
-- A box's settings are XML (BaseControl.SaveState/LoadState): State holds text, which an INT column hands back as a
-- number, so the table is made again with a text State (same columns, same order).
CREATE TABLE tsysWebTabControls_widgets (
    TabControlID INTEGER PRIMARY KEY AUTOINCREMENT,
    TabID INT,
    ControlID INT,
    RowID INT,
    ColumnID INT,
    State NTEXT COLLATE NOCASE
);
INSERT INTO tsysWebTabControls_widgets SELECT * FROM tsysWebTabControls;
DROP TABLE tsysWebTabControls;
ALTER TABLE tsysWebTabControls_widgets RENAME TO tsysWebTabControls;
-- == assetpages ==
-- The asset tabs: what a scan writes for an asset. The scan items (tsysCFG: name, days between scans, -1 off)
-- with the last time and duration of each for an asset (AssetScanTime.aspx, scannedpc.aspx: web50scantime,
-- web50lastscancomp); the scan item of a scanning error (errors.aspx: web50errors); the scan times AssetScanTime.aspx shows.
CREATE TABLE IF NOT EXISTS tsysCFG (CFGcode INTEGER PRIMARY KEY, CFGname NVARCHAR(150) COLLATE NOCASE, Waitdays INT);
CREATE TABLE IF NOT EXISTS tblAssetScanTime (AssetID INT, CFGcode INT, Lasttime DATETIME, Scantime FLOAT);
ALTER TABLE tblErrors ADD COLUMN CFGcode INT;
ALTER TABLE tblAssets ADD COLUMN LastLsFallBack DATETIME;
ALTER TABLE tsysconfig ADD COLUMN LatestLspushVersion NVARCHAR(50) COLLATE NOCASE;
-- Linux assets (hardwarelinux.aspx: Web50hwlinux<subdet>; the asset list reads tblLinuxSystem.OSRelease).
ALTER TABLE tblAssetCustom ADD COLUMN dmidecodeerror BIT NOT NULL DEFAULT 0;
CREATE TABLE IF NOT EXISTS tblLinuxSystem (AssetID INT PRIMARY KEY, OSRelease NVARCHAR(250) COLLATE NOCASE, KernelRelease NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblLinuxProcessors (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, Cores INT, Speed INT);
-- The other sections of the Linux hardware tab, one table of the scanned items each; sizes of partitions in KB.
CREATE TABLE IF NOT EXISTS tblLinuxVideoCards (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, Manufacturer NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblLinuxDiskPartitions (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, MountPoint NVARCHAR(250) COLLATE NOCASE, Size BIGINT, Used BIGINT, Available BIGINT);
CREATE TABLE IF NOT EXISTS tblLinuxNetworkAdapters (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, IPAddress NVARCHAR(50) COLLATE NOCASE, MACAddress NVARCHAR(50) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblLinuxMemoryDevices (AssetID INT, Locator NVARCHAR(150) COLLATE NOCASE, Size NVARCHAR(50) COLLATE NOCASE, Type NVARCHAR(50) COLLATE NOCASE, Speed NVARCHAR(50) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblLinuxMemoryControllers (AssetID INT, MaximumTotalMemorySize NVARCHAR(50) COLLATE NOCASE, MemorySlots INT);
CREATE TABLE IF NOT EXISTS tblLinuxBios (AssetID INT PRIMARY KEY, Vendor NVARCHAR(250) COLLATE NOCASE, Version NVARCHAR(150) COLLATE NOCASE, ReleaseDate NVARCHAR(50) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblLinuxBaseBoards (AssetID INT PRIMARY KEY, Manufacturer NVARCHAR(250) COLLATE NOCASE, ProductName NVARCHAR(250) COLLATE NOCASE, SerialNumber NVARCHAR(150) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblLinuxSoundDevices (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, Manufacturer NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblLinuxVolumes (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, Filesystem NVARCHAR(50) COLLATE NOCASE, Size NVARCHAR(50) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblLinuxCdromDrives (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, Manufacturer NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblLinuxMemoryModules (AssetID INT, SocketDesignation NVARCHAR(150) COLLATE NOCASE, InstalledSize NVARCHAR(50) COLLATE NOCASE, Type NVARCHAR(50) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblLinuxPciCards (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, Manufacturer NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblLinuxEnclosures (AssetID INT PRIMARY KEY, Manufacturer NVARCHAR(250) COLLATE NOCASE, Type NVARCHAR(150) COLLATE NOCASE, SerialNumber NVARCHAR(150) COLLATE NOCASE);
-- Mac assets (hardwaremac.aspx: Web50hwmac<subdet>; the asset list reads tblMacOSInfo.SystemVersion).
CREATE TABLE IF NOT EXISTS tblMacOSInfo (AssetID INT PRIMARY KEY, SystemVersion NVARCHAR(250) COLLATE NOCASE, KernelVersion NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblMacHardware (AssetID INT PRIMARY KEY, MachineModel NVARCHAR(250) COLLATE NOCASE, CPUType NVARCHAR(250) COLLATE NOCASE,
    CPUSpeed NVARCHAR(50) COLLATE NOCASE, Memory NVARCHAR(50) COLLATE NOCASE, SerialNumber NVARCHAR(150) COLLATE NOCASE);
-- The other sections of the Mac hardware tab, one table of the scanned items each.
CREATE TABLE IF NOT EXISTS tblMacDisplays (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, Resolution NVARCHAR(50) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblMacDiskPartitions (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, MountPoint NVARCHAR(250) COLLATE NOCASE, Capacity NVARCHAR(50) COLLATE NOCASE, Free NVARCHAR(50) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblMacNetworkAdapters (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, IPAddress NVARCHAR(50) COLLATE NOCASE, MACAddress NVARCHAR(50) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblMacNetworkVolumes (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, MountPoint NVARCHAR(250) COLLATE NOCASE, Type NVARCHAR(50) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblMacMemoryDevices (AssetID INT, Name NVARCHAR(150) COLLATE NOCASE, Size NVARCHAR(50) COLLATE NOCASE, Type NVARCHAR(50) COLLATE NOCASE, Speed NVARCHAR(50) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblMacCdromDrives (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, Manufacturer NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblMacFirewireDevices (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, Manufacturer NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblMacModems (AssetID INT, Name NVARCHAR(250) COLLATE NOCASE, Manufacturer NVARCHAR(250) COLLATE NOCASE);
-- The software changes a scan found (hist.aspx: web50comphistory rows of item 'software', by Trackercode; Action 1 added, 2 removed).
CREATE TABLE IF NOT EXISTS tblSoftwareHist (SoftwareHistID INTEGER PRIMARY KEY AUTOINCREMENT, AssetID INT, softID INT, softwareVersion NVARCHAR(150) COLLATE NOCASE,
    Installdate DATETIME, Action INT, Trackercode INTEGER, Lastchanged DATETIME);
-- == assetpages == (continued)
-- The product keys a scan read from an asset (softcomp.aspx, WS.Softcomp) and the time and text of an asset's event
-- log entries (events.aspx: web50getEvents, web50getsources).
CREATE TABLE IF NOT EXISTS tblSerialnumber (AssetID INT, Product NVARCHAR(250) COLLATE NOCASE, ProductKey NVARCHAR(150) COLLATE NOCASE, ProductID NVARCHAR(150) COLLATE NOCASE);
ALTER TABLE tblNtlog ADD COLUMN TimeGenerated DATETIME;
ALTER TABLE tblNtlog ADD COLUMN Message NTEXT COLLATE NOCASE;
-- == assetpages == (continued)
-- How a package deployment on an asset went (~/AssetDeployments.aspx, CF.AssetDeployments).
ALTER TABLE tsysPackageLogs ADD COLUMN Success BIT NOT NULL DEFAULT 0;
ALTER TABLE tsysPackageLogs ADD COLUMN Executor NVARCHAR(250) COLLATE NOCASE;
ALTER TABLE tsysPackageLogs ADD COLUMN Errormessage NVARCHAR(1000) COLLATE NOCASE;
ALTER TABLE tsysPackageLogs ADD COLUMN LastStep NVARCHAR(250) COLLATE NOCASE;
ALTER TABLE tsysPackageLogs ADD COLUMN Errorcode INT;
ALTER TABLE tsysPackageLogs ADD COLUMN ServerName NVARCHAR(150) COLLATE NOCASE;
ALTER TABLE tsysPackageLogs ADD COLUMN Version NVARCHAR(50) COLLATE NOCASE;
-- == widgets == (continued)
-- The event filter widget: the log file and user of a scanned event, the log files, and the domain role of a computer.
ALTER TABLE tblNtlog ADD COLUMN LogfileID INT;
ALTER TABLE tblNtlog ADD COLUMN Loguser NVARCHAR(250) COLLATE NOCASE;
CREATE TABLE IF NOT EXISTS tblNtlogFile (LogfileID INTEGER PRIMARY KEY AUTOINCREMENT, Logfile NVARCHAR(250) COLLATE NOCASE);
CREATE TABLE IF NOT EXISTS tblComputersystem (AssetID INT PRIMARY KEY, Domainrole INT);
CREATE TABLE IF NOT EXISTS tblDomainroles (Domainrole INT PRIMARY KEY, Domainrolename NVARCHAR(150) COLLATE NOCASE);
-- == assetpages == (continued)
-- A user's page ~/user.aspx (WS.Useraspx) and hover card: the directory objects a scan read (tblADObjects, with the
-- user's groups through tblADMembership and the user's manager), and when the user was made and changed.
CREATE TABLE IF NOT EXISTS tblADObjects (ADObjectID INTEGER PRIMARY KEY, sAMAccountName NVARCHAR(250) COLLATE NOCASE, LastScanned DATETIME);
CREATE TABLE IF NOT EXISTS tblADMembership (ParentAdObjectID INT, ChildAdObjectID INT);
CREATE TABLE IF NOT EXISTS tblADGroups (ADObjectID INT PRIMARY KEY, Name NVARCHAR(250) COLLATE NOCASE, Description NVARCHAR(500) COLLATE NOCASE);
ALTER TABLE tblADusers ADD COLUMN ADObjectID INT;
ALTER TABLE tblADusers ADD COLUMN ManagerADObjectId INT;
ALTER TABLE tblADusers ADD COLUMN whenCreated DATETIME;
ALTER TABLE tblADusers ADD COLUMN whenChanged DATETIME;
-- == assetpages == (continued)
-- The power events a scan read from an asset (~/AssetUptime.aspx, CF.AssetUptime): the state the asset entered at
-- EventTime (1 on, 2 sleep, 3 hibernate, 4 on again after sleep, 5 unexpected shutdown, 0 off).
CREATE TABLE IF NOT EXISTS tblUptime (UptimeID INTEGER PRIMARY KEY AUTOINCREMENT, AssetID INT, EventTime DATETIME, EventType INT);
-- == assetlists2 ==
-- The mass-edit grid (AssetActions getallassets) reads every field of tblAssetCustom: the purchase and
-- warranty dates, the patch and backup dates, where the asset stands and who to call, the locks a manual edit sets,
-- whether a cleanup may remove it, and the twenty custom fields (named in tsysCustomNames Custom1..Custom20).
ALTER TABLE tblAssetCustom ADD COLUMN OrderNumber NVARCHAR(150) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN PurchaseDate DATETIME;
ALTER TABLE tblAssetCustom ADD COLUMN WarrantyDate DATETIME;
ALTER TABLE tblAssetCustom ADD COLUMN LastPatched DATETIME;
ALTER TABLE tblAssetCustom ADD COLUMN LastFullBackup DATETIME;
ALTER TABLE tblAssetCustom ADD COLUMN LastFullimage DATETIME;
ALTER TABLE tblAssetCustom ADD COLUMN Location NVARCHAR(150) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Building NVARCHAR(150) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Department NVARCHAR(150) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Branchoffice NVARCHAR(150) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Barcode NVARCHAR(150) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Contact NVARCHAR(150) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN ContactLock BIT NOT NULL DEFAULT 0;
ALTER TABLE tblAssetCustom ADD COLUMN LocationLock BIT NOT NULL DEFAULT 0;
ALTER TABLE tblAssetCustom ADD COLUMN PurchaseDateLock BIT NOT NULL DEFAULT 0;
ALTER TABLE tblAssetCustom ADD COLUMN WarrantyDateLock BIT NOT NULL DEFAULT 0;
ALTER TABLE tblAssetCustom ADD COLUMN PreventCleanup BIT NOT NULL DEFAULT 0;
ALTER TABLE tblAssetCustom ADD COLUMN Custom1 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom2 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom3 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom4 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom5 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom6 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom7 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom8 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom9 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom10 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom11 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom12 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom13 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom14 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom15 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom16 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom17 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom18 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom19 NVARCHAR(4000) COLLATE NOCASE;
ALTER TABLE tblAssetCustom ADD COLUMN Custom20 NVARCHAR(4000) COLLATE NOCASE;
-- What an SNMP scan of a switch finds: its ports (tblSNMPInfo, by interface index; AssetActions editportname renames
-- one) and the MAC addresses seen on each port (tblSNMPAssetMac; Online 0 once a MAC is no longer there,
-- AssetActions removeDisconnected deletes those; AssetController.LoadLimitedNetworkInfo finds an asset's port).
CREATE TABLE IF NOT EXISTS tblSNMPInfo (
    InfoID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID INT,
    IfIndex INT,
    IfDescription NVARCHAR(250) COLLATE NOCASE,
    ifName NVARCHAR(250) COLLATE NOCASE,
    ifAlias NVARCHAR(250) COLLATE NOCASE,
    Portname NVARCHAR(250) COLLATE NOCASE
);
CREATE TABLE IF NOT EXISTS tblSNMPAssetMac (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID INT,
    IfIndex INT,
    AssetMacAddress NVARCHAR(100) COLLATE NOCASE,
    LastSeen DATETIME,
    Online BIT NOT NULL DEFAULT 1
);
