/*
 * Exposes a COM-callable object that forwards each call to a WCF service channel, reshaping COM
 * variant arguments such as DBNull or a boxed array into the object[] parameters the IKIgActivWCF
 * contract expects. Set_Appserver builds the channel and saves the server and service names.
 * ProgramLogin saves its input so a later reconnect can replay it. When a call hits a
 * CommunicationException, InicializaServer rebuilds the channel, logs in again with the saved
 * input, and the call is repeated once. Every other failure reaches the COM caller as a
 * COMException. The contract requires a session, so the replayed login puts the server-side state
 * back on the new channel.
 */
using System;
using System.Runtime.InteropServices;
using System.ServiceModel;
using Midas;
using KactusDiscovery;

namespace KIgActivBD
{
    /// <summary>
    /// COM contract seen by clients. The Guid fixes its identity for registered clients, so
    /// changing the Guid or the member order breaks early-bound callers that rely on the vtable
    /// layout. Set_Appserver has to run before any other member, because until then the channel
    /// field is null.
    /// </summary>
    [Guid("6E86B82C-4976-4CBD-B993-6610441ECB30")]
    [ComVisible(true)]
    public interface IKIgActiv
    {
        void Set_Appserver(string servidor, string servicio);
        int ProgramLogin(Object p_data_in, out Object p_data_out, out string p_txtError);
        int Generic(Object pDataIN, out Object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(Object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out Object pDataOUT);
        int GenerarRMT(Object pDataIN);
        void AsignaEmpresa(Object pDataIN);
        int EjecutarSQL(Object pDataIN, out Object pDataOUT, out string pStError);
        int ConsecIgSegui(Object p_data_in, out Object p_data_out, out string p_txterror);
        int ConsecIgHitos(Object p_data_in, out Object p_data_out, out string p_txterror);
        int ConsecIgRevid(Object p_data_in, out Object p_data_out, out string p_txterror);
        int AvanceActividad(Object p_data_in, out Object p_data_out, out string p_txterror);
        int ConsecIgAlide(Object p_data_in, out Object p_data_out, out string p_txterror);
        int ConsecIgAinvo(Object p_data_in, out Object p_data_out, out string p_txterror);
        int ConsecIgVaind(Object p_data_in, out Object p_data_out, out string p_txterror);
    }

    /// <summary>
    /// Implements both this contract and the AS_ members of Midas.IAppServer as thin forwards to
    /// the same channel. AutoDual plus the ProgId let both late-bound and early-bound COM clients
    /// create and call it.
    /// </summary>
    [Guid("D51488ED-FB86-4BA1-8F11-927B36273082")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("KIgActivBD.KIgActiv")]
    public class KIgActiv : IKIgActiv, Midas.IAppServer, IDisposable
    {
        /// <summary>
        /// The proxy every method calls. It is cast to IClientChannel wherever State, Abort or
        /// Close are needed, and Set_Appserver replaces it whenever the connection is rebuilt.
        /// </summary>
        private ServiceReference.IKIgActivWCF com;
        //variables globales
        object g_data_in;
        /// <summary>
        /// Receives the output of the replayed login in InicializaServer. Nothing in this class
        /// reads it afterwards.
        /// </summary>
        object g_data_out;
        /// <summary>
        /// Error text from the replayed login. InicializaServer throws it as a COMException when
        /// the login returns a non-zero code.
        /// </summary>
        string g_Txterror;
        /// <summary>
        /// Saved by Set_Appserver and passed back to it by InicializaServer, so a reconnect targets
        /// the same endpoint.
        /// </summary>
        string g_servidor;
        string g_servicio;

        /// <summary>
        /// Appended directly, with no separator, to the exception type name when a timeout is
        /// reported to the caller.
        /// </summary>
        private string Message = "Su Sesión ha expirado, por favor ingrese nuevamente";

