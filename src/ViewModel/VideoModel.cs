/*
 * Represents one input video for the view: its names and paths, a duration and a thumbnail.
 * Duration and thumbnail come from running ffmpeg.exe from the application's own directory. The
 * two are linked: reading Duration runs GetDuration, which clears HasThumbnail for clips under 7
 * seconds. The lazily built Thumbnail then skips frame extraction only if Duration was read first.
 * Title is derived lazily from FileName, and FileExtension is derived from the title once it
 * exists.
 */
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Windows.Media.Imaging;
using Converter4Video.Utils;
using System.Reflection;
using System.Windows;
using AbSettings;


namespace Converter4Video.ViewModel
{
    class VideoModel : ViewModelBase
    {
        #region Class´ variables

        private string _tempPathForView;
        /// <summary>
        /// Starts true, so a thumbnail is attempted unless GetDuration has already found the clip
        /// too short.
        /// </summary>
        private bool _hasThumbnail = true;
        private string _title, _fullPath, _duration, _tempDir, _fileName;
        private BitmapImage _thumbnail;
        private string  _fileExtension ;

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="fileName">The video fileName</param>
        /// <param name="fullPath">The video full path</param>
        /// <param name="tempDir">Temporary input dir of the video</param>
        /// <param name="tempThumb">A path for creating thumbnails</param>
        public VideoModel(string fileName, string fullPath, string tempDir, string tempThumb)
        {
            // Each assignment except TempThumb (an auto-property) goes through a setter that
            // raises a change notification.
            FileName = fileName;
            TempDir = tempDir;
            TempThumb = tempThumb;
            FullPath = fullPath;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The temporary input path for view
        /// </summary>
        public string TempPathForView
        {
            get { return _tempPathForView; }
            set { _tempPathForView = value; }
        }

        /// <summary>
        /// Bool check whether the video has thumbnail or not
        /// </summary>
        public bool HasThumbnail
        {
            get { return _hasThumbnail; }
            set { _hasThumbnail = value; }
        }

        /// <summary>
        /// The video title
        /// </summary>
        public string Title
        {
            get 
            {
                // Computed once from the name part of FileName and kept afterwards. Setting Title
                // replaces it.
                if (_title == null)
                {
                    FileInfo fileInfo = new FileInfo(FileName);
                    _title = fileInfo.Name;
                }

                return _title;
            }

            set 
            {
                _title = value;
                InvokePropertyChanged("Title");
            }
        }

        /// <summary>
        /// The full path of the video
        /// </summary>
        public string FullPath
        {
            get { return _fullPath; }
            set { _fullPath = value; InvokePropertyChanged("FullPath");}
        }

        /// <summary>
        /// The duration of the video
        /// </summary>
        public string Duration
        {
            get 
            {
                // Every read runs GetDuration again, which starts an ffmpeg process and may flip
                // HasThumbnail. The stored value from the setter is never returned.
                _duration = GetDuration(FullPath);
                return _duration;
            }
            set 
            {

                _duration = value;
                InvokePropertyChanged("Duration");
            }
        }

        /// <summary>
        /// The temporary input directory of the video
        /// </summary>
        public string TempDir
        {
            get { return _tempDir; }
            set { _tempDir = value; InvokePropertyChanged("TempDir"); }
        }

        /// <summary>
        /// File name of the video
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; InvokePropertyChanged("FileName"); } 
        }

        /// <summary>
        /// The temporary thumbnail path for creating video thumbnail
        /// </summary>
        public string TempThumb { get; set; }

