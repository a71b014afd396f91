<%@ Page Language="C#" AutoEventWireup="true" CodeFile="WebrolesChanges.aspx.cs" Inherits="WebrolesChanges" EnableViewState="false" EnableEventValidation="false" %>

<p>
    Welcome to Ralvorix 6.0!
</p>
<p>
    You'll notice we've made some changes to website permissions. 
    A single field, located <a href="<%=GARTATRO.General.PathPrefix()%>configuration/WebUsers/" target="_blank">here</a>, now controls basic access to the Ralvorix web console. 
    In addition, <a href="<%=GARTATRO.General.PathPrefix()%>showup/index.aspx" target="_blank">the Showup tab</a> can now be hidden and a role called 'Stats reports only' has been added allowing access to only the Showup tab. Enhanced permissions are now in the header of Report edit mode in the console.
    You will also notice that we based your permissions on our understanding of your site. 
    Of course, could be things we've missed, so please verify that all permissions are properly set. If you have any trouble please email <a href="mailto:support@ralvorix.com">support@ralvorix.com</a>.
</p>
<p>
    Note that all system roles and assets remain visible or invisible based on location, as before.
</p>
<p>
    Thanks for using Ralvorix!
