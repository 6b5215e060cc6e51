/*
 * Checks media play lists and the media player. The lists are stored in PlayLists.xml under Folder
 * and read back by kind. The alias separates this PlayManager from the film one in EvreNia.Plays.
 */
using System.IO;
using EvreNia.MediaPlays;
using EvreNia.Plays;
using Xunit;
using MediaManager = EvreNia.MediaPlays.PlayManager;

namespace Tests {
    public class PlayListTests : Fixture {
        public PlayListTests() {
            // Each test gets a manager over its own Folder, so lists saved by one test are not
            // seen by another.
            MediaManager.Current = new MediaManager(Path.Combine(Folder, "PlayLists.xml"));
        }

        [Fact]
        public void AMusicListIsSavedFoundByItsKindAndDeleted() {
            PlayList list = MediaManager.Current.New(ListEnum.Music);
            list.Name = "Jazz";
            list.Files.Add("/music/a.mp3");
            list.Files.Add("/music/b.mp3");
            MediaManager.Current.Save(list);

            var read = new MediaManager(Path.Combine(Folder, "PlayLists.xml"));
            PlayList found = Assert.Single(read.Search(ListEnum.Music));
            Assert.Equal("Jazz", found.Name);
            // The files come back in the order they were added.
            Assert.Equal(list.Files, found.Files);
            Assert.Empty(read.Search(ListEnum.Picture));

            read.Delete(found);
            // A third manager confirms that Delete on the reread instance was written to the file.
            Assert.Empty(new MediaManager(Path.Combine(Folder, "PlayLists.xml")).Search(ListEnum.Music));
        }

        [Fact]
        public void SetupStartsOnlyAPlayerThatIsSetAndPlayHandsItTheFiles() {
            // Setup returns false when the player's parameter is not set.
            Assert.False(MediaManager.Current.Setup("FooBar"));
            SetupHandler.Current.SetParameter("MediaPlayer", StandIn);

            Assert.True(MediaManager.Current.Setup("Mce"));
            Recorded(1);
            PlayList list = MediaManager.Current.New(ListEnum.Music);
            list.Files.Add("/music/a.mp3");
            list.Files.Add("/music/b.mp3");
            list.Play();

            // Setup starts the player with no arguments. Play then passes both files on one
            // command line, separated by a space.
            Assert.Equal(new[] { "", "/music/a.mp3 /music/b.mp3" }, Recorded(2));
        }

        [Fact]
        public void CloseEndsARunningMusicPlayer() {
            var player = StartLongRunning("foobar2000");
            // The parameter's file name matches the running process, which Close ends.
            SetupHandler.Current.SetParameter("FooBar", Path.Combine(Folder, "foobar2000"));

            MediaManager.Current.Close();

            Assert.True(player.WaitForExit(5000));
        }
    }
}
