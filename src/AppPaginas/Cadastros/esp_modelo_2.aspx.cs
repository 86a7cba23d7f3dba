/*
 * Filters return records by a period and by establishment and item id ranges, and binds them to
 * the cdcatalog repeater. filtrar reads the period control and the range boxes, and stops with an
 * alert when a box does not hold a whole number. It widens an empty start or end date to SQL
 * Server's datetime limits before querying. btnfiltrar_Click and the grid's paging handler both
 * run filtrar. btxls_Click also runs it, writes its result with ExportExcel.WriteTsv under a
 * per-session name and sends ~/Arquivos_Reserva/<name>.xls to the browser. The remaining handlers
 * show or hide the filter panel and the pnlPopModelo popup.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using OnConect.Repositorio.Factory;
using OnConect.Dominio;
using JALLENIX.Onco.AppBaseInfo;
using JALLENIX.Onco.AppControles;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class esp_modelo_2 : OncoBase
    {
        private IControleDevolucaoRepositorio controleDevolucaoRepositorio;

        private IRelatorioReembolsoRepositorio relatorioReembolso;
        private UsuarioKraft userAtivo;

        protected void Page_Init(Object sender, EventArgs e)
        {
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            controleDevolucaoRepositorio = RepositorioFactory.GetControleDevolucaoRepositorio();
            relatorioReembolso = RepositorioFactory.GetRelatorioReembolsoRepositorio();
        }

        /// <summary>
        /// Nothing is bound on load, so the repeater stays empty until a filter or export runs
        /// filtrar.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }


        protected void grdReemb_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The grid is taken from sender, and filtrar also rebinds the repeater with the
            // current filters.
            GridView grid = (GridView)sender;
            grid.PageIndex = e.NewPageIndex;
            grid.DataSource = filtrar();
            grid.DataBind();
        }

        protected void imbFiltros_Click(object sender, ImageClickEventArgs e)
        {
            ShowHideMenu(imbFiltros, pnlFiltros);
        }
        protected void imbGridCloseFollow_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanelPop(false);
        }
        private void ShowHidePanelPop(bool flag)
        {
            pnlPopModelo.Visible = flag;
        }

        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            ShowHidePanelPop(true);
        }
        protected void btnfiltrar_Click(object sender, EventArgs e)
        {

			// The returned list is not used here. Binding the repeater inside filtrar is what
			// updates the page.
			filtrar();
		
		}

        /// <summary>
        /// Binds the returns within the period and the establishment and item ranges to the
        /// repeater (the returns carry no supplier, so the supplier range is parsed only). Returns an
        /// empty list, or null when a range box does not hold a whole number.
        /// </summary>
        public List<RelatorioReembolso> filtrar()
        {


            List<RelatorioReembolso> lstRepFil = new List<RelatorioReembolso>();
            DateTime DtInicio, DtTermino;

            DtInicio = Convert.ToDateTime(dtAt.DataInicio);
            DtTermino = Convert.ToDateTime(dtAt.DataTermino);

            // A nullable bound stays null when its box is empty and is passed to Listar that way.
            int? estaIdDe = null;

            int? estaIdAte = null;
            int fornecedorDe;
            int fornecedorAte;
            int? itemDe = null;
            int? itemAte = null;
					
            // Each range box is parsed only when filled; text that is not a whole number is
            // reported in the alert.
            try
            {
                // Convert.ToInt32 accepts surrounding spaces, so " 12 " gives 12, while "abc" or
                // spaces alone raise FormatException and trigger the alert. Only FormatException
                // is caught, so a value outside the Int32 range raises OverflowException to the
                // caller.
                if (txtFiltrosEstabelecimentoIdDe.Text != "" )
                    estaIdDe = Convert.ToInt32(txtFiltrosEstabelecimentoIdDe.Text);
                if (txtFiltrosEstabelecimentoIdAte.Text != "")
                  estaIdAte = Convert.ToInt32(txtFiltrosEstabelecimentoIdAte.Text);
                if (txtFiltrosFornecedorDe.Text != "")
                  fornecedorDe = Convert.ToInt32(txtFiltrosFornecedorDe.Text);
                if (txtFiltrosFornecedorAte.Text != "")
                  fornecedorAte = Convert.ToInt32(txtFiltrosFornecedorAte.Text);			
                if (txtFiltrosItemIdDe.Text != "")
                   itemDe = Convert.ToInt32(txtFiltrosItemIdDe.Text);
                if (txtFiltrosItemIdAte.Text != "")
                  itemAte = Convert.ToInt32(txtFiltrosItemIdAte.Text);
            }
            catch (FormatException)
            {
                // Returning null, not an empty list, lets btxls_Click tell invalid input apart and
                // skip the export.
                Alert("Informe números inteiros nas faixas de / até.", CtlAlertOnco.Mark.ErrorMark);
                return null;
            }
			
		

		
		    

            // DateTime.MinValue is below SQL Server's datetime range, so an unset start or end is
            // replaced by SqlDateTime's smallest or largest value. That leaves that side of the
            // period open.
            if (DtInicio.Date == DateTime.MinValue)
                DtInicio = SqlDateTime.MinValue.Value;
            if (DtTermino.Date == DateTime.MinValue)
            {

                DtTermino = SqlDateTime.MaxValue.Value;
            }


            cdcatalog.DataSource =  controleDevolucaoRepositorio.Listar(estaIdDe, estaIdAte, itemDe, itemAte, DtInicio, DtTermino);
			cdcatalog.DataBind();
			
            return lstRepFil;

		}
            

        protected void btxls_Click(object sender, EventArgs e)
        {

            // Each session writes a file of its own, so concurrent exports don't share one.
            string arquivo = "Relatorio" + Session.SessionID;
            // filtrar has already shown the alert when it returns null, so the export stops
            // without touching Response.
            List<RelatorioReembolso> lista = filtrar();
            if (lista == null)
                return;
            ExportExcel.WriteTsv(lista, arquivo);

            // Clear drops any output already buffered, so the download holds only the transmitted
            // file. The browser saves it as Relatorio.xls whatever its name on the server.
            Response.Clear();
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("content-disposition", "attachment; " + "filename=Relatorio.xls");
            Response.TransmitFile(Server.MapPath("~/Arquivos_Reserva/" + arquivo + ".xls"));
            // Response.End stops the rest of the page lifecycle, so no page markup is appended to
            // the file.
            Response.End();
        }
    }
}
