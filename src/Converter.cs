/*
 * Converts the checked video by running ffmpeg.exe. Each public start method turns preset keys
 * into an ffmpeg argument string, picks an output file under C.ProgramDefaultDirectory, stores it
 * in PathToOpen and runs the process on a BackgroundWorker. The worker starts ffmpeg at
 * below-normal priority, waits for it and keeps its exit code. In the runs that redirect output,
 * the stderr handler turns ffmpeg's Duration and time= values into percentages for the progress
 * bar. The completion handler checks the exit code and the output file, tells the user the result
 * and restores the controls that ProtectForConvert locked.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Converter4Video.Controls;
using Converter4Video.Forms;
using Converter4Video.Player;
using Converter4Video.Utils;
using Converter4Video.ViewModel;
using System.Threading;
using AbSettings;

namespace Converter4Video
{
    /// <summary>
    /// An instance holds the settings of one conversion plus the progress and exit-code fields that
    /// its own handlers update. Starting a second conversion on the same instance reuses those
    /// fields, and also reuses TargetPath once it has been generated.
    /// </summary>
    class Converter
    {
        /// <summary>
        /// Shared by all instances: every start method assigns a new worker here.
        /// process_OutputDataReceived and process_ErrorDataReceived report through whatever worker
        /// this field holds at that moment, so progress from an earlier run would go to the worker
        /// of the most recently started one.
        /// </summary>
        public static BackgroundWorker Bgw;
        /// <summary>
        /// Also replaced by every start method. The DoWork handlers start, wait on and close the
        /// process held here when they run, not a copy taken when the run was set up.
        /// </summary>
        public static Process Ffmpeg;

        /// <summary>
        /// Eight-character hh:mm:ss text cut from ffmpeg's "Duration: " line, e.g. "00:01:30" from
        /// "Duration: 00:01:30.52"; fractional seconds are cut off.
        /// </summary>
        private string _duration;
        /// <summary>
        /// Source length in whole seconds, parsed from _duration. It stays 0 until a Duration line
        /// arrives, which makes every percentage infinite or NaN, so no progress is reported before
        /// that.
        /// </summary>
        private float _videoLength;
        /// <summary>
        /// Seconds already encoded, parsed from the time= field of the latest frame= status line.
        /// </summary>
        private float _reachedTime;
        /// <summary>
        /// Written on the worker thread after ffmpeg exits and read by the completion handlers,
        /// which treat -1 as an interrupted run and any other value as finished. RunWorkerCompleted
        /// follows DoWork, so the value is set by then unless DoWork threw first; in that case the
        /// handler sees the previous value, which is 0 on a fresh instance.
        /// </summary>
        private int _exitCode;

        /// <summary>
        /// Output of the preview conversion in ConvertToAvi, opened in the player by
        /// worker_RunWorkerCompletedToPlay.
        /// </summary>
        private string _pathToPlay;

        /// <summary>
        /// Supplies the 0–999 suffix for output names, since Next(0, 1000) excludes 1000. Names can
        /// repeat across runs, which is why several start methods pass -y when the chosen file
        /// already exists.
        /// </summary>
        private Random RandomGen = new Random();

        /// <summary>
        /// Leaves every setting null. ConvertForMp3, OnConvertForWeb, OnDefaultHardwareConvert,
        /// ConvertToAvi, OnConvertDvd and OnConvertBluray read only C.CheckedVideo and their own
        /// parameters, so they need none of these properties.
        /// </summary>
        public Converter()
        {
            
        }
      
        //ctor - formats with expert settings
        public Converter(string format, string videoSize, string vCodec, string frameRate, string vBitrate, string aCodec, string channel, string sampleRate, string aBitrate, string sourcePath)
        {
            // Supplies the inputs that ConvertToFormatExperts switches on. TargetPath stays null
            // here, so that method builds an output path itself.
            Format = format;
            VideoSize = videoSize;
            VCodec = vCodec;
            FrameRate = frameRate;
            VBitrate = vBitrate;
            ACodec = aCodec;
            Channel = channel;
            SampleRate = sampleRate;
            ABitrate = aBitrate;
            SourcePath = sourcePath;
        }

        //ctor - formats with normal settings
        public Converter(string format, string qualityName)
        {
            // Format and QualityName are the two keys OnDefaultFormatConvert switches on.
            Format = format;
            QualityName = qualityName;
        }

        //ctor - hardware with normal setting
        public Converter(string hardwareName)
        {
            // Only HardwareName is set. OnDefaultHardwareConvert takes its device key as a
            // parameter and does not read this property.
            HardwareName = hardwareName;
        }

        //ctor - dvd settings
        public Converter(string sourcePath, string targetPath, string videoAspect, string videoParams, string audioParams, string title, bool menuPic, string volume, string type)
        {
            // Stores DVD options as properties. OnConvertDvd and OnConvertBluray take their source
            // from C.CheckedVideo and their preset from the quality argument, not from these
            // values.
            SourcePath = sourcePath;
            TargetPath = targetPath;
            VideoAspect = videoAspect;
            VideoParams = videoParams;
            AudioParams = audioParams;
            DvdTitle = title;
            MenuPic = menuPic;
            Volume = volume;
            Type = type;
        }

        public string Type { get; set; }

        public string Volume { get; set; }

        public bool MenuPic { get; set; }

        public string DvdTitle { get; set; }

        public string AudioParams { get; set; }

        public string VideoAspect { get; set; }

        public string VideoParams { get; set; }

        public string HardwareName { get; set; }

        public string QualityName { get; set; }

        /// <summary>
        /// Output extension and preset key. OnDefaultFormatConvert and ConvertToFormatExperts may
        /// rewrite it (gp3 to 3gp, f4v to flv, Web quality to ogg) before it names the output file.
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// Size key for ConvertToFormatExperts and GetOptimalVBitrate: Original, Hd, HdMini, Dvd,
        /// Tv or Mobile. Any other value adds no -s option.
        /// </summary>
        public string VideoSize { get; set; }

        public string CustomWidth { get; set; }

        public string CustomHeight { get; set; }

        public bool CheckForCustomSize { get; set; }

        public string VCodec { get; set; }

        public string FrameRate { get; set; }

        /// <summary>
        /// Either a fixed kbit/s key such as "2000", or "Auto", which has GetOptimalVBitrate derive
        /// the rate from VideoSize and FrameRate.
        /// </summary>
        public string VBitrate { get; set; }

        public string CustomVBitrate { get; set; }

        public string ACodec { get; set; }

        public string Channel { get; set; }

        public string SampleRate { get; set; }

        public string ABitrate { get; set; }

        /// <summary>
        /// If empty when ConvertToFormatExperts runs, that method fills it with a generated path. A
        /// later run on the same instance then writes to that same path again, and -y lets it
        /// overwrite.
        /// </summary>
        public string TargetPath { get; set; }

        public string SourcePath { get; set; }
        
        /// <summary>
        /// Output file of the current run. The completion handlers test it for existence and size
        /// and pass it to the end-of-conversion window.
        /// </summary>
        public string PathToOpen { get; set; }

        //convert to all formats with expert settings
        public void ConvertToFormatExperts()
        {
            //command parts
            string videoSize = null;
            // Each piece starts null and is filled from a switch. A null or unmatched value simply
            // drops out of the final command, because C# treats null as an empty string when
            // concatenating.
            string vCodec = null;
            string vCFrameSyn = null;
            string frameRate = null;
            string vBitrate = null;
            string aCodec = null;
            string aChannel = null;
            string sRate = null;
            string aBitrate = null;
            // -y is always passed here, so ffmpeg overwrites an existing target without asking.
            string overwrite = " -y ";
            string command;
            string fileName;
            string directory;

            //VideoSize
            switch (VideoSize)
            {
                // Original keeps the source size and adds -q:v 0 -q:a 0 through vCFrameSyn; every
                // sized case sets vCFrameSyn to empty instead.
                case "Original":
                    videoSize = "";
                    vCFrameSyn = " -q:v 0 -q:a 0 ";
                    break;
                case "Hd":
                    videoSize = " -s 1920x1080";
                    vCFrameSyn = "";
                    break;
                case "HdMini":
                    videoSize = " -s 1280x720";
                    vCFrameSyn = "";
                    break;
                case "Dvd":
                    videoSize = " -s 720x576";
                    vCFrameSyn = "";
                    break;
                case "Tv":
                    videoSize = " -s 640x480";
                    vCFrameSyn = "";
                    break;
                case "Mobile":
                    videoSize = " -s 320x240";
                    vCFrameSyn = "";
                    break;
            }

            //Video codec
            if (!string.IsNullOrEmpty(VCodec))
            {
                // Keys are lower-cased before matching, so the case of the display name does not
                // matter. Each key maps to an ffmpeg encoder name, e.g. "H.264" becomes -vcodec
                // libx264.
                switch (VCodec.ToLower())
                {
                    case "h.264":
                        vCodec = " -vcodec libx264";
                        break;
                    case "flv":
                        vCodec = " -vcodec flv";
                        break;
                    case "vc1":
                        vCodec = " -vcodec flv";
                        break;
                    case "wmv3":
                        vCodec = " -vcodec flv";
                        break;
                    case "real video 10":
                        vCodec = " -vcodec rv20";
                        break;
                    case "real video 9":
                        vCodec = " -vcodec rv10";
                        break;
                    case "mpeg1":
                        vCodec = " -vcodec mpeg1video";
                        break;
                    case "mpeg2":
                        vCodec = " -vcodec mpeg2video";
                        break;
                    case "mpeg4":
                        vCodec = " -vcodec mpeg4";
                        break;
                    case "xvid":
                        vCodec = " -vcodec libxvid";
                        break;
                    case "h.263":
                        vCodec = " -vcodec h263";
                        break;
                }
            }

            //Framerate
            if (!string.IsNullOrEmpty(FrameRate))
            {
                // Matched exactly, without lower-casing. "Wie Quelldatei" gives an empty option,
                // so no -r reaches ffmpeg. The key "29" becomes the fractional rate 29.97.
                switch (FrameRate)
                {
                    case "Wie Quelldatei":
                        frameRate = "";
                        break;
                    case "60":
                        frameRate = " -r 60 ";
                        break;
                    case "59":
                        frameRate = " -r 59 ";
                        break;
                    case "50":
                        frameRate = " -r 50 ";
                        break;
                    case "30":
                        frameRate = " -r 30 ";
                        break;
                    case "29":
                        frameRate = " -r 29.97 ";
                        break;
                    case "25":
                        frameRate = " -r 25 ";
                        break;
                    case "15":
                        frameRate = " -r 15 ";
                        break;
                    case "12":
                        frameRate = " -r 12 ";
                        break;
                }
            }

            //Video bitrate
            if (!string.IsNullOrEmpty(VBitrate))
            {
                switch (VBitrate)
                {
                    case "Auto":
                        // Gets the raw VideoSize and FrameRate keys. For example, Hd at "25" gives
                        // 2073600 * 25 / 5000 = 10368, which becomes -b:v 10368k.
                        vBitrate = GetOptimalVBitrate(VideoSize, FrameRate);
                        break;
                    case "500":
                        vBitrate = " -b:v 500k ";
                        break;
                    case "1200":
                        vBitrate = " -b:v 1200k ";
                        break;
                    case "2000":
                        vBitrate = " -b:v 2000k ";
                        break;
                    case "3200":
                        vBitrate = " -b:v 3200k ";
                        break;
                    case "5000":
                        vBitrate = " -b:v 5000k ";
                        break;
                    case "5200":
                        vBitrate = " -b:v 5200k ";
                        break;
                }
            }

            //Audio Codec
            if (!string.IsNullOrEmpty(ACodec))
            {
                // Lower-cased like the video codec, e.g. "AAC" maps to libvo_aacenc and "PCM" to
                // pcm_s16le.
                switch (ACodec.ToLower())
                {
                    case "mp3":
                        aCodec = " -acodec libmp3lame";
                        break;
                    case "aac":
                        aCodec = " -acodec libvo_aacenc";
                        break;
                    case "wma":
                        aCodec = " -acodec wmav1";
                        break;
                    case "real audio":
                        aCodec = " -acodec real_144";
                        break;
                    case "mp2":
                        aCodec = " -acodec mp2";
                        break;
                    case "ac3":
                        aCodec = " -acodec ac3";
                        break;
                    case "pcm":
                        aCodec = " -acodec pcm_s16le";
                        break;
                    case "amr":
                        aCodec = " -acodec amrwb";
                        break;
                    case "flac":
                        aCodec = " -acodec flac";
                        break;
                }
            }

            //channel
            if (!string.IsNullOrEmpty(Channel))
            {
                // Only mono and stereo are mapped, to -ac 1 and -ac 2. Any other value leaves the
                // channel count to ffmpeg.
                switch (Channel.ToLower())
                {
                    case "mono":
                        aChannel = " -ac 1";
                        break;
                    case "stereo":
                        aChannel = " -ac 2";
                        break;
                }
            }

            //sample rate
            if (!string.IsNullOrEmpty(SampleRate))
            {
                // Exact-match keys in Hz. "Wie Quelldatei" again yields an empty option, so no -ar
                // is passed.
                switch (SampleRate)
                {
                    case "Wie Quelldatei":
                        sRate = "";
                        break;
                    case "96000":
                        sRate = " -ar 96000 ";
                        break;
                    case "48000":
                        sRate = " -ar 48000 ";
                        break;
                    case "44100":
                        sRate = " -ar 44100 ";
                        break;
                    case "32000":
                        sRate = " -ar 32000 ";
                        break;
                    case "24000":
                        sRate = " -ar 24000 ";
                        break;
                    case "22050":
                        sRate = " -ar 22050 ";
                        break;
                    case "16000":
                        sRate = " -ar 16000 ";
                        break;
                    case "12000":
                        sRate = " -ar 12000 ";
                        break;
                    case "11025":
                        sRate = " -ar 11025 ";
                        break;
                }
            }

            //audio bitrate
            if (!string.IsNullOrEmpty(ABitrate))
            {
                // Keys are kbit/s values and become -ab with a k suffix, e.g. "192" gives -ab
                // 192k. An unlisted value adds nothing.
                switch (ABitrate)
                {
                    case "768":
                        aBitrate = " -ab 768k ";
                        break;
                    case "320":
                        aBitrate = " -ab 320k ";
                        break;
                    case "288":
                        aBitrate = " -ab 288k ";
                        break;
                    case "256":
                        aBitrate = " -ab 256k ";
                        break;
                    case "224":
                        aBitrate = " -ab 224k ";
                        break;
                    case "192":
                        aBitrate = " -ab 192k ";
                        break;
                    case "160":
                        aBitrate = " -ab 160k ";
                        break;
                    case "128":
                        aBitrate = " -ab 128k ";
                        break;
                }
            }

            //path and data
            if (string.IsNullOrEmpty(TargetPath))
            {
                // gp3 becomes the extension 3gp, but only when the path is generated here. A
                // TargetPath set by the caller keeps its own name.
                if (Format.ToLower() == "gp3")
                {
                    Format = "3gp";
                }

                // The name comes from the active view's title text, not from SourcePath. For
                // example, the title "holiday.avi" with Format mp4 gives the folder holiday under
                // the default directory and a file such as holiday_417.mp4.
                fileName = Path.GetFileNameWithoutExtension(C.ActivVideoView.Titel.Text);
                directory = Path.Combine(C.ProgramDefaultDirectory, fileName);

                // Both branches build the same name. The second one first creates the per-video
                // folder, which has to exist before ffmpeg can write into it.
                if (Directory.Exists(directory))
                {
                    TargetPath = Path.Combine(directory, fileName + "_" + RandomGen.Next(0, 1000) + "." + Format.ToLower());
                }
                else if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                    TargetPath = Path.Combine(directory, fileName + "_" + RandomGen.Next(0, 1000) + "." + Format.ToLower());
                }
            }

            // Set before the run, so the completion handler checks the same file that ffmpeg
            // writes.
            PathToOpen = TargetPath;

            //ffmpeg command
            command = " -i " + "\"" + SourcePath + "\"" + overwrite + videoSize + vCFrameSyn + vCodec + frameRate + vBitrate + aCodec + aChannel + sRate + aBitrate + " \"" + TargetPath + "\"";

            // A fresh worker for each run. Its three handlers run the process, move the progress
            // bar and finish the run.
            Bgw = new BackgroundWorker();
            Bgw.WorkerSupportsCancellation = true;
            Bgw.WorkerReportsProgress = true;
            Bgw.RunWorkerCompleted += worker_RunWorkerCompleted;
            Bgw.DoWork += worker_DoWork;
            Bgw.ProgressChanged += worker_ProgressChanged;

            // ffmpeg.exe is looked up in the folder of the running assembly, and the existence
            // check below tests this same path.
            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string path = filePath + "\\ffmpeg.exe";

            ProcessStartInfo pro = new ProcessStartInfo(path, command);
            pro.CreateNoWindow = false;
            // Redirecting stdout and stderr requires UseShellExecute to be false. ffmpeg's stderr
            // carries the Duration and status lines that process_ErrorDataReceived parses. The
            // later CreateNoWindow = true replaces the earlier false.
            pro.RedirectStandardError = true;
            pro.RedirectStandardOutput = true;
            pro.RedirectStandardInput = true;
            pro.UseShellExecute = false;
            pro.WindowStyle = ProcessWindowStyle.Hidden;
            pro.CreateNoWindow = true;

            Ffmpeg = new Process();
            Ffmpeg.EnableRaisingEvents = true;
            // These handlers fire only once worker_DoWork calls BeginOutputReadLine and
            // BeginErrorReadLine.
            Ffmpeg.ErrorDataReceived += process_ErrorDataReceived;
            Ffmpeg.OutputDataReceived += process_OutputDataReceived;
            Ffmpeg.StartInfo = pro;

            // If ffmpeg.exe is missing, nothing starts: the user gets a message and the controls
            // stay unlocked.
            if (File.Exists(path))
            {
                // RunWorkerAsync returns at once, and ffmpeg starts on a pool thread. The UI is
                // locked and the progress controls are shown right after, on the calling thread.
                Bgw.RunWorkerAsync();

                C.IsConverting = true;
                ProtectForConvert();
                // A null active view only skips showing the progress controls; the run still goes
                // ahead.
                if (C.ActivVideoView != null)
                {
                    C.ActivVideoView.ProgressPercentage.Visibility = System.Windows.Visibility.Visible;
                    C.ActivVideoView.ConvertProgress.Visibility = System.Windows.Visibility.Visible;
                    C.ActivVideoView.CancelConvert.Visibility = System.Windows.Visibility.Visible;
                    C.ActivVideoView.ProgressHint.Visibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                MessageBox.Show("Der Prozess konnte nicht gefunden werden!", "Process not found exception");
            }
        }

        //convert to mp3 
        public void ConvertForMp3(string quality)
        {
            // Extracts only the audio. The output gets the source name, a random suffix and .mp3,
            // and the quality key picks bitrate, channels and sample rate.
            string audioCodec = null;
            string sourceFile = null;
            string directory = null;
            string videoName = null;
            string audioChannel = null;
            string sampleRate = null;
            string aBitrate = null;
            string command = null;
            string overwrite = null;
            string outputFile = null;

            // libmp3lame is fixed; only the other three audio options depend on the quality key.
            audioCodec = " -acodec libmp3lame";
            sourceFile = C.CheckedVideo;

            // TopQuality gives 256k stereo at 48000 Hz, Normal gives 128k mono at 44100 Hz and
            // Loud gives 160k stereo at 44100 Hz. Any other key leaves all three null.
            switch (quality)
            {
                case "TopQuality":
                    aBitrate = " -ab 256k ";
                    audioChannel = " -ac 2 ";
                    sampleRate = " -ar 48000 ";
                    break;
                case "Normal":
                    aBitrate = " -ab 128k ";
                    audioChannel = " -ac 1 ";
                    sampleRate = " -ar 44100 ";
                    break;
                case "Loud":
                    aBitrate = " -ab 160k ";
                    audioChannel = " -ac 2 ";
                    sampleRate = " -ar 44100 ";
                    break;
            }

            // Without a checked video no path is built, so outputFile, and with it PathToOpen,
            // stays null.
            if (!string.IsNullOrEmpty(sourceFile))
            {
                videoName = Path.GetFileNameWithoutExtension(sourceFile);
                directory = Path.Combine(C.ProgramDefaultDirectory, videoName);

                if (Directory.Exists(directory))
                {
                    outputFile = Path.Combine(directory, videoName + "_" + RandomGen.Next(0, 1000) + ".mp3");
                }
                else if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                    outputFile = Path.Combine(directory, videoName + "_" + RandomGen.Next(0, 1000) + ".mp3");
                }

                // -y is added only when the random name hits an existing file, e.g. when a second
                // extraction of the same video draws suffix 417 again.
                if (File.Exists(outputFile))
                {
                    overwrite = " -y ";
                }
            }

            PathToOpen = outputFile;

            command = " -i " + "\"" + sourceFile + "\"" + overwrite + audioCodec + audioChannel + sampleRate + aBitrate + "\"" + outputFile + "\"";

            Bgw = new BackgroundWorker();
            Bgw.WorkerSupportsCancellation = true;
            Bgw.WorkerReportsProgress = true;
            Bgw.RunWorkerCompleted += workerMP3_RunWorkerCompleted;
            Bgw.DoWork += workerMP3_DoWork;
            Bgw.ProgressChanged += workerMP3_ProgressChanged;

            // This process is started by file name, with the assembly folder as working directory,
            // and its streams are not redirected. No status lines reach process_ErrorDataReceived,
            // so the view shows the Loader animation instead of a percentage.
            Ffmpeg = new Process();
            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Ffmpeg.StartInfo.WorkingDirectory = filePath;
            Ffmpeg.StartInfo.FileName = "ffmpeg.exe";
            Ffmpeg.StartInfo.Arguments = command;
            Ffmpeg.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

            Bgw.RunWorkerAsync();

            // Loader, LoadHint and CancelConvert are the indicators for an MP3 run;
            // workerMP3_RunWorkerCompleted hides the same three.
            if (C.ActivVideoView != null)
            {
                C.ActivVideoView.Loader.Visibility = Visibility.Visible;
                C.ActivVideoView.LoadHint.Visibility = Visibility.Visible;
                C.ActivVideoView.CancelConvert.Visibility = Visibility.Visible;
            }

            C.IsConverting = true;
            ProtectForConvert();
        }

        void workerMP3_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            C.ActivVideoView.Loader.Visibility = Visibility.Visible;
        }

        void workerMP3_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread. PriorityClass is set only after Start, because it can be set
            // only on a running process.
            Ffmpeg.Start();
            Ffmpeg.PriorityClass = ProcessPriorityClass.BelowNormal;
            Ffmpeg.WaitForExit();
            // ExitCode has to be read before Close, which releases the process; after that the
            // code can no longer be read.
            _exitCode = Ffmpeg.ExitCode;
            Ffmpeg.Close();
        }

        void workerMP3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the synchronization context captured by RunWorkerAsync, which is the UI
            // thread when the run was started from it. The FileInfo is built after ffmpeg has
            // exited, so Length reflects the finished file.
            FileInfo fileInfo = new FileInfo(PathToOpen);

            if (C.ActivVideoView != null)
            {
                C.ActivVideoView.Loader.Visibility = System.Windows.Visibility.Hidden;
            }

            // ReleaseAll runs before any dialog, but the three indicators below are hidden only
            // after ShowDialog or MessageBox returns.
            ReleaseAll();

            try
            {    
                // Any exit code other than -1 counts as finished, and the output file decides the
                // message. A non-empty file opens the end window; an empty or missing file shows a
                // message. && short-circuits, so Length is read only for a file that exists.
                if (_exitCode != -1)
                {
                    if (File.Exists(PathToOpen) && fileInfo.Length != 0)
                    {
                        EndConversionViewModel endConversionViewModel = new EndConversionViewModel(PathToOpen);
                        ConversionEndWindow endConversion = new ConversionEndWindow { DataContext = endConversionViewModel};
                        // ShowDialog blocks until the end window closes, so IsConverting stays
                        // true and the settings reset waits until then.
                        endConversion.ShowDialog();
                    }
                    else if (File.Exists(PathToOpen) && fileInfo.Length == 0)
                    {
                        MessageBox.Show(Language.Instance.OutputFileIsNull, Language.Instance.OutputFileIsNullHint);
                    }
                    else if (!File.Exists(PathToOpen))
                    {
                        MessageBox.Show(Language.Instance.NoOutputFile, Language.Instance.NoOutputFileHint);
                    }
                }
                else if (_exitCode == -1)
                {
                    // For exit code -1, C.ShowWarning decides whether the interrupted message or
                    // the not-successful message is shown.
                    if (C.ShowWarning)
                    {
                        MessageBox.Show(Language.Instance.ConversionInterrupted, Language.Instance.ConversionInterruptedHint);
                    }
                    else
                    {
                        MessageBox.Show(Language.Instance.NoConversionSuccess, Language.Instance.NoConversionSuccessHint);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the checks or the windows are passed to G.log, and the cleanup
                // below still runs.
                G.log("error when finishing bg worker! " + ex);
            }

            if (C.ActivVideoView != null)
            {
                C.ActivVideoView.Loader.Visibility = System.Windows.Visibility.Hidden;
                C.ActivVideoView.LoadHint.Visibility = System.Windows.Visibility.Hidden;
                C.ActivVideoView.CancelConvert.Visibility = System.Windows.Visibility.Hidden;
            }

            // IsConverting is cleared, and both selection containers are handed to ResetSettings,
            // after every finished run, whether it succeeded or not.
            C.IsConverting = false;
            VideoPanelViewModel.ResetSettings(FormatView.FormatsCont, HardwareView.DevicesCont);
        }

        //default convert all formats
        public void OnDefaultFormatConvert()
        {
            // With no checked video, the method stops with a message before any option is built.
            if (string.IsNullOrEmpty(C.CheckedVideo))
            {
                MessageBox.Show("Bitte wählen Sie eine Videodatei zur Bearbeitung aus.", "Keine Auswahl getroffen");
                return;
            }

            string videoSize = null;
            string vCodec = null;
            string vCFrameSyn = null;
            string frameRate = null;
            string vBitrate = null;
            string aCodec = null;
            string sRate = null;
            string aChannel = null;
            string aBitrate = null;
            string sourceFile = null;
            string command;
            string overwrite = " -y ";
            string fileName = null;
            string directory = null;
            string videoName = null;

            sourceFile = C.CheckedVideo;
            if (!string.IsNullOrEmpty(C.CheckedVideo))
            {
                //Format
                if (Format != null)
                {
                    // Format selects the default codecs and mono audio. gp3 and f4v also rewrite
                    // Format to the extension that is written (3gp, flv). This switch has to run
                    // before the quality switch, which compares Format with "3gp".
                    switch (Format.ToLower())
                    {
                        case "flv":
                            vCodec = " -vcodec flv ";
                            aCodec = " -acodec libmp3lame ";
                            sRate = " -ar 44100 ";
                            aChannel = " -ac 1 ";
                            break;
                        case "avi":
                            vCodec = " -vcodec libx264 ";
                            aCodec = " -acodec libmp3lame ";
                            aChannel = " -ac 1 ";
                            break;
                        case "wmv":
                            vCodec = " -vcodec flv ";
                            aCodec = " -acodec libmp3lame ";
                            aChannel = " -ac 1 ";
                            break;
                        case "mpeg":
                            // mpeg sets no video codec, so ffmpeg chooses the encoder from the
                            // .mpeg extension.
                            vCodec = "  ";
                            aCodec = " -acodec libmp3lame ";
                            aChannel = " -ac 1 ";
                            break;
                        case "mp4":
                            vCodec = " -vcodec libx264 ";
                            aCodec = " -acodec libmp3lame ";
                            aChannel = " -ac 1 ";
                            break;
                        case "gp3":
                            vCodec = " -vcodec libx264 ";
                            aCodec = " -acodec libvo_aacenc ";
                            aChannel = " -ac 1 ";
                            Format = "3gp";
                            break;
                        case "mkv":
                            vCodec = " -vcodec libx264 ";
                            aCodec = " -acodec libmp3lame ";
                            aChannel = " -ac 1 ";
                            break;
                        case "swf":
                            vCodec = " -vcodec flv ";
                            aCodec = " -acodec libmp3lame ";
                            aChannel = " -ac 1 ";
                            break;
                        case "rm":
                            vCodec = " -vcodec rv20 ";
                            aCodec = " -acodec real_144 ";
                            aChannel = " -ac 1 ";
                            break;
                        case "mov":
                            vCodec = " -vcodec libx264 ";
                            aCodec = " -acodec libmp3lame ";
                            aChannel = " -ac 1 ";
                            break;
                        case "m4v":
                            vCodec = " -vcodec libx264 ";
                            aCodec = " -acodec libvo_aacenc ";
                            aChannel = " -ac 1 ";
                            break;
                        case "f4v":
                            vCodec = " -vcodec flv ";
                            aCodec = " -acodec libmp3lame ";
                            aChannel = " -ac 1 ";
                            Format = "flv";
                            break;
                    }
                }

                //Size
                if (QualityName != null)
                {
                    // QualityName adds size, frame rate and bitrates on top of the format's
                    // codecs. Original adds only -q:v 0 -q:a 0 and keeps the source size.
                    switch (QualityName)
                    {
                        case "Original":
                            vCFrameSyn = " -q:v 0 -q:a 0 ";
                            break;
                        case "Hd":
                            videoSize = " -s 1920x1080 ";

                            // Case-sensitive, so only the lower-case "3gp" set by the gp3 case
                            // matches. In that case every sized quality switches to qcif; a Format
                            // of "3GP" would keep 1920x1080.
                            if (Format.Equals("3gp"))
                            {
                                videoSize = " -s qcif ";
                            }

                            frameRate = " -r 30 ";
                            // Every sized quality uses -b:v 200k except Web, which uses 600k. Hd,
                            // HdMini and Dvd run at 30 fps, Tv and Mobile at 25, and only Hd gets
                            // 192k audio instead of 106k.
                            vBitrate = " -b:v 200k ";
                            sRate = " -ar 44100 ";
                            aBitrate = " -ab 192k ";
                            break;
                        case "HdMini":
                            videoSize = " -s 1280x720 ";

                            if (Format.Equals("3gp"))
                            {
                                videoSize = " -s qcif ";
                            }

                            frameRate = " -r 30 ";
                            vBitrate = " -b:v 200k ";
                            sRate = " -ar 44100 ";
                            aBitrate = " -ab 106k ";
                            break;
                        case "Dvd":
                            videoSize = " -s 720x576 ";

                            if (Format.Equals("3gp"))
                            {
                                videoSize = " -s qcif ";
                            }

                            frameRate = " -r 30 ";
                            vBitrate = " -b:v 200k ";
                            sRate = " -ar 44100 ";
                            aBitrate = " -ab 106k ";
                            break;
                        case "Tv":
                            videoSize = " -s 640x480 ";

                            if (Format.Equals("3gp"))
                            {
                                videoSize = " -s qcif ";
                            }

                            frameRate = " -r 25 ";
                            vBitrate = " -b:v 200k ";
                            sRate = " -ar 44100 ";
                            aBitrate = " -ab 106k ";
                            break;
                        case "Mobile":
                            videoSize = " -s 320x240 ";

                            if (Format.Equals("3gp"))
                            {
                                videoSize = " -s qcif ";
                            }

                            frameRate = " -r 25 ";
                            vBitrate = " -b:v 200k ";
                            sRate = " -ar 44100 ";
                            aBitrate = " -ab 106k ";
                            break;
                        // Web replaces the format's codecs with blanks and sets Format to ogg.
                        // Whatever format was chosen, the result is an .ogg file with encoders
                        // chosen by ffmpeg, still carrying the format's -ac 1.
                        case "Web":
                            videoSize = " -s 640x480 ";

                            if (Format.Equals("3gp"))
                            {
                                videoSize = " -s qcif ";
                            }

                            frameRate = " -r 25 ";
                            vBitrate = " -b:v 600k ";
                            sRate = " -ar 44100 ";
                            aBitrate = " -ab 106k ";
                            vCodec = " ";
                            aCodec = " ";
                            Format = "ogg";
                            break;
                    }
                }

                // Same folder scheme as the other start methods, e.g. clip.mov with Format mp4
                // gives clip\clip_<0–999>.mp4 under the default directory.
                fileName = Path.GetFileNameWithoutExtension(sourceFile);
                directory = Path.Combine(C.ProgramDefaultDirectory, fileName);

                if (fileName != null && Directory.Exists(directory))
                {
                    videoName = Path.Combine(directory, fileName + "_" + RandomGen.Next(0, 1000) + "." + Format.ToLower());
                }
                else if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                    videoName = Path.Combine(directory, fileName + "_" + RandomGen.Next(0, 1000) + "." + Format.ToLower());
                }

                PathToOpen = videoName;

                command = " -i " + "\"" + sourceFile + "\"" + overwrite + videoSize + vCFrameSyn + vCodec + frameRate + vBitrate + aCodec + aChannel + sRate + aBitrate + "\"" + videoName + "\"";

                Bgw = new BackgroundWorker();
                Bgw.WorkerSupportsCancellation = true;
                Bgw.WorkerReportsProgress = true;
                Bgw.RunWorkerCompleted += worker_RunWorkerCompleted;
                Bgw.DoWork += worker_DoWork;
                Bgw.ProgressChanged += worker_ProgressChanged;

                string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string path = filePath + "\\ffmpeg.exe";

                ProcessStartInfo pro = new ProcessStartInfo(path, command);
                pro.CreateNoWindow = false;
                pro.RedirectStandardError = true;
                pro.RedirectStandardOutput = true;
                pro.RedirectStandardInput = true;
                pro.UseShellExecute = false;
                pro.WindowStyle = ProcessWindowStyle.Hidden;
                pro.CreateNoWindow = true;

                Ffmpeg = new Process();
                Ffmpeg.EnableRaisingEvents = true;
                Ffmpeg.ErrorDataReceived += process_ErrorDataReceived;
                Ffmpeg.OutputDataReceived += process_OutputDataReceived;
                Ffmpeg.StartInfo = pro;

                if (File.Exists(path))
                {
                    Bgw.RunWorkerAsync();

                    ProtectForConvert();
                    C.IsConverting = true;

                    if (C.ActivVideoView != null)
                    {
                        C.ActivVideoView.ProgressPercentage.Visibility = Visibility.Visible;
                        C.ActivVideoView.ConvertProgress.Visibility = Visibility.Visible;
                        C.ActivVideoView.CancelConvert.Visibility = Visibility.Visible;
                        C.ActivVideoView.ProgressHint.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    MessageBox.Show("Der Prozess konnte nicht gefunden werden!", "Process not found exception");
                }
            }
        }

        //default convert for web
        public void OnConvertForWeb()
        {
            // A fixed preset: 640x480 at 25 fps, 600k video, 106k audio at 44100 Hz, with blank
            // codec options so ffmpeg picks the encoders for .ogg. It matches the Web quality of
            // OnDefaultFormatConvert except that no -ac option is added.
            string videoSize = " -s 640x480 ";
            string frameRate = " -r 25 ";
            string vBitrate = " -b:v 600k ";
            string sRate = " -ar 44100 ";
            string aBitrate = " -ab 106k ";
            string vCodec = " ";
            string aCodec = " ";
            string format = "ogg";
            string overwrite = " -y ";
            string sourceFile = C.CheckedVideo;
            string videoName = null;
            string fileName = Path.GetFileNameWithoutExtension(sourceFile);
            string directory = Path.Combine(C.ProgramDefaultDirectory, fileName);

            if (Directory.Exists(directory))
            {
                videoName = Path.Combine(directory, fileName + "_" + RandomGen.Next(0, 1000) + "." + format.ToLower());
            }
            else if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
                videoName = Path.Combine(directory, fileName + "_" + RandomGen.Next(0, 1000) + "." + format.ToLower());
            }

            PathToOpen = videoName;

            string command = " -i " + "\"" + sourceFile + "\"" + overwrite + videoSize + vCodec + frameRate + vBitrate + aCodec + sRate + aBitrate + "\"" + videoName + "\"";

            Bgw = new BackgroundWorker();
            Bgw.WorkerSupportsCancellation = true;
            Bgw.WorkerReportsProgress = true;
            Bgw.RunWorkerCompleted += worker_RunWorkerCompleted;
            Bgw.DoWork += worker_DoWork;
            Bgw.ProgressChanged += worker_ProgressChanged;

            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string path = filePath + "\\ffmpeg.exe";

            ProcessStartInfo pro = new ProcessStartInfo(path, command);
            pro.CreateNoWindow = false;
            pro.RedirectStandardError = true;
            pro.RedirectStandardOutput = true;
            pro.RedirectStandardInput = true;
            pro.UseShellExecute = false;
            pro.WindowStyle = ProcessWindowStyle.Hidden;
            pro.CreateNoWindow = true;

            Ffmpeg = new Process();
            Ffmpeg.EnableRaisingEvents = true;
            Ffmpeg.ErrorDataReceived += process_ErrorDataReceived;
            Ffmpeg.OutputDataReceived += process_OutputDataReceived;
            Ffmpeg.StartInfo = pro;

            if (File.Exists(path))
            {
                Bgw.RunWorkerAsync();

                ProtectForConvert();
                C.IsConverting = true;

                if (C.ActivVideoView != null)
                {
                    C.ActivVideoView.ProgressPercentage.Visibility = Visibility.Visible;
                    C.ActivVideoView.ConvertProgress.Visibility = Visibility.Visible;
                    C.ActivVideoView.CancelConvert.Visibility = Visibility.Visible;
                    C.ActivVideoView.ProgressHint.Visibility = Visibility.Visible;
                }
            }
            else
            {
                MessageBox.Show("Der Prozess konnte nicht gefunden werden!", "Process not found exception");
            }
        }
      
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The asynchronous reads have to begin after Start, and they are what raise the two
            // data handlers. Reading both redirected streams also keeps ffmpeg from stalling on a
            // full pipe.
            Ffmpeg.Start();
            Ffmpeg.PriorityClass = ProcessPriorityClass.BelowNormal;
            Ffmpeg.BeginOutputReadLine();
            Ffmpeg.BeginErrorReadLine();
            // With asynchronous reads, the parameterless WaitForExit also waits for the redirected
            // streams to end. Every stderr line has therefore been handled before the exit code is
            // stored.
            Ffmpeg.WaitForExit();
            _exitCode = Ffmpeg.ExitCode;
            Ffmpeg.Close();
        }

        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Raised on the context captured by RunWorkerAsync, so it can set the view's controls.
            // Percentages come from process_ErrorDataReceived; each line from
            // process_OutputDataReceived arrives with 0 and sets the bar back to 0.
            C.ActivVideoView.ConvertProgress.Value = e.ProgressPercentage;
            C.ActivVideoView.ProgressPercentage.Text = e.ProgressPercentage + " %";
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Same outcome checks as workerMP3_RunWorkerCompleted, inside an outer try that also
            // covers ReleaseAll and the control resets. The FileInfo is built first, so the outer
            // catch can include it in the text passed to G.log.
            FileInfo fileInfo = new FileInfo(PathToOpen);
            try
            {
                ReleaseAll();

                try
                {
                    if (_exitCode != -1)
                    {
                        if (File.Exists(PathToOpen) && fileInfo.Length != 0)
                        {
                            EndConversionViewModel endConversionViewModel = new EndConversionViewModel(PathToOpen);
                            ConversionEndWindow endConversion = new ConversionEndWindow { DataContext = endConversionViewModel };
                            endConversion.ShowDialog();
                        }
                        else if (File.Exists(PathToOpen) && fileInfo.Length == 0)
                        {
                            MessageBox.Show(Language.Instance.OutputFileIsNull, Language.Instance.OutputFileIsNullHint);
                        }
                        else if (!File.Exists(PathToOpen))
                        {
                            MessageBox.Show(Language.Instance.NoOutputFile, Language.Instance.NoOutputFileHint);
                        }
                    }
                    else if (_exitCode == -1)
                    {
                        if (C.ShowWarning)
                        {
                            MessageBox.Show(Language.Instance.ConversionInterrupted, Language.Instance.ConversionInterruptedHint);
                        }
                        else
                        {
                            MessageBox.Show(Language.Instance.NoConversionSuccess, Language.Instance.NoConversionSuccessHint);
                        }
                    }
                }
                catch (Exception ex)
                {
                    G.log("error when finishing bg worker! " + ex);
                }

                // The percentage controls are hidden only after the end window or the message has
                // been closed.
                if (C.ActivVideoView != null)
                {
                    C.ActivVideoView.CancelConvert.Visibility = Visibility.Hidden;
                    C.ActivVideoView.ProgressPercentage.Visibility = Visibility.Hidden;
                    C.ActivVideoView.ConvertProgress.Visibility = Visibility.Hidden;
                    C.ActivVideoView.ProgressHint.Visibility = Visibility.Hidden;
                }

                C.IsConverting = false;
                VideoPanelViewModel.ResetSettings(FormatView.FormatsCont, HardwareView.DevicesCont);
            }
            catch (Exception ex)
            {
                G.log("Conversion was not succesfull " + ex + " File info " + fileInfo);
            }
        }

        void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Reports 0 with the raw line as user state, and worker_ProgressChanged ignores that
            // state. Data is null when the stream ends, and that call is made too.
            Bgw.ReportProgress(0, e.Data);
        }

        void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Called once for each stderr line, on a thread the process reader uses. ffmpeg writes
            // both its input summary and its running status to stderr.
            string line = e.Data;

            try
            {
                if (line != null && line.Contains("Duration: "))
                {
                    // Takes the 8 characters after "Duration: ", e.g. "  Duration: 00:01:30.52,
                    // start ..." gives "00:01:30", which is 90 seconds.
                    _duration = line.Substring(line.IndexOf("Duration: ", StringComparison.Ordinal) + "Duration: ".Length, "00:00:00".Length);
                    _videoLength = DurationToSeconds(_duration);
                }

                if (line != null && line.Contains("frame="))
                {
                    // From a status line such as "frame= 1125 fps=... time=00:00:45.00", the 8
                    // characters after time= give 45 seconds, which is 50 percent of a 90-second
                    // source. Without time= in the line, the cut starts at index 4; text that
                    // cannot be parsed gives 0, and a line shorter than 12 characters throws into
                    // the catch below.
                    _reachedTime = DurationToSeconds(line.Substring(line.IndexOf("time=", StringComparison.Ordinal) + "time=".Length, "00:00:00".Length));
                    // Float division. Before any Duration line _videoLength is 0, so the result is
                    // Infinity, or NaN when both are 0; both fail the test below and nothing is
                    // reported.
                    float percentage = _reachedTime / _videoLength * 100;

                    // The body runs at most once: after reporting it either breaks at exactly 100
                    // or returns. Each reported status line holds this handler for half a second,
                    // which delays the handling of the stderr lines that follow.
                    while (percentage <= 100)
                    {
                        // The cast truncates, e.g. 49.9 becomes 49. Values above 100 never get
                        // here.
                        Bgw.ReportProgress((int)percentage);
                        Thread.Sleep(500);

                        if (Math.Abs(percentage - 100) <= 0)
                        {
                            break;
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                G.log("error when receiving process output! " + ex);
            }
        }

        //method for convert to all devices
        public void OnDefaultHardwareConvert(string model)
        {
            //size
            string videoSize = null;
            // frameRate holds the quality flags -q:v 0 -q:a 0; this method builds no -r option.
            string frameRate = " -q:v 0 -q:a 0 ";
            string sourceFile = null;
            string outputFile = null;
            string command;
            string overwrite = " -y ";
            string fileName;
            string directory;
            // Every device gets an .mp4 with libx264 video and 44100 Hz audio. The model key
            // changes only the size and, for the first ten keys in the switch, swaps libmp3lame
            // for libvo_aacenc.
            string fileExtension = ".mp4";
            string vCodec = " -vcodec libx264 ";
            string aCodec = " -acodec libmp3lame ";
            string aSampleRate = " -ar 44100 ";

            if (model != null)
            {
                // Keys match exactly, including case. A null or unknown model leaves videoSize
                // null, so no -s option is added and ffmpeg keeps the source size.
                switch (model)
                {
                    case "Ipad3":
                        videoSize = " -s 2048x1536 ";
                        aCodec = " -acodec libvo_aacenc ";
                        break;
                    case "IpadMini":
                        videoSize = " -s 1024x768 ";
                        aCodec = " -acodec libvo_aacenc ";
                        break;
                    case "Ipad1":
                        videoSize = " -s 1024x768 ";
                        aCodec = " -acodec libvo_aacenc ";
                        break;
                    case "Iphone5":
                        videoSize = " -s 1136x640 ";
                        aCodec = " -acodec libvo_aacenc ";
                        break;
                    case "Iphone4":
                        videoSize = " -s 960x640 ";
                        aCodec = " -acodec libvo_aacenc ";
                        break;
                    case "Iphone3":
                        videoSize = " -s 480x320 ";
                        aCodec = " -acodec libvo_aacenc ";
                        break;
                    case "IpodTouch":
                        videoSize = " -s 480x320 ";
                        aCodec = " -acodec libvo_aacenc ";
                        break;
                    case "IpodNano":
                        videoSize = " -s 240x432 ";
                        aCodec = " -acodec libvo_aacenc ";
                        break;
                    case "IpodClassic":
                        videoSize = " -s 320x240 ";
                        aCodec = " -acodec libvo_aacenc ";
                        break;
                    case "AppleTv":
                        videoSize = " -s 1080x720 ";
                        aCodec = " -acodec libvo_aacenc ";
                        break;
                    // From this case on only the size changes, and the audio stays libmp3lame.
                    case "GalaxyPocketPlus":
                        videoSize = " -s 240x320 ";
                        break;
                    case "GalaxyS3":
                        videoSize = " -s 1280x720 ";
                        break;
                    case "GalaxyNote":
                        videoSize = " -s 1280x800 ";
                        break;
                    case "GalaxyGio":
                        videoSize = " -s 320x480 ";
                        break;
                    case "GalaxyS2":
                        videoSize = " -s 800x480 ";
                        break;
                    case "GalaxyAce":
                        videoSize = " -s 320x480 ";
                        break;
                    case "GalaxyExpress":
                        videoSize = " -s 800x480 ";
                        break;
                    case "GalaxyFame":
                        videoSize = " -s 480x320 ";
                        break;
                    case "Star":
                        videoSize = " -s 240x400 ";
                        break;
                    case "AtivS":
                        videoSize = " -s 1280x800 ";
                        break;
                    case "GalaxyNexus":
                        videoSize = " -s 1280x1024 ";
                        break;
                    case "GalaxyTab":
                        videoSize = " -s 600x1024 ";
                        break;
                    case "AtivTab":
                        videoSize = " -s 1366x768 ";
                        break;
                    case "Lumia":
                        videoSize = " -s 480x800 ";
                        break;
                    case "Asha":
                        videoSize = " -s 240x320 ";
                        break;
                    case "PureView":
                        videoSize = " -s 360x640 ";
                        break;
                    case "700":
                        videoSize = " -s 640x360 ";
                        break;
                    case "C3":
                        videoSize = " -s 320x240 ";
                        break;
                    case "C6":
                        videoSize = " -s 360x640 ";
                        break;
                    case "X6":
                        videoSize = " -s 360x640 ";
                        break;
                    case "Eserie":
                        videoSize = " -s 320x240 ";
                        break;
                    case "Nserie":
                        videoSize = " -s 360x640 ";
                        break;
                    case "Z10":
                        videoSize = " -s 1280x768 ";
                        break;
                    case "Curve":
                        videoSize = " -s 480x360 ";
                        break;
                    case "Bold":
                        videoSize = " -s 480x360 ";
                        break;
                    case "Torch":
                        videoSize = " -s 800x480 ";
                        break;
                    case "Pearl":
                        videoSize = " -s 480x360 ";
                        break;
                    case "Storm":
                        videoSize = " -s 360x480 ";
                        break;
                    case "7730":
                        videoSize = " -s 240x240 ";
                        break;
                    case "PlayBook":
                        videoSize = " -s 1024x600 ";
                        break;
                    case "Psp":
                        videoSize = " -s 480x272 ";
                        break;
                    case "PspVita":
                        videoSize = " -s 960x544 ";
                        break;
                    case "Ps3":
                        videoSize = " -s 1080x720 ";
                        break;
                    case "Xperia":
                        videoSize = " -s 720x1280 ";
                        break;
                    case "XperiaTab":
                        videoSize = " -s 1200x1920 ";
                        break;
                    case "Hd1080":
                        videoSize = " -s 1920x1080 ";
                        break;
                    case "Hd720":
                        videoSize = " -s 1280x720 ";
                        break;
                    case "Normal":
                        videoSize = " -s 848x480 ";
                        break;
                    case "Res1":
                        videoSize = " -s 1920x1200 ";
                        break;
                    case "Res2":
                        videoSize = " -s 1280x800 ";
                        break;
                    case "Res3":
                        videoSize = " -s 1280x720 ";
                        break;
                    case "Res4":
                        videoSize = " -s 1024x768 ";
                        break;
                    case "Res5":
                        videoSize = " -s 1024x600 ";
                        break;
                    case "Res6":
                        videoSize = " -s 960x540 ";
                        break;
                    case "Res7":
                        videoSize = " -s 800x600 ";
                        break;
                    case "Res8":
                        videoSize = " -s 854x480 ";
                        break;
                    case "Res9":
                        videoSize = " -s 640x480 ";
                        break;
                    case "Res10":
                        videoSize = " -s 480x320 ";
                        break;
                    case "Res11":
                        videoSize = " -s 320x240 ";
                        break;
                    case "One":
                        videoSize = " -s 1920x1080 ";
                        break;
                    case "OneX":
                        videoSize = " -s 1280x720 ";
                        break;
                    case "Vivid":
                        videoSize = " -s 960x540 ";
                        break;
                    case "Sensation":
                        videoSize = " -s 960x540 ";
                        break;
                    case "Desire":
                        videoSize = " -s 800x480 ";
                        break;
                    case "Merge":
                        videoSize = " -s 800x480 ";
                        break;
                    case "OptimusG":
                        videoSize = " -s 768x1280 ";
                        break;
                    case "Nexus4":
                        videoSize = " -s 1280x768 ";
                        break;
                    case "Escape":
                        videoSize = " -s 960x540 ";
                        break;
                    case "Connect":
                        videoSize = " -s 840x480 ";
                        break;
                    case "OptimusPad":
                        videoSize = " -s 1280x768 ";
                        break;
                    case "TabBook":
                        videoSize = " -s 1366x768 ";
                        break;
                }
            }

            // Output path: name\name_<0–999>.mp4 under C.ProgramDefaultDirectory, with the folder
            // created when it is missing.
            sourceFile = C.CheckedVideo;
            fileName = Path.GetFileNameWithoutExtension(sourceFile);
            directory = Path.Combine(C.ProgramDefaultDirectory, fileName);

            if (Directory.Exists(directory))
            {
                outputFile = Path.Combine(directory, fileName + "_" + RandomGen.Next(0, 1000) + fileExtension);
            }
            else if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
                outputFile = Path.Combine(directory, fileName + "_" + RandomGen.Next(0, 1000) + fileExtension);
            }

            PathToOpen = outputFile;

            // aSampleRate appears both before and after the other options. For example, model
            // "Hd720" gives -i "clip.avi" -y -ar 44100 -s 1280x720 -q:v 0 -q:a 0 -vcodec libx264
            // -acodec libmp3lame -ar 44100 "clip_417.mp4".
            command = " -i " + "\"" + sourceFile + "\"" + overwrite + aSampleRate + videoSize + frameRate + vCodec + aCodec + aSampleRate + "\"" + outputFile + "\"";

            Bgw = new BackgroundWorker();
            Bgw.WorkerSupportsCancellation = true;
            Bgw.WorkerReportsProgress = true;
            Bgw.RunWorkerCompleted += worker_RunWorkerCompleted;
            Bgw.DoWork += worker_DoWork;
            Bgw.ProgressChanged += worker_ProgressChanged;

            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string path = filePath + "\\ffmpeg.exe";

            ProcessStartInfo pro = new ProcessStartInfo(path, command);
            pro.CreateNoWindow = false;
            pro.RedirectStandardError = true;
            pro.RedirectStandardOutput = true;
            pro.RedirectStandardInput = true;
            pro.UseShellExecute = false;
            pro.CreateNoWindow = true;
            pro.WindowStyle = ProcessWindowStyle.Hidden;

            Ffmpeg = new Process();
            Ffmpeg.EnableRaisingEvents = true;
            Ffmpeg.ErrorDataReceived += process_ErrorDataReceived;
            Ffmpeg.OutputDataReceived += process_OutputDataReceived;
            Ffmpeg.StartInfo = pro;

            if (File.Exists(path))
            {
                Bgw.RunWorkerAsync();

                ProtectForConvert();
                C.IsConverting = true;

                if (C.ActivVideoView != null)
                {
                    C.ActivVideoView.ProgressPercentage.Visibility = Visibility.Visible;
                    C.ActivVideoView.ConvertProgress.Visibility = Visibility.Visible;
                    C.ActivVideoView.CancelConvert.Visibility = Visibility.Visible;
                    C.ActivVideoView.ProgressHint.Visibility = Visibility.Visible;
                }
            }
            else
            {
                MessageBox.Show("Der Prozess konnte nicht gefunden werden!", "Process not found exception");
            }
        }

        //convert avi, preview
        public void ConvertToAvi(string path, string name)
        {
            // Either plays an existing preview .avi for the video, or converts the source to one
            // and plays it when the worker completes.
            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string resultDirectory;
            
            // No WorkerSupportsCancellation and no data handlers on this process, so the preview
            // shows the loader indicators rather than a percentage.
            Bgw = new BackgroundWorker();
            Bgw.WorkerReportsProgress = true;
            Bgw.RunWorkerCompleted += worker_RunWorkerCompletedToPlay;
            Bgw.DoWork += worker_DoWorkToPlay;
            Bgw.ProgressChanged += worker_ProgressChangedToPlay;

            Ffmpeg = new Process();

            resultDirectory = Path.Combine(C.ProgramDefaultDirectory, GetVideoName(name));
            // The name gets a fresh random suffix, so the File.Exists branch plays a file only if
            // this exact suffix was written before, e.g. clip_417.avi.
            _pathToPlay = Path.Combine(resultDirectory, GetVideoName(name) + "_" + RandomGen.Next(0, 1000) + ".avi");

            if (File.Exists(_pathToPlay))
            {
                try
                {
                    // The loader controls are hidden only when both are visible, and the cancel
                    // button is hidden with them.
                    if (VideoPanel.LoaderImage.Visibility == Visibility.Visible && VideoPanel.LoadHintText.Visibility == Visibility.Visible)
                    {
                        VideoPanel.LoaderImage.Visibility = Visibility.Hidden;
                        VideoPanel.LoadHintText.Visibility = Visibility.Hidden;
                        VideoPanel.CancelButton.Visibility = Visibility.Hidden;
                    }

                    VideoPlayerViewModel videoPlayerViewModel = new VideoPlayerViewModel(_pathToPlay);
                    VideoPlayer player = new VideoPlayer { DataContext = videoPlayerViewModel };
                    player.Show();
                    // Playback starts at once through Player.Play(), and the window's Play button
                    // is disabled.
                    player.Play.IsEnabled = false;
                    player.Player.Play();
                }
                catch (FileNotFoundException fnfe)
                {
                    G.log(_pathToPlay + " was not found!" + fnfe);
                }
            }
            else
            {
                if (Directory.Exists(resultDirectory) && !File.Exists(_pathToPlay))
                {
                    // Only -q:v 0 -q:a 0 is passed, and no -y; ffmpeg picks the container and the
                    // default codecs from the .avi extension.
                    Ffmpeg.StartInfo.Arguments = " -i " + "\"" + path + "\"" + " -q:v 0 -q:a 0 " + "\"" + _pathToPlay + "\"";
                    Ffmpeg.StartInfo.WorkingDirectory = filePath;
                    Ffmpeg.StartInfo.FileName = "ffmpeg.exe";
                    Ffmpeg.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    // The worker starts before the UI is locked and IsConverting is set;
                    // worker_RunWorkerCompletedToPlay clears both again.
                    Bgw.RunWorkerAsync();
                    ProtectForConvert();

                    VideoPanel.LoaderImage.Visibility = Visibility.Visible;
                    VideoPanel.LoadHintText.Visibility = Visibility.Visible;
                    VideoPanel.CancelButton.Visibility = Visibility.Visible;
                    C.IsConverting = true;
                }
                else if (!Directory.Exists(resultDirectory) && !File.Exists(_pathToPlay))
                {
                    // Here the folder is created and the path is built without a random suffix,
                    // e.g. clip\clip.avi under the default directory. Later calls look for
                    // suffixed names instead.
                    resultDirectory = C.ProgramDefaultDirectory + "\\" + GetVideoName(name);
                    Directory.CreateDirectory(resultDirectory);
                    _pathToPlay = resultDirectory + "\\" + GetVideoName(name) + ".avi";

                    Ffmpeg.StartInfo.Arguments = " -i " + "\"" + path + "\"" + " -q:v 0 -q:a 0 " + "\"" + _pathToPlay + "\"";
                    Ffmpeg.StartInfo.WorkingDirectory = filePath;
                    Ffmpeg.StartInfo.FileName = "ffmpeg.exe";
                    Ffmpeg.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    Bgw.RunWorkerAsync();
                    ProtectForConvert();

                    VideoPanel.LoaderImage.Visibility = Visibility.Visible;
                    VideoPanel.LoadHintText.Visibility = Visibility.Visible;
                    VideoPanel.CancelButton.Visibility = Visibility.Visible;
                    C.IsConverting = true;
                }
            }
        }

        void worker_DoWorkToPlay(object sender, DoWorkEventArgs e)
        {
            // Same start, priority, wait and exit-code sequence as workerMP3_DoWork; the preview
            // reports no progress.
            Ffmpeg.Start();
            Ffmpeg.PriorityClass = ProcessPriorityClass.BelowNormal;
            Ffmpeg.WaitForExit();
            _exitCode = Ffmpeg.ExitCode;
            Ffmpeg.Close();
        }

        void worker_ProgressChangedToPlay(object sender, ProgressChangedEventArgs e)
        {
            VideoPanel.LoaderImage.Visibility = System.Windows.Visibility.Visible;
            VideoPanel.LoadHintText.Visibility = System.Windows.Visibility.Visible;
            VideoPanel.CancelButton.Visibility = System.Windows.Visibility.Visible;
        }

        void worker_RunWorkerCompletedToPlay(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any exit code other than -1 opens the player on _pathToPlay straight away. -1 only
            // resets the panel and shows the interrupted message when C.ShowWarning is set.
            if (_exitCode != -1)
            {
                try
                {
                    VideoPanel.LoaderImage.Visibility = System.Windows.Visibility.Hidden;
                    VideoPanel.LoadHintText.Visibility = System.Windows.Visibility.Hidden;
                    VideoPanel.CancelButton.Visibility = System.Windows.Visibility.Hidden;

                    VideoPlayerViewModel videoPlayerViewModel = new VideoPlayerViewModel(_pathToPlay);
                    VideoPlayer player = new VideoPlayer { DataContext = videoPlayerViewModel };
                    player.Show();
                    player.Play.IsEnabled = false;
                    player.Player.Play();

                    // IsConverting is cleared before ReleaseAll. If the player throws
                    // FileLoadException, both steps are skipped and the catch only passes the path
                    // to G.log.
                    C.IsConverting = false;
                    ReleaseAll();
                }
                catch (FileLoadException fle)
                {
                    G.log(_pathToPlay + " could not be loaded!" + fle);
                }
            }
            else if (_exitCode == -1)
            {
                VideoPanel.LoaderImage.Visibility = System.Windows.Visibility.Hidden;
                VideoPanel.LoadHintText.Visibility = System.Windows.Visibility.Hidden;
                VideoPanel.CancelButton.Visibility = System.Windows.Visibility.Hidden;
                C.IsConverting = false;
                ReleaseAll();

                if (C.ShowWarning)
                {
                    MessageBox.Show(Language.Instance.ConversionInterrupted, Language.Instance.ConversionInterruptedHint);
                }
            }
        }
        
        public string GetVideoName(string fullName)
        {
            // Removes the folder and the last extension only, e.g. "clip.final.mp4" gives
            // "clip.final".
            return Path.GetFileNameWithoutExtension(fullName);
        }

        //Dauer in Sekunden umrechnen
        public static float DurationToSeconds(string wholeDuration)
        {
            // Turns "hh:mm:ss" into whole seconds, e.g. "01:02:03" gives 3 + 2 * 60 + 1 * 3600 =
            // 3723.
            int durationInSeconds = 0;
            try
            {
                // Empty or blank input returns 0. Fewer than three parts or a non-number throws
                // from the index or from Parse; that exception goes to G.log and the method still
                // returns 0, because the total is assigned only after all three parses succeed.
                if (!string.IsNullOrEmpty(wholeDuration) && !string.IsNullOrWhiteSpace(wholeDuration))
                {
                    int hours = 0;
                    int minutes = 0;
                    int seconds = 0;

                    string[] parts = wholeDuration.Split(':');
                    hours = int.Parse(parts[0]);
                    minutes = int.Parse(parts[1]);
                    seconds = int.Parse(parts[2]);
                    durationInSeconds = seconds + minutes * 60 + hours * 3600;
                }
            }
            catch (Exception ex)
            {
                G.log("error when transforming duration string to seconds! " + ex);
            }

            return durationInSeconds;
        }

        //convert to dvd
        public  void OnConvertDvd(string quality)
        {
            // Writes an .mpg into the per-video folder, and the quality key selects the ffmpeg
            // option set.
            string resultFile = null;
            string source = null;
            string target = null;
            string volume = null;
            string fileExtension;
            string aspectRatio = null;
            string audioChannel = null;
            string videoSize = null;
            string frameRate = null;
            string bitRate = null;
            string gop = null;
            string fs = null;
            string overwriteSourceOutput = null;
            string videoName;
            string directory;
            string overwrite = " -y ";

            fileExtension = ".mpg";
            source = C.CheckedVideo;

            // With no checked video, resultFile stays null and the command gets an empty source
            // and an empty output name.
            if (!string.IsNullOrEmpty(source))
            {
                videoName = Path.GetFileNameWithoutExtension(source);
                directory = Path.Combine(C.ProgramDefaultDirectory, videoName);

                if (Directory.Exists(directory))
                {
                    resultFile = Path.Combine(directory, videoName + "_" + RandomGen.Next(0, 1000) + fileExtension);
                }
                else if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                    resultFile = Path.Combine(directory, videoName + "_" + RandomGen.Next(0, 1000) + fileExtension);
                }

                // -y is added only when the random name already exists; otherwise the flag is left
                // out.
                if (File.Exists(resultFile))
                {
                    overwriteSourceOutput = overwrite;
                }

                PathToOpen = resultFile;
            }

            // Only the Pal and Ntsc keys add -target. Only MiniDvd, SingleLayer and DualLayer add
            // -fs, which stops ffmpeg once the output reaches 1400M, 4700M or 8500M. Only the Pal,
            // Ntsc, FourByThree and SixteenByNine keys set an aspect ratio. An unknown key leaves
            // every option null.
            switch (quality)
            {
                case "Pal1":
                    target = " -target pal-dvd ";
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    aspectRatio = " -aspect 16:9 ";
                    bitRate = " -b:v 8000k ";
                    gop = " -g 15 ";
                    audioChannel = " -ab 256k -ac 2 ";
                    volume = " -vol 359 ";
                    break;
                case "Pal2":
                    target = " -target pal-dvd ";
                    videoSize = " -s 720x480 ";
                    frameRate = " -r 22 ";
                    aspectRatio = " -aspect 16:9 ";
                    bitRate = " -b:v 5000k ";
                    gop = " -g 13 ";
                    audioChannel = " -ab 128k -ac 1 ";
                    volume = " -vol 256 ";
                    break;
                case "Ntsc1":
                    target = " -target ntsc-dvd ";
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    aspectRatio = " -aspect 16:9 ";
                    bitRate = " -b:v 8000k ";
                    gop = " -g 18 ";
                    audioChannel = " -ab 256k -ac 2 ";
                    volume = " -vol 359 ";
                    break;
                case "Ntsc2":
                    target = " -target ntsc-dvd ";
                    videoSize = " -s 720x480 ";
                    frameRate = " -r 25 ";
                    aspectRatio = " -aspect 16:9 ";
                    bitRate = " -b:v 6000k ";
                    gop = " -g 13 ";
                    audioChannel = " -ab 128k -ac 1 ";
                    volume = " -vol 256 ";
                    break;
                case "MiniDvd":
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    bitRate = " -b:v 8000k ";
                    gop = " -g 12 ";
                    audioChannel = " -ab 256k -ac 2 ";
                    volume = " -vol 256 ";
                    fs = " -fs 1400M ";
                    break;
                case "SingleLayer":
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    bitRate = " -b:v 8000k ";
                    gop = " -g 12 ";
                    audioChannel = " -ab 256k -ac 2 ";
                    volume = " -vol 256 ";
                    fs = " -fs 4700M ";
                    break;
                case "DualLayer":
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    bitRate = " -b:v 8000k ";
                    gop = " -g 12 ";
                    audioChannel = " -ab 256k -ac 2 ";
                    volume = " -vol 256 ";
                    fs = " -fs 8500M ";
                    break;
                case "FourByThree":
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    aspectRatio = " -aspect 4:3 ";
                    bitRate = " -b:v 7000k ";
                    gop = " -g 12 ";
                    audioChannel = " -ab 256k -ac 2 ";
                    volume = " -vol 256 ";
                    break;
                case "SixteenByNine":
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    aspectRatio = " -aspect 16:9 ";
                    bitRate = " -b:v 7000k ";
                    gop = " -g 12 ";
                    audioChannel = " -ab 256k -ac 2 ";
                    volume = " -vol 256 ";
                    break;
                case "Loud":
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    bitRate = " -b:v 7000k ";
                    gop = " -g 12 ";
                    audioChannel = " -ab 512k -ac 2 ";
                    volume = " -vol 512 ";
                    break;
                case "Mute":
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    bitRate = " -b:v 7000k ";
                    gop = " -g 12 ";
                    // volume carries -an, which drops the audio stream. audioChannel stays null,
                    // so no audio bitrate or channel count is passed.
                    volume = " -an ";
                    break;
            }

            // Assigned again so that PathToOpen becomes null, rather than keeping an older path,
            // when no video was checked.
            PathToOpen = resultFile;
            // Options follow -i and the optional -y in a fixed order, with -target last before the
            // output. For example, Pal1 gives -s 720x576 -r 29.97 -b:v 8000k -g 15 -aspect 16:9
            // -ab 256k -ac 2 -vol 359 -target pal-dvd.
            string command = " -i " + "\"" + source + "\"" + overwriteSourceOutput + videoSize + frameRate + bitRate + gop + fs + aspectRatio + audioChannel + volume + target + "\"" + resultFile + "\"";

            Bgw = new BackgroundWorker();
            Bgw.WorkerSupportsCancellation = true;
            Bgw.WorkerReportsProgress = true;
            Bgw.RunWorkerCompleted += worker_RunWorkerCompleted;
            Bgw.DoWork += worker_DoWork;
            Bgw.ProgressChanged += worker_ProgressChanged;

            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string path = filePath + "\\ffmpeg.exe";

            ProcessStartInfo pro = new ProcessStartInfo(path, command);
            pro.CreateNoWindow = false;
            pro.RedirectStandardError = true;
            pro.RedirectStandardOutput = true;
            pro.RedirectStandardInput = true;
            pro.UseShellExecute = false;
            pro.CreateNoWindow = true;
            pro.WindowStyle = ProcessWindowStyle.Hidden;

            Ffmpeg = new Process();
            Ffmpeg.EnableRaisingEvents = true;
            Ffmpeg.ErrorDataReceived += process_ErrorDataReceived;
            Ffmpeg.OutputDataReceived += process_OutputDataReceived;
            Ffmpeg.StartInfo = pro;

            if (File.Exists(path))
            {
                Bgw.RunWorkerAsync();

                ProtectForConvert();
                C.IsConverting = true;

                if (C.ActivVideoView != null)
                {
                    C.ActivVideoView.ProgressPercentage.Visibility = Visibility.Visible;
                    C.ActivVideoView.ConvertProgress.Visibility = Visibility.Visible;
                    C.ActivVideoView.CancelConvert.Visibility = Visibility.Visible;
                    C.ActivVideoView.ProgressHint.Visibility = Visibility.Visible;
                }
            }
            else
            {
                MessageBox.Show("Der Prozess konnte nicht gefunden werden!", "Process not found exception");
            }
        }

        //convert to Blu-ray
        public void OnConvertBluray(string quality)
        {
            // Same flow and output naming as OnConvertDvd, also producing .mpg. Its switch has no
            // MiniDvd, SingleLayer or DualLayer keys, so fs stays null and no size cap is added.
            string resultFile = null;
            string source = null;
            string target = null;
            string volume = null;
            string fileExtension;
            string aspectRatio = null;
            string audioChannel = null;
            string videoSize = null;
            string frameRate = null;
            string bitRate = null;
            string gop = null;
            string fs = null;
            string overwriteSourceOutput = null;
            string videoName;
            string directory;
            string overwrite = " -y ";

            fileExtension = ".mpg";
            source = C.CheckedVideo;

            if (!string.IsNullOrEmpty(source))
            {
                videoName = Path.GetFileNameWithoutExtension(source);
                directory = Path.Combine(C.ProgramDefaultDirectory, videoName);

                if (Directory.Exists(directory))
                {
                    resultFile = Path.Combine(directory, videoName + "_" + RandomGen.Next(0, 1000) + fileExtension);
                }
                else if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                    resultFile = Path.Combine(directory, videoName + "_" + RandomGen.Next(0, 1000) + fileExtension);
                }

                if (File.Exists(resultFile))
                {
                    overwriteSourceOutput = overwrite;
                }

                PathToOpen = resultFile;
            }

            switch (quality)
            {
                case "Pal1":
                    target = " -target pal-dvd ";
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    aspectRatio = " -aspect 16:9 ";
                    bitRate = " -b:v 8000k ";
                    gop = " -g 15 ";
                    audioChannel = " -ab 256k -ac 2 ";
                    volume = " -vol 359 ";
                    break;
                case "Pal2":
                    target = " -target pal-dvd ";
                    videoSize = " -s 720x480 ";
                    frameRate = " -r 22 ";
                    aspectRatio = " -aspect 16:9 ";
                    bitRate = " -b:v 5000k ";
                    gop = " -g 13 ";
                    audioChannel = " -ab 128k -ac 1 ";
                    volume = " -vol 256 ";
                    break;
                case "Ntsc1":
                    target = " -target ntsc-dvd ";
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    aspectRatio = " -aspect 16:9 ";
                    bitRate = " -b:v 8000k ";
                    gop = " -g 18 ";
                    audioChannel = " -ab 256k -ac 2 ";
                    volume = " -vol 359 ";
                    break;
                case "Ntsc2":
                    target = " -target ntsc-dvd ";
                    videoSize = " -s 720x480 ";
                    frameRate = " -r 25 ";
                    aspectRatio = " -aspect 16:9 ";
                    bitRate = " -b:v 6000k ";
                    gop = " -g 13 ";
                    audioChannel = " -ab 128k -ac 1 ";
                    volume = " -vol 256 ";
                    break;
                case "FourByThree":
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    aspectRatio = " -aspect 4:3 ";
                    bitRate = " -b:v 7000k ";
                    gop = " -g 12 ";
                    audioChannel = " -ab 256k -ac 2 ";
                    volume = " -vol 256 ";
                    break;
                case "SixteenByNine":
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    aspectRatio = " -aspect 16:9 ";
                    bitRate = " -b:v 7000k ";
                    gop = " -g 12 ";
                    audioChannel = " -ab 256k -ac 2 ";
                    volume = " -vol 256 ";
                    break;
                case "Loud":
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    bitRate = " -b:v 7000k ";
                    gop = " -g 12 ";
                    audioChannel = " -ab 512k -ac 2 ";
                    volume = " -vol 512 ";
                    break;
                case "Mute":
                    videoSize = " -s 720x576 ";
                    frameRate = " -r 29.97 ";
                    bitRate = " -b:v 7000k ";
                    gop = " -g 12 ";
                    volume = " -an ";
                    break;
            }

            PathToOpen = resultFile;
            string command = " -i " + "\"" + source + "\"" + overwriteSourceOutput + videoSize + frameRate + bitRate + gop + fs + aspectRatio + audioChannel + volume + target + "\"" + resultFile + "\"";

            Bgw = new BackgroundWorker();
            Bgw.WorkerSupportsCancellation = true;
            Bgw.WorkerReportsProgress = true;
            Bgw.RunWorkerCompleted += worker_RunWorkerCompleted;
            Bgw.DoWork += worker_DoWork;
            Bgw.ProgressChanged += worker_ProgressChanged;

            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string path = filePath + "\\ffmpeg.exe";

            ProcessStartInfo pro = new ProcessStartInfo(path, command);
            pro.CreateNoWindow = false;
            pro.RedirectStandardError = true;
            pro.RedirectStandardOutput = true;
            pro.RedirectStandardInput = true;
            pro.UseShellExecute = false;
            pro.CreateNoWindow = true;
            pro.WindowStyle = ProcessWindowStyle.Hidden;

            Ffmpeg = new Process();
            Ffmpeg.EnableRaisingEvents = true;
            Ffmpeg.ErrorDataReceived += process_ErrorDataReceived;
            Ffmpeg.OutputDataReceived += process_OutputDataReceived;
            Ffmpeg.StartInfo = pro;

            if (File.Exists(path))
            {
                Bgw.RunWorkerAsync();

                ProtectForConvert();
                C.IsConverting = true;

                if (C.ActivVideoView != null)
                {
                    C.ActivVideoView.ProgressPercentage.Visibility = Visibility.Visible;
                    C.ActivVideoView.ConvertProgress.Visibility = Visibility.Visible;
                    C.ActivVideoView.CancelConvert.Visibility = Visibility.Visible;
                    C.ActivVideoView.ProgressHint.Visibility = Visibility.Visible;
                }
            }
            else
            {
                MessageBox.Show("Der Prozess konnte nicht gefunden werden!", "Process not found exception");
            }
        }
        
        public static void ProtectForConvert()
        {
            // Locks the main view for a run: the formats/hardware container and the continue
            // button are disabled, and the overlay is shown at half opacity. The three VideoPanel
            // buttons are only dimmed to 0.4, not disabled. Each completion handler calls
            // ReleaseAll to undo this.
            MainView.FormatsAndHardwaresCont.IsEnabled = false;
            MainView.ContinueBtn.IsEnabled = false;
            MainView.Overlay.Visibility = Visibility.Visible;
            MainView.Overlay.Opacity = 0.5;
            VideoPanel.PlayBtn.Opacity = 0.4;
            VideoPanel.CloseBtn.Opacity = 0.4;
            VideoPanel.CheckBtn.Opacity = 0.4;
        }

        public static void ReleaseAll()
        {
            // Sets back every value that ProtectForConvert changed. It touches only static
            // controls, so any handler can call it without a particular instance.
            MainView.FormatsAndHardwaresCont.IsEnabled = true;
            MainView.ContinueBtn.IsEnabled = true;
            MainView.Overlay.Opacity = 1;
            MainView.Overlay.Visibility = Visibility.Hidden;
            VideoPanel.PlayBtn.Opacity = 1;
            VideoPanel.CloseBtn.Opacity = 1;
            VideoPanel.CheckBtn.Opacity = 1;
        }

        //optimal video bitrate auto
        string GetOptimalVBitrate(string size, string frameRate)
        {
            // Returns a -b:v option based on pixel count and frame rate: width * height * fps /
            // 5000 in kbit/s, using integer division.
            string bitrate = null;
            // Only the text before the first space is used, e.g. "25 fps" gives "25". Non-numeric
            // text such as "Wie Quelldatei" becomes "Wie" and takes the fallback below.
            frameRate = frameRate.Split(' ')[0];
            int fps;
            if (!int.TryParse(frameRate, out fps))
            {
                //same as source: its rate is not known here, so the bitrate is reckoned for 24 fps
                frameRate = "24";
            }

            switch (size)
            {
                case "Original":
                    // Original keeps the source size, whose pixel count is not known here, so it
                    // gets a flat 3000k.
                    bitrate = " -b:v 3000k ";
                    break;
                case "Hd":
                    int hdResolution = 1920 * 1080;
                    // For Hd at the 24 fps fallback: 2073600 * 24 = 49766400, / 5000 = 9953, so
                    // -b:v 9953k. The key "29" counts as 29 here, even though the -r option uses
                    // 29.97. At 60 fps the product is 124416000, which still fits in an int.
                    int hdBitrate = hdResolution * int.Parse(frameRate) / 5000;
                    bitrate = " -b:v " + hdBitrate.ToString(CultureInfo.InvariantCulture) + "k ";
                    break;
                case "HdMini":
                    int hdMiniResolution = 1280 * 720;
                    int hdMiniBitrate = hdMiniResolution * int.Parse(frameRate) / 5000;
                    bitrate = " -b:v " + hdMiniBitrate.ToString(CultureInfo.InvariantCulture) + "k ";
                    break;
                case "Dvd":
                    int dvdResolution = 720 * 576;
                    // For Dvd at 25 fps: 414720 * 25 / 5000 = 2073 (2073.6 truncated), so -b:v
                    // 2073k.
                    int dvdBitrate = dvdResolution * int.Parse(frameRate) / 5000;
                    bitrate = " -b:v " + dvdBitrate.ToString(CultureInfo.InvariantCulture) + "k ";
                    break;
                case "Tv":
                    int tvResolution = 640 * 480;
                    int tvBitrate = tvResolution * int.Parse(frameRate) / 5000;
                    bitrate = " -b:v " + tvBitrate.ToString(CultureInfo.InvariantCulture) + "k ";
                    break;
                case "Mobile":
                    int mobileResolution = 320 * 240;
                    // For Mobile at 15 fps: 76800 * 15 / 5000 = 230, so -b:v 230k.
                    int mobileBitrate = mobileResolution * int.Parse(frameRate) / 5000;
                    bitrate = " -b:v " + mobileBitrate.ToString(CultureInfo.InvariantCulture) + "k ";
                    break;
            }

            // Any other size key returns null, which adds no bitrate option to the caller's
            // command.
            return bitrate;
        }
    }
}
