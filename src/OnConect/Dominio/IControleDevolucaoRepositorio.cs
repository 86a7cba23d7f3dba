namespace OnConect.Dominio
{
    public interface IControleDevolucaoRepositorio { }
}
