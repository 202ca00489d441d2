<%@ Page Language="C#" Inherits="PowerInfoBank" %>
<html>
<body>
<form id="form1" runat="server">
<asp:SiteMapPath ID="SiteMapPath1" runat="server" />
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<asp:Label ID="lblcategory" runat="server" Text="Category" />
<asp:DropDownList ID="ddlcategory" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ddlcategory" ErrorMessage="Select a category" />
<asp:Label ID="lblcmpnyname" runat="server" Text="Company Name" />
<asp:TextBox ID="txtcompanyname" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtcompanyname" ErrorMessage="Enter the company name" />
<asp:Label ID="lblprofile" runat="server" Text="Profile" />
<asp:TextBox ID="txtprofile" runat="server" TextMode="MultiLine" />
<asp:Label ID="lbladdress1" runat="server" Text="Address" />
<asp:TextBox ID="txtaddressline1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtaddressline1" ErrorMessage="Enter the address" />
<asp:Label ID="lblarea" runat="server" Text="Area" />
<asp:TextBox ID="txtarea" runat="server" />
<asp:TextBox ID="txtaddressline2" runat="server" />
<asp:Label ID="lblcity" runat="server" Text="City / District" />
<asp:TextBox ID="txtcitydist" runat="server" />
<asp:Label ID="lblState" runat="server" Text="State" />
<asp:DropDownList ID="ddlstate" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="ddlstate" ErrorMessage="Select a state" />
<asp:Label ID="lblcountry" runat="server" Text="Country" />
<asp:TextBox ID="txtcountry" runat="server" />
<asp:Label ID="lblpincode" runat="server" Text="Pin Code" />
<asp:TextBox ID="txtpincode" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtpincode" ValidationExpression="\d{6}" ErrorMessage="Six digits" />
<asp:Label ID="lbltelno1" runat="server" Text="STD Code, Tel No 1" />
<asp:TextBox ID="txtstdcode" runat="server" />
<asp:TextBox ID="txttelno1" runat="server" />
<asp:Label ID="lbltelno2" runat="server" Text="Tel No 2" />
<asp:TextBox ID="txttelno2" runat="server" />
<asp:Label ID="lblfax" runat="server" Text="Fax" />
<asp:TextBox ID="txtfaxno" runat="server" />
<asp:Label ID="Label4" runat="server" Text="E-mail" />
<asp:TextBox ID="txtEmailID" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtEmailID" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Not an e-mail address" />
<asp:Label ID="lblwebsite" runat="server" Text="Website" />
<asp:TextBox ID="txtwebsite" runat="server" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtwebsite" ValidationExpression="http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?" ErrorMessage="Not a web address" />
<asp:Label ID="lblkeyword" runat="server" Text="Keywords" />
<asp:TextBox ID="txtkeyword" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnRowCreated="Gridview1_RowCreated">
    <Columns>
        <asp:BoundField DataField="Executiveid" HeaderText="No" />
        <asp:TemplateField HeaderText="Name"><ItemTemplate><asp:TextBox ID="txtexecname" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Designation"><ItemTemplate><asp:TextBox ID="txtexecdesignation" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="STD Code"><ItemTemplate><asp:TextBox ID="txtstdcode" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Board Line"><ItemTemplate><asp:TextBox ID="txtboardline" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Direct Line"><ItemTemplate><asp:TextBox ID="txtdirectline" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Fax"><ItemTemplate><asp:TextBox ID="txtfax" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="E-mail"><ItemTemplate><asp:TextBox ID="txtemail" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField>
            <ItemTemplate><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="blank.gif" AlternateText="Remove" CausesValidation="false" OnClick="ImageButton1_Click" /></ItemTemplate>
            <FooterTemplate><asp:Button ID="BTNADD" runat="server" Text="Add" CausesValidation="false" OnClick="BTNADD_Click" /></FooterTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:Button ID="btnsave" runat="server" Text="Save" OnClick="btnsave_Click" />
<asp:Button ID="btnreset" runat="server" Text="Reset" CausesValidation="false" OnClick="btnreset_Click" />
<asp:Label ID="lblmessage" runat="server" />
<asp:Label ID="lblerror" runat="server" />
</form>
</body>
</html>
