<%@ Page Language="C#" Inherits="SearchRecord" %>
<html>
<head id="Head1" runat="server">
<style>.highlight { background-color: yellow; }</style>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:TextBox ID="txtSearch" runat="server" />
<asp:Button ID="Button1" runat="server" Text="Search" OnClick="Button1_Click" />
<asp:GridView ID="grdSearch" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="CompanyID" HeaderText="ID" />
        <asp:TemplateField HeaderText="Company"><ItemTemplate><%# Highlight(Eval("Nme").ToString()) %></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="CityDist" HeaderText="City" />
        <asp:TemplateField><ItemTemplate><asp:ImageButton ID="imgdelete" runat="server" ImageUrl="blank.gif" AlternateText="Delete" CommandArgument='<%# Eval("CompanyID") %>' OnClick="imgdelete_Click" /></ItemTemplate></asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:connstr %>"
    DeleteCommand="DELETE FROM ExecutiveDetails WHERE CompanyID = @CompanyID; DELETE FROM PowerInfoBankCompany WHERE CompanyID = @CompanyID">
    <DeleteParameters><asp:Parameter Name="CompanyID" Type="Int32" /></DeleteParameters>
</asp:SqlDataSource>
</form>
</body>
</html>
