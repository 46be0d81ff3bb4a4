namespace BelvaLor.CALNEVIASync {
    using System.Data;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CALNEVIASync.IWCFSyncService")]
    public interface IWCFSyncService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFSyncService/BeginSession", ReplyAction="http://tempuri.org/IWCFSyncService/BeginSessionResponse")]
        System.DateTime BeginSession();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFSyncService/UpdateCategories", ReplyAction="http://tempuri.org/IWCFSyncService/UpdateCategoriesResponse")]
        System.Data.DataSet UpdateCategories(System.Data.DataSet datas, System.DateTime lastSync);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFSyncService/UpdatePatients", ReplyAction="http://tempuri.org/IWCFSyncService/UpdatePatientsResponse")]
        System.Data.DataSet UpdatePatients(System.Data.DataSet datas, System.DateTime lastSync);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFSyncService/UpdateMessungen", ReplyAction="http://tempuri.org/IWCFSyncService/UpdateMessungenResponse")]
        System.Data.DataSet UpdateMessungen(System.Data.DataSet datas, System.DateTime lastSync, bool getServRows);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFSyncService/GetDBVersion", ReplyAction="http://tempuri.org/IWCFSyncService/GetDBVersionResponse")]
        double GetDBVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFSyncService/GetPatient", ReplyAction="http://tempuri.org/IWCFSyncService/GetPatientResponse")]
        System.Data.DataTable GetPatient(System.Guid patientId);
    }
}
