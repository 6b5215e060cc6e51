/*
 * Keeps remote key mappings, external programs and their key processors in one DataSet read from
 * and saved to a file, and dispatches the codes a receiver sends. Start creates a Receiver when
 * the setting allows it. Each code goes to Receive, which reports the raw string, maps it through
 * Table to a RemoteKey and, if recognised, passes it to HandleRemoteKey. There the key is offered
 * first to active programs and then to OnRemoteKey. Row edits stay in memory until Save writes the
 * DataSet back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvreNia.Commons;
using EvreNia.Plays;
using EvreNia.Remotes.DataSet;
using RemoteReceiver;

namespace EvreNia.Remotes {
    /// <summary>
    /// 遥控器数据处理器：按键表、外部程序和它们的按键处理项存在程序旁边的数据文件里。
    /// 设置 IsUseRemote 为 True 时，Start 从设置 RemoteReceiver 指定的接收器读取键码。
    /// </summary>
    public class RemoteHandler : IRemoteHandler {
        public RemoteHandler() : this(DataFile.BesideProgram("Remote.xml")) { }
        private static IRemoteHandler handle;
        public static IRemoteHandler Current {
            // Holds one process-wide IRemoteHandler shared by every caller. Current stays null
            // until something assigns it.
            get { return handle; }
            set { handle = value; }
        }

        private readonly System.Data.DataSet data = new System.Data.DataSet("Remote");
        private readonly string fileName;
        /// <summary>
        /// Null until Start creates it and again after Close, so the null check in Start stops a
        /// second receiver from being opened.
        /// </summary>
        private Receiver receiver;

        public RemoteHandler(string fileName) {
            this.fileName = fileName;
            Table = new t_RemoteKeysDataTable();
            Programs = new t_ProgramsDataTable();
            ProgramKeys = new t_Program_KeysDataTable();
            // Adding the tables to data ties them to the DataSet that DataFile.Read fills here and
            // that Save writes out.
            data.Tables.AddRange(new System.Data.DataTable[] { Table, Programs, ProgramKeys });
            DataFile.Read(data, fileName);
        }

        public event RemoteDataHadnler OnRemoteData;
        public event RemoteKeyHadnler OnRemoteKey;

        public t_RemoteKeysDataTable Table { get; private set; }
        public t_ProgramsDataTable Programs { get; private set; }
        public t_Program_KeysDataTable ProgramKeys { get; private set; }

        public bool IsUseRemote {
            // Case-sensitive comparison with "True", so "true", an empty value or null all count
            // as disabled.
            get { return SetupHandler.Current.GetParameter("IsUseRemote") == bool.TrueString; }
        }

        /// <summary>
        /// 当前激活的外部程序有该键的处理项时由它处理，否则交给 OnRemoteKey
        /// </summary>
        public bool HandleRemoteKey(RemoteKey key) {
            // Rows are tried in table order, and the first active program whose Process returns
            // true claims the key.
            foreach (t_ProgramsRow row in Programs.Items) {
                IProgram program = new Program(this, row);
                if (program.IsActive && program.Process(key)) {
                    return true;
                }
            }
            // With no subscriber this returns false; with several, a multicast delegate returns
            // only the last handler's result.
            return OnRemoteKey != null && OnRemoteKey(key);
        }

        public void Add(string remoteKey, RemoteKey keyBord) {
            // Reuses an existing row or adds one with a null Key, then stores the enum name, e.g.
            // "VolumeUp".
            t_RemoteKeysRow row = Table.FindByRemoteKey(remoteKey) ?? Table.Addt_RemoteKeysRow(remoteKey, null);
            row.Key = keyBord.ToString();
        }

        public void Delete(string remoteKey) {
            t_RemoteKeysRow row = Table.FindByRemoteKey(remoteKey);
            if (row != null) {
                row.Delete();
            }
        }

        public RemoteKey GetKey(string remoteKey) {
            t_RemoteKeysRow row = Table.FindByRemoteKey(remoteKey);
            RemoteKey key;
            // An unmapped code or an unparseable Key yields None. Enum.TryParse also accepts
            // numbers, so a stored "3" gives Calculator.
            return row != null && Enum.TryParse(row.Key, out key) ? key : RemoteKey.None;
        }

        public void DeleteProgram(string programName) {
            IProgram program = GetProgram(programName);
            if (program != null) {
                program.Delete();
            }
        }

        public void DeleteKeyProcessor(IKeyProcessor keyProcessor) {
            t_Program_KeysRow row = ProgramKeys.FindByItemId(keyProcessor.ItemId);
            if (row != null) {
                row.Delete();
            }
        }

        public List<IKeyProcessor> GetKeyProcessors(string programName) {
            // Builds fresh KeyProcessor wrappers on every call, matching the ProgramName column by
            // exact string equality.
            return ProgramKeys.Items
                .Where(row => (string)row["ProgramName"] == programName)
                .Select(row => (IKeyProcessor)new KeyProcessor(this, row)).ToList();
        }

        public Dictionary<string, IKeyProcessor> GetRemoteKeyProcessors(string programName) {
            Dictionary<string, IKeyProcessor> processors = new Dictionary<string, IKeyProcessor>();
            foreach (IKeyProcessor processor in GetKeyProcessors(programName)) {
                // Indexer assignment lets a later row with the same RemoteKey overwrite an earlier
                // one instead of throwing.
                processors[processor.RemoteKey] = processor;
            }
            return processors;
        }

        public IProgram GetProgram(string programName) {
            t_ProgramsRow row = Programs.FindByName(programName);
            return row == null ? null : new Program(this, row);
        }

        public IProgram GetNewProgram() {
            // NewRow gives a row detached from Programs; it is not part of the table or of Save's
            // output until it is added.
            return new Program(this, (t_ProgramsRow)Programs.NewRow());
        }

        public IKeyProcessor GetKeyProcessors(int itemId) {
            t_Program_KeysRow row = ProgramKeys.FindByItemId(itemId);
            return row == null ? null : new KeyProcessor(this, row);
        }

        public IKeyProcessor GetNewProcessors() {
            return new KeyProcessor(this, (t_Program_KeysRow)ProgramKeys.NewRow());
        }

        public void Save() {
            DataFile.Save(data, fileName);
        }

        public void Start() {
            if (IsUseRemote && receiver == null) {
                receiver = new Receiver(SetupHandler.Current.GetParameter("RemoteReceiver"));
                receiver.OnData += Receive;
                receiver.Start();
            }
        }

        public void Close() {
            if (receiver != null) {
                receiver.Close();
                // Clearing the field lets a later Start open a new receiver.
                receiver = null;
            }
        }

        /// <summary>
        /// 接收器的一个键码：先报告原始数据，认得的键再处理
        /// </summary>
        private void Receive(string remoteKey) {
            if (OnRemoteData != null) {
                OnRemoteData(remoteKey);
            }
            // Unmapped codes are still reported through OnRemoteData but are not dispatched; the
            // result of HandleRemoteKey is ignored here.
            RemoteKey key = GetKey(remoteKey);
            if (key != RemoteKey.None) {
                HandleRemoteKey(key);
            }
        }
    }
}