        /// <summary>
        /// The video thumbnail property with pre-created BitmapImage values
        /// </summary>
        public BitmapImage Thumbnail
        {
            get 
            {
                // Built once. Later reads return the same image unless the setter replaces it.
                if (_thumbnail == null)
                {
                    _thumbnail = new BitmapImage();

                    // The frame is extracted only when thumbnails are enabled in Utils.C and
                    // HasThumbnail is still true. Otherwise the bundled placeholder icon is used.
                    if (C.CreateThumbnails && HasThumbnail)
                    {
                        if (File.Exists(TempThumb))
                        {
                            // An image already at TempThumb is reused without running ffmpeg.
                            _thumbnail = new BitmapImage(new Uri(TempThumb));
                        }
                        else if (!File.Exists(TempThumb))
                        {
                            var proc = new Process();

                            // Asks ffmpeg for one frame at the 5-second mark, scaled to 230x110,
                            // written as an image to TempThumb.
                            proc.StartInfo.Arguments = " -i \"" + FullPath + "\" -ss 00:00:05 -vframes 1 -f image2  -s 230x110 \"" + TempThumb;

                            var converterPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                            proc.StartInfo.WorkingDirectory = converterPath;

                            proc.StartInfo.FileName = "ffmpeg.exe";

                            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                            proc.Start();
                            proc.PriorityClass = ProcessPriorityClass.BelowNormal;
                            // Blocks the caller until ffmpeg exits so the output file can be
                            // checked right after.
                            proc.WaitForExit();

                            // If ffmpeg produced no file, for example for an unreadable input, the
                            // placeholder icon is used instead.
                            _thumbnail = File.Exists(TempThumb)
                                ? new BitmapImage(new Uri(TempThumb))
                                : new BitmapImage(new Uri("/Converter4Video;component/Images/Icons/no-thumbnail.png", UriKind.Relative));
                        }
                    }
                    else if (!C.CreateThumbnails || !HasThumbnail)
                    {
                        // This branch is the exact complement of the first condition, so it covers
                        // every remaining case.
                        _thumbnail = new BitmapImage(new Uri("/Converter4Video;component/Images/Icons/no-thumbnail.png", UriKind.Relative));
                    }   
                }

                return _thumbnail;
             }
            set 
            {
                _thumbnail = value; InvokePropertyChanged("Thumbnail"); 
            }
        }

        /// <summary>
        /// The file extension, for example: mkv, flv
        /// </summary>
        public string FileExtension
        {
            get 
            {
                // Reads the field, not Title, so nothing is derived until Title has been read or
                // set. The text after the last dot is taken. For example, "clip.final.mkv" gives
                // "mkv", while a name with no dot, such as "clip", returns the whole name.
                if (_title != null)
                {
                    string[] split = _title.Split(new Char[] { '.'});
                    _fileExtension = split[split.Length - 1];
                }

                return _fileExtension; 
            }
            set{ _fileExtension = value; }
        }
        #endregion

        /// <summary>
        /// Method for getting duration from file
        /// </summary>
        /// <param name="path">The file full path</param>
        /// <returns>Returns a string value of video duration</returns>
        public string GetDuration(string path)
        {
            // Runs ffmpeg with only an input file, then parses the "Duration: " line ffmpeg prints
            // to its error stream. It returns the first eight characters as "HH:MM:SS".
            Process p = new Process();

            // create a process info
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.ErrorDialog = false;
            // Only standard error is redirected, because that is where ffmpeg writes the input's
            // description.
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;


            var converterPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            p.StartInfo.WorkingDirectory = converterPath;

            p.StartInfo.FileName = "ffmpeg.exe";
            p.StartInfo.Arguments = String.Format("-i \"{0}\"", path);


            p.Start(); p.PriorityClass = ProcessPriorityClass.BelowNormal;
            StreamReader stdError = p.StandardError;

            // The whole stream is read before WaitForExit so a full pipe buffer cannot leave
            // ffmpeg waiting on a reader that is itself waiting for exit.
            string err = stdError.ReadToEnd();

            p.WaitForExit();
            p.Close();

            // Inputs ffmpeg cannot describe produce no duration line and raise
            // InvalidDataException to the caller.
            if (err.IndexOf("Duration: ") < 0)
            {
                throw new InvalidDataException("ffmpeg found no duration in " + path);
            }

            // The length of the "00:00:00" template fixes the cut. For example, "Duration:
            // 00:01:23.45" yields "00:01:23", dropping the fraction.
            string duration = err.Substring(err.IndexOf("Duration: ") + "Duration: ".Length, "00:00:00".Length);

            //duration for deciding whether file has or has not thumbnail
            string[] d = duration.Split(':');
            int hours = Convert.ToInt32(d[0]);
            int minutes = Convert.ToInt32(d[1]);
            int seconds = Convert.ToInt32(d[2]);

            // For "00:01:23": 0*3600 + 1*60 + 23 = 83 seconds. A field that is not a number makes
            // Convert.ToInt32 throw before this point.
            int totalSeconds = (hours * 60 * 60) + (minutes * 60) + seconds;

            // Clips under 7 seconds are marked as having no thumbnail. A later first read of
            // Thumbnail then uses the placeholder instead of seeking to the 5-second frame.
            if (totalSeconds < 7)
            {
                HasThumbnail = false;
            }

            return duration;
        }
    }
}
