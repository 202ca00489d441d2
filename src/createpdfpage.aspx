<%@ Page Language="C#" Inherits="createpdfpage" %>
<html>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
