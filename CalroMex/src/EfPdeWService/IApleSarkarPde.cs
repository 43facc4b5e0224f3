namespace CalroMex.EfPdeWService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EfPdeWService.IApleSarkarPde")]
    public interface IApleSarkarPde {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSubServeyByName", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSubServeyByNameResponse")]
        System.Data.DataSet GetSubServeyByName(string district_code, string taluka_code, string ccode, string fname, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSubServeyByName", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSubServeyByNameResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSubServeyByNameAsync(string district_code, string taluka_code, string ccode, string fname, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetKulNameServeyByName", ReplyAction="http://tempuri.org/IApleSarkarPde/GetKulNameServeyByNameResponse")]
        System.Data.DataSet GetKulNameServeyByName(string district_code, string taluka_code, string ccode, string fname, string app_id, string service_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetKulNameServeyByName", ReplyAction="http://tempuri.org/IApleSarkarPde/GetKulNameServeyByNameResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetKulNameServeyByNameAsync(string district_code, string taluka_code, string ccode, string fname, string app_id, string service_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetKulType", ReplyAction="http://tempuri.org/IApleSarkarPde/GetKulTypeResponse")]
        System.Data.DataSet GetKulType(string district_code, string taluka_code, string ccode, string app_id, string service_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetKulType", ReplyAction="http://tempuri.org/IApleSarkarPde/GetKulTypeResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetKulTypeAsync(string district_code, string taluka_code, string ccode, string app_id, string service_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetKulNameBySurvey", ReplyAction="http://tempuri.org/IApleSarkarPde/GetKulNameBySurveyResponse")]
        System.Data.DataSet GetKulNameBySurvey(string district_code, string taluka_code, string ccode, string survey, string app_id, string service_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetKulNameBySurvey", ReplyAction="http://tempuri.org/IApleSarkarPde/GetKulNameBySurveyResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetKulNameBySurveyAsync(string district_code, string taluka_code, string ccode, string survey, string app_id, string service_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSatBaraNameCorrBySurveyNo", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSatBaraNameCorrBySurveyNoResponse")]
        System.Data.DataSet GetSatBaraNameCorrBySurveyNo(string district_code, string taluka_code, string ccode, string survey, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSatBaraNameCorrBySurveyNo", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSatBaraNameCorrBySurveyNoResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSatBaraNameCorrBySurveyNoAsync(string district_code, string taluka_code, string ccode, string survey, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSatBaraCorrBySubSurveyNo", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSatBaraCorrBySubSurveyNoResponse")]
        System.Data.DataSet GetSatBaraCorrBySubSurveyNo(string district_code, string taluka_code, string ccode, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSatBaraCorrBySubSurveyNo", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSatBaraCorrBySubSurveyNoResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSatBaraCorrBySubSurveyNoAsync(string district_code, string taluka_code, string ccode, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSubServeyByKhataNo", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSubServeyByKhataNoResponse")]
        System.Data.DataSet GetSubServeyByKhataNo(string district_code, string taluka_code, string ccode, int khata_no, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSubServeyByKhataNo", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSubServeyByKhataNoResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSubServeyByKhataNoAsync(string district_code, string taluka_code, string ccode, int khata_no, string mcategory, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetEferfarMasters", ReplyAction="http://tempuri.org/IApleSarkarPde/GetEferfarMastersResponse")]
        System.Data.DataSet GetEferfarMasters(string district_code, string taluka_code, string ccode, string muttype, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetEferfarMasters", ReplyAction="http://tempuri.org/IApleSarkarPde/GetEferfarMastersResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetEferfarMastersAsync(string district_code, string taluka_code, string ccode, string muttype, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSurveyTotArea", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSurveyTotAreaResponse")]
        System.Data.DataSet GetSurveyTotArea(string dist_code, string tah_code, string ccode, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSurveyTotArea", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSurveyTotAreaResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSurveyTotAreaAsync(string dist_code, string tah_code, string ccode, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/getbojaDetails", ReplyAction="http://tempuri.org/IApleSarkarPde/getbojaDetailsResponse")]
        System.Data.DataSet getbojaDetails(string district_code, string taluka_code, string ccode, int mut_no, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/getbojaDetails", ReplyAction="http://tempuri.org/IApleSarkarPde/getbojaDetailsResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> getbojaDetailsAsync(string district_code, string taluka_code, string ccode, int mut_no, string app_id, string service_id, string applicantname, string addres);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/getbojaOfflineDetails", ReplyAction="http://tempuri.org/IApleSarkarPde/getbojaOfflineDetailsResponse")]
        System.Data.DataSet getbojaOfflineDetails(string district_code, string taluka_code, string ccode, int mut_no, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/getbojaOfflineDetails", ReplyAction="http://tempuri.org/IApleSarkarPde/getbojaOfflineDetailsResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> getbojaOfflineDetailsAsync(string district_code, string taluka_code, string ccode, int mut_no, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSeverthVillages", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSeverthVillagesResponse")]
        System.Data.DataSet GetSeverthVillages(string district_code, string taluka_code, string SeverthID, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSeverthVillages", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSeverthVillagesResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSeverthVillagesAsync(string district_code, string taluka_code, string SeverthID, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetUserVillageData", ReplyAction="http://tempuri.org/IApleSarkarPde/GetUserVillageDataResponse")]
        System.Data.DataSet GetUserVillageData(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetUserVillageData", ReplyAction="http://tempuri.org/IApleSarkarPde/GetUserVillageDataResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetUserVillageDataAsync(string userName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetUserData", ReplyAction="http://tempuri.org/IApleSarkarPde/GetUserDataResponse")]
        bool GetUserData(string userName, string val);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetUserData", ReplyAction="http://tempuri.org/IApleSarkarPde/GetUserDataResponse")]
        System.Threading.Tasks.Task<bool> GetUserDataAsync(string userName, string val);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetD3Villages", ReplyAction="http://tempuri.org/IApleSarkarPde/GetD3VillagesResponse")]
        System.Data.DataSet GetD3Villages(string district_code, string taluka_code, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetD3Villages", ReplyAction="http://tempuri.org/IApleSarkarPde/GetD3VillagesResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetD3VillagesAsync(string district_code, string taluka_code, string app_id, string service_id, string applicantname, string addres);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSueveyKhataArea", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSueveyKhataAreaResponse")]
        System.Data.DataSet GetSueveyKhataArea(string dist_code, string tah_code, string ccode, int khata_no, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSueveyKhataArea", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSueveyKhataAreaResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSueveyKhataAreaAsync(string dist_code, string tah_code, string ccode, int khata_no, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSueveyKhataAreaCorr", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSueveyKhataAreaCorrResponse")]
        System.Data.DataSet GetSueveyKhataAreaCorr(string dist_code, string tah_code, string ccode, int khata_no, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetSueveyKhataAreaCorr", ReplyAction="http://tempuri.org/IApleSarkarPde/GetSueveyKhataAreaCorrResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetSueveyKhataAreaCorrAsync(string dist_code, string tah_code, string ccode, int khata_no, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetCircleStatus", ReplyAction="http://tempuri.org/IApleSarkarPde/GetCircleStatusResponse")]
        System.Data.DataSet GetCircleStatus(string district_code, string taluka_code, string ccode, string mut_no);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IApleSarkarPde/GetCircleStatus", ReplyAction="http://tempuri.org/IApleSarkarPde/GetCircleStatusResponse")]
        System.Threading.Tasks.Task<System.Data.DataSet> GetCircleStatusAsync(string district_code, string taluka_code, string ccode, string mut_no);
    }
}
