/*
 * Searches company names and can delete a listed company. Button1 calls SearchText, which loads
 * the rows whose nme contains the trimmed search text and then narrows them with a DataView
 * RowFilter. It binds the result to grdSearch. Highlight HTML-encodes a value and wraps each
 * occurrence of a search word in a span, with ReplaceKeyWords producing each wrapped piece.
 * imgdelete deletes through SqlDataSource1 and then runs the search again so the grid reflects the
 * deletion.
 */
using System.Runtime.CompilerServices;
using System;
using System.Configuration;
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
/// SearchRecord 的摘要描述
/// </summary>
[CompilerGlobalScopeAttribute()]
public class SearchRecord : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::System.Web.UI.WebControls.SiteMapPath SiteMapPath1;

    protected global::System.Web.UI.WebControls.TextBox txtSearch;

    protected global::System.Web.UI.WebControls.Button Button1;

    protected global::System.Web.UI.WebControls.GridView grdSearch;

    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    private string strConnection = System.Configuration.ConfigurationManager.ConnectionStrings["connstr"].ConnectionString;

    /// <summary>
    /// Per-request table that SearchText replaces with each query's result.
    /// </summary>
    private System.Data.DataTable dt = new System.Data.DataTable();

    protected void Page_Load(object sender, EventArgs e) {
    }

    private System.Data.DataTable GetRecords() {
        using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(strConnection)) {
            con.Open();
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = con;
            cmd.CommandType = System.Data.CommandType.Text;
            // The search text goes in as a parameter concatenated between '%' wildcards. Any % or
            // _ inside it still acts as a SQL wildcard. Example: "tech" matches "Hitech Ltd".
            cmd.CommandText = "Select * from PowerInfoBankCompany where nme like \'%\' + @search + \'%\'";
            cmd.Parameters.AddWithValue("@search", this.txtSearch.Text.Trim());
            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
            da.SelectCommand = cmd;
            System.Data.DataSet ds = new System.Data.DataSet();
            da.Fill(ds);
            // The single SELECT fills exactly one table, which is returned.
            return ds.Tables[0];
        }
    }

    private void SearchText() {
        dt.Clear();
        dt = GetRecords();
        System.Data.DataView dv = new System.Data.DataView(dt);
        string filter = null;
        if ((this.txtSearch.Text != "" && this.txtSearch.Text != null)) {
            // Uses the untrimmed text, unlike the query. Example with an empty SortExpression: the
            // text "a%b" gives the filter " '%a[%]b%'".
            filter = string.Format("{0} \'%{1}%\'", this.grdSearch.SortExpression, EscapeLikeValue(this.txtSearch.Text));
        }
        if ((filter != null)) {
            // Continuing the example, the filter becomes "Nme like '%a[%]b%'".
            dv.RowFilter = ("Nme like" + filter);
        }
        grdSearch.DataSource = dv;
        grdSearch.DataBind();
    }

    /// <summary>
    /// Escapes a value for a quoted DataColumn LIKE pattern. Brackets make *, %, [ and ] literal,
    /// and a single quote is doubled so it stays inside the literal. Example: "O'Neil 50%" becomes
    /// "O''Neil 50[%]".
    /// </summary>
    private static string EscapeLikeValue(string value) {
        System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
        foreach (char c in value) {
            if (c == '*' || c == '%' || c == '[' || c == ']') {
                sb.Append('[').Append(c).Append(']');
            }
            else if (c == '\'') {
                sb.Append("\'\'");
            }
            else {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }

    public string Highlight(string InputTxt) {
        string Search_Str = txtSearch.Text;
        // Splits on spaces and drops empty entries, so "  ab  cd " gives two terms, "ab" and "cd".
        string[] terms = Search_Str.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (terms.Length == 0) {
            // With no terms, the value is only HTML-encoded.
            return HttpUtility.HtmlEncode(InputTxt);
        }
        for (int i = 0; i < terms.Length; i++) {
            // Escaping makes characters like "." or "(" match literally in the alternation.
            terms[i] = System.Text.RegularExpressions.Regex.Escape(terms[i]);
        }
        // Setup the regular expression and add the Or operator.
        System.Text.RegularExpressions.Regex RegExp = new System.Text.RegularExpressions.Regex(string.Join("|", terms), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        // Highlight keywords by calling
        //ReplaceKeyWords each time a keyword is found.
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        int last = 0;
        foreach (System.Text.RegularExpressions.Match m in RegExp.Matches(InputTxt)) {
            // Regex matches do not overlap and come in left-to-right order, so last never passes
            // m.Index. Example: for search "ab" and input "Cab & co", this appends "C", then the
            // span, then " &amp; co" at the end.
            sb.Append(HttpUtility.HtmlEncode(InputTxt.Substring(last, m.Index - last)));
            sb.Append(this.ReplaceKeyWords(m));
            last = m.Index + m.Length;
        }
        sb.Append(HttpUtility.HtmlEncode(InputTxt.Substring(last)));
        return sb.ToString();
    }

    public string ReplaceKeyWords(System.Text.RegularExpressions.Match m) {
        // Encodes the matched text so that only the span tags are emitted as raw HTML.
        return ("<span class=highlight>" + HttpUtility.HtmlEncode(m.Value) + "</span>");
    }

    protected void Button1_Click(object sender, EventArgs e) {
        this.SearchText();
    }

    protected void imgdelete_Click(object sender, ImageClickEventArgs e) {
        ImageButton imgdelete = ((ImageButton)(sender));
        // The clicked button's CommandArgument becomes the CompanyID delete parameter.
        SqlDataSource1.DeleteParameters["CompanyID"].DefaultValue = imgdelete.CommandArgument;
        SqlDataSource1.Delete();
        // Re-queries so the grid no longer lists the deleted row.
        this.SearchText();
    }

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
}
