<%-- Stand-in for sign-in: signs in the user ?user= names. --%>
<%@ Page Language="C#" %>
<% FormsAuthentication.RedirectFromLoginPage(Request["user"], false); %>
