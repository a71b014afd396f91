<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssetsImport" EnableViewState="false" %>
<%-- The markup of AssetsImport.aspx is lost (only its code-behind came): a plain page with the upload form and
     the fields the code-behind reads and fills; the read rows wait in Session["IACSV"]. --%>
<!DOCTYPE html>
<html>
<head runat="server"><title>Ralvorix - Import assets</title></head>
<body>
    <form id="frmImportAssets" runat="server" method="post" enctype="multipart/form-data">
        <input type="file" id="FileImportAssets" runat="server" />
        <%-- The page keeps no view state, so the file input is named in the posted fields too: that makes the
             page hand the posted file to it (HtmlInputFile.PostedFile). --%>
        <input type="hidden" name="FileImportAssets" value="" />
        <asp:TextBox ID="TextbrowseOverlap" runat="server" ReadOnly="true" />
        <input type="submit" value="Upload" />
        <div id="assetImportResults" runat="server"></div>
    </form>
</body>
</html>
