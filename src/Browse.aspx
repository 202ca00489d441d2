<%@ Page Language="C#" Inherits="Browse" %>
<html>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="CompanyID" HeaderText="CompanyID" />
        <asp:BoundField DataField="CompanyName" HeaderText="CompanyName" />
        <asp:BoundField DataField="CategoryName" HeaderText="CategoryName" />
        <asp:BoundField DataField="CityDist" HeaderText="CityDist" />
        <asp:BoundField DataField="State" HeaderText="State" />
        <asp:BoundField DataField="Phone" HeaderText="Phone" />
        <asp:BoundField DataField="EmailID" HeaderText="EmailID" />
        <asp:BoundField DataField="Website" HeaderText="Website" />
        <asp:HyperLinkField Text="Details" DataNavigateUrlFields="CompanyID" DataNavigateUrlFormatString="BrowseDetails.aspx?CompanyID={0}" />
    </Columns>
</asp:GridView>
</form>
</body>
</html>
