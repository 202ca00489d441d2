/*
 * Shows categories in GridView1 and exports them as a PDF. ImageButton1 renders the grid to an
 * HTML string and parses that string with the iTextSharp HtmlParser into CategoryList.pdf. The
 * file is written to the Desktop folder of the account running the server process. ShowPdf then
 * sends that file to the browser as an attachment.
 */
using System;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.SessionState;


/// <summary>
/// ViewCategories 的摘要描述
/// </summary>
[CompilerGlobalScopeAttribute()]
public class ViewCategories : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.SiteMapPath SiteMapPath1;

    protected global::System.Web.UI.WebControls.ImageButton ImageButton1;

    protected global::System.Web.UI.WebControls.GridView GridView1;

    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e) {
    }

    protected void ImageButton1_Click(object sender, ImageClickEventArgs e) {
        HtmlForm frm = new HtmlForm();
        // Adding the grid to a new HtmlForm removes it from its place in the page's control tree,
        // and it is then rendered on its own.
        frm.Controls.Add(this.GridView1);
        System.IO.StringWriter stringWrite = new System.IO.StringWriter();
        HtmlTextWriter htmlWrite = new HtmlTextWriter(stringWrite);
        frm.Controls[0].RenderControl(htmlWrite);
        string strPage = stringWrite.ToString();
        iTextSharp.text.Document document = new iTextSharp.text.Document();
        // FileMode.Create overwrites any existing CategoryList.pdf at that path.
        iTextSharp.text.pdf.PdfWriter.GetInstance(document, new System.IO.FileStream((Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\CategoryList.pdf"), System.IO.FileMode.Create));
        document.Open();
        // XmlTextReader requires the rendered HTML to be well-formed XML. Otherwise parsing throws
        // XmlException.
        System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new System.IO.StringReader(strPage));
        iTextSharp.text.html.HtmlParser.Parse(document, reader);
        document.Close();
        // Rebuilds the same path that the file was written to.
        string pdfpath = (Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\CategoryList.pdf");
        this.ShowPdf(pdfpath);
    }

    private void ShowPdf(string pdfpath) {
        Response.ClearContent();
        Response.ClearHeaders();
        Response.ContentType = "application/pdf";
        // The attachment file name is the full server path string.
        Response.AddHeader("Content-Disposition", ("attachment; filename=" + pdfpath));
        // TransmitFile writes the file to the response without buffering it in memory.
        Response.TransmitFile(pdfpath);
        Response.End();
        Response.Flush();
        Response.Clear();
    }
}
