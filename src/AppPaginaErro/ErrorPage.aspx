<%@ Page Language="C#" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginaErro.ErrorPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title></title>
    <link href="~/Estilos/Onco.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <div class="header"><asp:Label ID="lblErrorHeader" runat="server" CssClass="titulo" /></div>
        <div class="conteudo">
            <asp:Image ID="imgBody" runat="server" ImageUrl="~/Imagens/erro.png" AlternateText="" />
            <p><asp:Label ID="lblDefaultMessage" runat="server" /></p>
            <asp:Image ID="imgLeft" runat="server" ImageUrl="~/Imagens/alerta.png" AlternateText="" />
            <div id="dvImg" runat="server" visible="false"><asp:Image ID="imgAlert" runat="server" AlternateText="" /></div>
            <p><asp:Label ID="lblErrorBody" runat="server" /></p>
            <asp:Button ID="btnErrorOk" runat="server" OnClick="btnErrorOk_Click" />
        </div>
    </form>
</body>
</html>
