/*
 * These tests start the test service KIgActivWCF.Servicio inside the test process on a free
 * loopback port, point KIgActiv instances at it through Set_Appserver, and check both what
 * KIgActiv returns and what reached the service. The service stores the text of the last call it
 * received, and Recibido reads it back after each call. The service refuses every call but
 * ProgramLogin until a session has logged in, so most tests start from Ingresar. Failures are
 * expected to reach the caller as COMException.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using KIgActivBD;
using Microsoft.VisualBasic;
using Xunit;

// The stand-in's last received call is one value for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class KIgActivTests
{
    const string Servicio = "KIgActivWCF";
    /// <summary>
    /// Static field initializers run in textual order, so this port is already set when the host
    /// field below is opened with it.
    /// </summary>
    static readonly int puerto = PuertoLibre();
    // Opened once, when the tests first connect, and kept open for all of them.
    static readonly ServiceHost host = KIgActivWCF.Servicio.Abrir(puerto, Servicio);

    static int PuertoLibre()
    {
        // Port 0 lets the system pick an unused port. The listener is stopped at once so the
        // service can bind that port.
        var escucha = new TcpListener(IPAddress.Loopback, 0);
        escucha.Start();
        int libre = ((IPEndPoint)escucha.LocalEndpoint).Port;
        escucha.Stop();
        return libre;
    }

    /// <summary>
    /// Zero selects the shared host's port. The address "localhost:port" together with Servicio
    /// matches the endpoint that Abrir opens.
    /// </summary>
    static KIgActiv Conectar(int puertoServidor = 0)
    {
        var kig = new KIgActiv();
        kig.Set_Appserver("localhost:" + (puertoServidor == 0 ? puerto : puertoServidor), Servicio);
        return kig;
    }

    /// <summary>
    /// A non-empty first element logs the session in at the service. Without it, the service faults
    /// every later call.
    /// </summary>
    static KIgActiv Ingresar(int puertoServidor = 0)
    {
        var kig = Conectar(puertoServidor);
        object salida;
        string error;
        Assert.Equal(0, kig.ProgramLogin(new object[] { "pedro", "clave" }, out salida, out error));
        return kig;
    }

    /// <summary>
    /// Strings appear in quotes, arrays in braces and null as the word null, so the tests can see
    /// how KIgActiv converted each argument.
    /// </summary>
    static string Recibido { get { return KIgActivWCF.Servicio.UltimaLlamada; } }

    [Fact]
    public void CreatedFromItsProgId()
    {
        Assert.IsType<KIgActiv>(Interaction.CreateObject("KIgActivBD.KIgActiv"));
    }

    [Fact]
    public void ProgramLoginReturnsTheServersAnswer()
    {
        var kig = Conectar();
        object salida;
        string error;
        Assert.Equal(0, kig.ProgramLogin(new object[] { "pedro", "clave" }, out salida, out error));
        Assert.Equal(new object[] { "pedro", "clave" }, (object[])salida);
        Assert.Equal("", error);

        // An empty user name makes the service answer 1 with its error text.
        Assert.Equal(1, kig.ProgramLogin(new object[] { "", "clave" }, out salida, out error));
        Assert.Contains("no válidos", error);
    }

    [Fact]
    public void AppServerCallsReachTheProvider()
    {
        var kig = Ingresar();
        int errores, registros;
        object ownerData = "dueño";
        // The service returns null here, and the test expects KIgActiv to hand that back as
        // DBNull.Value.
        Assert.Equal(DBNull.Value, kig.AS_ApplyUpdates("dspCargos", "A;B", 0, out errores, ref ownerData));
        Assert.Contains("dspCargos", (string)kig.AS_GetProviderNames());

        object parametros = 5;
        Assert.Equal("A;B", kig.AS_GetRecords("dspCargos", -1, out registros, 0, null, ref parametros, ref ownerData));
        Assert.Equal(1, registros);
        // The single value 5 arrives wrapped as {5}, and the null CommandText arrives as an empty
        // string.
        Assert.Equal("AS_GetRecords(\"dspCargos\", -1, 0, \"\", {5}, \"dueño\")", Recibido);
        Assert.Equal("", parametros);

        // DBNull.Value arrives as {""}, so the service's comma join yields "".
        Assert.Equal("", kig.AS_DataRequest("dspCargos", DBNull.Value));
        Assert.Equal("AS_DataRequest(\"dspCargos\", {\"\"})", Recibido);
        Assert.Equal("x,y", kig.AS_DataRequest("dspCargos", new object[] { "x", "y" }));

        Assert.Equal("dueño", kig.AS_GetParams("dspCargos", ref ownerData));
        Assert.Equal("fila", kig.AS_RowRequest("dspCargos", "fila", 2, ref ownerData));
        Assert.StartsWith("AS_RowRequest(", Recibido);

        object ejecutar = "";
        kig.AS_Execute("dspCargos", "DELETE FROM CARGOS", ref ejecutar, ref ownerData);
        // The service writes CommandText into Params, so the ref argument shows that the value
        // came back.
        Assert.Equal("DELETE FROM CARGOS", ejecutar);
    }

    [Fact]
    public void OwnCallsAreForwarded()
    {
        var kig = Ingresar();
        object salida;
        string error;
        Assert.Equal(2, kig.Generic(new object[] { "a", 1 }, out salida));
        Assert.Equal(new object[] { "a", 1 }, (object[])salida);
        Assert.Equal("Generic({\"a\", 1})", Recibido);

        Assert.InRange(kig.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        Assert.Equal("BuscarFechaServidor()", Recibido);

        kig.ActualizarSalidas("PROG01");
        Assert.Equal("ActualizarSalidas(\"PROG01\")", Recibido);

        kig.BuscarPathProgramaArreglo(new object[] { "PROG01" }, "p", "A", "pedro", out salida);
        Assert.Equal(new object[] { "PROG01" }, (object[])salida);
        Assert.Equal("BuscarPathProgramaArreglo({\"PROG01\"}, \"p\", \"A\", \"pedro\")", Recibido);

        Assert.Equal(3, kig.GenerarRMT(new object[] { 1, 2, 3 }));
        Assert.Equal("GenerarRMT({1, 2, 3})", Recibido);

        kig.AsignaEmpresa(new object[] { "01" });
        Assert.Equal("AsignaEmpresa({\"01\"})", Recibido);

        Assert.Equal(0, kig.EjecutarSQL(new object[] { "SELECT 1" }, out salida, out error));
        Assert.Equal(new object[] { "SELECT 1" }, (object[])salida);
        Assert.Equal("EjecutarSQL({\"SELECT 1\"})", Recibido);
        Assert.Equal(0, kig.AvanceActividad(new object[] { 7 }, out salida, out error));
        Assert.Equal("AvanceActividad({7})", Recibido);
    }

    delegate int Consecutivo(object p_data_in, out object p_data_out, out string p_txterror);

    [Fact]
    public void EachConsecutiveCountsUp()
    {
        var kig = Ingresar();
        var llamadas = new Consecutivo[] { kig.ConsecIgSegui, kig.ConsecIgHitos, kig.ConsecIgRevid,
            kig.ConsecIgAlide, kig.ConsecIgAinvo, kig.ConsecIgVaind };
        foreach (var llamada in llamadas)
        {
            object salida;
            string error;
            Assert.Equal(0, llamada(new object[] { "X" }, out salida, out error));
            Assert.StartsWith(llamada.Method.Name + "(", Recibido);
            // The counters are shared by every session for the whole process, so the first number
            // is not fixed. The test checks only that the next call adds one.
            int primero = (int)((object[])salida)[0];
            llamada(new object[] { "X" }, out salida, out error);
            Assert.Equal(primero + 1, (int)((object[])salida)[0]);
        }
    }

    [Fact]
    public void FailuresBecomeComExceptions()
    {
        // The service's FaultException text is expected as the COMException message, unchanged.
        Assert.Equal("Debe iniciar sesión (ProgramLogin) antes de llamar a BuscarFechaServidor",
            Assert.Throws<COMException>(() => Conectar().BuscarFechaServidor()).Message);
        // No Set_Appserver was called, and the error's type name is expected at the start of the
        // message.
        Assert.StartsWith("System.NullReferenceException", Assert.Throws<COMException>(() => new KIgActiv().GenerarRMT(new object[0])).Message);

        object salida;
        string error;
        var kig = Conectar();
        // Generic is expected to let the cast error through as is, while ProgramLogin wraps it in
        // a COMException with the same text.
        Assert.Throws<InvalidCastException>(() => kig.Generic("no es arreglo", out salida));
        Assert.Equal(new InvalidCastException().Message,
            Assert.Throws<COMException>(() => kig.ProgramLogin("no es arreglo", out salida, out error)).Message);
    }

    [Fact]
    public void CallAfterTheServerWentAwayReportsAnExpiredSession()
    {
        // A separate host is used so that aborting it leaves the shared host running for the other
        // tests.
        int otroPuerto = PuertoLibre();
        var otroHost = KIgActivWCF.Servicio.Abrir(otroPuerto, Servicio);
        var kig = Ingresar(otroPuerto);
        otroHost.Abort();
        Assert.EndsWith("Su Sesión ha expirado, por favor ingrese nuevamente",
            Assert.Throws<COMException>(() => kig.BuscarFechaServidor()).Message);
    }

    [Fact]
    public void DisposeClosesTheChannel()
    {
        // Dispose on an instance that was never connected must not throw.
        new KIgActiv().Dispose();
        var kig = Ingresar();
        kig.Dispose();
        Assert.Contains("ObjectDisposedException", Assert.Throws<COMException>(() => kig.BuscarFechaServidor()).Message);
    }
}
