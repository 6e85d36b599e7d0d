<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="windowDisplay.aspx.cs" Inherits="BingFrame.Web.windowDisplay" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title></title>
    <script type="text/javascript">
        function loadDashboard(url, name, isCameraSensitive) {
            document.getElementById('dashboard').src = url;
            document.title = name;
            document.getElementById('isCameraSensitive').value = isCameraSensitive;
        }
    </script>
</head>
<body id="Body" runat="server" style="margin:0">
    <input type="hidden" id="isCameraSensitive" />
    <iframe id="dashboard" style="display:block;border:0;width:100%;height:100vh"></iframe>
</body>
</html>
