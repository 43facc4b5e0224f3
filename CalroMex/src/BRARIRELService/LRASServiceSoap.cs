namespace CalroMex.BRARIRELService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="BRARIRELService.LRASServiceSoap")]
    public interface LRASServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSubServeyByName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSubServeyByName(string district_code, string taluka_code, string ccode, string fname, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSubServeyByName", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSubServeyByNameAsync(string district_code, string taluka_code, string ccode, string fname, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSubServeyByKhataNo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSubServeyByKhataNo(string district_code, string taluka_code, string ccode, int khata_no, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSubServeyByKhataNo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSubServeyByKhataNoAsync(string district_code, string taluka_code, string ccode, int khata_no, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRoR", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetRoR(string district_code, string taluka_code, string ccode, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRoR", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetRoRAsync(string district_code, string taluka_code, string ccode, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetEferfarMasters", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetEferfarMasters(string district_code, string taluka_code, string ccode, string muttype, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetEferfarMasters", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetEferfarMastersAsync(string district_code, string taluka_code, string ccode, string muttype, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSurveyTotArea", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSurveyTotArea(string dist_code, string tah_code, string ccode, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSurveyTotArea", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSurveyTotAreaAsync(string dist_code, string tah_code, string ccode, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getbojaDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet getbojaDetails(string district_code, string taluka_code, string ccode, int mut_no, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/getbojaDetails", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> getbojaDetailsAsync(string district_code, string taluka_code, string ccode, int mut_no, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSeverthVillages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSeverthVillages(string district_code, string taluka_code, string SeverthID, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetSeverthVillages", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSeverthVillagesAsync(string district_code, string taluka_code, string SeverthID, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserVillageData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetUserVillageData(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserVillageData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserVillageDataAsync(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool GetUserData(string userName, string val);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserData", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> GetUserDataAsync(string userName, string val);
    }
}
