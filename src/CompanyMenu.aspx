<%@ Page Language="C#" Inherits="CompanyMenu" %>
<html>
<head id="Head1" runat="server"></head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="PowerInfoBank.aspx" Text="Add Company" />
<asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="Browse.aspx" Text="Browse Companies" />
<asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="SearchRecord.aspx" Text="Search Companies" />
<asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="DeleteCompany.aspx" Text="Delete Company" />
</form>
</body>
</html>
