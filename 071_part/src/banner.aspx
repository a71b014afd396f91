<%@ Page Language="C#" AutoEventWireup="true" CodeFile="banner.aspx.cs" Inherits="customdata_banner" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        test
    </div>
    </form>
</body>
</html>
