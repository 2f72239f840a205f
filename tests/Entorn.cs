using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Actualitzador_NORVOLIO.Tests;

/// <summary>
/// Entorn de totes les proves: una arrel NORVOLIO temporal i un servidor d'actualitzacions a 127.0.0.1.
/// L'arrel es llegeix un cop per procés, de manera que es fixa aquí abans de tocar cap classe,
/// i les proves de la col·lecció "NORVOLIO" s'executen una rere l'altra.
/// </summary>
public sealed class Entorn : IDisposable
{
    public static readonly string Arrel = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    public static readonly string Servidor = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private readonly HttpListener listener = new HttpListener();

    public Entorn()
    {
        string url = $"http://127.0.0.1:{PortLliure()}/";
        listener.Prefixes.Add(url);
        listener.Start();
        Task.Run(Servir);
        Environment.SetEnvironmentVariable("NORVOLIO_ROOT", Arrel);
        Environment.SetEnvironmentVariable("NORVOLIO_UPDATE_URL", url);
        Environment.SetEnvironmentVariable("NORVOLIO_INTERNET_URL", url);
        Buidar();
        Environment.CurrentDirectory = Arrel;
    }

    /// <summary>Deixa buides l'arrel i la carpeta del servidor.</summary>
    public static void Buidar()
    {
        foreach (string carpeta in new[] { Arrel, Servidor })
        {
            Directory.CreateDirectory(carpeta);
            foreach (string fill in Directory.GetDirectories(carpeta)) Directory.Delete(fill, true);
            foreach (string fitxer in Directory.GetFiles(carpeta)) File.Delete(fitxer);
        }
    }

    /// <summary>Escriu un fitxer a la carpeta indicada (per defecte, la del servidor).</summary>
    public static void Escriure(string cami, string contingut, string carpeta = null)
    {
        string fitxer = Path.Combine(carpeta ?? Servidor, cami);
        Directory.CreateDirectory(Path.GetDirectoryName(fitxer));
        File.WriteAllText(fitxer, contingut);
    }

    public static int PortLliure()
    {
        var socket = new TcpListener(IPAddress.Loopback, 0);
        socket.Start();
        int port = ((IPEndPoint)socket.LocalEndpoint).Port;
        socket.Stop();
        return port;
    }

    private async Task Servir()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            string cami = context.Request.RawUrl;
            string fitxer = Path.Combine(Servidor, Uri.UnescapeDataString(cami).TrimStart('/'));
            // Com molts servidors de fitxers, no accepta barres codificades (%2F) dins del camí.
            if (File.Exists(fitxer) && cami.IndexOf("%2F", StringComparison.OrdinalIgnoreCase) < 0)
            {
                byte[] bytes = File.ReadAllBytes(fitxer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            else if (!Directory.Exists(fitxer))
            {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Stop();
        Directory.Delete(Arrel, true);
        Directory.Delete(Servidor, true);
    }
}

[CollectionDefinition("NORVOLIO")]
public class ColleccioNorvolio : ICollectionFixture<Entorn> { }
