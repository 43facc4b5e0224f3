/*
 * Builds an in-memory crop table and binds it to a ReportViewer. The table has one column per crop
 * class plus nine pin columns, and each matching crop record becomes a row holding its
 * survey-number parts and crop name. showReport loads the class list and the crop records, calls
 * createTbl to lay out the columns, then fills the rows and binds the table under "dsCropForm11".
 * This runs only on the first request, and errors in either method are shown as a browser alert.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Microsoft.Reporting.WebForms;
using PdeClassLibrary;

namespace CalroMex
{
    public partial class rpt_cropForm11_rdlc : System.Web.UI.Page
    {
        PdeClassLibrary.clsCommonFunction cls = new PdeClassLibrary.clsCommonFunction();
        String page_name = "Application";
        DataSet dsCropCat = new DataSet();
        DataSet dsCropData = new DataSet();
        private byte[] bytes;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                showReport();
            }
        }
        public void showReport()
        {
            string str_div_code = string.Empty;
            string str_distrct_name = string.Empty;
            string str_Taluka_code = string.Empty;
            try
            {
                // Classes come back ordered by crop_class_code with code 0 left out. The order
                // matters because a class's row position picks its column below.
                dsCropCat = cls.funReturnDataSetCrop("mhrorxxx_testcrop", "mhrorxxx_yyy.m_crop_class", "crop_class_code,crop_class_name", "crop_class_code <> 0", "crop_class_code");

                // Each irr or unirr value is the first nonzero area among the main, three
                // constituent and pure crops, checked in that order, else 0. For example, main 0
                // and constituent-1 area 0.5 give 0.5. A crop joins a record when it matches any
                // of the five crop codes, so one record can yield several rows. The select order
                // fixes the indexes used below: pin to pin8 are 0 to 8, so index 12 is crop_name.
                dsCropData = cls.funReturnDataSetCrop("mhrorxxx_testcrop", "mhrorxxx_yyy.form12 f,mhrorxxx_yyy.crop_selected c,mhrorxxx_yyy.m_crop_class m", "pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,m.crop_class_code,m.crop_class_name,c.crop_code,c.crop_name,case when main_crop_irr_area_h <> 0 then main_crop_irr_area_h when const_irr_area_h1 <> 0 then const_irr_area_h1 when const_irr_area_h2 <> 0 then const_irr_area_h2 when const_irr_area_h3 <> 0 then const_irr_area_h3 when pure_irr_area_h <> 0 then pure_irr_area_h else 0 end as irr,case when main_crop_unirr_area_h <> 0 then main_crop_unirr_area_h when const_unirr_area_h1 <> 0 then const_unirr_area_h1 when const_unirr_area_h2 <> 0 then const_unirr_area_h2 when const_unirr_area_h3 <> 0 then const_unirr_area_h3 when pure_unirr_area_h <> 0 then pure_unirr_area_h else 0 end as unirr", "((f.main_crop_code = c.crop_code)or(f.const_crop_code1 = c.crop_code) or (f.const_crop_code2 = c.crop_code) or (f.const_crop_code3 = c.crop_code) or (f.pure_crop_code = c.crop_code) )  and  m.crop_class_code= c.crop_class_code", "crop_code,crop_class_code");
                if (dsCropCat != null && dsCropCat.Tables.Count > 0 && dsCropCat.Tables[0].Rows.Count > 0)
                {
                    DataTable Data_tble = new DataTable();
                    // The column list holds 23 class names followed by pin to pin8, 32 names in
                    // all. Split does no trimming, so names keep any quote marks and spaces
                    // written in the string.
                    createTbl(ref Data_tble, "तृणधान्ये,कडधान्ये,अन्न धान्ये,साखरेचे उत्पादन करणारी पिके,मसाल्याचे पदार्थ,फळे,भाजीपाला,इतर अन्न धान्ये ,अन्नधान्ये,गळित धान्ये,ततु,रग द्रव्ये व चर्म शोधन द्रव्ये,'औषधे व गुंगीकारक द्रव्ये','चारा आणि हिरवळीची पिके','वनराजी पिके','फुल वर्गीय पिके','औषधी व सुगंधी वनस्पती','इतर बिगर अन्नधान्ये पिके','कोरपड','हाईगय पड' ,'हरित गृह','ढेमसे','तेलबीया',pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8", 32);

                    for (int i = 0; i < dsCropCat.Tables[0].Rows.Count; i++)
                    {
                        if (dsCropData != null && dsCropData.Tables.Count > 0 && dsCropData.Tables[0].Rows.Count > 0)
                        {
                            // Select keeps only the records whose crop_class_name equals the
                            // current class name as exact text.
                            foreach (DataRow dr in dsCropData.Tables[0].Select("crop_class_name ='" + Convert.ToString(dsCropCat.Tables[0].Rows[i]["crop_class_name"]) + "' "))
                            {
                                DataRow Newrow;
                                Newrow = Data_tble.NewRow();
                                Newrow["pin"] = dr["pin"];
                                Newrow["pin1"] = dr["pin1"];
                                Newrow["pin2"] = dr["pin2"];
                                Newrow["pin3"] = dr["pin3"];
                                Newrow["pin4"] = dr["pin4"];
                                Newrow["pin5"] = dr["pin5"];
                                Newrow["pin6"] = dr["pin6"];
                                Newrow["pin7"] = dr["pin7"];
                                Newrow["pin8"] = dr["pin8"];
                                // The crop name goes into column i, the column at the same
                                // position as this class in the ordered class list. For example,
                                // the third class (i = 2) fills the third column, and every other
                                // class column in that row stays empty.
                                Newrow[i] = dr[12];
                                Data_tble.Rows.Add(Newrow);
                            }
                        }
                    }
                    // The viewer shows the table built above, one row per crop of a survey number.
                    ReportViewer1.LocalReport.DataSources.Clear();
                    ReportViewer1.LocalReport.DataSources.Add(new ReportDataSource("dsCropForm11", Data_tble));
                }
            }
            catch (Exception ex)
            {
                string script = "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(ex.Message)) + "');</script>";
                ClientScript.RegisterStartupScript(GetType(), "PopupScript", script);
            }
        }

        /// <summary>
        /// Replaces TableName's columns with the first Number_cols names from the comma-separated
        /// colName, each typed as string, and AcceptChanges then commits the layout. When colName
        /// has fewer names than Number_cols, Field[i] throws, the catch shows an alert, and the
        /// table keeps the columns added so far.
        /// </summary>
        void createTbl(ref DataTable TableName, string colName, int Number_cols)
        {
            string[] Field;
            int i;
            try
            {

                Field = colName.Split(',');

                TableName.Columns.Clear();
                for (i = 0; i < Number_cols; i++)
                {
                    TableName.Columns.Add(Field[i]);

                }
                TableName.AcceptChanges();

            }
            catch (Exception ex)
            {
                string script = "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(ex.Message)) + "');</script>";
                ClientScript.RegisterStartupScript(GetType(), "PopupScript", script);

            }
        }
    }
}
