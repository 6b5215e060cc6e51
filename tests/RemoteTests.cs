/*
 * Checks remote control handling: the table that maps raw codes to RemoteKey values, reading codes
 * from the receiver file, and programs with their key processors. All of these persist in
 * Remote.xml. Each new RemoteHandler reads that file, so saved state can be checked through a
 * second instance.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using EvreNia.Plays;
using EvreNia.Remotes;
using Xunit;

namespace Tests {
    public class RemoteTests : Fixture {
        /// <summary>
        /// Every handler is built over the same Remote.xml, so a new one sees whatever earlier
        /// handlers saved.
        /// </summary>
        private RemoteHandler NewHandler() {
            return new RemoteHandler(Path.Combine(Folder, "Remote.xml"));
        }

        [Fact]
        public void TheKeyTableMapsRawCodesAndIsReadBack() {
            var handler = NewHandler();
            handler.Add("0x0D", RemoteKey.Ok);
            handler.Add("0x20", RemoteKey.Play);
            // Adding an existing code replaces its key: 0x20 ends as Pause, and the table holds
            // one row for it.
            handler.Add("0x20", RemoteKey.Pause);
            handler.Add("0x30", RemoteKey.Stop);
            handler.Delete("0x30");
            handler.Save();

            var read = NewHandler();

            Assert.Equal(RemoteKey.Ok, read.GetKey("0x0D"));
            Assert.Equal(RemoteKey.Pause, read.GetKey("0x20"));
            // A code missing from the table maps to None.
            Assert.Equal(RemoteKey.None, read.GetKey("0x30"));
            // Two rows remain, 0x0D and 0x20, because 0x30 was deleted and 0x20 was not
            // duplicated.
            Assert.Equal(2, read.Table.Rows.Count);
        }

        [Fact]
        public void ARawCodeFromTheReceiverBecomesARemoteKey() {
            string receiver = Path.Combine(Folder, "receiver");
            SetupHandler.Current.SetParameter("IsUseRemote", true);
            SetupHandler.Current.SetParameter("RemoteReceiver", receiver);
            var handler = NewHandler();
            handler.Add("0x0D", RemoteKey.Ok);
            var received = new List<string>();
            // Both handlers lock, because the events are raised while the receiver is being read
            // in the background.
            handler.OnRemoteData += data => { lock (received) received.Add(data); };
            handler.OnRemoteKey += key => { lock (received) received.Add(key.ToString()); return true; };

            handler.Start();
            // A known code raises the raw-data event and then the key event. An unknown code
            // raises only the raw-data event.
            File.AppendAllText(receiver, "0x0D\n0x99\n");
            // The test polls for up to 100 × 50 ms = 5 s until three entries have arrived.
            for (int i = 0; i < 100 && received.Count < 3; i++) Thread.Sleep(50);
            handler.Close();

            Assert.Equal(new[] { "0x0D", "Ok", "0x99" }, received);
        }

        [Fact]
        public void AProgramFindsItsProcessorByRemoteKeyAndAnInactiveOneLeavesTheKeyToThePages() {
            var handler = NewHandler();
            IProgram program = handler.GetNewProgram();
            program.Name = "Player";
            program.Path = "/programs/player.exe";
            program.Save();
            IKeyProcessor processor = handler.GetNewProcessors();
            processor.ProgramName = "Player";
            // A processor binds to a remote key by the enum's name, which is also the key of
            // RemoteKeyProcessors.
            processor.RemoteKey = RemoteKey.Play.ToString();
            processor.CombinationKey = "P";
            processor.Save();
            RemoteKey raised = RemoteKey.None;
            handler.OnRemoteKey += key => { raised = key; return true; };

            Assert.Equal(processor.ItemId, handler.GetProgram("Player").RemoteKeyProcessors["Play"].ItemId);
            // The program is not running, so Process returns false.
            Assert.False(program.Process(RemoteKey.Stop));
            Assert.False(program.IsRun);
            // With no active program, the key goes to OnRemoteKey, and the subscriber's true is
            // returned.
            Assert.True(handler.HandleRemoteKey(RemoteKey.Play));
            Assert.Equal(RemoteKey.Play, raised);
        }

        [Fact]
        public void ANewProgramAndProcessorAreSavedFoundAndDeleted() {
            var handler = NewHandler();
            IProgram program = handler.GetNewProgram();
            program.Name = "Player";
            program.Caption = "Film player";
            program.IsKey = true;
            program.Save();
            IKeyProcessor processor = handler.GetNewProcessors();
            processor.ProgramName = "Player";
            processor.Name = "Pause";
            processor.IsCtrl = true;
            processor.Save();

            var read = NewHandler();
            Assert.True(read.GetProgram("Player").IsKey);
            IKeyProcessor found = Assert.Single(read.GetKeyProcessors("Player"));
            // ProgramCaption is taken from the program with the same name.
            Assert.Equal("Film player", found.ProgramCaption);
            // The ItemId overload returns the single matching processor.
            Assert.True(read.GetKeyProcessors(found.ItemId).IsCtrl);
            IKeyProcessor second = read.GetNewProcessors();
            second.ProgramName = "Player";
            second.Save();
            // Each new processor gets a distinct ItemId.
            Assert.NotEqual(found.ItemId, second.ItemId);

            read.DeleteKeyProcessor(found);
            read.DeleteProgram("Player");

            var deleted = NewHandler();
            // GetProgram returns null for a name that is no longer there.
            Assert.Null(deleted.GetProgram("Player"));
            Assert.Empty(deleted.GetKeyProcessors("Player"));
        }
    }
}
