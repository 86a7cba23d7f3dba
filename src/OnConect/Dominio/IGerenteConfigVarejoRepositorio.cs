/*
 * Contract for linking an establishment to a manager by their ids.
 */
namespace OnConect.Dominio
{
    public interface IGerenteConfigVarejoRepositorio
    {
        void AddConfig(int gerenteId, string estabelecimentoId);
    }
}
