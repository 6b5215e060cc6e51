/*
 * xUnit tests that drive the RemoteManager dialogs in code. Each test shows a form, sets its named
 * controls and clicks its buttons with PerformClick. It then checks both what the form shows and
 * what was saved, by reloading the XML data files from Folder. Helpers find a control by name
 * anywhere in a form, walk all nested controls, and read a private field by reflection. Shared
 * static state such as SetupHandler.Current, PlayManager.Current and fmFind's fields carries
 * between steps, so each test first sets what it relies on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvreNia.MediaPlays;
using EvreNia.Plays;
using RemoteManager;
using Xunit;
using MediaManager = EvreNia.MediaPlays.PlayManager;
using PlayManager = EvreNia.Plays.PlayManager;

namespace Tests {
    public class DialogTests : Fixture {
        private static T Find<T>(Control form, string name) where T : Control {
            // Single throws unless exactly one control anywhere in the form has this name, so a
            // misspelt or duplicated name fails the test.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static IEnumerable<Control> All(Control parent) {
            // Depth first: each child comes right before its own descendants.
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        private static void Click(Form form, string button) {
            Find<Button>(form, button).PerformClick();
        }

        private static object Field(object owner, string name) {
            // Reads a private instance field, so renaming that field breaks the test.
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private void AddFilms(params string[] names) {
            foreach (string name in names) {
                // Each film gets the file name /films/<name>.avi, which the tests later look up
                // and compare.
                PlayManager.Current.Films.Addt_FilmsRow("/films/" + name + ".avi", name, string.Empty, string.Empty);
            }
            PlayManager.Current.Save();
        }

        private int SavedFilmCount() {
            // A fresh manager rereads the file, so this counts only what was saved, not what sits
            // in memory.
            return new PlayManager(Path.Combine(Folder, "Films.xml")).FilmCount;
        }

        [Fact]
        public void FileTypeInTheSettingsDialogListsAddsAndDeletesExtensions() {
            SetupHandler.Current.Extensions.Addt_ExtensionsRow(".avi", string.Empty);
            SetupHandler.Current.Extensions.Addt_ExtensionsRow(".mkv", string.Empty);
            using (var form = new fmMain()) {
                form.Show();
                var fileType = Find<FileType>(form, "fileType");
                // lstView is private to FileType and is reached by reflection.
                var list = (ListView)Field(fileType, "lstView");
                Assert.Equal(new[] { ".avi", ".mkv" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));

                // Answers the file dialog as a user would: types the name of a film, then Open.
                string film = MakeFile("Film.mp4");
                // Add shows the file dialog modally, so this tick runs inside that dialog's
                // message loop. By then the last open form is the dialog.
                var timer = new Timer { Interval = 300 };
                timer.Tick += (sender, e) => {
                    timer.Stop();
                    var dialog = Application.OpenForms.Cast<Form>().Last();
                    // The editable combo box is the dialog's file name field.
                    All(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = film;
                    All(dialog).OfType<Button>().First(button => button.Text == "Open").PerformClick();
                };
                timer.Start();
                fileType.Add();

                // Deleting the first item, .avi, leaves .mkv and the added .mp4, which is what the
                // saved file must hold.
                list.Items[0].Selected = true;
                fileType.Delete();
            }
            var saved = new SetupHandler(Path.Combine(Folder, "Setup.xml")).Extensions;
            Assert.Equal(new[] { ".mkv", ".mp4" }, saved.Items.Select(row => row.Extension));
        }

        [Fact]
        public void FolderSizeCountsSubfoldersAndDeviceTellsTheFreeSpace() {
            MakeFile("tree/a.txt");
            MakeFile("tree/sub/bb.txt");

            // The folder's size includes the file in sub, while a file path gives only that file's
            // length.
            Assert.Equal(10 + 15, new Folder(Path.Combine(Folder, "tree")).TotalSize);
            Assert.Equal(15, new Folder(Path.Combine(Folder, "tree/sub/bb.txt")).TotalSize);
            var device = new Device(Folder);
            // The values are compared in millions of bytes so that small changes in free space
            // between the two reads are tolerated.
            Assert.Equal(new DriveInfo("/").TotalFreeSpace / 1000000, device.FreeSpace / 1000000);
            Assert.True(device.Size >= device.FreeSpace);
        }

        [Fact]
        public void CopyRefusesASourceThatIsNotThere() {
            // A missing source path must raise ApplicationException.
            Assert.Throws<ApplicationException>(() => new CopyHandler().Copy(Path.Combine(Folder, "missing"), Folder, true));
        }

        [Fact]
        public void SearchDialogAddsTheFilmsOfTheChosenFolder() {
            SetupHandler.Current.Extensions.Addt_ExtensionsRow(".avi", string.Empty);
            MakeFile("films/One.avi");
            MakeFile("films/Two.avi");
            using (var form = new fmSearch()) {
                form.Show();
                // A folder path typed into the combo box is searched, not only a listed drive.
                // Only .avi is registered, so both files count.
                Find<ComboBox>(form, "cboDriver").Text = Path.Combine(Folder, "films");
                Click(form, "btnSearch");
                Assert.Equal("共有 2 部电影", Find<Label>(form, "lblCount").Text);
            }
            // The count is also checked in the saved file, not only in the label.
            Assert.Equal(2, SavedFilmCount());
        }

        [Fact]
        public void FindDialogTellsItsCallerTheFilterOrTheCommand() {
            AddFilms("Star Wars", "Heat");
            // The film player parameter is set before Play, and Recorded(1) is then checked for
            // the played film's path.
            SetupHandler.Current.SetParameter("FilmPlayer", StandIn);
            using (var form = new fmFind()) {
                form.Show();
                Find<TextBox>(form, "txtFind").Text = "star";
                // "star" matches Star Wars but not Heat, so filtering ignores case.
                Assert.Single(Find<ListBox>(form, "lstFilms").Items);
                Click(form, "btnFind");
            }
            Assert.Equal("star", fmFind.Filter);
            // Find leaves Command empty, which tells the caller to filter.
            Assert.Equal(string.Empty, fmFind.Command);

            using (var form = new fmFind()) {
                form.Show();
                // A new form starts with empty text, so both films show, and the first item is
                // expected to be Star Wars.
                Find<ListBox>(form, "lstFilms").SelectedIndex = 0;
                Click(form, "btnPlay");
            }
            Assert.Equal("Play", fmFind.Command);
            Assert.Equal(new[] { "/films/Star Wars.avi" }, Recorded(1));

            using (var form = new fmFind()) {
                // The constructor has already cleared the Play that the previous form left in
                // Command.
                Assert.Equal(string.Empty, fmFind.Command);
                form.Show();
                Click(form, "btnSearch");
            }
            Assert.Equal("Search", fmFind.Command);
        }

        [Fact]
        public void FilmListOpensOnTheGivenFilmAndDeletesIt() {
            AddFilms("A", "B", "C");
            var film = new Film(PlayManager.Current.Films.FindByFileName("/films/B.avi"));
            using (var form = new fmFilmList(film)) {
                form.Show();
                Assert.Equal("B", ((Film)Find<ListBox>(form, "lstFilms").SelectedItem).Name);
                Click(form, "btnDelete");
                // The list is rebuilt after the delete, going from three films to two.
                Assert.Equal(2, Find<ListBox>(form, "lstFilms").Items.Count);
            }
            Assert.Equal(2, SavedFilmCount());
            Assert.Null(PlayManager.Current.Films.FindByFileName("/films/B.avi"));
        }

        [Fact]
        public void PlayListDialogSavesANewListAndRenamesOne() {
            // A fresh manager on a file in the test folder, so no earlier lists are found.
            MediaManager.Current = new MediaManager(Path.Combine(Folder, "PlayLists.xml"));
            using (var form = new fmPlayList(ListEnum.Picture)) {
                form.Show();
                Find<TextBox>(form, "txtName").Text = "Holiday";
                Find<ListBox>(form, "lstFiles").Items.AddRange(new object[] { "/pictures/1.jpg", "/pictures/2.jpg" });
                Click(form, "btnSave");
            }
            // Single also checks that exactly one picture list exists after saving.
            PlayList saved = Assert.Single(MediaManager.Current.Search(ListEnum.Picture));
            Assert.Equal(new[] { "/pictures/1.jpg", "/pictures/2.jpg" }, saved.Files);

            using (var form = new fmPlayList(saved)) {
                form.Show();
                Find<TextBox>(form, "txtName").Text = "Summer";
                // Saving an existing list must rename it rather than add a second one, and the
                // reload below checks this.
                Click(form, "btnSave");
            }
            Assert.Equal("Summer", Assert.Single(new MediaManager(Path.Combine(Folder, "PlayLists.xml")).Search(ListEnum.Picture)).Name);
        }
    }
}
