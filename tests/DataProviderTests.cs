/*
 * Exercises the data provider directly on database files and text files in a temporary folder that
 * each test instance makes and deletes. Projects and categories are written through one manager
 * and then reread through a newly opened one, which shows they were stored and not just held in
 * memory. Categorizing is checked against the words of the model documents. xUnit makes a new
 * instance for each test, so each test gets its own folder and its own LDB, loaded from the ldb
 * and plugins folders next to the test assembly.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using GalroTia.DataProvider;
using GalroTia.Renlatec;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The data provider over the linguistic SDK, with the linguistic folders the service ships.
    /// </summary>
    public class DataProviderTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance keeps the files of repeated or parallel runs apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// Loaded for every test instance, including the tests that never categorize.
        /// </summary>
        private readonly LDB ldb = new LDB(Bin("ldb"), Bin("plugins"), ELDBLoadFlags.FLAG8_LOAD_ALL);

        public DataProviderTests()
        {
            // The field initializer only computes the path, so the folder is made here, before any
            // test writes into it.
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Recursive, so the database and every text file a test wrote go with the folder.
            Directory.Delete(folder, true);
        }

        internal static string Bin(string name)
        {
            // Resolves against the assembly's location and not the current directory, so the
            // result does not depend on where the runner starts.
            return Path.Combine(Path.GetDirectoryName(typeof(DataProviderTests).Assembly.Location), name);
        }

        private string Text(string name, string text)
        {
            // The provider takes documents by path, so each text is written to disk first and its
            // full path is returned.
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        private Project NewProject(ProjectManager projects)
        {
            Project project = new Project { Name = "News", Path = folder };
            // AddProject is expected to assign ProjectID; the first test checks that it ends up
            // above zero.
            projects.AddProject(project);
            return project;
        }

        [Fact]
        public void ProjectsStayInTheirDatabaseUntilRemoved()
        {
            // Three managers open the same file in turn: one adds, one reads and removes, and one
            // checks that nothing is left.
            string path = Path.Combine(folder, "projects.fdb");
            Project project;
            // The using block disposes the first manager before the next one opens the file.
            using (ProjectManager projects = new ProjectManager("FBCategoryDriver", path))
                project = NewProject(projects);
            Assert.True(project.ProjectID > 0);

            using (ProjectManager projects = new ProjectManager("FBCategoryDriver", path))
            {
                Project read = projects.GetAllProjects().Cast<Project>().Single();
                // Comparing arrays checks all three fields in one assertion, so a failure shows
                // every field that differs.
                Assert.Equal(new object[] { project.ProjectID, "News", folder }, new object[] { read.ProjectID, read.Name, read.Path });
                projects.RemoveProject(read);
            }
            using (ProjectManager projects = new ProjectManager("FBCategoryDriver", path))
                Assert.Empty(projects.GetAllProjects());
        }

        [Fact]
        public void CategoriesAndModelDocumentsStayInTheProjectsDatabase()
        {
            ProjectManager projects = new ProjectManager("FBCategoryDriver", Path.Combine(folder, "projects.fdb"));
            Project project = NewProject(projects);
            Category sport = new Category { Name = "Sport", Description = "Games" };
            Category art = new Category { Name = "Art" };
            IndexDocumentInfo match = new IndexDocumentInfo { Path = Text("match.txt", "goal match team") };
            using (CategoryManager categories = projects.CreateFBCategoryManager(ldb, project))
            {
                categories.AddCategory(sport);
                categories.AddCategory(art);
                // The document goes into Art, is moved to Sport, and then Art is removed, so a
                // reread must find only Sport with the moved document.
                categories.AddModelDocument(match, art.CategoryID);
                categories.ChangeModelDocumentCategory(match.DocumentID, art.CategoryID, sport.CategoryID);
                sport.Description = "Games and players";
                categories.UpdateCategory(sport);
                categories.RemoveCategory(art.CategoryID);
            }
            Assert.True(match.DocumentID > 0);

            using (CategoryManager categories = projects.CreateFBCategoryManager(ldb, project))
            {
                // Single fails if Art survived its removal.
                Category read = categories.GetAllCategories().Cast<Category>().Single();
                Assert.Equal(new object[] { sport.CategoryID, "Sport", "Games and players" }, new object[] { read.CategoryID, read.Name, read.Description });
                IndexDocumentInfo document = categories.GetModelDocuments(sport.CategoryID).Cast<IndexDocumentInfo>().Single();
                Assert.Equal(match.Path, document.Path);
                // The document is removed by the ID read back from storage, not by the one
                // assigned when it was added.
                categories.RemoveModelDocument(document.DocumentID, sport.CategoryID);
                Assert.Empty(categories.GetModelDocuments(sport.CategoryID));
            }
        }

        [Fact]
        public void ProximityComesFromTheWordsOfTheModelDocuments()
        {
            ProjectManager projects = new ProjectManager("FBCategoryDriver", Path.Combine(folder, "projects.fdb"));
            using (CategoryManager categories = projects.CreateFBCategoryManager(ldb, NewProject(projects)))
            {
                // Empty gets no model document, and the assertion below expects no proximity for
                // it.
                Category sport = new Category { Name = "Sport" }, art = new Category { Name = "Art" }, empty = new Category { Name = "Empty" };
                categories.AddCategory(sport);
                categories.AddCategory(art);
                categories.AddCategory(empty);
                string match = Text("match.txt", "The team scored a late goal and won the match.");
                categories.AddModelDocument(new IndexDocumentInfo { Path = match }, sport.CategoryID);
                categories.AddModelDocument(new IndexDocumentInfo { Path = Text("paint.txt", "The painter showed oil paintings in the gallery.") }, art.CategoryID);

                // A copy of match.txt shares every word with Sport's model document.
                CategoryProximity[] copy = categories.Categorize(Text("copy.txt", File.ReadAllText(match))).Cast<CategoryProximity>().ToArray();
                // The expected order is the order in which the categories were added, with Empty
                // absent.
                Assert.Equal(new[] { sport.CategoryID, art.CategoryID }, copy.Select(p => p.CategoryID));
                Assert.True(copy[0].Proximity > copy[1].Proximity);
                Assert.True(copy[0].Proximity > 0);

                CategoryProximity[] foreign = categories.Categorize(Text("cook.txt", "Bake bread with flour.")).Cast<CategoryProximity>().ToArray();
                // The text shares no word with either model document, so every proximity must be
                // zero.
                Assert.All(foreign, p => Assert.Equal(0, p.Proximity));

                // A .csv file is expected to be refused both for categorizing and as a model
                // document, and so is a path that does not exist.
                string unread = Text("sheet.csv", "goal,team");
                Assert.Throws<RenlatecDataProviderException>(() => categories.Categorize(unread));
                Assert.Throws<RenlatecDataProviderException>(() => categories.AddModelDocument(new IndexDocumentInfo { Path = unread }, sport.CategoryID));
                Assert.Throws<RenlatecDataProviderException>(() => categories.Categorize(Path.Combine(folder, "missing.txt")));
            }
        }

        [Fact]
        public void DatabaseErrorsCarryTheSdksCodes()
        {
            // sysfs refuses new files to everyone, and /dev/full is always full.
            RenlatecDataProviderException denied = Assert.Throws<RenlatecDataProviderException>(() => new ProjectManager("FBCategoryDriver", "/sys/projects.fdb"));
            // The exception carries the SDK's numeric code, which the test compares exactly.
            Assert.Equal(0x14000020, denied.ErrorCode);
            RenlatecDataProviderException full = Assert.Throws<RenlatecDataProviderException>(() => new ProjectManager("FBCategoryDriver", "/dev/full"));
            Assert.Equal(0x14000018, full.ErrorCode);
        }

        [Fact]
        public void MissingLinguisticFolderIsNotFound()
        {
            // A missing ldb folder surfaces as FileNotFoundException and not as the provider's own
            // exception.
            Assert.Throws<FileNotFoundException>(() => new LDB(Path.Combine(folder, "ldb"), Bin("plugins"), ELDBLoadFlags.FLAG8_LOAD_ALL));
        }
    }
}
