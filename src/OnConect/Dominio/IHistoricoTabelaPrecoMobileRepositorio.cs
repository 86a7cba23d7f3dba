namespace OnConect.Dominio
{
    public interface IHistoricoTabelaPrecoMobileRepositorio
    {
        /// <summary>Records an import made now by the user.</summary>
        bool Inserir(string usuarioId, string usuarioNome);

        /// <summary>The latest import; an empty HistoricoTabelaPrecoMobile (UsuarioID null) when none.</summary>
        HistoricoTabelaPrecoMobile Listar();
    }
}
