using System;

namespace OnConect.Dominio
{
    /// <summary>One import of the mobile price table: when and by whom.</summary>
    public class HistoricoTabelaPrecoMobile
    {
        public string UsuarioID { get; set; }
        public string UsuarioNome { get; set; }
        public DateTime? DataHistorico { get; set; }
    }
}
