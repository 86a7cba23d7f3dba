<%@ Control Language="C#" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppControles.CtlAlertOnco" %>
<asp:Panel ID="pnlAlert" runat="server" Visible="false" EnableViewState="false" CssClass="popup popupMensagem" role="alertdialog">
    <div class="popupHeader"><asp:Image ID="imgMark" runat="server" /> <asp:Label ID="lblTitulo" runat="server" /></div>
    <div class="popupBody"><asp:Label ID="lblMensagem" runat="server" /></div>
    <input type="button" value="OK" onclick="this.parentNode.style.display='none';" />
</asp:Panel>
