namespace OnConect.Dominio
{
    public interface INaviLogRepositorio
    {
        /// <summary>Records that the user opened the page.</summary>
        void TracePage(string usuarioId, string pagina);
    }
}
