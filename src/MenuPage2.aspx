<%@ Page Language="C#" Inherits="MenuPage2" %>
<html>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="AddCategory.aspx" Text="Add Category" />
<asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="ViewCategories.aspx" Text="View Categories" />
<asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="EditCategories.aspx" Text="Edit Categories" />
<asp:HyperLink ID="HyperLink4" runat="server" NavigateUrl="DeleteCategories.aspx" Text="Delete Categories" />
</form>
</body>
</html>
