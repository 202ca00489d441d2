<%@ Page Language="C#" Inherits="BrowseDetails" %>
<html>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:Label ID="lblcategory" runat="server" Text="Category" />
<asp:DropDownList ID="ddlcategory" runat="server" />
<asp:Label ID="lblcmpnyname" runat="server" Text="Company Name" />
<asp:TextBox ID="txtcompanyname" runat="server" />
<asp:Label ID="lblprofile" runat="server" Text="Profile" />
<asp:TextBox ID="txtprofile" runat="server" TextMode="MultiLine" />
<asp:Label ID="lbladdress1" runat="server" Text="Address" />
<asp:TextBox ID="txtaddressline1" runat="server" />
<asp:Label ID="lblarea" runat="server" Text="Area" />
<asp:TextBox ID="txtarea" runat="server" />
<asp:TextBox ID="txtaddressline2" runat="server" />
<asp:Label ID="lblcity" runat="server" Text="City / District" />
<asp:TextBox ID="txtcitydist" runat="server" />
<asp:Label ID="lblState" runat="server" Text="State" />
<asp:DropDownList ID="ddlstate" runat="server" />
<asp:Label ID="lblcountry" runat="server" Text="Country" />
<asp:TextBox ID="txtcountry" runat="server" />
<asp:Label ID="lblpincode" runat="server" Text="Pin Code" />
<asp:TextBox ID="txtpincode" runat="server" />
<asp:Label ID="lbltelno1" runat="server" Text="STD Code, Tel No 1" />
<asp:TextBox ID="txtstdcode" runat="server" />
<asp:TextBox ID="txttelno1" runat="server" />
<asp:Label ID="lbltelno2" runat="server" Text="Tel No 2" />
<asp:TextBox ID="txttelno2" runat="server" />
<asp:Label ID="lblfax" runat="server" Text="Fax" />
<asp:TextBox ID="txtfaxno" runat="server" />
<asp:Label ID="Label4" runat="server" Text="E-mail" />
<asp:TextBox ID="txtEmailID" runat="server" />
<asp:Label ID="lblwebsite" runat="server" Text="Website" />
<asp:TextBox ID="txtwebsite" runat="server" />
<asp:Label ID="lblkeyword" runat="server" Text="Keywords" />
<asp:TextBox ID="txtkeyword" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="ExecutiveName" HeaderText="ExecutiveName" />
        <asp:BoundField DataField="Designation" HeaderText="Designation" />
        <asp:BoundField DataField="StdCode" HeaderText="StdCode" />
        <asp:BoundField DataField="BoardLine" HeaderText="BoardLine" />
        <asp:BoundField DataField="DirectLine" HeaderText="DirectLine" />
        <asp:BoundField DataField="Fax" HeaderText="Fax" />
        <asp:BoundField DataField="Email" HeaderText="Email" />
    </Columns>
</asp:GridView>
</form>
</body>
</html>
