// Stand-in for the application server that hosts IKIgActivWCF: the real one is a whole business
// back end that can't be had here. It answers each call from what it received, so that KIgActiv's
// code can run, and prints every call it gets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using KIgActivBD.ServiceReference;

namespace KIgActivWCF
{
    // Mono's WCF sends a FaultException's own text only with IncludeExceptionDetailInFaults.
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class Servicio : IKIgActivWCF
    {
        // Shared by all sessions: the data of each provider and the counter of each Consec call.
        static readonly Dictionary<string, object> datos = new Dictionary<string, object>();
        static readonly Dictionary<string, int> consecutivos = new Dictionary<string, int>();

        /// <summary>The line printed for the last call received.</summary>
        public static string UltimaLlamada { get; private set; }

        bool sesionIniciada;

        /// <summary>Opens the service at net.tcp://localhost:{puerto}/{nombre}.</summary>
        public static ServiceHost Abrir(int puerto, string nombre)
        {
            var host = new ServiceHost(typeof(Servicio));
            host.AddServiceEndpoint(typeof(IKIgActivWCF), new NetTcpBinding(SecurityMode.None),
                string.Format("net.tcp://localhost:{0}/{1}", puerto, nombre));
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            var host = Abrir(args.Length > 0 ? int.Parse(args[0]) : 8523, args.Length > 1 ? args[1] : "KIgActivWCF");
            Console.WriteLine("Escuchando en " + host.Description.Endpoints[0].Address);
            Thread.Sleep(Timeout.Infinite);
        }

        void Llamada(string operacion, params object[] argumentos)
        {
            string linea = operacion + "(" + string.Join(", ", argumentos.Select(Texto)) + ")";
            UltimaLlamada = linea;
            Console.WriteLine(linea);
            if (operacion != "ProgramLogin" && !sesionIniciada)
                throw new FaultException("Debe iniciar sesión (ProgramLogin) antes de llamar a " + operacion);
        }

        static string Texto(object valor)
        {
            if (valor is object[] arreglo) return "{" + string.Join(", ", arreglo.Select(Texto)) + "}";
            if (valor is byte[] bytes) return "bytes[" + bytes.Length + "]";
            if (valor is string texto) return "\"" + texto + "\"";
            return valor == null ? "null" : valor.ToString();
        }

        // Each Consec call keeps its own counter and answers 0 with { the next number }.
        int Siguiente(string operacion, object[] entrada, out object[] salida, out string error)
        {
            Llamada(operacion, (object)entrada);
            error = "";
            lock (consecutivos)
            {
                int numero;
                consecutivos.TryGetValue(operacion, out numero);
                consecutivos[operacion] = ++numero;
                salida = new object[] { numero };
                return 0;
            }
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Llamada("ProgramLogin", (object)pDataIN);
            sesionIniciada = pDataIN != null && pDataIN.Length > 0 && !string.IsNullOrEmpty(pDataIN[0] as string);
            pDataOUT = sesionIniciada ? pDataIN : null;
            pStError = sesionIniciada ? "" : "Usuario o contraseña no válidos";
            return sesionIniciada ? 0 : 1;
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Llamada("AS_ApplyUpdates", ProviderName, Delta, MaxErrors, OwnerData);
            lock (datos) datos[ProviderName] = Delta;
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            Llamada("AS_GetRecords", ProviderName, Count, Options, CommandText, Params, OwnerData);
            object registros;
            lock (datos) datos.TryGetValue(ProviderName, out registros);
            RecsOut = registros == null ? 0 : 1;
            return registros;
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            Llamada("AS_DataRequest", ProviderName, Data);
            return string.Join(",", Data);
        }

        public object AS_GetProviderNames()
        {
            Llamada("AS_GetProviderNames");
            lock (datos) return string.Join(",", datos.Where(d => d.Value != null).Select(d => d.Key));
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            Llamada("AS_GetParams", ProviderName, OwnerData);
            return OwnerData;
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            Llamada("AS_RowRequest", ProviderName, Row, RequestType, OwnerData);
            return Row;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            Llamada("AS_Execute", ProviderName, CommandText, Params, OwnerData);
            Params = CommandText;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            Llamada("Generic", (object)pDataIN);
            pDataOUT = pDataIN;
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor()
        {
            Llamada("BuscarFechaServidor");
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            Llamada("ActualizarSalidas", pStCodProg);
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            Llamada("BuscarPathProgramaArreglo", pArrPrograma, pStParams, pStTipUsua, pStCodUsua);
            pDataOUT = pArrPrograma;
        }

        public int GenerarRMT(object[] pDataIN)
        {
            Llamada("GenerarRMT", (object)pDataIN);
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            Llamada("AsignaEmpresa", (object)pDataIN);
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Llamada("EjecutarSQL", (object)pDataIN);
            pDataOUT = pDataIN;
            pStError = "";
            return 0;
        }

        public int AvanceActividad(object[] p_data_in, out object[] p_data_out, out string p_txterror)
        {
            Llamada("AvanceActividad", (object)p_data_in);
            p_data_out = p_data_in;
            p_txterror = "";
            return 0;
        }

        public int ConsecIgSegui(object[] p_data_in, out object[] p_data_out, out string p_txterror)
        {
            return Siguiente("ConsecIgSegui", p_data_in, out p_data_out, out p_txterror);
        }

        public int ConsecIgHitos(object[] p_data_in, out object[] p_data_out, out string p_txterror)
        {
            return Siguiente("ConsecIgHitos", p_data_in, out p_data_out, out p_txterror);
        }

        public int ConsecIgRevid(object[] p_data_in, out object[] p_data_out, out string p_txterror)
        {
            return Siguiente("ConsecIgRevid", p_data_in, out p_data_out, out p_txterror);
        }

        public int ConsecIgAlide(object[] p_data_in, out object[] p_data_out, out string p_txterror)
        {
            return Siguiente("ConsecIgAlide", p_data_in, out p_data_out, out p_txterror);
        }

        public int ConsecIgAinvo(object[] p_data_in, out object[] p_data_out, out string p_txterror)
        {
            return Siguiente("ConsecIgAinvo", p_data_in, out p_data_out, out p_txterror);
        }

        public int ConsecIgVaind(object[] p_data_in, out object[] p_data_out, out string p_txterror)
        {
            return Siguiente("ConsecIgVaind", p_data_in, out p_data_out, out p_txterror);
        }
    }
}
