<%@ Page Language="C#" AutoEventWireup="true" CodeFile="SelectCredential.aspx.cs" Inherits="Configuration_Credentials_SelectCredential" EnableViewState="false" ResponseEncoding="utf-8" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%>
<%if (!IsPostBack) {%>
<script type="text/javascript">
    $(".ui-dialog-buttonset").children().first().addClass("ui-state-disabled");
    $(".ui-dialog-buttonset").children().first("button").prop("disabled", true);

    <% if (Request["mtype"] == "windows") { %> 
        $('#DialogLoader').parent().find(".ui-dialog-buttonset").children().first().find(".ui-button-text").html("Change");
    <% } else { %>
        $('#DialogLoader').parent().find(".ui-dialog-buttonset").children().first().find(".ui-button-text").html("Add");
    <% } %>

    $('.popupselect li').click(function() {
	    $(".popupselect li").removeClass("selected");
	    $(this).addClass("selected");
	    $("#selected").val($(this).attr("id"));
	    selectedrows = $(".popupselect li.selected");
	    <% if (Request["mtype"] != "windows") { %> $('#DialogLoader').parent().find(".ui-dialog-buttonset").children().first().find(".ui-button-text").html("Add (" + selectedrows.length + ")"); <% } %>

  	    var el = document.getElementById("selected");
  	    if (el.value != "" && document.getElementById('newID') != null){
  		    document.getElementById('newID').value= "";
  	    }
    });

    function credentialsactions() {
        return $(".loadnewcred").attr("href").split("?")[0];
    }

    function closedialog() {
        window.parent.$("#DialogLoader").dialog("close");
        return false;
    }

    $(".ui-dialog-buttonset").children().first(".ui-button").click( function () {
      selected = $("#selected").val();
      if (selected == "") {
	      noty ({"text":"Please select a credential from the list first",
		      "dismissQueue":true,
		      "layout":"center",
		      "type":"warning",
          "modal": true,
          "buttons": [
	          {addClass: 'btn btn-primary', text: 'Ok', onClick: function ($noty) {
	            $noty.close();
	            noty ({"text":"You can click \"+ Add new credential\" to add new credential",
	              "dismissQueue":true,
	              "layout":"center",
	              "type":"information"})}
	          }
	        ]
	      });
	      return false;
      }
      return submitselected(selected);
    });

     $(".ui-dialog-buttonset").children().first().removeClass("ui-state-disabled");
     $(".ui-dialog-buttonset").children().first("button").prop("disabled", false);

    <% if(Request["new"]=="1" || Request["mtype"]=="windows" || Request["mtype"]=="dom") { %>
        $(document).ready(function(e) {
            $('.popupselect li').not('.Windows').hide();
        });
    <% } %>

    
    $(document).ready(function() {
        <% if(Request["new"]=="1") { %>
        $(".popupselect .selected").each(function() {
	        port = "22";
	        $(".popupselect li").removeClass("selected");
	        $(".popupselect #" + this.id).addClass("selected");
	        $("#selected").val($(this).attr("id"));

	        if (($(".popupselect .selected").attr('class') == "SSH") || ($(".popupselect .selected").attr('class') == "Unix")) {

		        port = "22";
		        return;
	        }
	        if ($(".popupselect .selected").attr('class') == "Mac") {

		        port = "548";
	        }
	        else if (($(this).attr('class') == "SNMP") || ($(this).attr('class') == "VMware")) {

		        port = "161";
	        }
	        else { 
		        port = "135";
	        }
        });
        <% } %>
    });
   
    function getselected() {
	    return $("#selected").val();
    }

    function submitselected(selected) {
        return closedialog();
    }

    <% if(Request["new"]=="1") { %>
    function submitselected(selected) {
      var newID = $("#newID");
      var spacereg = /\s+/g;
      var ip = $.trim(newID.val().replace(spacereg,''));

      if (ip != "") {
        var ipreg = /^(25[0-5]|2[0-4]\d|[01]\d\d|\d?\d)((?:\.(?:25[0-5]|2[0-4]\d|[01]\d\d|\d?\d)){3})$/;
        if (newID.hasClass("netbios")) {
          ipreg = /^([a-zA-Z0-9-\/\\]{1,15})$/;
        }
        if (!ipreg.test(ip)) {
          if (newID.hasClass("uniquewindows")) {
            noty ({"text":"The unique windows name entered is not valid",
              "dismissQueue":true,
              "layout":"center",
              "type":"information"});
          } else if (newID.hasClass("netbios")) {
            noty ({"text":"The NetBIOS name you entered is not valid",
              "dismissQueue":true,
              "layout":"center",
              "type":"information"});
          } else {
            noty ({"text":"The IP address you entered is not valid",
              "dismissQueue":true,
              "layout":"center",
              "type":"information"});
          }
          return false;
        }
      }

      noty ({"text":"Doing this will remap the credential previously selected for this IP address. Are you sure you would like to continue?",
        "dismissQueue":true,
        "layout":"center",
        "type":"confirm",
        "modal": true,
        "buttons": [
          {addClass: 'btn btn-primary', text: 'Ok', onClick: function ($noty) {
            $noty.close();
            link = credentialsactions() + "?selected=" + encodeURIComponent(selected);
            if (newID.hasClass("uniquewindows")) {
              link += "&action=addcredtomap&uniqueto=" + encodeURIComponent(ip);
            } else if (newID.hasClass("netbios")) {
              link += "&action=addcredtodomain&domainto=" + encodeURIComponent(ip.toLowerCase());
            } else if (ip != "") {
              link += "&action=validatescanserver&ipmapping=" + encodeURIComponent(ip);
            } else {
              ipto = document.getElementById('iprangeselect').options[document.getElementById('iprangeselect').selectedIndex].value;
              iprangeto = document.getElementById('iprangeselect').options[document.getElementById('iprangeselect').selectedIndex].text;
              $("#iprangetext").val(iprangeto);
              link += "&action=mapiprangetocred&iprangeto=" + encodeURIComponent(ipto);
            }
            $.ajax ({ type: 'POST', url: link,
              success: function(data) {
                closedialog();
              }
            });
            return false;
          },
          id: 'confirm-ok-button'
        },
        {addClass: 'btn btn-primary', text: 'Cancel', onClick: function ($noty) {$noty.close();}}
      ]});
      $('#confirm-ok-button').focus();
      return false;
    }
    <% } else if(Request["mtype"]=="windows") { %>
    function submitselected(selected) {
	      oldid = $("#chosenid").html();

	      if (oldid != selected) {
	        savedhtml = $('#' + selected).clone();
	        $('#' + selected).remove();
	        $('#' + oldid).remove();
	        $('.popupselect').prepend('<li id="' + oldid + '"><span>' + $("#chosencred").html() + '</span></li>');
	        $('.popupselect #' + oldid).addClass($("#credtype").html());
	        $('.popupselect').prepend(savedhtml);
	        $(".popupselect li").removeClass('selected');
	      }

        $.ajax ({ type: 'POST', url: credentialsactions() + "?selected=" + encodeURIComponent(selected) + "&action=changewincredintosmb&id=" + encodeURIComponent($("#mapID").html())
        });

        return closedialog();
    }
    <% } %>
    
</script>
<style type="text/css">
#loader {
  width: 770px;
  height: 100%;
  border: #999999 solid 1px;
  padding: 0px;
  margin: 0px;
  overflow: hidden;
}