        /// <summary>
        /// Forwards a delta of changes to the service. Every service-calling member except
        /// ProgramLogin shares one catch layout. FaultException has to come before
        /// CommunicationException because it derives from it, and C# rejects a catch that an
        /// earlier one already covers.
        /// </summary>
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            object Result;
            try
            {
                Result = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                // A null result is returned as DBNull.Value, so the COM caller gets a null variant
                // instead of an empty reference.
                if (Result != null)
                    return Result;
                else
                    return DBNull.Value;
            }
            catch (FaultException ex)
            {
                // A FaultException carries an error raised by the service, so only its message is
                // passed on and no reconnect is tried.
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                // Reconnects and repeats the call once. An exception thrown here is not caught by
                // the sibling catch clauses, so a second failure reaches the caller as its
                // original WCF type instead of a COMException.
                InicializaServer();
                Result = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (Result != null)
                    return Result;
                else
                    return DBNull.Value;
            }
            catch (TimeoutException exTimeOut)
            {
                // For example, a timeout produces the text "System.TimeoutException" followed at
                // once by the session-expired text.
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                // Any other exception is reported as its full type name followed directly by its
                // message, e.g. "System.InvalidCastException" plus the cast error text.
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Fetches records through the service. Params goes out as an object[], and the caller's
        /// Params comes back as "" instead of the server's returned array.
        /// </summary>
        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            object[] objParams;

            // A null CommandText becomes "" before it is sent to the contract.
            if (CommandText == null) CommandText = "";
            // Normalisation example: DBNull becomes "", which is not an array, so the next branch
            // sends new object[] { "" }. A boxed object[] is passed through as it is, and any
            // other single value is wrapped in a one-element array.
            if (Params is System.DBNull) Params = "";
            if ((Params is System.Object[]) && !(Params is System.DBNull))
                objParams = (System.Object[])Params;
            else
            {
                objParams = new object[1];
                objParams[0] = Params;
            }
            object Result;
            try
            {
                Result = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref objParams, ref OwnerData);
                // The updated objParams from the service is dropped here. The caller only sees the
                // returned record data.
                Params = "";
                return Result;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                Result = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref objParams, ref OwnerData);
                Params = "";
                return Result;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Sends a data request. This cast runs before the try, so a Data value that is neither
        /// DBNull nor an object[] raises InvalidCastException to the caller unwrapped.
        /// </summary>
        public object AS_DataRequest(string ProviderName, object Data)
        {
            object[] strDatos;
            if (!(Data is System.DBNull))
                strDatos = (System.Object[])Data;
            else
            {
                // DBNull is sent as a one-element array holding "", so the contract always
                // receives an array.
                strDatos = new object[1];
                strDatos[0] = "";
            }

            try
            {
                return com.AS_DataRequest(ProviderName, strDatos);
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_DataRequest(ProviderName, strDatos);
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Asks the service for its provider names, with the shared reconnect-once handling.
        /// </summary>
        public object AS_GetProviderNames()
        {
            try
            {
                return com.AS_GetProviderNames();
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Passes OwnerData by ref so the service can update it, with the shared reconnect-once
        /// handling.
        /// </summary>
        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Forwards a row request. Row is sent as received, with no DBNull conversion.
        /// </summary>
        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Runs a command on the service. Params and OwnerData go by ref, so the service's updated
        /// values return to the caller.
        /// </summary>
        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }

        }

        /// <summary>
        /// Logs in on the current channel. Unlike the other members it never reconnects, because
        /// InicializaServer calls it during reconnection. Every error is reported with the bare
        /// message, without a type name.
        /// </summary>
        public int ProgramLogin(object p_data_in, out object p_data_out, out string p_txtError)
        {
            try
            {
                // The input is saved before the cast and the call, so InicializaServer replays
                // exactly what the caller last passed, even if this login failed.
                g_data_in = p_data_in;
                // A non-array input throws InvalidCastException inside the try, and that is
                // reported through the final catch.
                object[] objParametro = (object[])p_data_in;
                object[] objSalida;
                int intResult = com.ProgramLogin(objParametro, out objSalida, out p_txtError);
                p_data_out = objSalida;
                return intResult;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException ex)
            {
                // Whatever the channel state, the message is rethrown as a COMException without
                // reconnecting.
                if (((IClientChannel)com).State == CommunicationState.Opened)
                    throw new COMException(ex.Message);
                else
                    throw new COMException(ex.Message);
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.Message);
            }
        }

