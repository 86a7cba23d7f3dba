namespace OnConect.Dominio
{
    /// <summary>The reimbursement report's data (esp_modelo_2 obtains it).</summary>
    public interface IRelatorioReembolsoRepositorio
    {
    }
}
