#pragma warning disable 1591

namespace CalroMex.getbojadetails {
    using System.Data;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LRASServiceSoapClient : System.ServiceModel.ClientBase<CalroMex.getbojadetails.LRASServiceSoap>, CalroMex.getbojadetails.LRASServiceSoap {
        
        public LRASServiceSoapClient() {
        }
        
        public LRASServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LRASServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LRASServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LRASServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataSet GetSurveyNumber(string district_code, string taluka_code, string ccode, string pin, string pin_type, string app_id, string service_id, string applicantname, string addres) {
            return base.Channel.GetSurveyNumber(district_code, taluka_code, ccode, pin, pin_type, app_id, service_id, applicantname, addres);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSurveyNumberAsync(string district_code, string taluka_code, string ccode, string pin, string pin_type, string app_id, string service_id, string applicantname, string addres) {
            return base.Channel.GetSurveyNumberAsync(district_code, taluka_code, ccode, pin, pin_type, app_id, service_id, applicantname, addres);
        }
        
        public System.Data.DataSet GetSubServeyByName(string district_code, string taluka_code, string ccode, string fname, string app_id, string service_id, string applicantname, string addres) {
            return base.Channel.GetSubServeyByName(district_code, taluka_code, ccode, fname, app_id, service_id, applicantname, addres);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSubServeyByNameAsync(string district_code, string taluka_code, string ccode, string fname, string app_id, string service_id, string applicantname, string addres) {
            return base.Channel.GetSubServeyByNameAsync(district_code, taluka_code, ccode, fname, app_id, service_id, applicantname, addres);
        }
        
        public System.Data.DataSet GetSubServeyByKhataNo(string district_code, string taluka_code, string ccode, int khata_no, string app_id, string service_id, string applicantname, string addres) {
            return base.Channel.GetSubServeyByKhataNo(district_code, taluka_code, ccode, khata_no, app_id, service_id, applicantname, addres);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetSubServeyByKhataNoAsync(string district_code, string taluka_code, string ccode, int khata_no, string app_id, string service_id, string applicantname, string addres) {
            return base.Channel.GetSubServeyByKhataNoAsync(district_code, taluka_code, ccode, khata_no, app_id, service_id, applicantname, addres);
        }
        
        public System.Data.DataSet getbojaDetails(string district_code, string taluka_code, string ccode, int mut_no, string app_id, string service_id, string applicantname, string addres) {
            return base.Channel.getbojaDetails(district_code, taluka_code, ccode, mut_no, app_id, service_id, applicantname, addres);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> getbojaDetailsAsync(string district_code, string taluka_code, string ccode, int mut_no, string app_id, string service_id, string applicantname, string addres) {
            return base.Channel.getbojaDetailsAsync(district_code, taluka_code, ccode, mut_no, app_id, service_id, applicantname, addres);
        }
        
        public System.Data.DataSet GetRoR(string district_code, string taluka_code, string ccode, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, string app_id, string service_id, string applicantname, string addres) {
            return base.Channel.GetRoR(district_code, taluka_code, ccode, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, app_id, service_id, applicantname, addres);
        }
        
        public System.Threading.Tasks.Task<System.Data.DataSet> GetRoRAsync(string district_code, string taluka_code, string ccode, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, string app_id, string service_id, string applicantname, string addres) {
            return base.Channel.GetRoRAsync(district_code, taluka_code, ccode, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, app_id, service_id, applicantname, addres);
        }
    }
}

#pragma warning restore 1591