        /// <summary>
        /// Forwards a general-purpose request. DBNull input becomes new object[] { "" }. Any other
        /// input must be an object[], and since that cast sits outside the try, a failed cast
        /// escapes unwrapped.
        /// </summary>
        public int Generic(Object pDataIN, out Object pDataOUT)
        {
            object[] objParams;

            if (pDataIN is System.DBNull)
            {
                objParams = new object[1];
                objParams[0] = "";
            }
            else
                objParams = (System.Object[])pDataIN;

            object[] objSalida;
            int intResult;
            try
            {
                // The array returned by the service is handed back to the COM caller as a boxed
                // object.
                intResult = com.Generic(objParams, out objSalida);
                pDataOUT = objSalida;
                return intResult;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                intResult = com.Generic(objParams, out objSalida);
                pDataOUT = objSalida;
                return intResult;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Returns the server's current date and time, with the shared reconnect-once handling.
        /// </summary>
        public 	DateTime BuscarFechaServidor()
        {
            try
            {
                return com.BuscarFechaServidor();
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                return com.BuscarFechaServidor();
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Sends a program code to the service. There is no return value, and only exceptions
        /// report failure.
        /// </summary>
        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                com.ActualizarSalidas(pStCodProg);
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                com.ActualizarSalidas(pStCodProg);
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Sends the program array with the user parameters and returns the service's output array
        /// through pDataOUT.
        /// </summary>
        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {
            object[] Programa;
            object[] PathPrograma;
            try
            {
                // The cast sits inside the try, so a non-array argument becomes a COMException
                // whose text starts with "System.InvalidCastException".
                Programa = (object[])pArrPrograma;
                com.BuscarPathProgramaArreglo(Programa, pStParams, pStTipUsua, pStCodUsua, out PathPrograma);
                pDataOUT = PathPrograma;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                // The cast is repeated after reconnecting, because the retry call needs the array
                // again.
                Programa = (object[])pArrPrograma;
                com.BuscarPathProgramaArreglo(Programa, pStParams, pStTipUsua, pStCodUsua, out PathPrograma);
                pDataOUT = PathPrograma;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Sends the array to the service and returns its integer code. The cast is inside the try,
        /// so a wrong input type is reported as a COMException.
        /// </summary>
        public int GenerarRMT(Object pDataIN)
        {
            object[] objDatos;
            int intResult;
            try
            {
                objDatos = (System.Object[])pDataIN;
                intResult = com.GenerarRMT(objDatos);
                return intResult;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                objDatos = (System.Object[])pDataIN;
                intResult = com.GenerarRMT(objDatos);
                return intResult;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Sends the array to the service with no return value. It is retried once after a
        /// reconnect, like the other calls.
        /// </summary>
        public void AsignaEmpresa(Object pDataIN)
        {
            object[] objDatos;
            try
            {
                objDatos = (System.Object[])pDataIN;
                com.AsignaEmpresa(objDatos);
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                objDatos = (System.Object[])pDataIN;
                com.AsignaEmpresa(objDatos);
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Sends the array and returns the service's code, output array and error text. pStError is
        /// filled by the service, not by this class.
        /// </summary>
        public int EjecutarSQL(Object pDataIN, out Object pDataOUT, out string pStError)
        {
            object[] datos;
            object[] objSalida;
            int intResult;
            try
            {
                // A null input casts to null without error and is passed on to the service as
                // null.
                datos = (System.Object[])pDataIN;
                intResult = com.EjecutarSQL(datos, out objSalida, out pStError);
                pDataOUT = objSalida;
                return intResult;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                datos = (System.Object[])pDataIN;
                intResult = com.EjecutarSQL(datos, out objSalida, out pStError);
                pDataOUT = objSalida;
                return intResult;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// The ConsecIg* members and AvanceActividad below all share one shape. Each casts the
        /// input to object[], calls the matching contract operation, and passes back its code,
        /// output array and error text, retrying once after a reconnect.
        /// </summary>
        public int ConsecIgSegui(object p_data_in, out object p_data_out, out string p_txterror)
        {
            object[] arrEntrada;
            object[] arrSalida;
            int intResult;

            try
            {
                arrEntrada = (System.Object[])p_data_in;
                // The service fills p_txterror, and its return value is passed back unchanged.
                intResult = com.ConsecIgSegui(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                arrEntrada = (System.Object[])p_data_in;
                intResult = com.ConsecIgSegui(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Same shape as ConsecIgSegui, calling the contract's ConsecIgHitos operation.
        /// </summary>
        public int ConsecIgHitos(object p_data_in, out object p_data_out, out string p_txterror)
        {
            object[] arrEntrada;
            object[] arrSalida;
            int intResult;

            try
            {
                arrEntrada = (System.Object[])p_data_in;
                intResult = com.ConsecIgHitos(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                // Reconnect, then one repeat. A second failure escapes as its original exception
                // type.
                InicializaServer();
                arrEntrada = (System.Object[])p_data_in;
                intResult = com.ConsecIgHitos(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Same shape, calling the contract's ConsecIgRevid operation.
        /// </summary>
        public int ConsecIgRevid(object p_data_in, out object p_data_out, out string p_txterror)
        {
            object[] arrEntrada;
            object[] arrSalida;
            int intResult;

            try
            {
                arrEntrada = (System.Object[])p_data_in;
                // The output array and error text come straight from the service call.
                intResult = com.ConsecIgRevid(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                arrEntrada = (System.Object[])p_data_in;
                intResult = com.ConsecIgRevid(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Same shape, calling the contract's AvanceActividad operation.
        /// </summary>
        public int AvanceActividad(object p_data_in, out object p_data_out, out string p_txterror)
        {
            object[] arrEntrada;
            object[] arrSalida;
            int intResult;

            try
            {
                arrEntrada = (System.Object[])p_data_in;
                intResult = com.AvanceActividad(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                // If the replayed login fails, InicializaServer throws its COMException before
                // this call is repeated.
                InicializaServer();
                arrEntrada = (System.Object[])p_data_in;
                intResult = com.AvanceActividad(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Same shape, calling the contract's ConsecIgAlide operation.
        /// </summary>
        public int ConsecIgAlide(object p_data_in, out object p_data_out, out string p_txterror)
        {
            object[] arrEntrada;
            object[] arrSalida;
            int intResult;

            try
            {
                arrEntrada = (System.Object[])p_data_in;
                intResult = com.ConsecIgAlide(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                arrEntrada = (System.Object[])p_data_in;
                intResult = com.ConsecIgAlide(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Same shape, calling the contract's ConsecIgAinvo operation.
        /// </summary>
        public int ConsecIgAinvo(object p_data_in, out object p_data_out, out string p_txterror)
        {
            object[] arrEntrada;
            object[] arrSalida;
            int intResult;

            try
            {
                arrEntrada = (System.Object[])p_data_in;
                intResult = com.ConsecIgAinvo(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                // The cast is repeated so the repeated call gets the array even if the first
                // attempt failed before assigning it.
                arrEntrada = (System.Object[])p_data_in;
                intResult = com.ConsecIgAinvo(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Same shape, calling the contract's ConsecIgVaind operation.
        /// </summary>
        public int ConsecIgVaind(object p_data_in, out object p_data_out, out string p_txterror)
        {
            object[] arrEntrada;
            object[] arrSalida;
            int intResult;

            try
            {
                arrEntrada = (System.Object[])p_data_in;
                // The returned code is passed back unchanged, and this class gives no code a
                // special meaning.
                intResult = com.ConsecIgVaind(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (FaultException ex)
            {
                throw new COMException(ex.Message);
            }
            catch (CommunicationException)
            {
                InicializaServer();
                arrEntrada = (System.Object[])p_data_in;
                intResult = com.ConsecIgVaind(arrEntrada, out arrSalida, out p_txterror);
                p_data_out = arrSalida;
                return intResult;
            }
            catch (TimeoutException exTimeOut)
            {
                throw new COMException(exTimeOut.GetType().FullName + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the connection for the retry paths. It creates a fresh channel from the saved
        /// names, then logs in with the saved input, because a session-required contract keeps no
        /// state on a new channel.
        /// </summary>
        private void InicializaServer()
        {
            // Aborts the old channel and creates a new one, so ProgramLogin below runs on the
            // fresh channel.
            Set_Appserver(g_servidor, g_servicio);
            // A non-zero login code counts as failure, and the service's error text becomes the
            // COMException message. A CommunicationException raised inside ProgramLogin here comes
            // back as a COMException, so reconnection never recurses.
            if (ProgramLogin(g_data_in, out g_data_out, out g_Txterror) != 0)
                throw new COMException(g_Txterror);
        }

        /// <summary>
        /// This must be called before any service method. Each call builds a new channel and keeps
        /// the arguments for later reconnects. The previous channel, often faulted, is aborted.
        /// </summary>
        public void Set_Appserver(string servidor, string servicio)
        {
            g_servidor = servidor;
            g_servicio = servicio;
            if (com != null)
                ((IClientChannel)com).Abort();
            com = new ServiceWrapper<ServiceReference.IKIgActivWCF>(servidor, servicio).Channel;
        }
        void OnChannelFaulted(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Ends the channel. A faulted WCF channel throws if Close is called on it, so it is
        /// aborted instead. Any other state gets a normal Close.
        /// </summary>
        public void Dispose()
        {
            if (com != null)
            {
                if (((IClientChannel)com).State == CommunicationState.Faulted)
                {
                    ((IClientChannel)com).Abort();
                }
                else
                {
                    ((IClientChannel)com).Close();
                }
            }
        }
    }
}
