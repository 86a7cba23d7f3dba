<%@ Page Title="Importação da tabela de preços mobile" Language="C#" MasterPageFile="~/AppMaster/DorriZaMaster.Master" AutoEventWireup="true" Inherits="JALLENIX.Onco.AppPaginas.Cadastros.CadTabelaPrecoImportacaoMobile" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script type="text/javascript">
        function VerificaArquivo() {
            if (document.getElementById('<%= fulArquivo.ClientID %>').value == '') {
                alert('Selecione o arquivo .csv da tabela de preços.');
                return false;
            }
            return true;
        }
    </script>
    <h2><asp:Literal ID="tbpreco" runat="server" Text="Importação da tabela de preços mobile" /></h2>
    <p>Arquivo .csv (campos separados por ";"), com a primeira linha: ItemId;ItemDescricao;EstabelecimentoId;EstabelecimentoDescricao;Laboratorio;Tipo;NomeQuimico;NCM;Categoria;EAN;Observacoes;Hospitalar;Lista;Preco_17;Preco_17_5;Preco_18;Preco_20;PF_CMED_17;PF_CMED_17_5;PF_CMED_18;PF_CMED_20</p>
    <p>Última atualização: <asp:Label ID="lblUltimaAtualizacao" runat="server" Text="nenhuma" /></p>
    <p>
        <asp:FileUpload ID="fulArquivo" runat="server" />
        <asp:Button ID="btnUpload" runat="server" OnClick="btnUpload_Click" />
    </p>
</asp:Content>
