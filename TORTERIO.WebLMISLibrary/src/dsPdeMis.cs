using System.Data;

namespace PdeClassLibrary
{
    /// <summary>The reports' typed data set; the pages only construct it and hand their own tables to the viewer.</summary>
    public class dsPdeMis : DataSet
    {
        public dsPdeMis()
        {
            DataSetName = "dsPdeMis";
        }
    }
}
