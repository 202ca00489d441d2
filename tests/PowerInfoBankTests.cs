/*
 * Drives the site's pages end to end through one Site fixture, which xUnit builds once for this
 * class and passes to the constructor. Each test loads a page with Get, posts it back with Post or
 * Submit so the hidden form state travels with the chosen fields, and checks the returned HTML
 * with string and regex matches. All tests in the class share one database, so every name they
 * create passes through Unique, and assertions look for their own rows rather than counting rows.
 * Grid controls are found with Names and Row because their rendered names carry a row-dependent
 * prefix.
 */
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using static Site;

public class PowerInfoBankTests(Site site) : IClassFixture<Site>
{
    [Fact]
    public void MenusLeadWhereTheySayAndEveryPageShowsItsBreadcrumb()
    {
        var menu = site.Get("Menupage.aspx");
        Assert.Contains("id=\"HyperLink1\" href=\"CompanyMenu.aspx\"", menu);
        Assert.Contains("id=\"HyperLink2\" href=\"MenuPage2.aspx\"", menu);
        // The two link buttons are matched by pattern because their href may hold more text before
        // the page name.
        Assert.Matches("id=\"LinkButton3\" href=\"[^\"]*Browse.aspx", menu);
        Assert.Matches("id=\"LinkButton4\" href=\"[^\"]*SearchRecord.aspx", menu);
        // For each menu page, HyperLinkN must point at the Nth target, so the order of each array
        // matters.
        var links = new Dictionary<string, string[]>
        {
            ["CompanyMenu.aspx"] = ["PowerInfoBank.aspx", "Browse.aspx", "SearchRecord.aspx", "DeleteCompany.aspx"],
            ["MenuPage2.aspx"] = ["AddCategory.aspx", "ViewCategories.aspx", "EditCategories.aspx", "DeleteCategories.aspx"],
            ["DeleteCompany.aspx"] = ["SearchRecord.aspx", "SingleCompanyDelete.aspx"],
        };
        foreach (var (page, targets) in links)
        {
            var html = site.Get(page);
            for (var i = 0; i < targets.Length; i++)
            {
                Assert.Contains("id=\"HyperLink" + (i + 1) + "\" href=\"" + targets[i] + "\"", html);
                // SingleCompanyDelete.aspx gets no breadcrumb check; PagesWithNoBehaviourOpen only
                // checks that it opens.
                if (targets[i] != "SingleCompanyDelete.aspx")
                    Assert.Contains("id=\"SiteMapPath1\"", site.Get(targets[i]));
            }
        }
        // The main menu is the site map: it reaches every page.
        foreach (var page in new[] { "PowerInfoBank", "BrowseDetails", "CompanyExecutiveDetails", "EditCategories", "DeleteCategories", "createpdfpage" })
            Assert.Contains("href=\"/" + page + ".aspx\"", menu);
    }

    [Fact]
    public void AddCategoryShowsTheNextIdSavesAndRefusesDotComAndDotRu()
    {
        var name = Unique("Cement");
        var page = site.Get("AddCategory.aspx");
        // The id box shows the id the next category will get, read before saving. For example, if
        // it shows 7, the saved category becomes option value 7 and the box then shows 8.
        var id = int.Parse(Value(page, "txtcategoryid"));
        page = site.Post("AddCategory.aspx", page, ("txtcategoryname", name), ("btnsave", "Save"));
        Assert.Equal((id + 1).ToString(), Value(page, "txtcategoryid"));
        Assert.Contains("<option value=\"" + id + "\">" + name + "</option>", site.Get("PowerInfoBank.aspx"));

        foreach (var refused in new[] { "abc.com", "shop.ru" })
        {
            // Each post reuses the page from the previous post. A refused name brings back the
            // alert, and the id box stays at id + 1, which shows that nothing was inserted.
            page = site.Post("AddCategory.aspx", page, ("txtcategoryname", refused), ("btnsave", "Save"));
            Assert.Contains("'.com .ru not allowed'", page);
            Assert.Equal((id + 1).ToString(), Value(page, "txtcategoryid"));
            Assert.DoesNotContain(">" + refused + "</option>", site.Get("PowerInfoBank.aspx"));
        }
    }

