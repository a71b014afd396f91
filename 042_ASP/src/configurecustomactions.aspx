<%@ Page Language="C#" AutoEventWireup="true" Inherits="configurecustomactions" %>
<%-- The page's markup is lost (its code-behind is all that came: a role check, then static help): how a custom action
     is written, with the placeholders the asset page fills in (GARTATRO.General.Getaction). --%>
<!DOCTYPE html>
<html>
<head><title>Configure custom actions</title></head>
<body>
    <div id="customactionshelp">
        <p>A custom action runs a command for an asset. Its action text may hold these placeholders, replaced by the asset's values:</p>
        <ul>
            <li>{computer}, {assetname}, {smartname}, {domain}, {fqdn}, {dnsname}, {ipaddress}, {mac}, {tag}, {assetid}</li>
            <li>{username}, {userdomain}: the last logged-on user</li>
            <li>{scanserver}: the scanning server of the asset</li>
            <li>{actionpath}: the action path set on the asset pages configuration</li>
        </ul>
    </div>
</body>
</html>