#popupcont {
  width: 770px;
  height: 380px;
  overflow-y: overlay;
  margin-top: 10px;
  position: relative;
  overflow-x: hidden;
}

.popupselect {
  list-style-type: none;
  margin: 0;
  padding: 0;
  height: 100%;
  position: relative;
}

.popupselect li span {
  width: inherit;
  display: block;
  padding-left: 10px;
}

.popupselect li {
  padding: 5px;
  border: #FFF solid 1px;
  border-bottom: #F1F1F1 solid 1px;
  border-left: #F1F1F1 solid 1px;
  padding-left: 25px;
  height: 17px;
  margin: 0px;
  overflow: hidden;
  background-position: 5px 4px;
  background-repeat: no-repeat;
  width: 742px;
  position: absolute;
}

li.Windows {  background:  url("<%=GARTATRO.General.PathPrefix() %>images/Windows16.png") no-repeat;  }
.selected.Windows {
  color: HighlightText;
  background:  url("<%=GARTATRO.General.PathPrefix() %>images/Windows16.png") no-repeat Highlight;
}
li.SNMP {  background:  url("<%=GARTATRO.General.PathPrefix() %>images/SNMP16.png") no-repeat;  }
.selected.SNMP {
  color: HighlightText;
  background:  url("<%=GARTATRO.General.PathPrefix() %>images/SNMP16.png") no-repeat Highlight;
}
li.VMware {  background:  url("<%=GARTATRO.General.PathPrefix() %>images/VMware16.png") no-repeat;  }
.selected.VMware {
  color: HighlightText;
  background:  url("<%=GARTATRO.General.PathPrefix() %>images/VMware16.png") no-repeat Highlight;
}
li.SSH {  background:  url("<%=GARTATRO.General.PathPrefix() %>images/SSH16.png") no-repeat;  }

