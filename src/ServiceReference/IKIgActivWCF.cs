namespace KIgActivBD.ServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://kactus", ConfigurationName="ServiceReference.IKIgActivWCF", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IKIgActivWCF {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/AS_ApplyUpdates", ReplyAction="http://kactus/IKIgActivWCF/AS_ApplyUpdatesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/AS_GetRecords", ReplyAction="http://kactus/IKIgActivWCF/AS_GetRecordsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/AS_DataRequest", ReplyAction="http://kactus/IKIgActivWCF/AS_DataRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_DataRequest(string ProviderName, object[] Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/AS_GetProviderNames", ReplyAction="http://kactus/IKIgActivWCF/AS_GetProviderNamesResponse")]
        object AS_GetProviderNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/AS_GetParams", ReplyAction="http://kactus/IKIgActivWCF/AS_GetParamsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_GetParams(string ProviderName, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/AS_RowRequest", ReplyAction="http://kactus/IKIgActivWCF/AS_RowRequestResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/AS_Execute", ReplyAction="http://kactus/IKIgActivWCF/AS_ExecuteResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/ProgramLogin", ReplyAction="http://kactus/IKIgActivWCF/ProgramLoginResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/Generic", ReplyAction="http://kactus/IKIgActivWCF/GenericResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int Generic(object[] pDataIN, out object[] pDataOUT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/BuscarFechaServidor", ReplyAction="http://kactus/IKIgActivWCF/BuscarFechaServidorResponse")]
        System.DateTime BuscarFechaServidor();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/ActualizarSalidas", ReplyAction="http://kactus/IKIgActivWCF/ActualizarSalidasResponse")]
        void ActualizarSalidas(string pStCodProg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/BuscarPathProgramaArreglo", ReplyAction="http://kactus/IKIgActivWCF/BuscarPathProgramaArregloResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/GenerarRMT", ReplyAction="http://kactus/IKIgActivWCF/GenerarRMTResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int GenerarRMT(object[] pDataIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/AsignaEmpresa", ReplyAction="http://kactus/IKIgActivWCF/AsignaEmpresaResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        void AsignaEmpresa(object[] pDataIN);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/EjecutarSQL", ReplyAction="http://kactus/IKIgActivWCF/EjecutarSQLResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/ConsecIgSegui", ReplyAction="http://kactus/IKIgActivWCF/ConsecIgSeguiResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ConsecIgSegui(object[] p_data_in, out object[] p_data_out, out string p_txterror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/ConsecIgHitos", ReplyAction="http://kactus/IKIgActivWCF/ConsecIgHitosResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ConsecIgHitos(object[] p_data_in, out object[] p_data_out, out string p_txterror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/ConsecIgRevid", ReplyAction="http://kactus/IKIgActivWCF/ConsecIgRevidResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ConsecIgRevid(object[] p_data_in, out object[] p_data_out, out string p_txterror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/AvanceActividad", ReplyAction="http://kactus/IKIgActivWCF/AvanceActividadResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int AvanceActividad(object[] p_data_in, out object[] p_data_out, out string p_txterror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/ConsecIgAlide", ReplyAction="http://kactus/IKIgActivWCF/ConsecIgAlideResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ConsecIgAlide(object[] p_data_in, out object[] p_data_out, out string p_txterror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/ConsecIgAinvo", ReplyAction="http://kactus/IKIgActivWCF/ConsecIgAinvoResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ConsecIgAinvo(object[] p_data_in, out object[] p_data_out, out string p_txterror);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://kactus/IKIgActivWCF/ConsecIgVaind", ReplyAction="http://kactus/IKIgActivWCF/ConsecIgVaindResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        int ConsecIgVaind(object[] p_data_in, out object[] p_data_out, out string p_txterror);
    }
}
