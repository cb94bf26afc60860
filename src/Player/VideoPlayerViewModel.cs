using System;
using System.IO;
using AbSettings;

namespace Converter4Video.Player
{
    /// <summary>
    /// ViewModel for VideoPlayer: the file it plays.
    /// </summary>
    class VideoPlayerViewModel : ViewModelBase
    {
        public VideoPlayerViewModel(string path)
        {
            Source = new Uri(path);
            Title = Path.GetFileName(path);
        }

        public Uri Source { get; private set; }

        public string Title { get; private set; }
    }
}
