using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using OnConect.Repositorio.Factory;
using System.Web.Configuration;
using System.IO;
using OnConect.Utility;
using OnConect.Dominio;
using System.Linq;
using JALLENIX.Onco.AppControles;

namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    /// <summary>
    /// Page that imports the mobile price table from an uploaded CSV file, checks its rows, stores
    /// them and records which user ran the import.
    /// </summary>
    public class CadTabelaPrecoImportacaoMobile : JALLENIX.Onco.AppBaseInfo.OncoBase
    {
        private OnConect.Dominio.ITabelaPrecoMobileRepositorio tabelaPrecoMobileRepositorio;
        private OnConect.Dominio.IUsuarioKraftRepositorio usuarioKraftRepositorio;
        private OnConect.Dominio.IHistoricoTabelaPrecoMobileRepositorio historicoTabelaPrecoMobileRepositorio;
        private OnConect.Dominio.UsuarioKraft userAtivo;

        private OnConect.Dominio.HistoricoTabelaPrecoMobile historicoTabelaPrecoMobile;

        protected Literal tbpreco;
        protected Label lblUltimaAtualizacao;
        protected FileUpload fulArquivo;
        protected Button btnUpload;

        /// <summary>
        /// Evento inicial chamado ao carregar a página
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //CARREGA O VALIDATOR PERSONALIZADO PARA UPLOAD
            btnUpload.Attributes.Add("onclick", "return VerificaArquivo()");

            //Carregar todas as informações de globalização para essa página
            CarregaGlobalization();

            //Inicializa os repositórios
            RepositorioFactory.ProviderName = ConfigurationManager.ConnectionStrings["defaultConnection"].ProviderName;
            // The factory settings are static and are set again on every load, before any
            // repository is requested, because the Get calls below read them.
            RepositorioFactory.ConnectionString = ConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
            RepositorioFactory.TipoRepositorio = (TipoRepositorio)Convert.ToInt32(ConfigurationManager.AppSettings["TipoRepositorio"]);
            //Inicializar o repositório de itens
            tabelaPrecoMobileRepositorio = RepositorioFactory.GetTabelaPrecoMobileRepositorio();
            usuarioKraftRepositorio = RepositorioFactory.GetUsuarioKraftRepositorio();
            historicoTabelaPrecoMobileRepositorio = RepositorioFactory.GetHistoricoTabelaPrecoMobileRepositorio();

            // Runs on every request, postbacks included, so the label always shows the latest
            // recorded import.
            AtualizaData();

            //Carrega o usuário ativo
            userAtivo = usuarioKraftRepositorio.Listar(UserInfo.UserID);
        }

        /// <summary>
        /// Evento acionado ao clicar no botão btnupload
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            GravaArquivo(fulArquivo.PostedFile);
        }

        /// <summary>
        /// Função para carregar as variáveis de globalização
        /// </summary>
        private void CarregaGlobalization()
        {
            btnUpload.Text = GetResourceValueFromOutSide("lblCarregar");
        }


        /// <summary>
        /// Grava o arquivo de upload no server
        /// </summary>
        /// <param name="file">Stream file</param>
        public void GravaArquivo(HttpPostedFile file)
        {

            //Verificar se foi configurado no web.config o caminho de upload
            if (WebConfigurationManager.AppSettings["PATH_TABELA_PRECO_IMPORTACAO_MOBILE"] == null || String.IsNullOrEmpty(WebConfigurationManager.AppSettings["PATH_TABELA_PRECO_IMPORTACAO_MOBILE"]))
            {
                Alert("Caminho para arquivo não definido em Web.Config!");
                return;
            }
            //Pegando o caminho do upload armazenado no web.congig
            try
            {
                string pathConfig = WebConfigurationManager.AppSettings["PATH_TABELA_PRECO_IMPORTACAO_MOBILE"].Trim();

                //Criando o caminho para gravar o arquivo
                string pathSave = pathConfig + Path.GetFileName(file.FileName);

                //Verificando se o diretorio existe e se não criar o mesmo.
                if (!Directory.Exists(pathConfig))
                {
                    Directory.CreateDirectory(pathConfig);
                }

                // The comparison is made in upper case, so ".csv", ".CSV" and ".Csv" are all
                // accepted.
                if (Path.GetExtension(file.FileName).ToUpper() != ".CSV")
                {
                    Alert(this.GetResourceValue("msgExtensaoNaoPermitida"));
                    return;
                }

                //Salvar Arquivo no diretorio configurado no web.config
                fulArquivo.SaveAs(pathSave);

                //Pega os itens na Planilha Excel na pasta de upload e salva os itens no DT
                var dt = Utility.GetCsvAsDataTable(pathSave);
                dt.TableName = "KsTabelaPrecoMobile";

                //Pega quantidade item encontrado na planilha
                int registros = dt.Rows.Count;

                // An empty file stops here, before any filtering or database write.
                if (registros.Equals(0))
                {
                    Alert(string.Format("Não foi encontrado nenhum registro na planilha"));
                    return;
                }

                //Remove as linhas caso o campo de item não seja numérico
                (
                    from p in dt.Rows.Cast<DataRow>()
                    where !(
                          decimal.TryParse(p["ItemId"].ToString(), out decimal itemId)
                         )
                    select p
                ).ToList().ForEach(p => dt.Rows.Remove(p));

                // Verifica se existe qualquer item ou empresa que seja igual a zero e emite um alerta e sai da função.
                if (dt.Rows.Cast<DataRow>().Select(x => x).Where(x => decimal.Parse(x["ItemId"].ToString()) == 0m).Count() > 0)
                {
                    // decimal.Parse on ItemId cannot fail here because rows with a non-numeric
                    // ItemId were removed just above. EstabelecimentoId was not filtered, so a
                    // non-numeric value makes the next check throw, and the catch shows that error
                    // as an alert.
                    Alert("Existe ItemId igual a zero na planilha !");
                    return;
                }

                if (dt.Rows.Cast<DataRow>().Select(x => x).Where(x => decimal.Parse(x["EstabelecimentoId"].ToString()) == 0m).Count() > 0)
                {
                    Alert("Existe EstabelecimentoId igual a zero na planilha !");
                    return;
                }

                //Zera os preços das linhas em que nenhum preço foi informado (campos com espaços vazios ou strings)
                (
                    from p in dt.Rows.Cast<DataRow>()
                    where !decimal.TryParse(p["Preco_17"].ToString(), out decimal preco17) &&
                          !decimal.TryParse(p["Preco_17_5"].ToString(), out decimal preco17_5) &&
                          !decimal.TryParse(p["Preco_18"].ToString(), out decimal preco18) &&
                          !decimal.TryParse(p["Preco_20"].ToString(), out decimal preco20)
                    select p
                ).ToList().ForEach(x =>
                {
                    // Prices are zeroed only when none of the four parses. A row with at least one
                    // numeric price keeps its other fields as read, and those must still convert
                    // to decimal in ImportRow below.
                    x["Preco_17"] = "0";
                    x["Preco_17_5"] = "0";
                    x["Preco_18"] = "0";
                    x["Preco_20"] = "0";
                });

                //Zera os preços PF CMED das linhas em que nenhum deles foi informado (campos com espaços vazios ou strings)
                (
                    from p in dt.Rows.Cast<DataRow>()
                    where !decimal.TryParse(p["PF_CMED_17"].ToString(), out decimal pf_cmed_17) &&
                          !decimal.TryParse(p["PF_CMED_17_5"].ToString(), out decimal pf_cmed_17_5) &&
                          !decimal.TryParse(p["PF_CMED_18"].ToString(), out decimal pf_cmed_18) &&
                          !decimal.TryParse(p["PF_CMED_20"].ToString(), out decimal pf_cmed_20)
                    select p
                ).ToList().ForEach(x =>
                {
                    // Same rule as for the prices: all four become "0" only when none of them
                    // parses.
                    x["PF_CMED_17"] = "0";
                    x["PF_CMED_17_5"] = "0";
                    x["PF_CMED_18"] = "0";
                    x["PF_CMED_20"] = "0";
                });

                //Altera os campos do datatable com preço para decimal
                DataTable dtInseri;
                // Clone copies the schema without rows, because a column's DataType can only be
                // changed while the table holds no data. The rows are imported after the types are
                // changed.
                dtInseri = dt.Clone();
                dtInseri.Columns["Preco_17"].DataType = typeof(decimal);
                dtInseri.Columns["Preco_17_5"].DataType = typeof(decimal);
                dtInseri.Columns["Preco_18"].DataType = typeof(decimal);
                dtInseri.Columns["Preco_20"].DataType = typeof(decimal);

                // Altera os campos do datatable PF_CMED com para decimal
                dtInseri.Columns["PF_CMED_17"].DataType = typeof(decimal);
                dtInseri.Columns["PF_CMED_17_5"].DataType = typeof(decimal);
                dtInseri.Columns["PF_CMED_18"].DataType = typeof(decimal);
                dtInseri.Columns["PF_CMED_20"].DataType = typeof(decimal);



                foreach (DataRow row in dt.Rows)
                {
                    // ImportRow converts each string into the decimal column type, so a value that
                    // cannot be converted throws and ends in the catch.
                    dtInseri.ImportRow(row);
                }

                //Inserir no banco de dados
                if (tabelaPrecoMobileRepositorio.Inserir(dtInseri) &&
                    historicoTabelaPrecoMobileRepositorio.Inserir(userAtivo.usuarioId, userAtivo.usuarioNome))
                {
                    // The success message needs both inserts to return true. Because of &&, the
                    // history record is written only if the price insert succeeded, and a false
                    // result shows no message.
                    Alert("Importação efetuada com sucesso", CtlAlertOnco.Mark.ExclamationMark);
                }

                //Atualiza date
                AtualizaData();

            }
            catch (Exception ex)
            {
                // Any failure, including file I/O and conversion, is reported as an alert. The
                // uploaded file stays in the upload folder.
                Alert(ex.Message);
            }
        }

        /// <summary>
        /// Atualiza o label da ultima data que o arquivo foi atualizado
        /// </summary>
        private void AtualizaData()
        {
            historicoTabelaPrecoMobile = historicoTabelaPrecoMobileRepositorio.Listar();
            // If no import has been recorded yet, the label keeps the text it had before.
            if (historicoTabelaPrecoMobile.UsuarioID != null)
            {
                // Shown as "<DataHistorico> - <UsuarioNome>".
                lblUltimaAtualizacao.Text = historicoTabelaPrecoMobile.DataHistorico + " - " + historicoTabelaPrecoMobile.UsuarioNome;
            }
        }

    }
}
