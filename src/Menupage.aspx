<%@ Page Language="C#" Inherits="Menupage" %>
<html>
<head runat="server"></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:SiteMapDataSource ID="SiteMapDataSource1" runat="server" />
<asp:Menu ID="Menu1" runat="server" DataSourceID="SiteMapDataSource1" />
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="CompanyMenu.aspx" Text="Companies" />
<asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="MenuPage2.aspx" Text="Categories" />
<asp:LinkButton ID="LinkButton3" runat="server" PostBackUrl="Browse.aspx" Text="Browse Companies" />
<asp:LinkButton ID="LinkButton4" runat="server" PostBackUrl="SearchRecord.aspx" Text="Search Companies" />
</form>
</body>
</html>
