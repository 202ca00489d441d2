/*
 * Runs the site for one test class and gives tests browser-like helpers over its HTML. The
 * constructor walks up from the build directory to the folder holding db/PowerInfoBank.sql, starts
 * both processes there and polls the menu page until the site answers. Get, Post and Submit send
 * requests; Read turns a failing status into a failed test. The static helpers pull names, values
 * and rows out of the HTML with regexes, and Dispose kills both process trees.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

// Starts the database stand-in on a fresh database file and the web host on a free port, and drives pages over HTTP.
public sealed class Site : IDisposable
{
    /// <summary>
    /// This counter is shared by all Site instances and incremented atomically, so names stay
    /// distinct across test classes that run in parallel.
    /// </summary>
    static int unique;
    readonly Process database, web;
    readonly HttpClient client;

    public Site()
    {
        var root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "db", "PowerInfoBank.sql"))) root = Path.GetDirectoryName(root)!;
        var databaseFile = Path.Combine(Path.GetTempPath(), "PowerInfoBank-" + Guid.NewGuid() + ".db");
        database = Start(root, "dotnet", "stubs/SqlServer/bin/SqlServer.dll", "1433", databaseFile, "db/PowerInfoBank.sql");
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Port 0 lets the system pick a free port; the listener is stopped at once so the web host
        // can bind that port.
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        web = Start(root, "mono", "stubs/WebServer/bin/WebServer.exe", "src", port.ToString());
        client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/"), Timeout = TimeSpan.FromMinutes(1) };
        // The menu page is polled every 500 ms, and connection errors are retried for 120 tries,
        // about a minute, before the exception escapes and the fixture fails.
        for (var tries = 0; ; tries++)
        {
            try { Get("Menupage.aspx"); return; }
            catch (HttpRequestException) when (tries < 120) { Thread.Sleep(500); }
        }
    }

    static Process Start(string root, string program, params string[] args)
    {
        var info = new ProcessStartInfo(program, args) { WorkingDirectory = root };
        // MONO_PATH is set for every process started here, the database one included.
        info.Environment["MONO_PATH"] = Path.Combine(root, "stubs/WebServer/bin");
        return Process.Start(info)!;
    }

    public void Dispose()
    {
        // Kill(true) also ends the children of each process.
        web.Kill(true);
        database.Kill(true);
    }

    /// <summary>
    /// For example, Unique("Cement") may give "Cement1", and the next call from any test gives a
    /// higher number.
    /// </summary>
    public static string Unique(string name) => name + Interlocked.Increment(ref unique);

    public string Get(string path) => Read(client.Send(new HttpRequestMessage(HttpMethod.Get, path)));

    public string Post(string path, string page, params (string Name, string Value)[] fields) => Read(Submit(path, page, fields));

    // Posts the page back as a browser does: its hidden fields, then the fields given.
    public HttpResponseMessage Submit(string path, string page, params (string Name, string Value)[] fields)
    {
        // Hidden inputs such as the view state are keyed by name; two hidden inputs with the same
        // name would make ToDictionary throw.
        var form = Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*>").ToDictionary(m => Attribute(m.Value, "name"), m => Attribute(m.Value, "value"));
        // The given fields overwrite hidden ones of the same name, for example __EVENTTARGET.
        foreach (var (name, value) in fields) form[name] = value;
        return client.Send(new HttpRequestMessage(HttpMethod.Post, path) { Content = new FormUrlEncodedContent(form) });
    }

    static string Read(HttpResponseMessage response)
    {
        var text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
        // The response body becomes the failure message.
        Assert.True(response.IsSuccessStatusCode, text);
        return text;
    }

    /// <summary>
    /// The leading space keeps, for example, a search for name from matching inside another
    /// attribute ending in name. A missing attribute yields an empty string.
    /// </summary>
    public static string Attribute(string tag, string name) => WebUtility.HtmlDecode(Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value);

    // The value of the text box named name.
    public static string Value(string page, string name) => Attribute(Regex.Match(page, "<input[^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>").Value, "value");

    // The names of the controls with this ID in a grid's rows, first row first.
    public static List<string> Names(string page, string id) =>
        Regex.Matches(page, "name=\"([^\"]*\\$" + id + ")\"").Select(m => m.Groups[1].Value).ToList();

    // The grid row that shows this text in a cell.
    public static string Row(string page, string text) =>
        Regex.Match(page, "<tr(?:(?!</tr>).)*<td>" + Regex.Escape(text) + "</td>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;

    /// <summary>
    /// An image button posts its click position as name.x and name.y, and the server reads that as
    /// a click.
    /// </summary>
    public static (string, string)[] Click(string imageButton) => [(imageButton + ".x", "1"), (imageButton + ".y", "1")];

    public static (string, string)[] Company(string name, int categoryId) =>
        [("ddlcategory", categoryId.ToString()), ("txtcompanyname", name), ("txtaddressline1", "12 Mill Road"), ("txtcitydist", "Pune"),
         ("ddlstate", "14"), ("txtcountry", "India"), ("txtpincode", "411001"), ("txtstdcode", "20"), ("txttelno1", "2550100"),
         ("txtEmailID", "info@example.in"), ("txtwebsite", "http://example.in")];

    // The executive typed into row of the executives grid.
    public static (string, string)[] Executive(string page, int row, string name) =>
        [(Names(page, "txtexecname")[row], name), (Names(page, "txtexecdesignation")[row], "Director"), (Names(page, "txtstdcode")[row], "20"),
         (Names(page, "txtboardline")[row], "2550101"), (Names(page, "txtdirectline")[row], "2550102"), (Names(page, "txtfax")[row], "2550103"),
         (Names(page, "txtemail")[row], name.ToLower() + "@example.in")];

    /// <summary>
    /// The id shown before saving is returned as the new category's id, including for a name the
    /// page refuses.
    /// </summary>
    public int AddCategory(string name)
    {
        var page = Get("AddCategory.aspx");
        var id = Value(page, "txtcategoryid");
        Post("AddCategory.aspx", page, ("txtcategoryname", name), ("btnsave", "Save"));
        return int.Parse(id);
    }

    // Adds a company through PowerInfoBank.aspx as its user does: each executive but the last added with BTNADD, the last saved with it.
    public string AddCompany(string name, int categoryId, params string[] executives)
    {
        // With no executives, the loop is skipped and executives[^1] throws.
        var page = Get("PowerInfoBank.aspx");
        for (var i = 0; i < executives.Length - 1; i++)
            page = Post("PowerInfoBank.aspx", page, [.. Executive(page, i, executives[i]), (Names(page, "BTNADD")[0], "Add")]);
        return Post("PowerInfoBank.aspx", page, [.. Company(name, categoryId), .. Executive(page, executives.Length - 1, executives[^1]), ("btnsave", "Save")]);
    }
}
