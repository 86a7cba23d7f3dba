/*
 * Calls the UF capital carrier repository directly against the SQLite file the running site uses.
 * Before each test, the constructor points RepositorioFactory's static provider and connection
 * string at that file; the test seeds one capital row and one carrier row and checks which carrier
 * comes back.
 */
using System.IO;
using OnConect.Dominio;
using OnConect.Repositorio.Factory;
using Xunit;

namespace Onco.Tests
{
    /// <summary>Repository rules that no page shows, called on the site's database.</summary>
    [Collection("site")]
    public class RepositorioTests
    {
        private readonly Site site;

        public RepositorioTests(Site site)
        {
            this.site = site;
            // These are static settings, so they stay in force for every later use of
            // RepositorioFactory in the test process.
            RepositorioFactory.ProviderName = "Mono.Data.Sqlite";
            RepositorioFactory.ConnectionString = "Data Source=" + Path.Combine(site.Root, "site", "App_Data", "Onco.db");
        }

        [Fact]
        public void CarrierForACityIsTheCapitalsOrTheInteriorsOfTheEstablishmentsState()
        {
            // INSERT OR REPLACE lets the test run again over an existing row 490. For
            // establishment 7 in AP, the capital, stored as Macapá, gets T3 and the interior gets
            // T1.
            site.Sql("INSERT OR REPLACE INTO ksUFCapital VALUES (490, '001', 'AP', 'Macapá');" +
                "INSERT OR REPLACE INTO ksUFCapitalTransportadora VALUES (490, '7', 'AP', 490, 'T3', 'T1', NULL, NULL);");
            IUFCapitalTransportadoraRepositorio repositorio = RepositorioFactory.GetUFCapitalTransportadoraRepositorio();

            Assert.Equal("T3", repositorio.GetTransportadoraUfCapitalInterior("7", "AP", "MACAPA"));
            Assert.Equal("T1", repositorio.GetTransportadoraUfCapitalInterior("7", "AP", "SANTANA"));
            // An establishment with no carrier row for the state gets null.
            Assert.Null(repositorio.GetTransportadoraUfCapitalInterior("4", "AP", "MACAPA"));
        }
    }
}
