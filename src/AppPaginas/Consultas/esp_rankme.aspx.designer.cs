namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_rankme
    {
        protected global::System.Web.UI.UpdatePanel uppFiltros;
        protected global::System.Web.UI.UpdateProgress load;
        protected global::System.Web.UI.WebControls.ImageButton imbFiltros;
        protected global::System.Web.UI.WebControls.Label lblFiltrosHeader;
        protected global::System.Web.UI.WebControls.Panel pnlFiltros;
        protected global::System.Web.UI.WebControls.Panel PnlDetalhes;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.Panel pnlOperaCell;
        protected global::System.Web.UI.WebControls.Label lblDrillCell;
        protected global::System.Web.UI.WebControls.DropDownList drpTipoVisCell;
        protected global::System.Web.UI.WebControls.ImageButton btnExportarExcelViscell;
        protected global::System.Web.UI.WebControls.Image imgTeam;
        protected global::System.Web.UI.WebControls.Label lblConta;
        protected global::System.Web.UI.WebControls.Label lblvalor;
        protected global::System.Web.UI.WebControls.GridView grdOperaCell;
        protected global::System.Web.UI.WebControls.Panel pnlCellDrill;
        protected global::System.Web.UI.WebControls.GridView grdCelulaDay;
        protected global::System.Web.UI.WebControls.Panel pnlDrillStat;
        protected global::System.Web.UI.WebControls.Label lblDrillType;
        protected global::System.Web.UI.WebControls.GridView grdStatusDetalhe;
        protected global::System.Web.UI.WebControls.Panel pnlOperador;
        protected global::System.Web.UI.WebControls.Label lblmes;
        protected global::System.Web.UI.WebControls.DropDownList drpMes;
        protected global::System.Web.UI.WebControls.Label Lblanio;
        protected global::System.Web.UI.WebControls.DropDownList drpAno;
        protected global::System.Web.UI.WebControls.Label lblUserLog;
        protected global::System.Web.UI.WebControls.DropDownList drpEmissor;
        protected global::System.Web.UI.WebControls.Label lblMerc;
        protected global::System.Web.UI.WebControls.Label lblMercado;
        protected global::System.Web.UI.WebControls.Image imgOper;
        protected global::System.Web.UI.WebControls.Label LblUserName;
        protected global::System.Web.UI.WebControls.Label LbltotalFat;
        protected global::System.Web.UI.WebControls.Label lblVtotalFat;
        protected global::System.Web.UI.WebControls.Label LbltotalDev;
        protected global::System.Web.UI.WebControls.Label lblVtotalDev;
        protected global::System.Web.UI.WebControls.Label lblLiquid;
        protected global::System.Web.UI.WebControls.Label lblVliquid;
        protected global::System.Web.UI.WebControls.Image imgFlag;
        protected global::System.Web.UI.WebControls.Label LblMeta;
        protected global::System.Web.UI.WebControls.Label lblVmeta;
        protected global::System.Web.UI.WebControls.Label LblPeraT;
        protected global::System.Web.UI.WebControls.Label lblPercReached;
        protected global::System.Web.UI.WebControls.Image imgMetaStat;
        protected global::System.Web.UI.WebControls.Label lblDesenp;
        protected global::System.Web.UI.WebControls.GridView grdStats;
        protected global::System.Web.UI.WebControls.Label lblvisao;
        protected global::System.Web.UI.WebControls.DropDownList drpVisao;
        protected global::System.Web.UI.WebControls.ImageButton btnExportarExcel;
        protected global::System.Web.UI.WebControls.Panel pnlListConta;
        protected global::System.Web.UI.WebControls.GridView grdListConta;
        protected global::System.Web.UI.WebControls.Label lblVLRtotalFatLeg;
        protected global::System.Web.UI.WebControls.Label lblVLRtotalFat;
        protected global::System.Web.UI.WebControls.Label LabellblVLRtotalFatMeta;
        protected global::System.Web.UI.WebControls.Label lblVLRtotalMeta;
        protected global::System.Web.UI.WebControls.Label LblMetaAting;
        protected global::System.Web.UI.WebControls.Label LblVLRMetaAting;
        protected global::System.Web.UI.WebControls.Image Imgchamp;
        protected global::System.Web.UI.WebControls.Panel pnlPayDay;
        protected global::System.Web.UI.WebControls.GridView grdPayDay;
        protected global::System.Web.UI.WebControls.Panel pnlOperaProd;
        protected global::System.Web.UI.WebControls.GridView grdOperaProd;
    }
}
