<%@ Control Language="C#" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppControles.CtlDataOnco" %>
<asp:Panel ID="pnlCalendar" runat="server" CssClass="data">
    <asp:TextBox ID="txtData" runat="server" MaxLength="10" Width="80px" />
    <asp:Image ID="imgCalendario" runat="server" ImageUrl="~/Imagens/Calendario.png" AlternateText="Calendário" />
    <ajaxToolkit:CalendarExtender ID="cldCalendario" runat="server" TargetControlID="txtData" PopupButtonID="imgCalendario" Format="dd/MM/yyyy" />
    <asp:RequiredFieldValidator ID="rfvDate" runat="server" ControlToValidate="txtData" Enabled="false" Display="Dynamic" Text="*" />
</asp:Panel>
