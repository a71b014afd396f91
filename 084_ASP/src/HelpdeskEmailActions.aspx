<%@ Page Language="C#" AutoEventWireup="true" CodeFile="HelpdeskEmailActions.aspx.cs" Inherits="configuration_HelpdeskEmail_HelpdeskEmailActions" %>