    [Fact]
    public void ViewCategoriesListsThemAndExportsThemToPdf()
    {
        var name = Unique("Textiles");
        site.AddCategory(name);
        var page = site.Get("ViewCategories.aspx");
        Assert.Contains("<td>" + name + "</td>", page);

        // Submit is used instead of Post because the test needs the response headers and the raw
        // PDF bytes, not page text.
        var response = site.Submit("ViewCategories.aspx", page, Click("ImageButton1"));
        Assert.Equal("application/pdf", response.Content.Headers.ContentType?.MediaType);
        // Latin1 maps each byte to exactly one char, so the binary stream bodies survive the trip
        // to a string and back to bytes.
        var pdf = new StreamReader(response.Content.ReadAsStream(), Encoding.Latin1).ReadToEnd();
        Assert.StartsWith("%PDF", pdf);
        // The body of every stream in the file is inflated with zlib and the results are joined.
        // The name must then appear as a PDF string literal in parentheses.
        var text = string.Concat(Regex.Matches(pdf, "stream\r?\n(.*?)endstream", RegexOptions.Singleline).Select(m =>
            new StreamReader(new ZLibStream(new MemoryStream(Encoding.Latin1.GetBytes(m.Groups[1].Value)), CompressionMode.Decompress), Encoding.Latin1).ReadToEnd()));
        Assert.Contains("(" + name + ")", text);
    }

