<%@ Page Language="C#" Inherits="AddCategory" %>
<html>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:Label ID="lblcategoryID" runat="server" Text="Category ID" />
<asp:TextBox ID="txtcategoryid" runat="server" ReadOnly="true" />
<asp:Label ID="lblcategoryname" runat="server" Text="Category Name" />
<asp:TextBox ID="txtcategoryname" runat="server" />
<asp:Button ID="btnsave" runat="server" Text="Save" OnClick="btnsave_Click" />
<asp:Label ID="lblmessage" runat="server" />
<asp:SqlDataSource ID="SqlDataSource1" runat="server" />
</form>
</body>
</html>
