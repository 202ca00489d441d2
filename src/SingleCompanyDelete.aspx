<%@ Page Language="C#" Inherits="SingleCompanyDelete" %>
<html>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
