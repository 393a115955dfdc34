// What a desktop client does: create the class from its ProgId, point it at the application
// server, log in and call it. Arguments: host:port, service name, user, password.
using System;
using KIgActivBD;
using Microsoft.VisualBasic;

class Program
{
    static void Main(string[] args)
    {
        var kig = (KIgActiv)Interaction.CreateObject("KIgActivBD.KIgActiv");
        kig.Set_Appserver(args[0], args[1]);

        object salida;
        string error;
        int login = kig.ProgramLogin(new object[] { args[2], args[3] }, out salida, out error);
        Console.WriteLine("ProgramLogin: " + login + " " + error);
        if (login != 0) return;

        Console.WriteLine("BuscarFechaServidor: " + kig.BuscarFechaServidor());
        kig.AsignaEmpresa(new object[] { "01" });
        Console.WriteLine("AsignaEmpresa: hecho");

        int errores, registros;
        object ownerData = "", parametros = DBNull.Value;
        kig.AS_ApplyUpdates("dspEmpleados", "Pedro;Ana", 0, out errores, ref ownerData);
        Console.WriteLine("AS_ApplyUpdates: " + errores + " errores");
        object datos = kig.AS_GetRecords("dspEmpleados", -1, out registros, 0, null, ref parametros, ref ownerData);
        Console.WriteLine("AS_GetRecords: " + datos + " (" + registros + ")");

        kig.ConsecIgSegui(new object[] { "SEG" }, out salida, out error);
        Console.WriteLine("ConsecIgSegui: " + ((object[])salida)[0]);
        kig.Dispose();
    }
}
