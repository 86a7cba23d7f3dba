namespace JALLENIX.Onco.AppPaginas.Cadastros
{
    public partial class OncoTeste
    {
        protected global::System.Web.UI.WebControls.Label lblOnco;
        protected global::JALLENIX.Onco.AppControles.CtlDataOnco CtlData;
    }
}
