/*
 * Shows a monthly sales-goal dashboard for the issuer chosen in drpEmissor, for the month and year
 * chosen in drpMes and drpAno. Page_Init configures the repository factory from the application
 * configuration and takes two repositories. The first load fills the selectors and calls
 * RefreshVision, GetTotal and GetTotalDia; later postbacks rebuild only what each handler needs.
 * GetTotal fills the billed, returned and net labels, the goal percentage and the stats and
 * account grids, then sums the account grid to choose a mood image. Grid row commands open a popup
 * panel with drill-down grids, and the two export buttons turn the visible grid's cell text into
 * an .xlsx download.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using System.IO;
using OnConect.Dominio;
using OnConect.Repositorio.Factory;
using JALLENIX.Onco.AppControles;
using JALLENIX.Onco.AppBaseInfo;

namespace JALLENIX.Onco.AppPaginas.Consultas
{
    public partial class esp_rankme : OncoBase
    {
        /// <summary>
        /// Both repositories are created in Page_Init on every request and are used by all handlers
        /// of that request.
        /// </summary>
        private IOperaPayRepositorio operaPayRepositorio;
        private IUsuarioKraftRepositorio usuarioKraftRepositorio;

        /// <summary>
        /// Holds a user loaded during the current request only. It is set on first load, replaced
        /// in GetTotal by the user chosen in drpEmissor, and is not kept across postbacks.
        /// </summary>
        private UsuarioKraft userAtivo;

        protected void Page_Init(object sender, EventArgs e)
        {
            // RepositorioFactory is set through its type, so these settings are static and shared
            // by the process. They must be set before the Get calls below, which build
            // repositories from them.
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            // A missing TipoRepositorio setting converts to 0 before the cast to the enum.
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            operaPayRepositorio = RepositorioFactory.GetOperaPayRepositorio();
            usuarioKraftRepositorio = RepositorioFactory.GetUsuarioKraftRepositorio();
        }

        protected void Page_Load(object sender, EventArgs e)
        {


            //getCurrent
            ScriptManager scriptManager = ScriptManager.GetCurrent(this.Page);
            // Registering the export buttons as full-postback controls lets their handlers replace
            // the whole response with a file, which an asynchronous postback cannot carry.
            scriptManager.RegisterPostBackControl(this.btnExportarExcel);
            scriptManager.RegisterPostBackControl(this.btnExportarExcelViscell);
            if (!IsPostBack)
            {
                userAtivo = usuarioKraftRepositorio.Listar(UserInfo.UserID);
                this.LblUserName.Text = userAtivo.usuarioNome;
                // Items show usuarioNomeFull as text and carry usuarioId as value.
                this.CarregaDrop(this.drpEmissor, usuarioKraftRepositorio.Listar(), "usuarioNomeFull", "usuarioId");
                drpEmissor.SelectedValue = userAtivo.usuarioLogin;
                // Users of type ATD are locked to the preselected issuer.
                if (this.userAtivo.usuarioTipoId.Equals("ATD"))
                {
                    drpEmissor.Enabled = false; 
                }
                // The month and year are written without padding, e.g. "3" for March, so only list
                // items with exactly that value can be selected.
                this.drpMes.SelectedValue = System.DateTime.Now.Month.ToString();
                this.drpAno.SelectedValue = System.DateTime.Now.Year.ToString();
                
                // RefreshVision runs before GetTotal, which then sets drpVisao back to "1" without
                // changing the panels.
                RefreshVision(); 
                GetTotal();
                GetTotalDia();
                // Replaces the market text that GetTotal just set from the goal; the account grid
                // was already bound with that earlier value.
                this.lblMercado.Text = this.usuarioKraftRepositorio.GetPerfil(userAtivo.usuarioLogin);

            }
        }

        /// <summary>
        /// Recomputes every figure for the current issuer, month and year, and resets drpVisao to
        /// the list view; handlers that change the issuer call it first.
        /// </summary>
        private void GetTotal()
        {
            // Starts at 0%, so a zero goal, which skips the division below, still shows a value.
            lblPercReached.Text = "0%";
            GetTotalFat();
            GetTotalDev();
            GetTotalLiq();

            // Reloads the active user from the issuer list value, so the name label follows the
            // selection rather than the logged-in user.
            userAtivo = usuarioKraftRepositorio.Listar(drpEmissor.SelectedValue);

            this.LblUserName.Text = userAtivo.usuarioNome;

            UsuarioMeta _meta = operaPayRepositorio.GetMeta(this.drpEmissor.SelectedValue);
            // A null or empty market type shows as an empty label.
            this.lblMercado.Text = !string.IsNullOrEmpty(_meta.tipoMercado) ? _meta.tipoMercado : "";
            this.lblVmeta.Text = _meta.UsuarioMEta.ToString("c");
            // A zero goal skips the percentage and the image update, so no decimal division by
            // zero happens and imgMetaStat keeps its previous state.
            if (_meta.UsuarioMEta != 0)
            {
                // Net total divided by the goal, times 100; e.g. 12000 net against a 10000 goal
                // gives 120.00%.
                lblPercReached.Text = (operaPayRepositorio.TotalLiquido(drpEmissor.SelectedValue, Convert.ToInt32(drpMes.SelectedValue), Convert.ToInt32(this.drpAno.SelectedValue))
                                      / _meta.UsuarioMEta * 100).ToString("n2") + "%";
                
                // Above 100% of the goal the animated image is shown; exactly 100 or below hides
                // it.
                if ((operaPayRepositorio.TotalLiquido(drpEmissor.SelectedValue, Convert.ToInt32(drpMes.SelectedValue), Convert.ToInt32(this.drpAno.SelectedValue))
                                      / _meta.UsuarioMEta * 100) > 100)
                {
                    imgMetaStat.ImageUrl = "~/imagemCliente/firemeta.gif";
                    imgMetaStat.Visible = true;
                }
                else
                {
                    imgMetaStat.Visible = false;
                }
                
            }

            // Forces the view selector to the account list; callers that need another view set it
            // again afterwards.
            this.drpVisao.SelectedValue = "1";
            this.grdStats.DataSource = this.operaPayRepositorio.ListOpStatus(drpEmissor.SelectedValue, Convert.ToInt32(drpMes.SelectedValue), Convert.ToInt32(drpAno.SelectedValue));
            this.grdStats.AutoGenerateColumns = false;
            this.grdStats.DataBind();
            // Accounts are listed by the market text assigned a few lines above, so that
            // assignment must come first.
            this.grdListConta.DataSource = this.operaPayRepositorio.Listar(Convert.ToInt32(drpMes.SelectedValue), Convert.ToInt32(drpAno.SelectedValue), this.lblMercado.Text);
            this.grdListConta.AutoGenerateColumns = false;
            this.grdListConta.DataBind();
            // Both totals are read back from the bound grid cells, so the grid must be bound
            // before these calls.
            this.lblVLRtotalFat.Text = this.TotalCelula();
            this.lblVLRtotalMeta.Text = this.TotalMeta();
            this.LblVLRMetaAting.Text = "0.00";
            // The ratio is computed only for positive billing and a non-zero goal; otherwise
            // "0.00" stays.
            if (Convert.ToDecimal(this.lblVLRtotalFat.Text) > 0 && Convert.ToDecimal(this.lblVLRtotalMeta.Text) != 0)
            {
                this.LblVLRMetaAting.Text = (Convert.ToDecimal(this.lblVLRtotalFat.Text) / Convert.ToDecimal(this.lblVLRtotalMeta.Text) * 100).ToString("n2");
            }
            // The three checks run in order and later ones win. E.g. 1500 billed against 2000
            // gives 75.00 and the worried image. 25.00 first picks worried and then sad. 100.00 or
            // more gives happy.
            if (Convert.ToDecimal(this.LblVLRMetaAting.Text) >= 100)
            {
                this.Imgchamp.ImageUrl = "~/imagemCliente/happy.gif";
            }
            if (Convert.ToDecimal(this.LblVLRMetaAting.Text) < 100)
            {
                this.Imgchamp.ImageUrl = "~/imagemCliente/worry.gif";
            }
            if (Convert.ToDecimal(this.LblVLRMetaAting.Text) <= 30)
            {
                this.Imgchamp.ImageUrl = "~/imagemCliente/sad.gif";
            }
            // The percent sign is appended only after the numeric checks, because
            // Convert.ToDecimal would reject it.
            this.LblVLRMetaAting.Text += "%";
        }


        private void GetTotalLiq()
        {
            // Removes "-PJ" from the issuer value before the query, e.g. "X-PJ" queries "X";
            // GetTotalDev and GetTotalFat do the same.
            this.lblVliquid.Text = this.operaPayRepositorio.TotalLiquido(this.drpEmissor.SelectedValue.Replace("-PJ",""), Convert.ToInt32(this.drpMes.SelectedValue), Convert.ToInt32(this.drpAno.SelectedValue)).ToString("c");
        }

        private void GetTotalDev()
        {
            this.lblVtotalDev.Text = this.operaPayRepositorio.TotalDev(this.drpEmissor.SelectedValue.Replace("-PJ", ""), Convert.ToInt32(this.drpMes.SelectedValue), Convert.ToInt32(this.drpAno.SelectedValue)).ToString("c");
        }

        private void GetTotalFat()
        {
            this.lblVtotalFat.Text = this.operaPayRepositorio.TotalFat(this.drpEmissor.SelectedValue.Replace("-PJ", ""), Convert.ToInt32(this.drpMes.SelectedValue), Convert.ToInt32(this.drpAno.SelectedValue)).ToString("c");
        }

        protected void imbFiltros_Click(object sender, ImageClickEventArgs e)
        {
            this.ShowHideMenu(this.imbFiltros, this.pnlFiltros);
        }

        protected void imbGridCloseFollow_Click(object sender, ImageClickEventArgs e)
        {
            this.ShowHidePanelPop(false);
        }

        /// <summary>
        /// Shows or hides the popup detail panel: the row-command handlers open it and the close
        /// button hides it.
        /// </summary>
        private void ShowHidePanelPop(bool flag)
        {
            this.PnlDetalhes.Visible = flag;
        }

        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            this.ShowHidePanelPop(true);
        }

        protected void drpEmissor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // GetTotal resets drpVisao to "1", so RefreshVision then shows the account list panel.
            this.GetTotal();
            RefreshVision();
            this.GetTotalDia();

        }

        /// <summary>
        /// Sums the third column (index 2) of the account grid, whose total fills lblVLRtotalFat,
        /// and formats it with two decimals. An empty grid gives a formatted zero, and a
        /// non-numeric cell makes Convert.ToDecimal throw.
        /// </summary>
        private string TotalCelula()
        {
            decimal result;
            result = 0;
            foreach (GridViewRow _row in this.grdListConta.Rows)
            {

                result += Convert.ToDecimal(_row.Cells[2].Text);
            }


            return result.ToString("n2");

        }

        /// <summary>
        /// Works like TotalCelula on the fourth column (index 3), whose sum is shown as the goal
        /// total.
        /// </summary>
        private string TotalMeta()
        {
            decimal result;
            result = 0;
            foreach (GridViewRow _row in this.grdListConta.Rows)
            {

                result += Convert.ToDecimal(_row.Cells[3].Text);
            }
           

            return result.ToString("n2");

        }

        /// <summary>
        /// Maps drpVisao values to panels: "1" shows the account list, "2" the daily grid (rebound)
        /// and "3" the product grid (rebound). Any other value leaves the panels unchanged.
        /// </summary>
        private void RefreshVision()
        {
            switch (this.drpVisao.SelectedValue)
            {
                case "1":
                    this.pnlListConta.Visible = true;
                    this.pnlPayDay.Visible = false;
                    this.pnlOperaProd.Visible = false;
                    break;
                case "2":
                    this.pnlListConta.Visible = false;
                    this.pnlPayDay.Visible = true;
                    this.pnlOperaProd.Visible = false;
                    this.GetTotalDia();
                    break;
                case "3":
                    this.pnlListConta.Visible = false;
                    this.pnlPayDay.Visible = false;
                    this.pnlOperaProd.Visible = true;
                    this.grdOperaProd.AutoGenerateColumns = false;
                    this.grdOperaProd.DataSource = this.operaPayRepositorio.ListarProd(Convert.ToInt32(drpMes.SelectedValue), Convert.ToInt32(drpAno.SelectedValue), this.drpEmissor.SelectedValue);
                    this.grdOperaProd.DataBind();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Repeats RefreshVision's switch, so changes to one must be made in both.
        /// </summary>
        protected void drpVisao_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.drpVisao.SelectedValue)
            {
                case "1":
                    this.pnlListConta.Visible = true;
                    this.pnlPayDay.Visible = false;
                    this.pnlOperaProd.Visible = false;
                    break;
                case "2":
                    this.pnlListConta.Visible = false;
                    this.pnlPayDay.Visible = true;
                    this.pnlOperaProd.Visible = false;
                    this.GetTotalDia();
                    break;
                case "3":
                    this.pnlListConta.Visible = false;
                    this.pnlPayDay.Visible = false;
                    this.pnlOperaProd.Visible = true;
                    this.grdOperaProd.AutoGenerateColumns = false;
                    this.grdOperaProd.DataSource = this.operaPayRepositorio.ListarProd(Convert.ToInt32(drpMes.SelectedValue), Convert.ToInt32(drpAno.SelectedValue), this.drpEmissor.SelectedValue);
                    this.grdOperaProd.DataBind();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebinds the daily grid for the selected issuer, month and year, whether or not its panel
        /// is visible.
        /// </summary>
        private void GetTotalDia()
        {
            this.grdPayDay.AutoGenerateColumns = false;
            this.grdPayDay.DataSource = this.operaPayRepositorio.ListarDia(Convert.ToInt32(drpMes.SelectedValue), Convert.ToInt32(drpAno.SelectedValue), this.drpEmissor.SelectedValue);
            this.grdPayDay.DataBind();
        }

        protected void grdListConta_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Selecionar"))
            {
                this.GetOperacell(e);
            }

        }

        private void GetOperacell(GridViewCommandEventArgs e)
        {
            // Access is decided by the logged-in user's login, not by the issuer selected in the
            // page.
            UsuarioKraft _kraft = this.usuarioKraftRepositorio.Listar(UserInfo.UserLogin);
            try
            {
                // Only the SUP, GER and ADM types see the drill-down; all others get an alert.
                if (_kraft.usuarioTipoId.Equals("SUP") || _kraft.usuarioTipoId.Equals("GER") || _kraft.usuarioTipoId.Equals("ADM"))
                {
                    this.ShowHidePanelPop(true);
                    // The command argument carries the account, billed value and goal separated by
                    // '|'; e.g. "C1|1500|2000" shows 75.00%. A missing part, non-numeric text or a
                    // zero goal throws and ends in the catch.
                    string[] _array = e.CommandArgument.ToString().Split('|');
                    this.lblConta.Text = _array[0];
                    this.lblvalor.Text = string.Format("Valor Faturado : {0}     Valor da Meta : {1}   Percentual Atingido: {2} "
                                                       , Convert.ToDecimal(_array[1]).ToString("c")
                                                       , Convert.ToDecimal(_array[2]).ToString("c"), ((Convert.ToDecimal(_array[1]) / Convert.ToDecimal(_array[2])) * 100).ToString("n2") + "%" );
                    this.lblDrillCell.Text = string.Format("DrillDown de Conta de Vendas : {0}", this.lblConta.Text);
                    this.grdOperaCell.AutoGenerateColumns = false;
                    // The query uses the account text just stored in lblConta, which
                    // drpTipoVisCell_SelectedIndexChanged reuses later.
                    this.grdOperaCell.DataSource = this.operaPayRepositorio.ListarCelula(Convert.ToInt32(drpMes.SelectedValue), Convert.ToInt32(drpAno.SelectedValue), this.lblConta.Text);
                    this.grdOperaCell.DataBind();
                    this.pnlOperaCell.Visible = true;
                    // Resets the cell view selector to "0". The page ends with the team grid shown
                    // and the daily grid and its panel hidden, the same state that the selector's
                    // case "0" produces.
                    this.drpTipoVisCell.SelectedValue = "0";

                    this.imgTeam.ImageUrl = "~/ImagemCliente/sales_team_mgt.jpg";
                    this.grdCelulaDay.Visible = false;
                    this.pnlCellDrill.Visible = true;
                    this.pnlDrillStat.Visible = false;
                    this.grdOperaCell.Visible = true;
                    this.grdCelulaDay.Visible = false;
                    this.pnlCellDrill.Visible = false;
                    
                }
                else
                {
                    this.Alert("O Seu perfil nao permite a visualização de detalhes", CtlAlertOnco.Mark.ExclamationMark);
                }

            }
            catch (Exception)
            {
                // Any failure above, including one in the repository calls, hides the popup that
                // may already have been opened.
                this.Alert("Não é possivel exibir as informações, verifique o valor da meta.", CtlAlertOnco.Mark.ExclamationMark);
                this.ShowHidePanelPop(false);
            }
        }

        protected void grdOperaCell_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Selecting a row switches the whole page to the issuer in the command argument and
            // shows its daily view; the argument must match a value in drpEmissor.
            if (e.CommandName.Equals("Selecionar"))
            {
                this.ShowHidePanelPop(false);
                this.drpEmissor.SelectedValue = e.CommandArgument.ToString();
                GetTotal();
                // GetTotal has just set the view to "1". This overrides it to "2" and sets the
                // panels the same way RefreshVision's case "2" does.
                this.drpVisao.SelectedValue = "2";
                this.pnlListConta.Visible = false;
                this.pnlPayDay.Visible = true;
                this.pnlOperaProd.Visible = false;
                GetTotalFat();
                GetTotalDev();
                GetTotalLiq();
                GetTotalDia();
            }
        }

        protected void grdStats_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName.Equals("Selecionar"))
            {
                // Opens the popup with the status detail instead of the cell drill-down; the
                // command argument is the status passed to the detail query.
                this.ShowHidePanelPop(true);
                this.pnlOperaCell.Visible = false;
                this.pnlDrillStat.Visible = true;
                // Paging is off, so every detail row is bound at once.
                this.grdStatusDetalhe.AllowPaging = false;
                this.grdStatusDetalhe.AutoGenerateColumns = false;
                this.grdStatusDetalhe.DataSource = this.operaPayRepositorio.ListOpStatusDetalhe(drpEmissor.SelectedValue, Convert.ToInt32(drpMes.SelectedValue), Convert.ToInt32(drpAno.SelectedValue), e.CommandArgument.ToString());
                this.grdStatusDetalhe.DataBind();
                this.lblDrillType.Text = string.Format("DrillDown de Status {0}", e.CommandArgument.ToString());
            }
        }

        protected void grdStatusDetalhe_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row != null)
            {
                if (e.Row.RowType.Equals(DataControlRowType.DataRow))
                {
                    // For each data row, hands the row's Select button and its command argument to
                    // VerDetalhesPedido with false. Every data row must contain an ImageButton
                    // with ID Select, because the lookup is cast and used without a check.
                    this.VerDetalhesPedido(((ImageButton)e.Row.FindControl("Select")).CommandArgument, (ImageButton)e.Row.FindControl("Select"), false);
                }
            }

        }

        protected void drpTipoVisCell_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "0" shows the team grid and "1" shows the daily grid with its panel. Both cases
            // query again using the account that GetOperacell stored in lblConta.
            switch (this.drpTipoVisCell.SelectedValue)
            {
                case "0":
                    this.grdOperaCell.Visible = true;
                    this.grdCelulaDay.Visible = false;
                    this.pnlCellDrill.Visible = false;
                    this.imgTeam.ImageUrl = "~/ImagemCliente/sales_team_mgt.jpg";
                    this.grdOperaCell.AutoGenerateColumns = false;
                    this.grdOperaCell.DataSource = this.operaPayRepositorio.ListarCelula(Convert.ToInt32(drpMes.SelectedValue), Convert.ToInt32(drpAno.SelectedValue), this.lblConta.Text);
                    this.grdOperaCell.DataBind();
                    break;
                case "1":
                    this.grdOperaCell.Visible = false;
                    this.grdCelulaDay.Visible = true;
                    this.pnlCellDrill.Visible = true;
                    this.imgTeam.ImageUrl = "~/ImagemCliente/calendary.jpg";
                    this.grdCelulaDay.AutoGenerateColumns = false;
                    this.grdCelulaDay.DataSource = this.operaPayRepositorio.ListarCelulaDia(Convert.ToInt32(drpMes.SelectedValue), Convert.ToInt32(drpAno.SelectedValue), this.lblConta.Text);
                    this.grdCelulaDay.DataBind();
                    break;
                default:
                    break;
            }
        }

        protected void exportarExcel_Click(object sender, ImageClickEventArgs e)
        {
            this.ExportarExcel();
        }

        public void ExportarExcel()
        {
             
            // Copies the text of the grid behind the selected drpVisao index (0 accounts, 1 daily,
            // 2 products) into a DataTable and sends it as Excel.xlsx. An empty grid or any other
            // index leaves the table empty, and then nothing is sent.
            DataTable dt = new DataTable("GridView");
            switch (this.drpVisao.SelectedIndex)
            {
                case 0:
                    if (this.grdListConta.Rows.Count !=0)
                    {
                        foreach (TableCell cell in this.grdListConta.HeaderRow.Cells)
                        {

                            // Column names come from the header text, so two equal headers make
                            // Columns.Add throw.
                            dt.Columns.Add(cell.Text);
                        }

                        foreach (GridViewRow row in this.grdListConta.Rows)
                        {
                            // Adds a blank row and fills it by position, so data rows must not
                            // have more cells than the header has columns.
                            dt.Rows.Add();
                            for (int i = 0; i < row.Cells.Count; i++)
                            {

                                dt.Rows[dt.Rows.Count - 1][i] = row.Cells[i].Text;
                            }
                        }
                    }
                    break;
                case 1:
                    if (this.grdPayDay.Rows.Count !=0)
                    {
                        foreach (TableCell cell in this.grdPayDay.HeaderRow.Cells)
                        {

                            dt.Columns.Add(cell.Text);
                        }

                        foreach (GridViewRow row in this.grdPayDay.Rows)
                        {
                            dt.Rows.Add();
                            for (int i = 0; i < row.Cells.Count; i++)
                            {

                                dt.Rows[dt.Rows.Count - 1][i] = row.Cells[i].Text;
                            }
                        }
                    }
                    break;
                case 2:

                    if (this.grdOperaProd.Rows.Count != 0)
                    {
                        foreach (TableCell cell in this.grdOperaProd.HeaderRow.Cells)
                        {

                            dt.Columns.Add(cell.Text);
                        }

                        foreach (GridViewRow row in this.grdOperaProd.Rows)
                        {
                            dt.Rows.Add();
                            for (int i = 0; i < row.Cells.Count; i++)
                            {

                                dt.Rows[dt.Rows.Count - 1][i] = row.Cells[i].Text;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            if (dt.Rows.Count !=0 )
            {
                using (ClosedXML.Excel.XLWorkbook wb = new ClosedXML.Excel.XLWorkbook())
                {
                    wb.Worksheets.Add(dt);
                    // Clears the buffered page output so that only the workbook bytes reach the
                    // client.
                    Response.Clear();
                    Response.Buffer = true;
                    Response.Charset = "";
                    Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    Response.AddHeader("content-disposition", "attachment;filename=Excel.xlsx");
                    using (MemoryStream MyMemoryStream = new MemoryStream())
                    {
                        // The workbook is written to memory first and then copied to the response
                        // stream.
                        wb.SaveAs(MyMemoryStream);
                        MyMemoryStream.WriteTo(Response.OutputStream);
                        Response.Flush();
                        // Response.End stops the request here, so the page is not rendered after
                        // the file.
                        Response.End();
                    }
                }
            }
        }


        protected void ExportarExcelViscell_Click(object sender, ImageClickEventArgs e)
        {
            this.ExportarExcelViscell();
        }

        public void ExportarExcelViscell()
        {
            // Exports the drill-down grid chosen in drpTipoVisCell (index 0 team, 1 daily) in the
            // same way as ExportarExcel.
            DataTable dt = new DataTable("GridView");
            // An empty or unbound grid has no header row: nothing is exported and the page stays.
            if ((this.drpTipoVisCell.SelectedIndex == 0 ? this.grdOperaCell : this.grdCelulaDay).Rows.Count == 0)
                return;
            switch (this.drpTipoVisCell.SelectedIndex)
            {
                case 0:
                    foreach (TableCell cell in this.grdOperaCell.HeaderRow.Cells)
                    {

                        dt.Columns.Add(cell.Text);
                    }

                    foreach (GridViewRow row in this.grdOperaCell.Rows)
                    {
                        dt.Rows.Add();
                        for (int i = 0; i < row.Cells.Count; i++)
                        {

                            dt.Rows[dt.Rows.Count - 1][i] = row.Cells[i].Text;
                        }
                    }
                    break;
                case 1:
                    foreach (TableCell cell in this.grdCelulaDay.HeaderRow.Cells)
                    {

                        dt.Columns.Add(cell.Text);
                    }

                    foreach (GridViewRow row in this.grdCelulaDay.Rows)
                    {
                        dt.Rows.Add();
                        for (int i = 0; i < row.Cells.Count; i++)
                        {

                            dt.Rows[dt.Rows.Count - 1][i] = row.Cells[i].Text;
                        }
                    }
                    break;
                default:
                    break;
            }
            using (ClosedXML.Excel.XLWorkbook wb = new ClosedXML.Excel.XLWorkbook())
            {
                wb.Worksheets.Add(dt);
                Response.Clear();
                Response.Buffer = true;
                Response.Charset = "";
                Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                Response.AddHeader("content-disposition", "attachment;filename=Excel.xlsx");
                using (MemoryStream MyMemoryStream = new MemoryStream())
                {
                    wb.SaveAs(MyMemoryStream);
                    MyMemoryStream.WriteTo(Response.OutputStream);
                    Response.Flush();
                    Response.End();
                }
            }
        }
        
        

        /// <summary>
        /// Overriding with an empty body skips the base check that throws when a server control
        /// renders outside a server form.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {
        }


    }


}
