/*
 * End-to-end xUnit tests that drive the running site over HTTP and seed or check the PostgreSQL
 * database directly. Each test gets a new class instance, and with it its own HttpClient and
 * cookie container, so a sign-in carries across that test's requests only. Rows are created under
 * fresh unique names, so the tests need no cleanup and never collide on shared data. The helpers
 * block on the async calls through Result.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using Npgsql;
using Xunit;

namespace MvcApplication2.Tests
{
    // Each test goes through the site as served on 127.0.0.1:8080 (./run test starts it).
    public class SiteTests
    {
        HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:8080/") };

        string Get(string url)
        {
            return client.GetStringAsync(url).Result;
        }

        string Post(string url, string form)
        {
            return Post(url, new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded"));
        }

        string Post(string url, HttpContent form)
        {
            // Returns the body whatever the status code. Get differs: GetStringAsync throws on a
            // non-success code, so a bare Get call works as an assertion that the page succeeds.
            return client.PostAsync(url, form).Result.Content.ReadAsStringAsync().Result;
        }

        static object Sql(string sql, params object[] values)
        {
            using (var connection = new NpgsqlConnection("Host=localhost;Database=shop;Username=shop;Password=shop"))
            {
                connection.Open();
                var command = new NpgsqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }
                return command.ExecuteScalar();
            }
        }

        static string NewName()
        {
            // The name is "n" followed by the Guid's 32 hex digits. Because of the leading letter,
            // Substring(1) gives a near-miss that contains no full name.
            return "n" + Guid.NewGuid().ToString("N");
        }

        static int NewItem(string name)
        {
            // Path becomes the name plus .png. RETURNING hands back the new Id, which
            // ExecuteScalar yields as an int.
            return (int)Sql("INSERT INTO \"Items\" (\"Name\", \"Path\") VALUES (@p0, @p0 || '.png') RETURNING \"Id\"", name);
        }

        static string Account(string table, string emailColumn)
        {
            var email = NewName();
            // The table and column are spliced in as quoted identifiers, because parameters cannot
            // name them. The password is always secret.
            Sql("INSERT INTO \"" + table + "\" (\"" + emailColumn + "\", \"Password\") VALUES (@p0, 'secret')", email);
            return email;
        }

        static MultipartFormDataContent Picture(string name, string file)
        {
            var form = new MultipartFormDataContent();
            form.Add(new StringContent(name), "Name");
            // A file part named picture whose content is the text "picture", so a saved upload can
            // be read back and compared.
            form.Add(new StringContent("picture"), "picture", file);
            return form;
        }

        [Fact]
        public void HomeLinksToThePublicPagesAndErrorsShowTheErrorView()
        {
            foreach (var page in new[] { "About/About", "Home/videos", "Login/Index", "Login/Admin" })
            {
                // Each page must be linked from the home page, and the Get call that follows must
                // then succeed.
                Assert.Contains("href=\"/" + page + "\"", Get(""));
                Get(page);
            }
            // A non-numeric id is expected to give status 500 and the error view's heading.
            var error = client.GetAsync("Admin/Update?id=abc").Result;
            Assert.Equal(HttpStatusCode.InternalServerError, error.StatusCode);
            Assert.Contains("<h1>Error</h1>", error.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void GalleryAndSearchShowItemsByExactName()
        {
            string a = NewName(), b = NewName();
            NewItem(a);
            NewItem(b);
            // The gallery renders each item as an image under /Files/, followed by its name.
            Assert.Contains("/Files/" + b + ".png\" /> " + b, Get("Home/Gallary"));
            Assert.Contains("action=\"/Home/search3\"", Get("Home/search"));
            var found = Post("Home/search3", "search=" + a);
            Assert.Contains(a, found);
            Assert.DoesNotContain(b, found);
            // The name without its leading n is only part of a real name, so an exact-match search
            // must show no images.
            Assert.DoesNotContain("<img", Post("Home/search3", "search=" + a.Substring(1)));
            // CheckUserName answers with the plain text true or false, depending on whether the
            // name matches exactly.
            Assert.Equal("true", Get("Home/CheckUserName?search=" + a));
            Assert.Equal("false", Get("Home/CheckUserName?search=" + a.Substring(1)));
        }

        [Fact]
        public void CustomerSignsInShopsUploadsAndSignsOut()
        {
            var email = Account("Customers", "email");
            string a = NewName(), b = NewName();
            NewItem(a);
            // A wrong password and empty fields both return the sign-in form.
            Assert.Contains("/Login/UserLogin", Post("Login/UserLogin", "email=" + email + "&Password=wrong"));
            Assert.Contains("/Login/UserLogin", Post("Login/UserLogin", "email=&Password="));
            Assert.Contains("Customer sign-in", Get("AddToCart/Add"));
            // After a correct sign-in, the session cookie rides on every later request in this
            // test.
            Assert.Contains("href=\"/Home/Upload\"", Post("Login/UserLogin", "email=" + email + "&Password=secret"));
            Assert.Contains(a, Get("AddToCart/Add"));
            var files = new MultipartFormDataContent();
            // Of the two uploaded files, only the .png is expected to be saved and served; the
            // .aspx file must give 404.
            files.Add(new StringContent("first"), "files", a + ".aspx");
            files.Add(new StringContent("second"), "files", b + ".png");
            Assert.Contains("multipart/form-data", Post("Home/Upload", files));
            Assert.Equal("second", Get("Files/" + b + ".png"));
            Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("Files/" + a + ".aspx").Result.StatusCode);
            Assert.Contains("/Login/UserLogin", Get("LogOut/Logout"));
            // After logout, the upload page falls back to the sign-in page.
            Assert.Contains("Customer sign-in", Get("Home/Upload"));
        }

        [Fact]
        public void AdminSignsInAddsAnItemWithItsPictureAndSignsOut()
        {
            var email = Account("Admins", "Email");
            Assert.Contains("/Login/AdminLogin", Post("Login/AdminLogin", "Email=" + email + "&Password=wrong"));
            var home = Post("Login/AdminLogin", "Email=" + email + "&Password=secret");
            foreach (var page in new[] { "Add", "Upload", "ViewAllItems", "EditItem", "DelItem", "search", "Gallary", "Logout" })
            {
                Assert.Contains("href=\"/Admin/" + page + "\"", home);
            }
            Assert.Contains("action=\"/Admin/AddItem\"", Get("Admin/Upload"));
            string a = NewName(), b = NewName();
            int id = NewItem(b);
            Assert.Contains("action=\"/Admin/AddItem\"", Post("Admin/AddItem", Picture(a, a + ".jpg")));
            // Posted while signed in, with an .aspx file name; the final query checks that this
            // added no row.
            Post("Admin/AddItem", Picture(b, b + ".aspx"));
            Assert.Contains(b, Get("Admin/ViewAllItems"));
            Assert.Contains("/Files/" + a + ".jpg\" /> " + a, Get("Admin/Gallary"));
            Assert.Equal("picture", Get("Files/" + a + ".jpg"));
            Assert.Contains("/Login/AdminLogin", Get("Admin/Logout"));
            Assert.Contains("Admin sign-in", Get("Admin/Gallary"));
            // Posted after logout, like the next two calls; the final query checks that none of
            // them changed anything.
            Post("Admin/AddItem", Picture(b, b + ".jpg"));
            Post("Admin/Update1", "IID=" + id + "&Name=" + a);
            Get("Admin/DeleteItem1?id=" + id);
            // Exactly one row named b, with path b.png, must remain. That row is the one NewItem
            // made, so the .aspx upload added nothing, and the add, rename and delete after logout
            // all had no effect.
            Assert.Equal(b + ".png", Sql("SELECT string_agg(\"Path\", ',') FROM \"Items\" WHERE \"Name\" = @p0", b));
        }

        [Fact]
        public void AdminEditsSearchesAndDeletesOneItem()
        {
            Post("Login/AdminLogin", "Email=" + Account("Admins", "Email") + "&Password=secret");
            string a = NewName(), b = NewName();
            // id starts under name a, while other and third both carry name b.
            int id = NewItem(a), other = NewItem(b), third = NewItem(b);
            Assert.Contains("/Admin/Update?id=" + id + "\"", Get("Admin/EditItem"));
            var form = Get("Admin/Update?id=" + id);
            Assert.Contains("name=\"IID\" value=\"" + id + "\"", form);
            Assert.Contains("name=\"Path\" value=\"" + a + ".png\"", form);
            Post("Admin/Update1", "IID=" + id + "&Name=" + b + "&Path=" + b + ".png");
            Assert.Equal(b + "/" + b + ".png", Sql("SELECT \"Name\" || '/' || \"Path\" FROM \"Items\" WHERE \"Id\" = @p0", id));
            Assert.Contains("/Files/" + b + ".png\" /> " + b, Post("Admin/search2", "search=" + b));
            Assert.Contains("action=\"/Admin/search2\"", Post("Admin/search2", "search=" + a));
            // After the rename, three items are named b, so splitting on "<img" yields four
            // pieces.
            Assert.Equal(4, Post("Admin/search3", "search=" + b).Split(new[] { "<img" }, StringSplitOptions.None).Length);
            // a no longer names any item once id has been renamed to b.
            Assert.Equal("false", Get("Admin/CheckUserName?search=" + a));
            Assert.Contains("/Admin/DeleteItem1?id=" + id + "\"", Get("Admin/DelItem"));
            Assert.Contains("href=\"/Admin/Add\"", Get("Admin/DeleteItem1?id=" + id));
            // Only id was deleted, so the rows still named b are other and third. PostgreSQL's sum
            // over integers returns bigint, hence the cast to long.
            Assert.Equal((long)other + third, Sql("SELECT sum(\"Id\") FROM \"Items\" WHERE \"Name\" = @p0", b));
        }
    }
}
