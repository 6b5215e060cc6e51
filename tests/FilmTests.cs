/*
 * Checks the film library against files under the fixture's Folder: drive search by extension,
 * saving and reloading films and categories, paging a filtered collection, editing the extension
 * table, and typed parameters. Every test works through the shared SetupHandler.Current and
 * PlayManager.Current instances. The search reads the extensions that SetupHandler holds.
 * Persistence is checked by building a fresh handler over the same XML file in Folder.
 */
using System.IO;
using System.Linq;
using EvreNia.Plays;
using Xunit;

namespace Tests {
    public class FilmTests : Fixture {
        /// <summary>
        /// Each extension becomes a row in the setup's extension table with an empty second column,
        /// which is where the drive search takes its extensions from.
        /// </summary>
        private void AddExtensions(params string[] extensions) {
            foreach (string extension in extensions) {
                SetupHandler.Current.Extensions.Addt_ExtensionsRow(extension, string.Empty);
            }
        }

        [Fact]
        public void SearchAddsTheFilesOfListedExtensionsOnce() {
            // Second.MKV is matched by ".mkv", so the match ignores case, and it sits in a
            // subfolder, so the search descends. notes.txt is excluded because its extension is
            // not listed.
            AddExtensions(".avi", ".mkv");
            string first = MakeFile("films/First.avi");
            string second = MakeFile("films/deep/Second.MKV");
            MakeFile("films/notes.txt");

            // Searching twice and still expecting two rows shows that a file already in the table
            // is not added again.
            PlayManager.Current.SearchInDrive(Folder);
            PlayManager.Current.SearchInDrive(Folder);

            // Both sides are sorted, so the order in which the search visits files does not
            // matter.
            Assert.Equal(new[] { first, second }.OrderBy(name => name), PlayManager.Current.Films.Rows.Cast<EvreNia.Plays.DataSet.t_FilmsRow>().Select(row => row.FileName).OrderBy(name => name));
            // The film name is the file name without its extension, so Second.MKV becomes Second.
            Assert.Equal("Second", PlayManager.Current.Films.FindByFileName(second).Name);
        }

        [Fact]
        public void SavedFilmsAndCategoriesAreReadBack() {
            var films = PlayManager.Current;
            // The third argument is a category code; code "1" is given the name Action on the next
            // lines.
            films.Films.Addt_FilmsRow("/films/a.avi", "A", "1", string.Empty);
            films.Films.Addt_FilmsRow("/films/b.avi", "B", "2", string.Empty);
            films.Categorys.Addt_CategorysRow("1", "Action");
            films.Save();

            var read = new PlayManager(Path.Combine(Folder, "Films.xml"));

            Assert.Equal(2, read.FilmCount);
            Assert.Equal("Action", read.GetCategry("1"));
            // Search by category name goes through the code: Action maps to "1", so only A
            // matches.
            Assert.Equal(new[] { "A" }, read.Search("Action").Select(film => film.Name));
            Assert.Equal(new[] { "B" }, read.SearchByCode("2").Select(film => film.Name));
            // An unknown category yields an empty result rather than an error.
            Assert.Empty(read.Search("Drama"));
        }

        [Fact]
        public void ACollectionPagesThroughTheFilmsThatMatchItsFilter() {
            for (int i = 0; i < 5; i++) {
                PlayManager.Current.Films.Addt_FilmsRow("/films/" + i, "Star " + i, string.Empty, string.Empty);
            }
            PlayManager.Current.Films.Addt_FilmsRow("/films/other", "Other", string.Empty, string.Empty);
            var films = new FilmCollection { PageSize = 2 };

            // Lowercase "star" matches the "Star" rows, so the filter ignores case. Other is left
            // out.
            films.Read("star");

            // 5 matches at PageSize 2 give ceil(5/2) = 3 pages, and the first page holds 2 films.
            Assert.Equal(new[] { 5, 3, 2 }, new[] { films.RecordCount, films.PageCount, films.Count });
            Assert.False(films.MoveLast());
            Assert.True(films.MoveNext());
            Assert.True(films.MoveNext());
            // Page index 2 starts at record 4, so it holds only the fifth match.
            Assert.Equal(new[] { "Star 4" }, films.Select(film => film.Name));
            // At the last page MoveNext returns false and PageIndex stays at 2.
            Assert.False(films.MoveNext());
            Assert.Equal(2, films.PageIndex);
            // An empty filter matches all six rows.
            films.Read(string.Empty);
            Assert.Equal(6, films.RecordCount);
        }

        [Fact]
        public void AnExtensionIsAddedFoundListedAndDeleted() {
            AddExtensions(".avi", ".mkv");
            var setup = SetupHandler.Current;

            // Lookup by ".AVI" finds the ".avi" row, so the match ignores case.
            Assert.NotNull(setup.Extensions.FindByExtension(".AVI"));
            setup.Extensions[0].Delete();
            setup.Save();
            // PlayManager keeps its own extension list, so it is read again to pick up the
            // deletion.
            PlayManager.Current.Extensions.Read();

            Assert.Equal(new[] { ".mkv" }, PlayManager.Current.Extensions);
            // A new handler over Setup.xml shows that the deletion reached the file.
            Assert.Null(new SetupHandler(Path.Combine(Folder, "Setup.xml")).Extensions.FindByExtension(".avi"));
        }

        [Fact]
        public void ParametersGoInAsObjectsAndComeBackAsStrings() {
            SetupHandler.Current.SetParameter("IsUseRemote", true);
            SetupHandler.Current.Save();

            var read = new SetupHandler(Path.Combine(Folder, "Setup.xml"));

            // The bool is stored as its string form, so true reads back as "True".
            Assert.Equal("True", read.GetParameter("IsUseRemote"));
            // An unset parameter reads as an empty string, not null.
            Assert.Equal(string.Empty, read.GetParameter("Missing"));
        }

        [Fact]
        public void PlayHandsTheFilmsFileToThePlayer() {
            SetupHandler.Current.SetParameter("FilmPlayer", StandIn);
            PlayManager.Current.Films.Addt_FilmsRow("/films/My Film.avi", "My Film", string.Empty, string.Empty);

            PlayManager.Current.Play(new Film(PlayManager.Current.Films.FindByFileName("/films/My Film.avi")));

            // The file path is expected as one argument, with the space in "My Film" kept intact.
            Assert.Equal(new[] { "/films/My Film.avi" }, Recorded(1));
        }
    }
}
