<%@ Page Language="C#" Inherits="UpdateCategory" %>
<html>
<head>
<style>.highlight { background-color: yellow; } .normal { background-color: white; }</style>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" DataKeyNames="CategoryID" AutoGenerateEditButton="true"
    OnRowUpdated="GridView1_RowUpdated" OnRowCreated="GridView1_RowCreated" />
<asp:Label ID="Label1" runat="server" />
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:connstr %>"
    SelectCommand="SELECT CategoryID, CategoryName FROM Category"
    UpdateCommand="UPDATE Category SET CategoryName = @CategoryName WHERE CategoryID = @CategoryID">
    <UpdateParameters><asp:Parameter Name="CategoryName" /><asp:Parameter Name="CategoryID" Type="Int32" /></UpdateParameters>
</asp:SqlDataSource>
</form>
</body>
</html>
