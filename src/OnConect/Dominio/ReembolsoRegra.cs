using System;

namespace OnConect.Dominio
{
    public class ReembolsoRegra
    {
        public int idRole { get; set; }
        /// <summary>The establishment, or "0" for all of them ("Todas").</summary>
        public string cod_estabel { get; set; }
        /// <summary>1 by client, 2 for all, 3 by doctor (ksReembolsoTipoRegra).</summary>
        public int idTipoRole { get; set; }
        /// <summary>The client's or doctor's name.</summary>
        public string cliMedDesc { get; set; }
        public string itemId { get; set; }
        public decimal vlProdVend { get; set; }
        public decimal vlReemb { get; set; }
        public decimal percReemb { get; set; }
        public DateTime dataVigIniRole { get; set; }
        public DateTime dataVigFimRole { get; set; }
        public int mercadoRegraID { get; set; }
    }
}