    [Fact]
    public void EditCategoryUpdatesTheNameAndReportsTheErrorOfAnEmptyOne()
    {
        var name = Unique("Paper");
        var id = site.AddCategory(name);
        var page = site.Get("EditCategories.aspx");
        // The row's Edit link carries an argument of the form Edit$N, where N is the row index.
        // Posting it with GridView1 as the event target puts that row into edit mode.
        var edit = Regex.Match(Row(page, name), "Edit\\$\\d+").Value;
        page = site.Post("EditCategories.aspx", page, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", edit));
        // In edit mode the name cell becomes a text box holding the current name; its generated
        // name is captured so a new value can be posted.
        var box = Regex.Match(page, "<input type=\"text\" value=\"" + name + "\" name=\"([^\"]*)\"").Groups[1].Value;
        // The Update link's postback target sits between HTML-encoded quotes, so it is captured
        // from between the &#39; entities.
        var update = Regex.Match(page, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">Update<").Groups[1].Value;

        // The failed post and the later successful one both start from the same edit-mode page, so
        // the failure leaves no state that affects the second post.
        var failed = site.Post("EditCategories.aspx", page, ("__EVENTTARGET", update), (box, ""));
        Assert.Contains("An error occurred while attempting to update a row.", failed);
        Assert.Contains(">" + name + "</option>", site.Get("PowerInfoBank.aspx"));

        var updated = site.Post("EditCategories.aspx", page, ("__EVENTTARGET", update), (box, name + "Board"));
        Assert.Contains("Row Updated successfully.", updated);
        // After the update, the row shows the unchanged id next to the new name.
        Assert.Contains("<td>" + id + "</td><td>" + name + "Board</td>", updated);
    }

    [Fact]
    public void DeleteCategoriesRemovesTheTickedRowsAndKeepsOneThatACompanyUses()
    {
        string first = Unique("Glass"), second = Unique("Rubber"), kept = Unique("Leather"), used = Unique("Steel");
        foreach (var name in new[] { first, second, kept }) site.AddCategory(name);
        // The fourth category is given to a company; deleting it later is expected to fail.
        site.AddCompany(Unique("Forge"), site.AddCategory(used), "Meera");

        var page = site.Get("DeleteCategories.aspx");
        // Two rows are ticked by posting their checkbox names with "on", as a browser does for a
        // ticked box that has no value. The rows left out send nothing and so stay.
        page = site.Post("DeleteCategories.aspx", page, (Names(Row(page, first), "chkRows")[0], "on"), (Names(Row(page, second), "chkRows")[0], "on"), ("btndelete", "Delete Selected"));
        Assert.DoesNotContain("<td>" + first + "</td>", page);
        Assert.DoesNotContain("<td>" + second + "</td>", page);
        Assert.Contains("<td>" + kept + "</td>", page);

        var delete = Regex.Match(Row(page, used), "Delete\\$\\d+").Value;
        page = site.Post("DeleteCategories.aspx", page, ("__EVENTTARGET", "GridView1"), ("__EVENTARGUMENT", delete));
        Assert.Contains("An error occurred while attempting to delete the row.", page);
        // A fresh GET confirms that the row is still stored, not merely still shown on the error
        // page.
        Assert.Contains("<td>" + used + "</td>", site.Get("DeleteCategories.aspx"));
    }

    [Fact]
    public void AddCompanySavesItWithItsExecutivesButNotARemovedOne()
    {
        var name = Unique("Nova Turbines ");
        var category = site.AddCategory(Unique("Power"));
        var page = site.Get("PowerInfoBank.aspx");
        // Each Add posts the typed row plus the first BTNADD control and returns a page with one
        // more blank row, so row 1 exists on the next page.
        page = site.Post("PowerInfoBank.aspx", page, [.. Executive(page, 0, "Asha"), (Names(page, "BTNADD")[0], "Add")]);
        page = site.Post("PowerInfoBank.aspx", page, [.. Executive(page, 1, "Chandra"), (Names(page, "BTNADD")[0], "Add")]);
        // The rows are now Asha, Chandra and a blank row; clicking the second remove button drops
        // Chandra's row and leaves Asha and the blank row.
        page = site.Post("PowerInfoBank.aspx", page, Click(Names(page, "ImageButton1")[1]));
        Assert.Equal(["Asha", ""], Names(page, "txtexecname").Select(n => Value(page, n)));

        // An earlier row edited before the save is stored as edited.
        var saved = site.Post("PowerInfoBank.aspx", page, [.. Company(name, category), .. Executive(page, 1, "Bala"), (Names(page, "txtboardline")[0], "2550199"), ("btnsave", "Save")]);
        Assert.Contains("Successfully Submitted", saved);
        // The company id is taken from the first numeric cell of its row in Browse.
        var id = Regex.Match(Row(site.Get("Browse.aspx"), name), "<td>(\\d+)</td>").Groups[1].Value;
        var details = site.Get("BrowseDetails.aspx?CompanyID=" + id);
        Assert.Equal(name, Value(details, "txtcompanyname"));
        Assert.Equal("411001", Value(details, "txtpincode"));
        Assert.Contains("<option selected=\"selected\" value=\"14\">Maharashtra</option>", details);
        // The board line edited at save time, 2550199, is stored instead of the 2550101 typed when
        // the row was added.
        Assert.Contains("<td>Asha</td><td>Director</td><td>20</td><td>2550199</td>", details);
        Assert.Contains("<td>Bala</td>", details);
        Assert.DoesNotContain("Chandra", details);

        // Reset is posted from the saved page and must clear the company box and leave a single
        // executive row.
        var reset = site.Post("PowerInfoBank.aspx", saved, ("btnreset", "Reset"));
        Assert.Equal("", Value(reset, "txtcompanyname"));
        Assert.Single(Names(reset, "txtexecname"));
    }

    [Fact]
    public void AddCompanyStoresNothingWithAnEmptyNameAndTakesBlankCodes()
    {
        var categoryName = Unique("Mining");
        var category = site.AddCategory(categoryName);
        var page = site.Get("PowerInfoBank.aspx");
        // The category is new, so any company stored with it would show its name in Browse; its
        // absence shows that the empty-name save stored nothing.
        var refused = site.Post("PowerInfoBank.aspx", page, [.. Company("", category), .. Executive(page, 0, "Ravi"), ("btnsave", "Save")]);
        Assert.Contains("id=\"lblerror\">The fields are empty<", refused);
        Assert.DoesNotContain("<td>" + categoryName + "</td>", site.Get("Browse.aspx"));

        var name = Unique("Blank Codes ");
        // Both posts start from the original page. Here the pincode and both std codes are blank,
        // and the executive's blank std code reads back as 0.
        var saved = site.Post("PowerInfoBank.aspx", page, [.. Company(name, category), ("txtpincode", ""), ("txtstdcode", ""),
            .. Executive(page, 0, "Ravi"), (Names(page, "txtstdcode")[0], ""), ("btnsave", "Save")]);
        Assert.Contains("Successfully Submitted", saved);
        var id = Regex.Match(Row(site.Get("Browse.aspx"), name), "<td>(\\d+)</td>").Groups[1].Value;
        Assert.Contains("<td>Ravi</td><td>Director</td><td>0</td>", site.Get("BrowseDetails.aspx?CompanyID=" + id));
    }

    [Fact]
    public void BrowseListsTheCompanyAndItsLinkOpensItsDetails()
    {
        var name = Unique("Orbit Cables ");
        site.AddCompany(name, site.AddCategory(Unique("Cables")), "Kiran", "Latha");
        var row = Row(site.Get("Browse.aspx"), name);
        var link = Regex.Match(row, "href=\"(BrowseDetails.aspx\\?CompanyID=\\d+)\"").Groups[1].Value;
        // Browse shows the posted city and, for state value 14, its state name.
        Assert.Contains("<td>Pune</td><td>Maharashtra</td>", row);
        var details = site.Get(link);
        Assert.Equal(name, Value(details, "txtcompanyname"));
        Assert.Contains("<td>Kiran</td>", details);
        Assert.Contains("<td>Latha</td>", details);
    }

    [Fact]
    public void SearchHighlightsTheMatchAndAnEmptySearchListsAll()
    {
        string match = Unique("Kappa"), other = Unique("Sigma");
        var category = site.AddCategory(Unique("Chemicals"));
        site.AddCompany(match + " Chemicals", category, "Uma");
        site.AddCompany(other + " Chemicals", category, "Vijay");
        var page = site.Get("SearchRecord.aspx");

        // The search is sent in lower case, yet the highlight wraps the stored casing, so matching
        // ignores case.
        var found = site.Post("SearchRecord.aspx", page, ("txtSearch", match.ToLower()), ("Button1", "Search"));
        Assert.Contains("<span class=highlight>" + match + "</span> Chemicals", found);
        Assert.DoesNotContain(other, found);

        var all = site.Post("SearchRecord.aspx", page, ("txtSearch", ""), ("Button1", "Search"));
        Assert.Contains(match + " Chemicals", all);
        Assert.Contains(other + " Chemicals", all);
    }

    [Fact]
    public void DeleteCompanyFromItsMenuRemovesItAndItsExecutives()
    {
        var name = Unique("Delta Pumps ");
        site.AddCompany(name, site.AddCategory(Unique("Pumps")), "Hari", "Isha");
        // The search page is reached through the delete menu's first link rather than a fixed
        // path.
        var search = Regex.Match(site.Get("DeleteCompany.aspx"), "id=\"HyperLink1\" href=\"([^\"]*)\"").Groups[1].Value;
        var page = site.Get(search);
        page = site.Post(search, page, ("txtSearch", name), ("Button1", "Search"));
        // txtSearch is a text box, not a hidden input, so it must be sent again with the click.
        // Single requires exactly one result row.
        page = site.Post(search, page, [("txtSearch", name), .. Click(Names(page, "imgdelete").Single())]);
        Assert.Empty(Names(page, "imgdelete"));
        Assert.DoesNotContain(name, site.Get("Browse.aspx"));
    }

    [Fact]
    public void PagesWithNoBehaviourOpen()
    {
        // These pages are only checked to render their form.
        foreach (var page in new[] { "CompanyExecutiveDetails.aspx", "createpdfpage.aspx", "SingleCompanyDelete.aspx" })
            Assert.Contains("id=\"form1\"", site.Get(page));
    }
}
