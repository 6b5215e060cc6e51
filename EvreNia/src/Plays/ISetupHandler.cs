/*
 * Declares setup storage as typed tables of extensions, setups and paths, named parameter get and
 * set, and reading and saving.
 */
namespace EvreNia.Plays {
    public interface ISetupHandler {
        EvreNia.Plays.DataSet.t_ExtensionsDataTable Extensions { get; }
        EvreNia.Plays.DataSet.t_SetupsDataTable Setups { get; }
        EvreNia.Plays.DataSet.t_PathsDataTable Paths { get; }

        string GetParameter(string parameterName);
        void SetParameter(string parameterName, object value);
        void Read();
        void Save();
    }
}
