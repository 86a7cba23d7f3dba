namespace OnConect.Dominio
{
    /// <summary>A row of the block report: the user, whether they may sign in, and the last block or unblock.</summary>
    public class UsuarioKraftBlock
    {
        public string usuarioId { get; set; }
        public string usuarioLogin { get; set; }
        public string usuarioNome { get; set; }
        public string usuarioTipoId { get; set; }
        public bool usuarioAtivo { get; set; }
        public string blockMotivo { get; set; }
        /// <summary>dd/MM/yyyy HH:mm, or empty when never blocked nor unblocked.</summary>
        public string blockData { get; set; }
    }
}
