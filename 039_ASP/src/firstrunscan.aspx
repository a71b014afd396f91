<%@ Page Language="C#" AutoEventWireup="true" Debug="true" Inherits="scanstatus" CodeFile="firstrunscan.aspx.cs" EnableSessionState="False" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" ValidateRequest="false" UICulture="Auto" Culture="Auto:en-US" %>

<% Response.CacheControl = "no-cache";
   Response.AddHeader("Pragma", "no-cache");
   Response.Expires = -1;
   if (Request["action"] != "getdata") {
            %>
<script type="text/javascript">

    //get serverdata

    setInterval(refresh, 1000);


    function refresh() {


        // CustomAlert("getdata");

        $.get("<% = LS.General.PathPrefix() %>firstrunscan.aspx?action=getdata", function (data) {
            var lastScans;
            if (data.indexOf("Content-type: application/json\r\n\r\n") != -1 || data.indexOf("Content-type: application/json") != -1) {

                lastScans = data.split("Content-type: application/json\r\n\r\n")[1];

            }
            else {

                lastScans = data;
            }


            var lastScansSplit = lastScans.split("<br>");

            lastScansSplit[0] = lastScansSplit[0].split("<")[0];
            lastScansSplit[1] = lastScansSplit[1].split("<")[0];
            lastScansSplit[2] = lastScansSplit[2].split("<")[0];



            document.getElementById('scancompl').innerHTML = lastScansSplit[0];
            document.getElementById('scanproc').innerHTML = lastScansSplit[1];
            document.getElementById('scanque').innerHTML = lastScansSplit[2];


        });




    }


    function getdata() {


        $.get("<% = LS.General.PathPrefix() %>firstrunscan.aspx?action=getdata", function (data) {

            document.getElementById('lastscans').innerHTML += data;

        });

    }

</script>

<div id="test" align="center">
        <table style="width: 20%;">
            <tr>
                <td><img src="<% = LS.General.PathPrefix() %>images/online.png" /></td>
                <td>Completed scans:</td>
                <td id="scancompl"></td>
            </tr>
            <tr>
                <td><img src="<% = LS.General.PathPrefix() %>images/indicator.gif" /></td>
                <td>Processing scans:</td>
                <td id="scanproc"></td>
            </tr>
            <tr>
                <td><img src="<% = LS.General.PathPrefix() %>images/queue.png" /></td>
                <td>In queue:</td>
                <td id="scanque"></td>
            </tr>

        </table>
        
    <div id="lastscans" style="float: left">
        
        

    </div>
    
</div>



<% } %>
