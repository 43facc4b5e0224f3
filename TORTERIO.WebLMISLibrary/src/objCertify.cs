/*
 * Holds a set of string values: each public property reads and writes its own private field
 * directly, with no checks, conversion or shared state between them. Callers fill the properties
 * one at a time and read them back later, and nothing here requires any property to be set or any
 * order of assignment.
 */
using Npgsql;
using System.Web.Security;
using System.Security.Principal;
using System.Web; 

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// An instance only stores values, so a reader always gets exactly what was last assigned, or
    /// null if nothing was.
    /// </summary>
    public class objCertify
    {
        /// <summary>
        /// No initializer sets these fields, so each one starts as null.
        /// </summary>
        private string _database;
        private string _schema;
        private string _reportType;
        private string _ccode;
        private string _vname;
        private string _mut_type;
        private string _mut_name;
        private string _pin;
        private string _pin1;
        private string _pin2;
        private string _pin3;
        private string _pin4;
        private string _pin5;
        private string _pin6;
        private string _pin7;
        private string _pin8;
        private string _val;
        private string _strSurvey;
        private string _flag;
        private string _max_khata_no;
        private string _user;

        /// <summary>
        /// Kept as text with no parsing, so any numeric ordering or comparison is left to the code
        /// that reads it.
        /// </summary>
        public string Max_khata_no
        {
            get { return _max_khata_no; }
            set { _max_khata_no = value; }
        }
        public string Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
       
        /// <summary>
        /// Database and Schema are plain strings, and nothing here checks that they name anything
        /// that exists.
        /// </summary>
        public string Database
        {
            get { return _database; }
            set { _database = value; }
        }
        public string Schema
        {
           get  { return _schema; }
           set { _schema = value; }
        }
        public string ReportType
        {
            get { return _reportType; }
            set { _reportType = value; }
        }

        public string Ccode
        {
            get { return _ccode; }
            set { _ccode = value; }
        }
        public string Vname
        {
            get { return _vname; }
            set { _vname = value; }
        }
        public string Mut_type
        {
            get { return _mut_type; }
            set { _mut_type = value; }
        }
        public string Mut_name
        {
            get { return _mut_name; }
            set { _mut_name = value; }
        }
        /// <summary>
        /// Pin through Pin8 are nine independent slots rather than a collection. Setting one never
        /// changes another, and nothing tracks how many of them are filled.
        /// </summary>
        public string Pin
        {
            get { return _pin; }
            set { _pin = value; }
        }
        public string Pin1
        {
            get { return _pin1; }
            set { _pin1 = value; }
        }
        public string Pin2
        {
            get { return _pin2; }
            set { _pin2 = value; }
        }
        public string Pin3
        {
            get { return _pin3; }
            set { _pin3 = value; }
        }
        public string Pin4
        {
            get { return _pin4; }
            set { _pin4 = value; }
        }
        public string Pin5
        {
            get { return _pin5; }
            set { _pin5 = value; }
        }
        public string Pin6
        {
            get { return _pin6; }
            set { _pin6 = value; }
        }
        public string Pin7
        {
            get { return _pin7; }
            set { _pin7 = value; }
        }
        public string Pin8
        {
            get { return _pin8; }
            set { _pin8 = value; }
        }
        public string Val
        {
            get { return _val; }
            set { _val = value; }
        }

        public string StrSurvey
        {
            get { return _strSurvey; }
            set { _strSurvey = value; }
        }

        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Assigns nothing, so a new instance has every property null until a caller sets it.
        /// </summary>
        public objCertify()
        {
        }
    }
}