.selected.SSH {
  color: HighlightText;
  background:  url("<%=GARTATRO.General.PathPrefix() %>images/SSH16.png") no-repeat Highlight;
}

<%=Request["type"].ToString() != "iprange" ? @" 
  .ipv4 
  {
    width: 125px;   
  }
" : "" %>
</style>
  <div id="loader" style="margin:4px">
  <form id="Form1" runat="server">
        <input type="hidden" name="selected" id="selected"/>
        <table>
        <% if(Request["new"]=="1") { %>
          
          <tr>
              <td>
                  <%if(Request["type"]=="Windows" || Request["type"]=="mapping") {%>
                        <label class="lbln" style="width: 140px;">Domain or Workgroup:</label>
                  <%} else if (Request.QueryString["type"]== "uniquewin") {%>
                        <label class="lbln" style="width: 140px;">"Domain\Computername":</label>
                  <%} else { %>
                        <label class="lbln" style="width: 140px;">IP Address:</label>
                  <%} %>
              </td>
              <td>
                <input type="text" id="newID" class="required <%if(Request["type"]=="Windows" || Request["type"]=="mapping") {%>netbios<%} else if (Request.QueryString["type"]== "uniquewin") {%> uniquewindows netbios <%} else { %>ipv4<%} %>" name="newID"/>
              </td>
              <td class="hide" id="iprangetd">
                <select id="iprangeselect" name="iprangeselect">
                    <% foreach(DataRow Row in IPranges.Rows){%>
                        <option value="<%= HttpUtility.HtmlEncode(Row["IprangeID"]) %>"><%= HttpUtility.HtmlEncode(Row["Ipstart"]) %> - <%= HttpUtility.HtmlEncode(Row["Ipend"]) %>&nbsp;<%=HttpUtility.HtmlEncode(ScanServers.Rows.Count > 1 ? "(" + Row["Servername"] + ")" : "") %></option>
                    <%}%>
                </select>
              </td>
          </tr>
      </table>
      <input type="hidden" id="iprangetext" name="iprangetext"/>
        <br />
      <%} %>
  </form>
  
<div style="margin-top:4px;margin-bottom:4px;border-top:1px solid #999;width:100%;"></div>
      <div id="popupcont" >
          <ul class="popupselect">
          <%foreach (DataRow Row in Result.Rows)
            {%>
               <li id="<%=Row["CredID"] %>" class="<%=GetType(Row["Credtype"]) %>" style="padding-bottom:2px;padding-top:2px; height: 100%;" ><span><%=HttpUtility.HtmlEncode(Row["Credname"]) %></span></li>
          <%}%>
          </ul>
        <div id="nocredentialsyet" <%if(Result.Rows.Count != 0) {%>style="display: none;"<%}%>>
            <p>No Credentials available. Please add a new credential.</p>
            <a href="<%=GARTATRO.General.PathPrefix() %>Scanning/Credentials/credentialsactions.aspx?action=addcred&to=<%=HttpUtility.HtmlEncode(Request["type"])%>&toid=<%=HttpUtility.HtmlEncode(Request["id"])%>" class="btn loadnewcred"><img src="<%=GARTATRO.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add new credential</a>
        </div>
      </div>
  </div>
<%}%>
