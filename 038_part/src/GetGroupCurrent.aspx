<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_Assetgroups_GetGroupCurrent" EnableViewState="false" %>
<%-- The markup of GetGroupCurrent.aspx is lost: the page writes its three tables itself (022's Render, over the tables
     of GARTATRO.CF.GetGroup). --%>
