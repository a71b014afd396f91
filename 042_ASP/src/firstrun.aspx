<%@ Page Language="C#" AutoEventWireup="true" Inherits="firstrun" %>
