/*
 * Checks that project reads made inside separate ASP.NET requests see a change committed between
 * them. The test builds a temporary site from copies of the test folder's DLLs and a web.config
 * that carries the test's connection string and maps project.ashx to ProjectPage. It starts an
 * application host on that site and requests the project's name twice, renaming the project
 * through a separate context in between. The second response must show the new name, not the value
 * read by the first request.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using Model;
using Xunit;

namespace BLL.Tests
{
    /// <summary>Funs.DB in a web host: each request reads the database anew.</summary>
    public class WebRequestTests
    {
        /// <summary>
        /// Writes the name GetProjectName gives for the "id" query value. Being reusable, the
        /// handler keeps no state between requests.
        /// </summary>
        public class ProjectPage : IHttpHandler
        {
            public bool IsReusable { get { return true; } }

            public void ProcessRequest(HttpContext context)
            {
                context.Response.Write(Base_ProjectService.GetProjectName(context.Request.QueryString["id"]));
            }
        }

        /// <summary>
        /// Created inside the hosted application domain; deriving from MarshalByRefObject lets the
        /// test call Get through a proxy.
        /// </summary>
        public class Host : MarshalByRefObject
        {
            public string Get(string query)
            {
                var writer = new StringWriter();
                HttpRuntime.ProcessRequest(new SimpleWorkerRequest("project.ashx", query, writer));
                return writer.ToString();
            }
        }

        [Fact]
        public void NextRequestOnTheThreadSeesAnotherRequestsChange()
        {
            string site = Path.Combine(Path.GetTempPath(), "sggl-site-" + Guid.NewGuid().ToString("N"));
            string bin = Directory.CreateDirectory(Path.Combine(site, "bin")).FullName;
            // The host domain loads its assemblies from the site's bin folder, so BLL, Model and
            // this test assembly must be there.
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
                File.Copy(dll, Path.Combine(bin, Path.GetFileName(dll)));
            var conn = ConfigurationManager.ConnectionStrings["SGGLDB"];
            // The host reads only this web.config, so the connection string and the provider
            // factory are copied from the test's own configuration.
            File.WriteAllText(Path.Combine(site, "web.config"), $@"<configuration>
  <connectionStrings><add name=""SGGLDB"" providerName=""{conn.ProviderName}"" connectionString=""{conn.ConnectionString}"" /></connectionStrings>
  <system.data><DbProviderFactories><add name=""{conn.ProviderName}"" invariant=""{conn.ProviderName}"" description=""{conn.ProviderName}"" type=""{DbProviderFactories.GetFactory(conn.ProviderName).GetType().AssemblyQualifiedName}"" /></DbProviderFactories></system.data>
  <system.web><httpHandlers><add verb=""*"" path=""project.ashx"" type=""{typeof(ProjectPage).AssemblyQualifiedName}"" /></httpHandlers></system.web>
</configuration>");

            string id = Guid.NewGuid().ToString();
            using (var other = new SGGLDB(Funs.ConnString))
            {
                other.Base_Project.InsertOnSubmit(new Base_Project { ProjectId = id, ShortName = "乙烯" });
                other.SubmitChanges();
            }
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
            Assert.Equal("乙烯", host.Get("id=" + id));

            using (var other = new SGGLDB(Funs.ConnString))
            {
                other.Base_Project.First(x => x.ProjectId == id).ShortName = "乙烯一期";
                other.SubmitChanges();
            }
            Assert.Equal("乙烯一期", host.Get("id=" + id));
        }
    }
}
