<%@ Page Language="C#" Inherits="DeleteCompany" %>
<html>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="SearchRecord.aspx" Text="Search and Delete" />
<asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="SingleCompanyDelete.aspx" Text="Delete One Company" />
</form>
</body>
</html>
