namespace OnConect.Dominio
{
    /// <summary>A reimbursement rule's type.</summary>
    public class TipoRole
    {
        public int idTipoRole { get; set; }
        public string tipoRoleDesc { get; set; }
    }
}
