/*
 * Sends a file as a PDF download whose path is Session["url"] followed by the FN query value. It
 * answers 404 when no base is stored in the session or when the combined path resolves outside the
 * base folder.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CalroMex
{
    public partial class frm_View_file : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            object sessionUrl = Session["url"];
            if (sessionUrl == null)
            {
                Response.StatusCode = 404;
                Response.End();
                return;
            }
            string baseDir = sessionUrl.ToString();
            string path = baseDir + Request.QueryString["FN"];
            if (!IsInsideBase(baseDir, path))
            {
                Response.StatusCode = 404;
                Response.End();
                return;
            }
            Response.ContentType = "application/pdf";
            Response.AppendHeader("Content-Disposition", "attachment;filename=" + Request.QueryString["FN"]);
            Response.WriteFile(path);
            Response.End();

        }

        /// <summary>
        /// The root is baseDir itself when baseDir is empty or ends with a slash, and otherwise its
        /// parent folder. For a base of "~/files/" and FN "a.pdf", the full path must start with
        /// the mapped files folder plus a separator and be longer than it.
        /// </summary>
        private bool IsInsideBase(string baseDir, string path)
        {
            string sep = Path.DirectorySeparatorChar.ToString();
            string root = ToPhysicalPath(baseDir);
            if (baseDir.Length == 0 || baseDir.EndsWith("/") || baseDir.EndsWith("\\"))
                root = root.TrimEnd(Path.DirectorySeparatorChar) + sep;
            else
                root = Path.GetDirectoryName(root).TrimEnd(Path.DirectorySeparatorChar) + sep;
            string full = ToPhysicalPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase) && full.Length > root.Length;
        }

        private string ToPhysicalPath(string p)
        {
            // Drive-letter and UNC paths are resolved as they stand; anything else is first mapped
            // from the site through Server.MapPath.
            if ((p.Length > 1 && p[1] == ':') || p.StartsWith(@"\\"))
                return Path.GetFullPath(p);
            return Path.GetFullPath(Server.MapPath(p));
        }
    }
}
