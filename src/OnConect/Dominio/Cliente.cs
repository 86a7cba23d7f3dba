namespace OnConect.Dominio
{
    /// <summary>A customer as the invoices of ksHistCliente name it.</summary>
    public class Cliente
    {
        public string clienteErp { get; set; }
        public string clienteRazao { get; set; }
        public string clienteCidade { get; set; }
        public string clienteEstado { get; set; }
    }
}
