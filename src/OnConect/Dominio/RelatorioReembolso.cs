namespace OnConect.Dominio
{
    /// <summary>A line of the reimbursement report (esp_modelo_2's filter and export).</summary>
    public class RelatorioReembolso
    {
    }
}
