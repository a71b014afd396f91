<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssetActions" EnableViewState="false" %>
