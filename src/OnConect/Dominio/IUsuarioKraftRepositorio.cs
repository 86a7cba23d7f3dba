namespace OnConect.Dominio
{
    public interface IUsuarioKraftRepositorio
    {
        /// <summary>The active user with that login and password; an empty UsuarioKraft (usuarioNome null) when none.</summary>
        UsuarioKraft Autenticar(string login, string senha);

        /// <summary>The user with that id; an empty UsuarioKraft when none.</summary>
        UsuarioKraft Listar(string usuarioId);

        void RegistrarAcesso(string usuarioId);
    }
}
