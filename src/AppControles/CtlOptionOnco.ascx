<%@ Control Language="C#" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppControles.CtlOptionOnco" %>
<asp:Panel ID="pnlOption" runat="server" Visible="false" EnableViewState="false" CssClass="popup popupMensagem" role="dialog">
    <div class="popupHeader"><asp:Label ID="lblTitulo" runat="server" /></div>
    <div class="popupBody"><asp:Label ID="lblMensagem" runat="server" /></div>
    <asp:Button ID="btnSim" runat="server" Text="Sim" OnClick="btnSim_Click" />
    <asp:Button ID="btnNao" runat="server" Text="Não" OnClick="btnNao_Click" />
</asp:Panel>
