/*
 * Declares the film service: drives mapped to a DriverType, typed tables of films and categories,
 * a film extension list, a film count, searches over every drive, one drive, a type or a code,
 * playback of a film, a file name, a CD or video, and saving and deleting.
 */
using System.Collections.Generic;

namespace EvreNia.Plays {
    public interface IPlayManager {
        Dictionary<string, DriverType> Drivers { get; }
        DataSet.t_FilmsDataTable Films { get; }
        FilmExtensionList Extensions { get; }

        void Start();
        void Read();
        void Search();
        void SearchInDrive(string driveName);
        List<Film> Search(string type);
        List<Film> SearchByCode(string type);
        void PlayCD();
        void Play(Film film);
        void Play(string fileName);
        List<FilmCategory> GetCategorys();
        DataSet.t_CategorysDataTable Categorys { get; }

        int FilmCount { get; }
        void Save();
        void Delete();
        void PlayVideo();
        string GetCategry(string categoryId);
    }
}
