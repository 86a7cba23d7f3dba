<%@ Control Language="C#" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppControles.CtlPeriodoOnco" %>
<asp:Panel ID="pnlPeriodo" runat="server" CssClass="periodo">
    <div id="dvHeaderLine" runat="server">
        <asp:Label ID="lblPeriodoHeader" runat="server" Text="Período" />
        <hr id="hrLine" runat="server" />
    </div>
    <asp:Label ID="lblInicio" runat="server" Text="Início:" AssociatedControlID="txtInicio" />
    <asp:TextBox ID="txtInicio" runat="server" MaxLength="10" Width="80px" />
    <asp:Image ID="imgInicio" runat="server" ImageUrl="~/Imagens/Calendario.png" AlternateText="Calendário" />
    <ajaxToolkit:CalendarExtender ID="cldInicio" runat="server" TargetControlID="txtInicio" PopupButtonID="imgInicio" Format="dd/MM/yyyy" />
    <asp:Label ID="lblFim" runat="server" Text="Fim:" AssociatedControlID="txtFim" />
    <asp:TextBox ID="txtFim" runat="server" MaxLength="10" Width="80px" />
    <asp:Image ID="imgFim" runat="server" ImageUrl="~/Imagens/Calendario.png" AlternateText="Calendário" />
    <ajaxToolkit:CalendarExtender ID="cldFim" runat="server" TargetControlID="txtFim" PopupButtonID="imgFim" Format="dd/MM/yyyy" />
</asp:Panel>
