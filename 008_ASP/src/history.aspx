<%@ Page Language="C#" MasterPageFile="~/main.master" AutoEventWireup="true" CodeFile="history.aspx.cs" Inherits="history" ResponseEncoding="utf-8" EnableViewState="False" EnableEventValidation="False" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
<title>Windows Configuration History</title>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
<div style="padding-top:4px;padding-left:4px;">  Showing history <strong><%=start + 1 %></strong> to <strong><%=DsHistory.Rows.Count + start %></strong> <%if (start >= reclength) {%><a href="history.aspx?start=<%=start - reclength %>">Previous</a><%} else {%>Previous<%} %> - <%if (DsHistory.Rows.Count == reclength) {%> <a href="history.aspx?start=<%=start + reclength %>">Next</a><%} else {%>Next<%} %> </div>
 <table width="100%" border="0" cellpadding="1" cellspacing="1">
   <%foreach (System.Data.DataRow Record in DsHistory.Rows){%>
   <%if (oldcomputer != Convert.ToInt32(Record["assetid"]))
	{%>
   <tr>
     <td colspan="2"><table width="100%" border="0" cellspacing="0" cellpadding="1" class="compmenu" style="border-top:1px solid #CCCCCC;border-bottom:1px solid #CCCCCC;margin-bottom:4px;margin-top:4px;">
       <tr>
         <td><img src="<%=GARTATRO.General.PathPrefix()%>images/<%=System.Web.HttpUtility.HtmlEncode(Record["compimage"]) %>"  />&nbsp;<span class="bigt"><a href="asset.aspx?assetid=<%=Record["assetid"]%>" class="clicklink popup" rel="<%=Record["assetid"]%>"><%if (Record["fqdn"].ToString() != "") {
					pos = GARTATRO.Strings.InStr(Record["fqdn"].ToString(), ".");
					if (pos != -1) { %><%=System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.Left(Record["fqdn"].ToString(),pos))%><font color="#999999" size="1"><%=System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.Mid(Record["fqdn"].ToString(),pos)) %></font>
                    <%} else { %><%=System.Web.HttpUtility.HtmlEncode(Record["fqdn"])%><%} 
					} else { %><%=System.Web.HttpUtility.HtmlEncode(Record["Assetname"])%><%}%></a></span></td>
       </tr>
     </table></td>
   </tr>
   <%}%>
   <%if (oldhour != (DateTime)Record["byhour"] && Record["item"].ToString().ToLowerInvariant() != "firstseen")
	{%>
   <tr>
     <td colspan="2" class="compmenu" style="border-bottom:1px solid #CCCCCC;margin-bottom:2px;border-top:1px solid #CCCCCC;padding-left:20px;margin-bottom:2px;"><img src="<%=GARTATRO.General.PathPrefix()%>images/history10.png" width="10" height="10" vspace="2"  align="absbottom"/> <%=((DateTime)Record["byhour"]).ToString(GARTATRO.User.Current().DateFormat.ToString())%> <%=((DateTime)Record["byhour"]).ToString("HH") %>h</td>
    </tr>
   <%}%>
   <tr>
     <td width="10">&nbsp;</td>
     <td><%
				dt.Clear();
				switch (Record["item"].ToString().ToLowerInvariant())
				{
					case "firstseen":%>
       <img src="<%=GARTATRO.General.PathPrefix()%>images/history.png" width="16" height="16" hspace="2" align="absbottom" /> First added computer at <%=((DateTime)Record["lastchanged"]).ToString(GARTATRO.User.Current().DateFormatTime)%>
       <%
					break;
					case "software":
					dt = GARTATRO.DB.ExecuteDataset("SELECT tblSoftwareHist.AssetID, tblSoftwareHist.softwareVersion, tblSoftwareHist.Installdate, tblSoftwareHist.Action,tblSoftwareuni.softwarename, tblSoftwareuni.SoftwarePublisher FROM tblSoftwareHist INNER JOIN         tblSoftwareuni ON tblSoftwareHist.softid = tblSoftwareuni.SoftID WHERE(tblSoftwareHist.Trackercode = @trackercode)", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
       <img src="<%=GARTATRO.General.PathPrefix()%>images/software.png" hspace="2"  align="absbottom" title="software"/>
       <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
       <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
       <%}else{%>
       <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
       <%}%>
       <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["Softwarename"].ToString())%>
       <%if (dt.Rows[0]["softwareversion"].ToString() != "")
						{%>
       - <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["softwareversion"].ToString())%>
  <%}%>
  <%if (dt.Rows[0]["softwarepublisher"].ToString() != "")
						{%>
       - <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["softwarepublisher"].ToString())%>
  <%}%>
    <%if (dt.Rows[0]["installdate"].ToString() != "")
						{
							try{%>
       - <%=((System.DateTime)dt.Rows[0]["installdate"]).ToString(GARTATRO.User.Current().DateFormatTime)%>
      <%break;}catch{break;}
						}
					}
					break;
					case "usersingroup":
					dt = GARTATRO.DB.ExecuteDataset("select * from tblusersingrouphist where trackercode=@trackercode", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/useringroups.png" hspace="2"  align="absbottom" title="users in groups"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["domainname"].ToString())%>\<%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["username"].ToString())%> from group <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["groupname"].ToString())%>
  <%}
					break;
					case "quickfixengineering":
					dt = GARTATRO.DB.ExecuteDataset("Select tblQuickFixEngineeringhist.AssetID,   tblQuickFixEngineeringuni.Description, tblQuickFixEngineeringuni.HotFixID,   tblQuickFixEngineeringhist.Action From tblQuickFixEngineeringhist Inner Join   tblQuickFixEngineeringuni On tblQuickFixEngineeringhist.QFEID =     tblQuickFixEngineeringuni.QFEID Where tblQuickFixEngineeringhist.Trackercode = @trackercode", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/quickfix.png" hspace="2"  align="absbottom" title="Updates"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["description"].ToString())%>
  <%if (GARTATRO.Strings.InStr(dt.Rows[0]["description"].ToString(), dt.Rows[0]["hotfixid"].ToString()) == -1)
						{%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["hotfixid"].ToString())%>
  <%}
					}
					break;
					case "ieactivex":
					dt = GARTATRO.DB.ExecuteDataset("select * from tblieactivexhist where trackercode=@trackercode", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/ieextensions.png" hspace="2"  align="absbottom" title="Active-x controls"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["codebase"].ToString())%>
  <%}
					break;
					case "ieextensions":
					dt = GARTATRO.DB.ExecuteDataset("select * from tblIEExtensionshist where trackercode=@trackercode", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/ieextensions.png" hspace="2"  align="absbottom" title="IE Extensions"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["control"].ToString())%> <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["Buttontext"].ToString())%>
  <%}
					break;
					case "autorun":
					dt = GARTATRO.DB.ExecuteDataset("SELECT tblAutorunhist.AssetID, tblAutorunhist.Lastchanged, tblAutorunhist.Action,tblAutorunUni.Caption,tblAutorunUni.Command FROM tblAutorunhist INNER JOIN tblAutorunUni ON tblAutorunhist.AutorunUNI = tblAutorunUni.AutorunUNI WHERE  (tblAutorunhist.Trackercode = @trackercode)", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/autorun.png" hspace="2"  align="absbottom" title="Autorun"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["caption"].ToString())%> <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["Command"].ToString())%>
  <%}
					break;
					case "shares":
					dt = GARTATRO.DB.ExecuteDataset("SELECT      tblSharesHist.AssetID, tblSharesHist.Lastchanged, tblSharesHist.Action, tblSharesUni.Caption, tblSharesUni.Name,tblSharesUni.Path, tblSharesUni.Type FROM tblSharesHist INNER JOIN tblSharesUni ON tblSharesHist.ShareUniqueID = tblSharesUni.ShareUniqueID WHERE (tblSharesHist.Trackercode = @trackercode)", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/shares.png" hspace="2"  align="absbottom" title="Shares"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["name"].ToString())%> <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["path"].ToString())%>
  <%}
					break;
					case "groups":
					dt = GARTATRO.DB.ExecuteDataset("SELECT tblGroupUni.Name AS Username, tblGroupsHist.Lastchanged, tblGroupsHist.Action FROM tblGroupsHist INNER JOIN tblGroupUni ON tblGroupsHist.GroupID = tblGroupUni.GroupID WHERE (tblGroupsHist.Trackercode = @trackercode)", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/groups.png" hspace="2"  align="absbottom" title="Groups"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["Username"].ToString())%>
  <%}
					break;
					case "monitor":
					dt = GARTATRO.DB.ExecuteDataset("select * from tblmonitorhist where trackercode=@trackercode", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/monitor.png" hspace="2"  align="absbottom" title="Monitor"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["monitormodel"].ToString())%> <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["monitormanufacturer"].ToString())%>
  <%}
					break;
					case "idecontroller":
					dt = GARTATRO.DB.ExecuteDataset("select * from tblidecontrollerhist where trackercode=@trackercode", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/ide.png" hspace="2"  align="absbottom" title="IDE Controller"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["caption"].ToString())%>
  <%}
					break;
					case "physicalmemory":
					dt = GARTATRO.DB.ExecuteDataset("select * from tblphysicalmemoryhist where trackercode=@trackercode", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/memory.png" hspace="2"  align="absbottom" title="Memory"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["Devicelocator"].ToString())%> <%try{%><%=System.Math.Truncate(Convert.ToSingle(dt.Rows[0]["Capacity"]) / 1024 / 1024)%> MB<%}catch{}%>
  <%}
					break;
					case "physicalmemoryarray":
					dt = GARTATRO.DB.ExecuteDataset("select * from tblphysicalmemoryarrayhist where trackercode=@trackercode", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/memory.png" hspace="2"  align="absbottom" title="Memory array"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
       Devices: <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["Memorydevices"].ToString())%> - <%try{%>MaxCapacity: <%=System.Math.Truncate(Convert.ToSingle(dt.Rows[0]["MaxCapacity"]) / 1024 / 1024)%> MB<%}catch{}%>
  <%}
					break;
					case "iebho":
					dt = GARTATRO.DB.ExecuteDataset("select * from tblIEbhohist where trackercode=@trackercode", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/activex.png" hspace="2"  align="absbottom" title="BHO"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["control"].ToString())%>
  <%}
					break;
					case "iebars":
					dt = GARTATRO.DB.ExecuteDataset("select * from tblIEbarshist where trackercode=@trackercode", GARTATRO.DB.NewDBParameter("@trackercode", Record["trackercode"]));
					if (dt.Rows.Count > 0)
					{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/activex.png" hspace="2"  align="absbottom" title="IEBAR"/>
  <%if (dt.Rows[0]["action"].ToString() == "1")
						{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
  <%}else{%>
  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
  <%}%>
  <%=System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["control"].ToString())%>
  <%}
					break;
					default:%>
       ELSE <%=System.Web.HttpUtility.HtmlEncode(Record["item"])%> <%=System.Web.HttpUtility.HtmlEncode(Record["trackercode"])%> <%=System.Web.HttpUtility.HtmlEncode(Record["lastchanged"])%>
  <%break;
				}%></td>
    </tr>
   <%oldhour = (System.DateTime)Record["byhour"];
		oldcomputer = Convert.ToInt32(Record["assetid"]);
	}%>
 </table>
</asp:Content>
