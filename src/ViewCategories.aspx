<%@ Page Language="C#" Inherits="ViewCategories" %>
<html>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="blank.gif" AlternateText="Export to PDF" OnClick="ImageButton1_Click" />
<asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" />
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:connstr %>"
    SelectCommand="SELECT CategoryID, CategoryName FROM Category" />
</form>
</body>
</html>
