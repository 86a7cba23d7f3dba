/*
 * Contract for adding a manager's group, state and city entry.
 */
namespace OnConect.Dominio
{
    public interface IGerenteConfigGeoRepositorio
    {
        void AdicionaConfig(int gerenteId, string grupo, string uf, string cidade);
    }
}
