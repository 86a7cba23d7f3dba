/*
 * Shows one return request (selected by the FadId query value) in read-only form and records one
 * approval step on it. Page_Init points the repository factory at the configured connection and
 * gets the repositories. On first load, Page_Load fills the reason drop-down before populateHeader
 * sets its value, fills the header and customer fields, and binds the item grid. Both buttons
 * require a justification, then call AprovState with true or false. AprovState checks the user's
 * credentials and profile against the At query value, records the step, sends the notice through
 * mailAdvisor, and stores a follow-up entry.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using OnConect.Dominio;
using OnConect.Repositorio;
using OnConect.Repositorio.Factory;
using System.Net.Mail;
using System.Collections.Generic;
using System.Resources;
using AjaxControlToolkit;
using JALLENIX.Onco.AppControles;


namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public class esp_fadResposta : JALLENIX.Onco.AppBaseInfo.OncoBase
    {
        /// <summary>
        /// Repositories come from RepositorioFactory in Page_Init on every request, postbacks
        /// included, so the button handlers can use them without another setup step.
        /// </summary>
        private IEstabelecimentoRepositorio estabelecimentoRepositorio;
        private IProdutoRepositorio produtoRepositorio;
        private IUsuarioKraftRepositorio usuarioKraftRepositorio;
        private IControleDevolucaoRepositorio controleDevolucaoRepositorio;
        private IHistClienteRepositorio histClienteRepositorio;

        /// <summary>
        /// Page controls with no other state; the header text boxes hold the request key, the grid
        /// lists its items, and txtUsuAut, txtSenhaAut and txtObsGen take the approver's input.
        /// </summary>
        protected HtmlForm Corpo;
        protected ScriptManager smMaster;
        protected CtlAlertOnco CtlAlertOnco;
        protected CtlOptionOnco CtlOptionOnco;
        protected Panel pnlGrid;
        protected Label lblGridHeader;
        protected ImageButton imbGridClose;
        protected Panel pnlBusca;
        protected Label lbltitulo;
        protected Label lblEstaIn;
        protected TextBox txtEstabIn;
        protected Label lblPedidoIn;
        protected TextBox txtPedidoIn;
        protected Label lblNfIn;
        protected TextBox txtNfIn;
        protected Label lblSerieIn;
        protected TextBox txtSerieIn;
        protected Label lblUserIn;
        protected TextBox txtUserIn;
        protected Label lbldata;
        protected TextBox txtDataNf;
        protected Label lblHead1;
        protected Label lblRazao;
        protected TextBox txtrazao;
        protected Label lblEndereco;
        protected TextBox txtEnd;
        protected Label lblBairro;
        protected TextBox txtBairro;
        protected Label lblCidade;
        protected TextBox txtCidade;
        protected Label lblestado;
        protected TextBox txtUf;
        protected Label lblCep;
        protected TextBox txtcep;
        protected Label lblTransp;
        protected TextBox txtTransporta;
        protected Label lblObsNf;
        protected TextBox txtObsNF;
        protected Label Label3;
        protected GridView gridDevo;
        protected Label lblNfTot;
        protected TextBox txtTotalNf;
        protected Label lblValorTotal;
        protected Label lblGrandTotal;
        protected Label lblObs;
        protected TextBox txtObs;
        protected CheckBox ckSeloOk;
        protected Label lblSeloOk;
        protected CheckBox ckCartaConf;
        protected Label lblCarta;
        protected Label lblMotivo;
        protected DropDownList drpMotDevo;
        protected Label lblDest;
        protected TextBox txtMailDest;
        protected Label lblMailDestCc;
        protected TextBox txtMailDestCc;
        protected Label lblUsuAut;
        protected TextBox txtUsuAut;
        protected Label lblSenhaAut;
        protected TextBox txtSenhaAut;
        protected TextBox txtObsGen;
        protected Button btnSalvar;
        protected Button btnCancelar;
       
        protected void Page_Init(object sender, EventArgs e)
        {
            // The factory's provider, connection string and repository type are static settings,
            // so they must be assigned before any Get call below builds a repository. The
            // AppSettings value is converted to an int and cast to the TipoRepositorio enum.
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            this.controleDevolucaoRepositorio = RepositorioFactory.GetControleDevolucaoRepositorio();
            this.produtoRepositorio = RepositorioFactory.GetProdutoRepositorio();
            this.estabelecimentoRepositorio = RepositorioFactory.GetEstabelecimentoRepositorio();
            this.histClienteRepositorio = RepositorioFactory.GetHistClienteRepositorio();
            this.usuarioKraftRepositorio = RepositorioFactory.GetUsuarioKraftRepositorio();

            this.Session["Usuario"] = "Usuario";
        }




        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading runs only on the first GET; on postbacks the controls keep their view state
            // and the button handlers read them from there.
            if (!IsPostBack)
            {
                // A missing or empty FadId falls back to "0", which then goes to Listar as a
                // string.
                string resp = (!string.IsNullOrEmpty(Request.QueryString["FadId"])) ? Request.QueryString["FadId"] : "0";

               


                
                  

                    
                        // The reason list must be loaded before populateHeader sets
                        // drpMotDevo.SelectedValue, because that value must match one of these
                        // loaded items.
                        CarregaDrop(drpMotDevo, controleDevolucaoRepositorio.ListarMotivo(),"motivoDevolucao","idMotivo");
                        ControleDevolucao Entity = controleDevolucaoRepositorio.Listar(resp);
                        // A null estabelecimentoId is the sign that no request matched, so the
                        // panel stays hidden and nothing else is loaded.
                        if (Entity.estabelecimentoId != null)
                        {
                         // Passes the stored request fields in the order of populateHeader's
                         // parameters; repoCli, apvGen, repGen, apvEx, repEx, apvTecnica and
                         // repTecno are taken but not shown by that method.
                         populateHeader(Entity.estabelecimentoId,
                               Entity.nr_nota_fis,
                               Entity.serie,
                               Entity.nr_pedCli,
                               Entity.fadSelo,
                               Entity.fadCartaConf,
                               Entity.fadRepCli,
                               Entity.fadAut_Gen,
                               Entity.fadAut_GenResp,
                               Entity.fadAut_Exp,
                               Entity.fadAut_ExpResp,
                               Entity.fadAut_Tecno,
                               Entity.fadAut_TecnoResp,
                               Entity.fadObservacao,
                               Entity.fadTotalDev,
                               Entity.fadCodMot,
                               Entity.fadDest,
                               Entity.fadDestCC

                               );
                        ShowHidePanel(true);
                    }
                    else
                        {
                        ShowHidePanel(false);
                        }
            }
        }

        /// <summary>
        /// Closing the grid panel only hides it; no data is changed.
        /// </summary>
        protected void imbGridClose_Click(object sender, ImageClickEventArgs e)
        {
            ShowHidePanel(false);
        }

        private void ShowHidePanel(bool flag)
        {
            pnlGrid.Visible = flag;
        }

        /// <summary>
        /// Fills every control from the request and from the first matching customer history row,
        /// then locks the fields so the page works only as a view of the request to be judged.
        /// </summary>
        protected void populateHeader(string estab, string notaFiscal, string serie, string pedido, bool seloOk, bool cartaConf, bool repoCli, bool apvGen, string repGen, bool apvEx, string repEx,
                                      bool apvTecnica, string repTecno, string ObsFad, decimal valorDevolut, int motDevo, string mailDest, string mailDestCC)
        {
            // The five key fields are unlocked before Clean and the assignments, then set ReadOnly
            // again right after.
            txtEstabIn.ReadOnly = false;
            txtNfIn.ReadOnly = false;
            txtPedidoIn.ReadOnly = false;
            txtSerieIn.ReadOnly = false;
            txtUserIn.ReadOnly = false;

            Clean(txtEstabIn, txtNfIn, txtPedidoIn, txtSerieIn, txtUserIn);
            txtEstabIn.Text = estab;
            txtNfIn.Text = notaFiscal;
            txtPedidoIn.Text = pedido;
            txtSerieIn.Text = serie;
            // The user field shows the login of the current user, not a value stored with the
            // request.
            txtUserIn.Text = UserInfo.UserLogin;

            txtEstabIn.ReadOnly = true;
            txtNfIn.ReadOnly = true;
            txtPedidoIn.ReadOnly = true;
            txtSerieIn.ReadOnly = true;
            txtUserIn.ReadOnly = true;

            // Only the first row returned for the establishment, order, invoice and series is
            // used; an empty list makes the [0] index throw ArgumentOutOfRangeException.
            List<HistCliente> ListHistCliente = histClienteRepositorio.SelectToDevolut(estab, pedido, notaFiscal, serie);
            txtrazao.Text = ListHistCliente[0].clienteRazao.ToString();
            txtEnd.Text = ListHistCliente[0].clienteEndereco.ToString();
            txtBairro.Text = ListHistCliente[0].clienteBairro.ToString();
            txtCidade.Text = ListHistCliente[0].clienteCidade.ToString();
            txtcep.Text = ListHistCliente[0].clienteCep.ToString();
            txtUf.Text = ListHistCliente[0].clienteEstado.ToString();
            txtTransporta.Text = ListHistCliente[0].clienteTransporta.ToString();
            txtObsNF.Text = ListHistCliente[0].obsNota.ToUpper();
            // The "c" format gives currency under the current culture, so 1234.5 comes out with
            // that culture's currency symbol and separators.
            txtTotalNf.Text = ListHistCliente[0].valorTotalNf.ToString("c");
            // dataEmissao is converted to DateTime and shown as a short date only, so the time
            // part is dropped.
            txtDataNf.Text = Convert.ToDateTime(ListHistCliente[0].dataEmissao).ToShortDateString();
            
            txtObs.Text = ObsFad;
            ckSeloOk.Checked = seloOk;
            ckCartaConf.Checked = cartaConf;
            // The returned total goes into a label, not a text box, so it is never editable.
            lblGrandTotal.Text = valorDevolut.ToString("c");
            drpMotDevo.SelectedValue = motDevo.ToString();
            txtMailDest.Text = mailDest;
            txtMailDestCc.Text = mailDestCC;

            #region atribuicao DISABLED

            txtrazao.Enabled = false;
            txtEnd.Enabled = false;
            txtBairro.Enabled = false;
            txtCidade.Enabled = false;
            txtcep.Enabled = false;
            txtUf.Enabled = false;
            txtTransporta.Enabled = false;
            txtObsNF.Enabled = false;
            txtTotalNf.Enabled = false;
            txtDataNf.Enabled = false;
            txtObs.Enabled = false;
            ckSeloOk.Enabled = false;
            ckCartaConf.Enabled = false;
            drpMotDevo.Enabled = false;
            txtMailDest.Enabled = false;
            txtMailDestCc.Enabled = false;
            #endregion

                gridDevo.AutoGenerateColumns = false;
                gridDevo.AllowPaging = false;
                // FadId is read again from the query string here; a value that is not an integer
                // makes Convert.ToInt32 throw FormatException before the grid is bound.
                string resp = (!string.IsNullOrEmpty(Request.QueryString["FadId"])) ? Request.QueryString["FadId"] : "0";
                gridDevo.DataSource = controleDevolucaoRepositorio.ListarItem(Convert.ToInt32(resp));
                gridDevo.DataBind();
    
        }

        /// <summary>
        /// Approval path: any non-empty text in txtObsGen counts as a justification, including
        /// spaces only.
        /// </summary>
        protected void btnSalvar_Click(object sender, EventArgs e)
        {
            if (txtObsGen.Text == string.Empty)
            {
                Alert("É necessario justificar a operação");
                return;
            }
            else
            {
             AprovState(true);
            }
        }

        /// <summary>
        /// Records one decision (true approve, false reject) for the sector named by the At query
        /// value. The user and password must be given, the user must exist and be active, and the
        /// user's perSacTipo must equal At. Only then are the step, the e-mail and the follow-up
        /// entry written.
        /// </summary>
        private void AprovState(bool aprovacao)
        {
            UsuarioKraft usuario = new UsuarioKraft();
            string perfil = "";
            string setor = "";
            bool autorizado = false;
            try
              {

                  // At picks the text used in the messages and the follow-up subject: "Gen", "Tec"
                  // and "Exp" each set perfil and setor; any other value leaves both empty. A
                  // missing At throws here before authentication, and the finally block then
                  // writes nothing because autorizado is still false.
                  switch (Request.QueryString["At"].ToString())
                  {
                      case "Gen":
                          {
                              perfil = " aprovação da Gerência. ";
                              setor = "GERENCIA";
                              break;
                          }
                      case "Tec":
                          {
                              perfil = " aprovação da Equipe Tecnica. ";
                              setor = "EQUIPE TECNICA";
                              break;
                          }
                      case "Exp":
                          {
                              perfil = " aprovação da Equipe Expedição. ";
                              setor = "EQUIPE EXPEDIÇÃO";
                              break;
                          }
                  }
                  if (txtUsuAut.Text != string.Empty && txtSenhaAut.Text != string.Empty)
                  {
                      usuario = usuarioKraftRepositorio.Autenticar(txtUsuAut.Text, txtSenhaAut.Text);
                      // A non-null usuarioNome is the test that authentication found a user;
                      // usuarioAtivo must also be true, so a blocked user gets the same message as
                      // a wrong password.
                      if (usuario.usuarioNome != null && usuario.usuarioAtivo)
                      {
                          // The match is exact, so At=Gen works only for a user whose perSacTipo
                          // is "Gen".
                          if (usuario.perSacTipo == Request.QueryString["At"].ToString())
                          {
                              // autorizado is set before aprovStep runs, so if aprovStep or a
                              // later step throws, the finally block still stores the follow-up
                              // entry before the exception moves on.
                              autorizado = true;
                              controleDevolucaoRepositorio.aprovStep(Request.QueryString["At"].ToString(), usuario.usuarioId, aprovacao, Convert.ToInt32(Request.QueryString["FadId"]));
                              // mailAdvisor catches its own send errors, so a failed e-mail does
                              // not stop the success alert or the panel from being hidden.
                              mailAdvisor(Request.QueryString["FadId"], aprovacao, usuario.usuarioId);
                              Alert("Transação Concluida", "Seu feedback foi registrado com sucesso.", CtlAlertOnco.Mark.ExclamationMark);
                              ShowHidePanel(false);
                          }
                          else
                          {
                              Alert("Permissao incorreta", "O fluxo esta no processo " + perfil + "", CtlAlertOnco.Mark.ErrorMark);
                          }

                      }
                      else
                      {
                          Alert("Autenticação inválida", "Usuario/Senha inválida ou acesso bloqueado. ", CtlAlertOnco.Mark.ErrorMark);
                      }
                  }
                  else
                  {
                      Alert("Autenticação Necessaria", "Favor informar usuario e senha para prosseguir. ", CtlAlertOnco.Mark.ErrorMark);
                  
                  }
                  
              }
             catch (Exception)
             {

                 throw;

             }

             finally
             {
            // The follow-up entry is written only after a user has passed the profile check;
            // failed logins and wrong profiles leave no entry.
            if (autorizado)
            {
            ControleDevolucaoFollow fad = new ControleDevolucaoFollow();
            
            string resp = (!string.IsNullOrEmpty(Request.QueryString["FadId"])) ? Request.QueryString["FadId"] : "0";
            fad.fadId = Convert.ToInt32(resp);
            fad.usuarioId = usuario.usuarioId;
            fad.dataFollow = DateTime.Now;

            // Both branches store the justification in upper case; only the subject prefix
            // differs, for example "APROVAÇÃO DA GERENCIA" for an approval with At=Gen.
            if (aprovacao == true)
            { 
            fad.assuntoFollow = "APROVAÇÃO DA " + setor;
            fad.textoFollow = txtObsGen.Text.ToUpper();
            controleDevolucaoRepositorio.InserirFollow(fad);
            }
            else
            {
            fad.assuntoFollow = "REPROVAÇÃO DA " + setor;
            fad.textoFollow = txtObsGen.Text.ToUpper();
                controleDevolucaoRepositorio.InserirFollow(fad);
            }
            }
             }

        }

        /// <summary>
        /// Sends one HTML e-mail about the decision to the addresses in the recipient fields and
        /// stores the result with mailDef: true after Send returns, false if building or sending
        /// the message throws.
        /// </summary>
        protected void mailAdvisor(string fadId, bool resposta, string usuario)
        {
            string directoryAbsoluto = HttpContext.Current.Request.Url.Authority;


            // Mail goes to the host named by the SmtpHost setting on port 25.
            SmtpClient smtpClient = new SmtpClient(ConfigurationManager.AppSettings["SmtpHost"], 25);
            // msgText starts as a link back to this page with At=Gen and the request id. The At
            // switch below replaces it with the upper-cased justification for "Gen", "Tec" and
            // "Exp"; for any other value the link text stays in the body.
            string msgText =string.Format ("<a href='http://{1}/AppPaginas/Cadastros/esp_fadResposta.aspx?onco=44765465467872455123213445&prod=0154454dasacje0OPDS&At=Gen&fadId={0}&bcc=8141054474125&Ems=1313'>Clique aqui para ativar workflow.</a>",fadId,directoryAbsoluto);
            string feedback = "";
            string title = "";
            string imagesdir1 = "\\\\10.1.0.46\\calmelix\\SAC\\IMAGES\\logoSac1.PNG";
            string imagesdir2 = "\\\\10.1.0.46\\calmelix\\SAC\\IMAGES\\logoSac2.PNG";
            string imagesdir3 = "\\\\10.1.0.46\\calmelix\\SAC\\IMAGES\\logoSac3.PNG";
            
           

            if (resposta == true)
            {
                // The date is written in the server culture's long format; the usuario argument is
                // the user id that AprovState passes in.
                feedback = string.Format("Devolução <b>Aprovada</b> por {0} em {1} ", usuario, DateTime.Now.ToLongDateString());
            }
            else
            {
                feedback = string.Format("Devolução <b>Reprovada</b> por {0} em {1} ", usuario, DateTime.Now.ToLongDateString());
            }
            switch (Request.QueryString["At"].ToString())
                  {
                      case "Gen":
                          {
                              title = string.Format(" Feedback Gerencia Devolução Número {0} ",fadId);
                              msgText = string.Format("Motivo : {0}", txtObsGen.Text.ToUpper());
                              break;
                          }
                      case "Tec":
                          {
                              title = string.Format(" Feedback Area Técnica Número {0} ", fadId);
                              msgText = string.Format("Motivo  : {0}", txtObsGen.Text.ToUpper());
                              break;
                          }
                      case "Exp":
                          {
                              title = string.Format(" Feedback Expediçao Número {0} ", fadId);
                              msgText = string.Format("Motivo  : {0}", txtObsGen.Text.ToUpper());
                              break;
                          }
                  }
             
            try
            {
                smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtpClient.EnableSsl = false;


                MailMessage mailMessage = new MailMessage();
                mailMessage.IsBodyHtml = true;
                mailMessage.From = new MailAddress("sistema@empresa.example", "SAC - Calmelix");
                mailMessage.Subject = title;
               
                // Addresses are separated by ';' and empty parts are dropped, so "a@x;;b@x;" gives
                // two recipients. An address MailAddress cannot parse throws FormatException,
                // which the catch below turns into mailDef(false).
                string[] mail = txtMailDest.Text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
               
                if (txtMailDest.Text != string.Empty)
                {
                   for (int index = 0; index < mail.Length; index++)
                {
                    mailMessage.To.Add(new MailAddress(mail[index]));
                }
                }



                // Copy addresses follow the same ';' rule as the main recipients.
                string[] mailCc = txtMailDestCc.Text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                 if (txtMailDestCc.Text != string.Empty)
                 {
                for (int index = 0; index < mailCc.Length; index++)
                {
                    mailMessage.CC.Add(new MailAddress(mailCc[index]));
                }
                 }
             

                
                
                // Placeholders: {0} is msgText, {1} the approved or rejected line, {2} to {4} the
                // three image paths set above.
                mailMessage.Body = string.Format(@"<b>CALMELIX- SAC</b>
                                        <br/>
                                        <hr /> 
                                        {1} :
                                        <p>{0}</p> <p>Este email foi gerado automaticamente, favor nao responder.</p>
                                        <table border='0' cellpadding='0' width='860'>
                                          <tr>
                                            <td width='214' rowspan='4'><p><img width='270' height='130' src='{2}' alt='cid:image001.png@01CE427D.DE061990' /> </p></td>
                                            <td width='640'><p>&nbsp;</p>
                                              <p><strong>CALMELIX MAILING</strong> </p></td>
                                          </tr>
                                          <tr>
                                            <td width='640'><p>SAC<br />
                                              Tel.:    0800 555 0100 </p></td>
                                          </tr>
                                          <tr>
                                            <td width='640'><p>Tel.:    (11) 5555-0100 / 5555-0101<br />
                                                <a href='adm-sac@empresa.example'>sac@empresa.example</a></p></td>
                                          </tr>
                                          <tr>
                                            <td width='640'><p><img border='0' width='110' height='41' src='{3}' alt='cid:image002.png@01CE427D.DE061990' /> </p></td>
                                          </tr>
                                        </table>
                                        <img border='0' width='500' height='103' src='{4}' alt='cid:image003.png@01CE427D.DE061990' /> ",msgText,feedback,imagesdir1,imagesdir2,imagesdir3);
               
     
                // Send runs inside the try, so a network or server error is recorded as
                // mailDef(false) and is not shown to the user.
                smtpClient.Send(mailMessage);
                controleDevolucaoRepositorio.mailDef(true, Convert.ToInt32(fadId));
            }
            catch (Exception)
            {
             controleDevolucaoRepositorio.mailDef(false, Convert.ToInt32(fadId));   
            }


        }


        /// <summary>
        /// Rejection path: requires the same justification as saving, then records the step with
        /// aprovacao false, which makes the follow-up subject start with REPROVAÇÃO.
        /// </summary>
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            if (txtObsGen.Text == string.Empty)
            {
                Alert("É necessario justificar a operação");
                return;
            }

            AprovState(false);
        }
    }
}
