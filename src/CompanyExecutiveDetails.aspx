<%@ Page Language="C#" Inherits="CompanyExecutiveDetails" %>
<html>
<body>
<form id="form1" runat="server">
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:Panel ID="Panel1" runat="server">
<asp:GridView ID="GridView1" runat="server" />
<asp:GridView ID="GridView2" runat="server" />
</asp:Panel>
</form>
</body>
</html>
