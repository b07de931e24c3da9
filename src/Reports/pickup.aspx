<%@ Page Language="C#" CodeFile="pickup.aspx.cs" Inherits="Reports_Pickup" %>
<form runat="server">
<asp:Label ID="CustomerLabel" runat="server" Text="Customer" />
<asp:DropDownList ID="Customer" runat="server" />
<asp:Label ID="StartDateText" runat="server" />
<input id="StartDate" runat="server" />
<asp:Label ID="EndDateText" runat="server" />
<input id="EndDate" runat="server" />
<asp:Button ID="RunReport" runat="server" Text="Run Report" OnClick="RunReport_Click" />
<asp:GridView ID="DriversLog" runat="server" />
</form>
<script>var locations = <%= LocationsJson %>;</script>
